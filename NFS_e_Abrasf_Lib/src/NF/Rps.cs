/*
 * Holds the RPS data that NFSeSerializer reads by reflection, so property names must match the
 * names it passes to XmlBinder.
 */
using System;

namespace NFS_e_Abrasf_Lib.NF
{
    public class Rps
    {
        /// <summary>
        /// Becomes the Id attribute of the InfRps element.
        /// </summary>
        public string Id { get; set; }

        public IdentificacaoRPS IdentificacaoRps { get; set; }

        public DateTime DataEmissao { get; set; }

        public byte NaturezaOperacao { get; set; }

        public bool OptanteSimplesNacional { get; set; }

        public bool IncentivadorCultural { get; set; }

        /// <summary>
        /// Normal = 1, Normal = "N", substituído = "S" = 2, cancelado = 3
        /// </summary>
        public byte StatusRps { get; set; }

        /// <summary>
        /// Reuses IdentificacaoRPS; Numero, Serie and Tipo are written under RpsSubstituido, which
        /// stays empty when this is null.
        /// </summary>
        public IdentificacaoRPS RpsSubstituido { get; set; }

        public DadosServico Servico { get; set; }

        public DadosPrestador Prestador { get; set; }

        public DadosTomador Tomador { get; set; }

        public DadosIntermediario IntermediarioServico { get; set; }

        public DadosConstrucaoCivil ConstrucaoCivil { get; set; }
    }
}
