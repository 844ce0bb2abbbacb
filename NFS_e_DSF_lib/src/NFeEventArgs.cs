using System;
using System.Xml;

namespace NFS_e_DSF_lib
{
	/// <summary>
	/// Representa os dados que são encaminhados nos métodos de retorno da NFS-e.
	/// </summary>
	public class NFeEventArgs : EventArgs
	{
		/// <summary>
		/// Documento de retorno da prefeitura.
		/// </summary>
		public XmlDocument Document;
	}
}
