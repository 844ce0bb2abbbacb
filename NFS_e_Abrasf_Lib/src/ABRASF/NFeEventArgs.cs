using System;
using System.Xml;

namespace NFS_e_Abrasf_Lib.ABRASF
{
	/// <summary>
	/// Representa os dados que são encaminhados nos métodos de retorno da NFE.
	/// </summary>
	public class NFeEventArgs : EventArgs
	{
		/// <summary>
		/// The response document returned by the service.
		/// </summary>
		public XmlDocument Document;
	}
}
