/*
 * Serializable billing block for an invoice: number, gross, discount and net totals, plus a list
 * of Duplicata installments. insertXmlElements writes them as a cobr element holding a fat child.
 * It relies on Utils helpers to drop empty values and to attach the result to the document or a
 * given node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NF_e_lib {
    [Serializable]
    public class Cobranca {
        string _numero;
        decimal _valor_bruto;
        decimal _desconto;
        decimal _valor_liquido;
        
        List<Duplicata> _duplicatas;

        public string Numero {
            get { return _numero;  }
            set { _numero = value; }
        }

        public decimal Valor_Bruto {
            get { return _valor_bruto;  }
            set { _valor_bruto = value; }
        }

        public decimal Desconto {
            get { return _desconto;  }
            set { _desconto = value; }
        }

        public decimal Valor_Liquido {
            get { return _valor_liquido;  }
            set { _valor_liquido = value; }
        }        

        public List<Duplicata> Duplicatas {
            get { return _duplicatas;  }
            set { _duplicatas = value; }
        }
        
        public void insertXmlElements(XmlDocument doc)
        {
            // Passes a null parent, which leaves it to Utils.appendChild where the cobr element
            // ends up.
            insertXmlElements(doc, null);
        }

        public void insertXmlElements(XmlDocument doc, XmlNode node)
        {
            XmlElement cobraElement = doc.CreateElement("cobr");
            XmlElement fatElement = doc.CreateElement("fat");
            // fat is attached to cobr before it is filled, so every child added to fatElement
            // already sits inside cobr.
            cobraElement.AppendChild(fatElement);

            Utils.insertIfNotEmpty(doc, fatElement, "nFat", this._numero);
            // Decimals go through the dec2str extension first, and the resulting string is what
            // insertIfNotEmpty checks.
            Utils.insertIfNotEmpty(doc, fatElement, "vOrig", this._valor_bruto.dec2str());
            Utils.insertIfNotEmpty(doc, fatElement, "vDesc", this._desconto.dec2str());
            Utils.insertIfNotEmpty(doc, fatElement, "vLiq", this._valor_liquido.dec2str());

            if (this._duplicatas != null && this._duplicatas.Count > 0)
            {
                foreach (Duplicata dup in this._duplicatas)
                {
                    
                }
            }
            Utils.appendChild(doc, node, cobraElement);
        }

    }
}
