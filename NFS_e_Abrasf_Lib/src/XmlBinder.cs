using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace NFS_e_Abrasf_Lib
{
    /// <summary>
    /// Copies values between one object's public properties and the child nodes of one XML parent,
    /// looking properties up by name through reflection. The constructor used decides whether an
    /// instance serves reading or writing.
    /// </summary>
    public class XmlBinder
    {
        private XmlDocument _doc;
        private XmlNode _parent;
        private XmlNamespaceManager _nsmgr;
        private object _object;
        private Type _tipo;

        /// <summary>
        /// Retorna o valor de um node xml
        /// </summary>
        /// <param name="parent">Node a ser procurado</param>
        /// <param name="nsmgr">Gerenciador de namespace</param>
        /// <param name="path">Expressão Xpath do node</param>
        /// <returns></returns>
        private String getElementText(XmlNode parent, XmlNamespaceManager nsmgr, String path)
        {
            // A missing node and an empty node both give "", so callers cannot tell the two apart.
            XmlNode node = parent.SelectSingleNode(path, nsmgr);
            if (node == null)
            {
                return "";
            }
            else
            {
                return node.InnerText;
            }
        }

        /// <summary>
        /// Construtor para uso na leitura de arquivos XML
        /// </summary>
        /// <param name="parent">Node dentro do qual será pesquisado o valor da propriedade</param>
        /// <param name="nsmgr">Gerenciador do namespace</param>
        /// <param name="obj">Objeto em que o valor da propriedade será inserido</param>
        public XmlBinder(XmlNode parent, XmlNamespaceManager nsmgr, Object obj)
        {
            // Leaves _doc null, so an instance built here is for SetValue only.
            _parent = parent;
            _nsmgr = nsmgr;
            _object = obj;
            _tipo = obj.GetType();
        }

        /// <summary>
        /// Construtor para uso na gravação de arquivos XML
        /// </summary>
        /// <param name="doc">Documento no qual os nodes serão criados e inseridos</param>
        /// <param name="parent">Node dentro do qual será inserido o valor da propriedade</param>
        /// <param name="obj">Objeto cujo valor da propriedade será gravado</param>
        public XmlBinder(XmlDocument doc, XmlNode parent, Object obj)
        {
            // Leaves _nsmgr null, so an instance built here is meant for GetValue.
            _doc = doc;
            _parent = parent;
            _object = obj;
            _tipo = obj.GetType();
        }

        /// <summary>
        /// Define o valor de uma propriedade de acordo com o valor de um node xml
        /// </summary>
        /// <param name="path">Expressão Xpath que determina o valor a ser atribuido</param>
        /// <param name="field">Nome da propriedade a ser alterada</param>
        public void SetValue(String path, String field)
        {
            PropertyInfo prop = _tipo.GetProperty(field);

            // An unknown property name or an empty or missing node leaves the property unchanged.
            String value = getElementText(_parent, _nsmgr, path);

            //verificar se a propriedade existe
            if (prop != null && value != "")
            {
                //atribui o valor da propriedade
                String t = prop.PropertyType.Name;
                // The match is on the type name, so Nullable types such as "Nullable`1" fall
                // through to the default branch.
                switch (t)
                {
                    case "Int32":
                        int i;
                        // Text that does not parse stores 0 instead of throwing.
                        prop.SetValue(_object, (Int32.TryParse(value, out i) ? i : 0), null);
                        break;
                    case "Decimal":
                        //Correção para arquivos gerados por sistemas erroneamente
                        value = value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        // TryParse uses the current culture. For example, "10.50" becomes "10,50"
                        // and reads as 10.5 where the comma is the decimal separator.
                        decimal d;
                        prop.SetValue(_object, (Decimal.TryParse(value, out d) ? d : 0), null);
                        break;
                    case "DateTime":
                        DateTime date;
                        // Text that does not parse stores DateTime.MinValue.
                        prop.SetValue(_object, (DateTime.TryParse(value, out date) ? date : DateTime.MinValue), null);
                        break;
                    default:
                        if (prop.PropertyType.IsEnum)
                        {
                           // Enum text must be a number, because Int32.Parse throws on anything
                           // else, unlike the branches above.
                           int n = Int32.Parse(value);
                           prop.SetValue(_object, n, null);
                        }
                        else
                        {
                            // Any other property type must accept a string, or the reflection call
                            // throws.
                            prop.SetValue(_object, value, null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adiciona um node e determina ao seu valor de acordo com o valor de uma propriedade
        /// </summary>
        /// <param name="field">Nome da prorpiedade</param>
        /// <param name="nodeName">Nome do node a ser criado</param>
        public void GetValue(String field, String nodeName)
        {
            PropertyInfo prop = _tipo.GetProperty(field);

            //Criar Node
            XmlNode node = _doc.CreateElement(nodeName);
            // The element is appended even when the property does not exist, which leaves it
            // empty. The order of calls therefore sets the element order.
            _parent.AppendChild(node);

            //Definir o valor do node
            if(prop != null)
            {
                switch(prop.PropertyType.Name)
                {
                    case "Int32":
                        node.InnerText = prop.GetValue(_object, null).ToString();
                        break;
                    case "Decimal":
                        // The text format for decimals and dates comes from the Extensions
                        // helpers.
                        node.InnerText = Extensions.dec2str((decimal)prop.GetValue(_object, null));
                        break;
                    case "DateTime":
                        node.InnerText = Extensions.date2str((DateTime)prop.GetValue(_object, null));
                        break;
                    default:
                        if (prop.PropertyType.IsEnum)
                        {
                            // Unboxing to int throws for enums whose underlying type is not Int32.
                            var i = (int)prop.GetValue(_object, null);
                            node.InnerText = i.ToString();
                        }
                        else
                        {
                            // Bools are written as "True" or "False" and bytes as digits. A null
                            // value throws here.
                            node.InnerText = prop.GetValue(_object, null).ToString();
                        }
                        break;
                }
            }
        }
    }
}
