using System;
using System.Net;

namespace NF_e_lib.SEFAZ
{
    /// <summary>
    /// Generic exception that is thrown whenever something goes wrong during the integration with SEFAZ WebServices.
    /// </summary>
    public class IntegrationException : Exception
    {
        /// <summary>
        /// Only a WebException can be wrapped; it is kept as InnerException for the real network
        /// cause.
        /// </summary>
        public IntegrationException(WebException e) : base("Foi impossível se conectar com os servidores do SEFAZ!", e)
        { }
    }
}
