using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace NF_e_lib
{
    /// <summary>
    /// Leitura e gravação de elementos XML, dígito verificador da chave, cabeçalhos dos serviços
    /// 1.x e gravação de arquivos.
    /// </summary>
    public static class Utils
    {
        /// <summary>Texto do primeiro elemento com o nome dado (em todo o documento ou abaixo do elemento); "" se não houver.</summary>
        public static string getElementText(XmlNode node, string tag)
        {
            XmlNodeList lista = node is XmlDocument ? ((XmlDocument)node).GetElementsByTagName(tag) : ((XmlElement)node).GetElementsByTagName(tag);
            return lista.Count > 0 ? lista[0].InnerText : "";
        }

        public static void getElementText(XmlNode node, string tag, out int valor)
        {
            int.TryParse(getElementText(node, tag), out valor);
        }

        public static void getElementText(XmlNode node, string tag, out DateTime valor)
        {
            DateTime.TryParse(getElementText(node, tag), CultureInfo.InvariantCulture, DateTimeStyles.None, out valor);
        }

        /// <summary>Texto do nó achado pelo XPath; "" quando não existe.</summary>
        public static string getElementText(XmlNode parent, XmlNamespaceManager nsmgr, string xpath)
        {
            XmlNode node = nsmgr == null ? parent.SelectSingleNode(xpath) : parent.SelectSingleNode(xpath, nsmgr);
            return node == null ? "" : node.InnerText;
        }

        public static void getElementText(XmlNode parent, XmlNamespaceManager nsmgr, string xpath, out int valor)
        {
            int.TryParse(getElementText(parent, nsmgr, xpath), NumberStyles.Integer, CultureInfo.InvariantCulture, out valor);
        }

        public static void getElementText(XmlNode parent, XmlNamespaceManager nsmgr, string xpath, out decimal valor)
        {
            decimal.TryParse(getElementText(parent, nsmgr, xpath), NumberStyles.Number, CultureInfo.InvariantCulture, out valor);
        }

        public static void getElementText(XmlNode parent, XmlNamespaceManager nsmgr, string xpath, out DateTime valor)
        {
            DateTime.TryParse(getElementText(parent, nsmgr, xpath), CultureInfo.InvariantCulture, DateTimeStyles.None, out valor);
        }

        public static void getElementText(XmlNode parent, XmlNamespaceManager nsmgr, string xpath, out TimeSpan valor)
        {
            TimeSpan.TryParse(getElementText(parent, nsmgr, xpath), CultureInfo.InvariantCulture, out valor);
        }

        public static XmlElement insertXmlElement(XmlDocument doc, XmlNode parent, string name, string value)
        {
            XmlElement element = doc.CreateElement(name);
            element.InnerText = value ?? "";
            appendChild(doc, parent, element);
            return element;
        }

        /// <summary>Como insertXmlElement, mas nada é gravado quando o valor é vazio.</summary>
        public static void insertIfNotEmpty(XmlDocument doc, XmlNode parent, string name, string value)
        {
            if (!String.IsNullOrEmpty(value))
                insertXmlElement(doc, parent, name, value);
        }

        /// <summary>Acrescenta o nó ao pai; sem pai, ao próprio documento.</summary>
        public static void appendChild(XmlDocument doc, XmlNode parent, XmlNode child)
        {
            (parent ?? doc).AppendChild(child);
        }

        /// <summary>Dígito verificador módulo 11 (pesos 2 a 9 da direita para a esquerda); restos 0 e 1 dão 0.</summary>
        public static int calcDV(string chave)
        {
            int soma = 0, peso = 2;
            for (int i = chave.Length - 1; i >= 0; i--)
            {
                soma += (chave[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        /// <summary>Cabeçalho (cabecMsg) das mensagens dos serviços 1.x.</summary>
        public static XmlDocument getIntegracaoCabecalho(string versao = "1.10")
        {
            var doc = new XmlDocument();
            doc.LoadXml(String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><cabecMsg xmlns=\"{0}\" versao=\"1.02\"><versaoDados>{1}</versaoDados></cabecMsg>", NFe.NFeNamespace, versao));
            return doc;
        }

        public static XmlDocument getIntegracaoCabecalhoCCe(string versao)
        {
            return getIntegracaoCabecalho(versao);
        }

        /// <summary>Grava o texto do documento como está (sem indentação, que alteraria o conteúdo assinado;
        /// os documentos montados com o atributo xmlns numa raiz sem namespace só se gravam como texto).</summary>
        public static void SaveXmlDocument(XmlDocument doc, string arquivo)
        {
            File.WriteAllText(arquivo, doc.OuterXml, new UTF8Encoding(false));
        }

        public static string RemoverAcentos(string texto)
        {
            var sb = new StringBuilder();
            foreach (char c in (texto ?? "").Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>Documento de um docZip da distribuição DF-e (base64 de um XML compactado com gzip).</summary>
        public static XmlDocument getUnzipDoc(string base64)
        {
            var doc = new XmlDocument();
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
                doc.Load(gzip);
            return doc;
        }

        /// <summary>MD5 do texto (UTF-8) em hexadecimal minúsculo.</summary>
        public static string getMD5(string texto)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(texto)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>Descrição do evento de manifestação pela ordem dos botões (0 ciência, 1 confirmação, 2 desconhecimento, 3 não realizada).</summary>
        public static string getManifestoString(int tipo)
        {
            switch (tipo)
            {
                case 0: return "Ciência da Operação";
                case 1: return "Confirmação da Operação";
                case 2: return "Desconhecimento da Operação";
                case 3: return "Operação não Realizada";
                default: return "";
            }
        }
    }
}
