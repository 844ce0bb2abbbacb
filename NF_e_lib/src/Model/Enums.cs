/*
 * Enumerations whose integer values are written into the NF-e XML as codes, grouped by the layout
 * field they fill: environment, issue mode, operation, consumer, freight, goods origin,
 * calculation bases and tax status codes.
 */
namespace NF_e_lib
{
    // Valores: códigos do leiaute da NF-e gravados no XML com (int)
    public enum eAmbiente { Producao = 1, Homologacao = 2 }
    /// <summary>
    /// Values jump from 7 to 9, so a code of 8 cast to this type is not a defined member.
    /// </summary>
    public enum eFormaEmissao { Normal = 1, ContingenciaFS = 2, ContingenciaSCAN = 3, ContingenciaDPEC = 4, ContingenciaFSDA = 5, ContingenciaSVCAN = 6, ContingenciaSVCRS = 7, ContingenciaOffLine = 9 }
    public enum eFormatoImpressao { Retrato = 1, Paisagem = 2 }
    public enum eIntermedio { ImportacaoContaPropria = 1, ImportacaoContaOrdem = 2, ImportacaoEncomenda = 3 }
    public enum eTipoDocumento { Entrada = 0, Saida = 1 }
    public enum eFinalidade { Normal = 1, Complementar = 2, Ajuste = 3, Devolucao = 4 }
    public enum eProcesso { AplicativoContribuinte = 0, AvulsaFisco = 1, AvulsaContribuinte = 2, AplicativoFisco = 3 }
    public enum eConsumidorFinal { Normal = 0, ConsumidorFinal = 1 }
    public enum ePresencaConsumidor { NaoSeAplica = 0, Presencial = 1, Internet = 2, Teleatendimento = 3, EntregaDomicilio = 4, Outros = 9 }
    public enum eModalidadeFrete { Emitente = 0, Destinatario = 1, Terceiros = 2, SemFrete = 9 }
    public enum eOrigemMercadoria { Nacional = 0, EstrangeiraImportacaoDireta = 1, EstrangeiraMercadoInterno = 2, NacionalImportacao40a70 = 3, NacionalProcessosBasicos = 4, NacionalImportacaoAte40 = 5, EstrangeiraDiretaSemSimilar = 6, EstrangeiraInternoSemSimilar = 7, NacionalImportacaoAcima70 = 8 }
    public enum eModalidadeBC { MargemValorAgregado = 0, Pauta = 1, PrecoTabelado = 2, ValorOperacao = 3 }
    /// <summary>
    /// Numbering differs from eModalidadeBC: MargemValorAgregado is 4 here but 0 there, so
    /// converting between the two through int changes meaning.
    /// </summary>
    public enum eModalidadeBCST { PrecoTabelado = 0, ListaNegativa = 1, ListaPositiva = 2, ListaNeutra = 3, MargemValorAgregado = 4, Pauta = 5 }
    public enum eCST_IPI { EntradaRecuperacaoCredito = 0, EntradaIsenta = 2, OutrasEntradas = 49, SaidaTributada = 50, SaidaIsenta = 52, OutrasSaidas = 99 }
    /// <summary>
    /// Names and values match eCST_COFINS one for one, so a cast through int keeps the same member.
    /// </summary>
    public enum eCST_PIS { AliquotaNormal = 1, AliquotaDiferenciada = 2, OperacaoTributavel = 3, AliquotaZeroMono = 4, SubstituicaoTributaria = 5, AliquotaZero = 6, IsentaContribuicao = 7, SemIncidenciaContribuicao = 8, SuspensaoContribuicao = 9 }
    public enum eCST_COFINS { AliquotaNormal = 1, AliquotaDiferenciada = 2, OperacaoTributavel = 3, AliquotaZeroMono = 4, SubstituicaoTributaria = 5, AliquotaZero = 6, IsentaContribuicao = 7, SemIncidenciaContribuicao = 8, SuspensaoContribuicao = 9 }
    // Regime de ICMS / IPI do CFOP (ImpostosRegime.icms / ipi), pelos CST correspondentes
    public enum eTipoIcms { INTEGRAL = 0, ST = 10, REDUCAOBC = 20, ISENTA = 40, REDUCAOBC_ST = 70 }
    /// <summary>
    /// Values 0, 49, 50, 52 and 99 match eCST_IPI, but SAIDA_ALIQ_ZERO = 51 has no member there, so
    /// casting it gives an undefined eCST_IPI value.
    /// </summary>
    public enum eTipoIpi { ENTRADA_REC_CRED = 0, OUTRAS_ENT = 49, SAIDA_TRIB = 50, SAIDA_ALIQ_ZERO = 51, SAIDA_ISENTA = 52, OUTRAS_SAIDAS = 99 }
}
