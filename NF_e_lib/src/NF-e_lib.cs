using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web.Services;

using Microsoft.Office.Interop.Excel;

using Microsoft.Reporting.WinForms;
using BarcodeLib;




namespace NF_e_lib
{
    public enum eTipoProduto { Produto, Servico }
    //------------------
    // CST: ICMS_Tributacao
    // CSON - Sn
    //------------------
    public enum eTributacaoICMS
    {
        //--------------
        // Regime Normal
        //--------------
        // Tributada Integralmente
        Integral = 000,
        // Tributada e cobrada por Substituição Tributária
        ICMS_ST = 010,
        // Com redução da BC
        ReducaoBC = 020,
        // Isenta cobrada por Substituição Tributária
        Isenta_ST = 030,
        // Isenta
        Isenta = 040,
        // Não tributada
        N_Tributada = 041,
        // Suspensão
        Suspensao = 050,
        // Diferimento
        Diferimento = 051,
        // ICMS cobrado anteriormemnte por Substituição Tributária
        ICMS_Anterior_ST = 060,
        // Redução da BC do ICMS e por Substituição Tributária
        ReducaoBC_ICMS_ST = 070,
        // Outras
        Outros = 090,

        //----------------------------
        // Regime Simples nacional
        //-----------------------------
        SN_101 = 101,
        SN_102 = 102,
        SN_103 = 103,
        SN_201 = 201,
        SN_202 = 202,
        SN_203 = 203,
        SN_300 = 300,
        SN_400 = 400,
        SN_500 = 500,
        SN_900 = 900,


    }

    public enum eTipoPgto { Vista, Prazo, Outros }

    public enum eViaEransporteInternacional
    {
        Maritima = 1,
        Fluvial,
        Lacustre,
        Aerea,
        Postal,
        Ferroviaria,
        Rodoviaria,
        Conduto_RedeTransmissao,
        MeiosProprios,
        Entrada_SaidaFicta
    }
    // Protocolo de recepção de NF lote
    //------------------------------------
    // 103 == Lote Recebido com Sucesso
    // 104 == Lote Processado 
    // 105 == Lote em Processamento 
    // 106 == Lote não Localizado
    //------------------------------    
}

namespace NF_e_lib.SEFAZ
{
    public enum eStatusLote
    {
        LoteRecebido = 103,
        Processado = 104,
        EmProcessamento = 105,
        NaoLocalizado = 106
    }

    /// <summary>
    /// Interface para padronizar a comunicação com os diferentes UFs
    /// </summary>
    public interface ISefazWS
    {
        X509Certificate2 Certificate { get; set; }
        string Cancelamento(string cabecalho, string xml);
        string Consulta(string cabecalho, string xml);
        string Inutilizacao(string cabecalho, string xml);
        string RecepcaoLote(string cabecalho, string xml);
        string RetRecepcao(string cabecalho, string xml);
        string RetRecepcaoEvento(string cabecalho, string xml);
        string RetRecepcaoEventoManifesto(string cabecalho, string xml);
        string NfeConsultaDest(string xml);
        string NfeDownloadNF(string xml);
        string StatusServico(string cabecalho, string xml);
    }
}

namespace NF_e_lib.WSUrlSefaz {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void GetUrlCompletedEventHandler(object sender, GetUrlCompletedEventArgs e);

}

namespace NF_e_lib.br.gov.fazenda.nfe.cancelamento
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void nfeCancelamentoNFCompletedEventHandler(object sender, nfeCancelamentoNFCompletedEventArgs e);

}

namespace NF_e_lib.br.gov.fazenda.nfe.cancelamento2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void nfeCancelamentoNF2CompletedEventHandler(object sender, nfeCancelamentoNF2CompletedEventArgs e);
    

}

namespace NF_e_lib.br.gov.fazenda.nfe.consulta
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void nfeConsultaNFCompletedEventHandler(object sender, nfeConsultaNFCompletedEventArgs e);

}

namespace NF_e_lib.br.gov.fazenda.nfe.consulta2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void nfeConsultaNF2CompletedEventHandler(object sender, nfeConsultaNF2CompletedEventArgs e);

}

namespace NF_e_lib.br.gov.fazenda.nfe.consultaDest
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public delegate void nfeConsultaNFDestCompletedEventHandler(object sender, nfeConsultaNFDestCompletedEventArgs e);

}
