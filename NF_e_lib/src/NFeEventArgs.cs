using System;
using System.Xml;

namespace NF_e_lib
{
    public delegate void IntegracaoNfeHandle(object sender, NFeEventArgs e);

    /// <summary>Resposta da SEFAZ a um lote de NF-e, com a UF a que foi enviado.</summary>
    public class NFeEventArgs : EventArgs
    {
        public string UF { get; set; }
        public XmlDocument Document { get; set; }
    }

    /// <summary>Resposta da SEFAZ a um lote de cartas de correção, com a UF a que foi enviado.</summary>
    public class CartaCorrecaoEventArgs : EventArgs
    {
        public string UF { get; set; }
        public XmlDocument Document { get; set; }
    }
}
