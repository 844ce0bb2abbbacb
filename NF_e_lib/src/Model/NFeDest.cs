/*
 * Holds the distribution DF-e response exactly as text: numbers, dates and NSUs are strings, so
 * nothing is parsed or checked here. Comparing NSUs as strings orders them by characters, not by
 * numeric value.
 */
using System.Collections.Generic;

namespace NF_e_lib.NFeDest
{
    /// <summary>Resposta da distribuição de DF-e (retDistDFeInt), com os valores como texto.</summary>
    public class NfeDest
    {
        public string CodigoStatus { get; set; }
        public string DescricaoStatus { get; set; }
        public string DataResposta { get; set; }
        public string UltimoNSU { get; set; }
        public string MaxNSU { get; set; }
        /// <summary>
        /// Neither list is created here, so both stay null until assigned and must be checked or
        /// created before anything is added.
        /// </summary>
        public List<NFeDestDetalhes> NfeDestDetalhes { get; set; }
        public List<NFeDestDetalhesEventos> NfeDestDetalhesEventos { get; set; }
    }

    /// <summary>Resumo de uma NF-e destinada (resNFe).</summary>
    public class NFeDestDetalhes
    {
        public string NSU { get; set; }
        public string ChaveNFe { get; set; }
        public string CNPJ { get; set; }
        public string Nome { get; set; }
        public string Ie { get; set; }
        public string DataEmissao { get; set; }
        public string TipoOperacaoNF { get; set; }
        public string ValorTotalNF { get; set; }
        public string DigestNF { get; set; }
        public string DataAutorizacao { get; set; }
        public string NumeroProtocolo { get; set; }
        /// <summary>
        /// Raw text, with no enum or code mapping applied here.
        /// </summary>
        public string SituacaoNF { get; set; }
    }

    /// <summary>Resumo de um evento de NF-e destinada (resCCe).</summary>
    public class NFeDestDetalhesEventos
    {
        public string NSU { get; set; }
        public string CodigoOrgao { get; set; }
        public string CNPJ { get; set; }
        public string ChaveNFe { get; set; }
        public string DataEvento { get; set; }
        public string CodigoEvento { get; set; }
        public string SequencialEvento { get; set; }
        public string DescricaoEvento { get; set; }
        public string DataAutorizacao { get; set; }
        public string NumeroProtocolo { get; set; }
    }
}
