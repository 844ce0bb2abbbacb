// Stand-in for the outside NF-e certificate component (not served by any registry):
// the certificate lookup and the enveloped XML-DSig signing that 001, 002 and 004 call.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace NFe.Certificado
{
    public class Certificado
    {
        /// <summary>Finds a valid certificate with a private key in CurrentUser\My by serial number;
        /// an empty serial takes the first one.</summary>
        public X509Certificate2 BuscaNroSerie(string nroSerie, bool selecionar, bool incluirVencidos)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                X509Certificate2Collection col = store.Certificates;
                if (!incluirVencidos) col = col.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                if (!string.IsNullOrEmpty(nroSerie))
                    col = col.Find(X509FindType.FindBySerialNumber, nroSerie.Replace(" ", ""), false);
                foreach (X509Certificate2 c in col)
                    if (c.HasPrivateKey) return c;
                throw new Exception("Certificado digital não encontrado: " + nroSerie);
            }
            finally { store.Close(); }
        }
    }
}

/// <summary>Enveloped XML-DSig (RSA-SHA1, C14N) of every element named by the tag, with the Signature
/// appended to that element's parent; Reference URI "#"+Id of the element. The root element is signed
/// whole (URI ""), with the Signature inside it.</summary>
public class AssinaturaDigital
{
    public string mensagemResultado;
    public string XMLStringAssinado;
    public XmlDocument XMLDocAssinado;

    public int Assinar(string xml, string tagUri, X509Certificate2 cert)
    {
        try
        {
            if (cert == null || !cert.HasPrivateKey)
            {
                mensagemResultado = "Certificado digital inválido ou sem chave privada.";
                return 1;
            }
            var doc = new XmlDocument { PreserveWhitespace = false };
            doc.LoadXml(xml);
            XmlNodeList nos = doc.GetElementsByTagName(tagUri);
            if (nos.Count == 0)
            {
                mensagemResultado = "A tag de assinatura " + tagUri + " não existe no XML.";
                return 4;
            }
            foreach (XmlElement no in new System.Collections.Generic.List<XmlNode>(System.Linq.Enumerable.Cast<XmlNode>(nos)))
            {
                bool raiz = no.ParentNode is XmlDocument;
                string id = no.GetAttribute("Id");
                if (id == "") id = no.GetAttribute("id");
                var signedXml = new SignedXml(no.OwnerDocument) { SigningKey = cert.PrivateKey };
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
                var reference = new Reference(raiz ? "" : "#" + id) { DigestMethod = SignedXml.XmlDsigSHA1Url };
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());
                signedXml.AddReference(reference);
                var keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(cert));
                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                (raiz ? no : no.ParentNode).AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            }
            XMLDocAssinado = doc;
            XMLStringAssinado = doc.OuterXml;
            mensagemResultado = "Assinatura realizada com sucesso";
            return 0;
        }
        catch (Exception ex)
        {
            mensagemResultado = "Erro ao assinar o XML: " + ex.Message;
            return 5;
        }
    }
}

/// <summary>The same signing for event documents (infEvento of each evento).</summary>
public class AssinaturaDigitalEvento : AssinaturaDigital
{
}
