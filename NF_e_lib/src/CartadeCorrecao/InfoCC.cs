using System;
using System.Xml;
using NF_e_lib.SEFAZ;

namespace NF_e_lib.CartadeCorrecao
{
    /// <summary>Dados do evento de carta de correção (infEvento/detEvento) e o seu protocolo.</summary>
    public class InfoCC
    {
        public int id { get; set; }
        public int Orgao { get; set; }
        public eAmbiente Ambiente { get; set; }
        public string CNPJ { get; set; }
        public string Chave { get; set; }
        public DateTime DataEmissao { get; set; }
        public int Evento { get; set; }
        public int CodSequenciaEvento { get; set; }
        public string UF { get; set; }
        public string DescEvento { get; set; }
        public string Correcao { get; set; }
        public string CondUso { get; set; }
        public ProtocoloCCe Protocolo { get; set; }

        /// <summary>Toma desta carta (chave e sequência) o retEvento da resposta (retEnvEvento).</summary>
        public void SetProtocolo(XmlDocument retorno)
        {
            Protocolo = CCSerializer.GetProtocolo(Chave, retorno, CodSequenciaEvento.ToString(), Utils.getElementText(retorno, "idLote"));
        }
    }
}
