/*
 * Carries the data of one issued NFS-e as settable properties with no logic: identifiers, issue
 * date, values, provider address, generating body and service declaration.
 */
using System;
using System.Xml.Serialization;

namespace NFS_e_Abrasf_Lib.ABRASF
{
    public class InfNfse
    {
        public string Id { get; set; }
        public string NumeroNfse { get; set; }
        public string CodigoVerificacao { get; set; }
        public DateTime DataEmissao { get; set; }
        public string NfseSubstituida { get; set; }
        public string OutrasInformacoes { get; set; }
        public ValoresNfse ValoresNfse { get; set; }
        /// <summary>
        /// Decimal rather than double, so credit amounts keep exact base-10 values.
        /// </summary>
        public decimal ValorCredito { get; set; }
        public NF.Endereco EnderecoPrestadorServico { get; set; }
        public IdentificacaoOrgaoGerador OrgaoGerador { get; set; }
        public NF.DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico { get; set; }

    }
}
