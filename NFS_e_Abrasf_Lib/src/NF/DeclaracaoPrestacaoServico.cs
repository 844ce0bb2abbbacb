using System;

namespace NFS_e_Abrasf_Lib.NF
{
    /// <summary>
    /// Holds the data of one service declaration. NFSeSerializer builds its XML from Rps, so
    /// nothing in this type reaches that output. Unset dates default to DateTime.MinValue, and
    /// Prestador carries only CpfCnpj and InscricaoMunicipal.
    /// </summary>
    public class DeclaracaoPrestacaoServico
    {   
        /// <summary>
        /// Identificação do RPS
        /// </summary>
        public Rps Rps { get; set; }

        /// <summary>
        /// Data de competência
        /// </summary>
        public DateTime Competencia { get; set; }

        /// <summary>
        /// Dados da prestação de serviços
        /// </summary>
        public DadosServico Servico { get; set; }

        /// <summary>
        /// Dados do prestador
        /// </summary>
        public Identificacao Prestador { get; set; }

        /// <summary>
        /// Dados do Cliente que recebeu
        /// </summary>
        public DadosTomador Tomador { get; set; }

        /// <summary>
        /// Dados do intermediario do serviço
        /// </summary>
        public DadosIntermediario Intermediario { get; set; }

        /// <summary>
        /// Dados opcionais da construção civil
        /// </summary>
        public DadosConstrucaoCivil ConstrucaoCivil { get; set; }

        /// <summary>
        /// Regime especial de tributação
        /// </summary>
        public byte RegimeEspecialTributacao { get; set; }

        /// <summary>
        /// Optante do Simples Nacional?
        /// </summary>
        public bool OptantesSimplesNacional { get; set; }

        /// <summary>
        /// Incentivador Cultural?
        /// </summary>
        public bool IncentivoFiscal { get; set; }
    }
}
