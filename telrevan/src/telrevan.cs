using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;
using Microsoft.Win32;

namespace telrevan
{
    /// <summary>
    /// Exposed to COM under the ProgId "telrevan.telrevan". AutoDual generates a dual interface,
    /// so COM clients can bind early or late.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual),
    ComVisible(true),
    ProgId("telrevan.telrevan")]
    public class telrevan : Itelrevan
    {
        /// <summary>
        /// Native export in assdacte.dll, called only by DACTE. With CharSet.Ansi and ExactSpelling
        /// false, the runtime looks for ImprimeDacte and then ImprimeDacteA, sends the strings as
        /// ANSI and marshals the bool result as a four-byte Win32 BOOL. The DLL must be loadable
        /// and match this stdcall signature, or the call throws DllNotFoundException or
        /// EntryPointNotFoundException to the caller.
        /// </summary>
        [DllImport("assdacte.dll", CharSet = CharSet.Ansi,
            ExactSpelling = false, PreserveSig = true,
            CallingConvention = CallingConvention.StdCall)]
        static extern bool ImprimeDacte(string pathXML, string pathPDF, int tipoImp, bool FS);

        /// <summary>
        /// Parameterless export in the same DLL, returning a Win32 BOOL with the same marshalling;
        /// in this class only procParar calls it.
        /// </summary>
        [DllImport("assdacte.dll", CharSet = CharSet.Ansi,
            ExactSpelling = false, PreserveSig = true,
            CallingConvention = CallingConvention.StdCall)]
        static extern bool validaValAss();

        /// <summary>
        /// Export in cte.dll reached through impCCe, with the same ANSI and stdcall marshalling;
        /// the int is passed through unchanged from the caller's imp argument.
        /// </summary>
        [DllImport("cte.dll", CharSet = CharSet.Ansi,
            ExactSpelling = false, PreserveSig = true,
            CallingConvention = CallingConvention.StdCall)]
        static extern bool ImprimeCCe(string pathCCe, string pathPDF, int imp);

        #region ChaveCTe

        /// <summary>
        /// Retorna a chave de acesso do CTe.
        /// </summary>
        /// <param name="dtEmissao">Data de Emissão</param>
        /// <param name="nCTe">Número do CT-e</param>
        /// <param name="fEmi">Forma de Emissão do CT-e</param>
        /// <param name="codNum">Código Numérico do CT-e</param>
        /// <returns>Retorna a chave de acesso do CTe</returns>
        public string ChaveCTe(string dtEmissao, int nCTe, string fEmi, int codNum)
        {
            // Reads the state code, CNPJ, Modelo and Serie from configuration, with 57 and 1 as
            // defaults when Modelo or Serie is not set. It passes them to util.ChaveAcessoCTe
            // together with the caller's date, number, emission form and numeric code. GeraCTe
            // always passes model 57, while this key follows the Modelo setting, so the two keys
            // differ when Modelo holds another value. A non-numeric Modelo or Serie makes
            // Convert.ToInt32 throw FormatException to the caller.
            return util.ChaveAcessoCTe(
                util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString(),
                dtEmissao,
                util.ParametroConfig("CNPJ", "9999999999999"), Convert.ToInt32(util.ParametroConfig("Modelo", "57")),
                Convert.ToInt32(util.ParametroConfig("Serie", "1")),
                nCTe, fEmi, codNum);
        }

        #endregion

        #region GeraCTe

        /// <summary>
        /// Gera arquivo xml do CT-e.
        /// </summary>
        /// <param name="ide"> ide[n]:
        /// [0]  cCT Código numérico que compõe a Chave de Acesso. Numero aleatório gerado pelo emitente para cada CT-e.
        /// [1]  CFOP Código Fiscal de Operações e Prestações
        /// [2]  Descrição da Natureza da Operação
        /// [3]  Forma de pagamento: 0-pago; 1-a pagar; 2-outros
        /// [4]  CTe Série
        /// [5]  Número do CT-e Número do Conhecimento
        /// [6]  Data de emissão do CT-e – Formato AAAA-MM-DDTHH:MM:SS
        /// [7]  Forma de emissão do CT-e-
        /// [8]  Tipo do CT-e
        /// [9]  Código do Município de Envio
        /// [10] Descrição do Município de Envio
        /// [11] Sigla da UF de Envio
        /// [12] Modal: 2-Rodoviário
        /// [13] Tipo de Serviço
        /// [14] Código do Município de Início da Prestação.
        /// [15] Descrição do Município de Início da Prestação.
        /// [16] UF de Início da Prestação.
        /// [17] Código do IBGE de Município Término da Prestação.
        /// [18] Descrição do Município de Término da Prestação.
        /// [19] UF de Término da Prestação.
        /// [20] Tipo do Tomador do Serviço
        /// [20] Retira
        /// [20] xDetRetira     
        /// [21] CNPJ/ CPF do Tomador do Serviço
        /// [22] Inscrição Estadual/ RG do Tomador do Serviço
        /// [23] Razão Social/ Nome do Tomador do Serviço
        /// [24] Nome Fantasia do Tomador do Serviço
        /// [25] Tipo de Logradouro Endereço do Tomador do Serviço
        /// [26] Logradouro Endereço do Tomador do Serviço
        /// [27] Número Endereço do Tomador do Serviço
        /// [28] Complemento Endereço do Tomador do Serviço
        /// [29] Bairro Endereço do Tomador do Serviço
        /// [30] Código do Município Endereço do Tomador do Serviço
        /// [31] Nome do Município Endereço do Tomador do Serviço
        /// [32] CEP Endereço do Tomador do Serviço
        /// [33] UF Endereço do Tomador do Serviço
        /// [34] Código da UF Endereço do Tomador
        /// [35] Nome do País Endereço do Tomador
        /// [36] Caracteristicas adicionais do frete ex.: CIF / FOB / URGENTE
        /// [37] Caracteristicas adicionais do servico ex.: NORMAL / SUBCONTRATAÇÃO
        /// [38] Funcionário emissor do CT-e
        /// [39] Cidade origem do percurso
        /// [40] Lista de cidades de percuso do veiculo  separadas por virgula ex.: CIDADE1, CIDADE2, CIDADE2
        /// [41] Cidade destino da rota do percusso 
        /// [42] Rota do percurso  ex.: SP / RJ / GO
        /// [43] Tipo de período de entrega: 0-sem data definida; 1-data certa; 2-até a data; 3-a partir da data; 4-no período
        /// [44] se [48] = 1-Data prog. entrega - Formato AAAA-MM-DD
        /// [45] Tipo de Hora de entrega: 0-sem hora definida; 1-hora certa; 2-Até; 3-A partir; 4-No intervalo
        /// [46] se [50] = 1-Hora prog. entrega - Formato HH:MM:SS
        /// [47] Latitude de origem do calculo do frete
        /// [48] Latitude de destino do calculo do frete
        /// [49] Campo texto livre
        /// [50] Todos os campos referente ao [50] sera EX.: COR1;COL2;COR3
        /// [51] Campo texto livre fisco
        /// [52] Todos os campos referente ao [53] sera EX.: COR1;COL2;COR3
        /// [53] 
        /// [54]
        /// [55]
        /// [56]
        /// [57] Caracteristica [TpIMP]
        /// [58] [ide]&lt;xDetRetira&gt;
        /// [59] CCe dhCont
        /// [60] CCe xJust
        /// </param>
        /// <param name="emit"> emit[n]:
        /// [0]  Razão Social
        /// [1]  Nome Fantasia
        /// [2]  Tipo de Logradouro
        /// [3]  Logradouro
        /// [4]  Número
        /// [5]  Complemento
        /// [6]  Bairro
        /// [7]  Código do Município IBGE
        /// [8]  Nome do Município
        /// [9]  CEP
        /// [10] Sigla Estado
        /// </param>
        /// <param name="rem"> rem[n]:
        /// [00] CNPJ Remetente
        /// [01] Inscrição Estadual Remetente
        /// [02] Nome Remente
        /// [03] Fone Remetente
        /// [04] Endereço Destino Remetente
        /// [05] Número Endereço Remetente
        /// [06] Bairro Endereço Remetente
        /// [07] Código do município do endereço do Remente
        /// [08] Nome do Municipio do Remetente
        /// [09] CEP Endereço Remetente
        /// [10] UF Endereço Remetente
        /// [11] Código do País Endereço Remetente
        /// [12] Nome do País Endereço Remetente
        /// [13] CPF Remetente
        /// [14] Suframa do Remetente
        /// [15] Email do Remetente
        /// [16] Nome do Fantasia
        /// [17] Tipo de logadouro na Endereço do Remetente
        /// [18] ***
        /// [19] CNPJ / CPF loca de coleta
        /// [20] Nome do local de coleta
        /// [21] Endereço do local de coleta
        /// [22] Numero do local de coleta
        /// [23] Bairro do local de coleta
        /// [24] Cod municipio do local de coleta
        /// [25] Nome municipio da do local de coleta
        /// [26] Sigla UF do local de coleta
        /// </param>
        /// <param name="remInfNF">
        /// Referente as notas fiscais do Remetente
        /// [n,00] Tipo da nota: [0]Modelo da nota.
        /// [n,01] Serie da Nota Fiscal.
        /// [n,02] Numero da Nota Fiscal.
        /// [n,03] Data de Emissao da Nota Fiscal.
        /// [n,04] Valor BC
        /// [n,05] Valor CIF
        /// [n,06] Valor BCST
        /// [n,07] Valor ST
        /// [n,08] Valor total do Produto
        /// [n,09] Valor Total da Nota Fiscal.
        /// [n,10] CFOP da Nota Fiscal.
        /// [n,11] Peso da Nota Fiscal.
        /// [n,12] Chave da Nota Eletrônica
        /// [n,13] tipo de documento
        /// [n,14] descrição do documento
        /// [n,15] PIN Suframa
        /// [n,16] Natureza de operação NFE
        /// [n,17] Data prevista da entrega
        /// </param>
        /// <param name="exped"> exped[n]:
        /// [00] CNPJ Expedidor
        /// [01] Inscrição Estadual Expedidor
        /// [02] Nome Expedidor
        /// [03] Fone Expedidor
        /// [04] Endereço Expedidor
        /// [05] Número Endereço Expedidor
        /// [06] Bairro Endereço Expedidor
        /// [07] Código IBGE do município do endereço do Expedidor
        /// [08] Nome do Municipio Expedidor
        /// [09] CEP Endereço Expedidor
        /// [10] UF Endereço Expedidor
        /// [11] Código do País Expedidor
        /// [12] Nome do País Expedidor
        /// [13] CPF Expedidor
        /// [14] Suframa do Expedidor
        /// [15] Email do Expedidor
        /// [16] Nome do Fantasia do Expedidor
        /// [17] Tipo de logradouro na Endereço do Expedidor
        /// </param>
        /// <param name="receb"> receb[n]:
        /// [00] CNPJ Recebedor
        /// [01] Inscrição Estadual Recebedor
        /// [02] Nome Recebedor
        /// [03] Fone Recebedor
        /// [04] Endereço Recebedor
        /// [05] Número Endereço Recebedor
        /// [06] Bairro Endereço Recebedor
        /// [07] Código IBGE do município do endereço do Recebedor
        /// [08] Nome do Municipio Recebedor
        /// [09] CEP Endereço Recebedor
        /// [10] UF Endereço Recebedor
        /// [11] Código do País Recebedor
        /// [12] Nome do País Recebedor
        /// [13] CPF Recebedor
        /// [14] Suframa do Recebedor
        /// [15] Email do Recebedor
        /// [16] Nome do Fantasia do Recebedor
        /// [17] Tipo de logradouro na Endereço do Recebedor
        /// </param>
        /// <param name="dest"> dest[n]:
        /// [00] CNPJ Destinatario
        /// [01] Razão Social/ Nome Destinatario
        /// [02] Fone Destinatario
        /// [03] Endereço Destino Destinatario
        /// [04] Número Endereço Destinatario
        /// [05] Complemento Endereco Destinatario
        /// [06] Bairro Endereco Destinatario
        /// [07] Código IBGE do município do endereço do Destinatario
        /// [08] Nome do Municipio do Destinatario
        /// [09] CEP Endereco Destinatario
        /// [10] UF Endereco Destinatario
        /// [11] Numero ISUF do Destinatario
        /// [12] Código do País
        /// [13] Inscrição Estadual do Destinatario
        /// [14] Tipo de logradouro na Endereço do Destinatario
        /// </param>
        /// <param name="vPrest"> vPrest[n]:
        /// [00] Créditos do CTe
        /// [01] Valor do Frete
        /// [02] Descrição do Componente do Frete
        /// [03] Valor do Componente do Frete
        /// </param>
        /// <param name="imp"> imp[n]:
        /// [00] CST do ICMS
        /// [01] BC do ICMS da UF de término da prestação
        /// [02] Alíquota do ICMS
        /// [03] Valor do ICMS na UF de término da prestação
        /// [04] Valor do crédito outorgado
        /// [05] Percentual de redução de BC
        /// [06] Valor Aproximado de Tributos
        /// </param>
        /// <param name="infCTe"> infCTe[n]:
        /// [00] Valor da Carga.
        /// [01] Produto predominante.
        /// [02] xOutCat (Caracteristica da carga).
        /// </param>
        /// <param name="infQ"></param>
        /// <param name="docAnt"> docAnt[n]
        /// [00] CNPJ do emitente do CT-e anterior
        /// [01] Inscrição Estadual do emitente do CT-e anterior
        /// [02] UF do emitente do CT-e anterior
        /// [03] Razão Social/ Nome do emitente do CT-e anterior
        /// [04] Modelo do Documento Anterior
        /// [05] Serie do Documento Anterior
        /// [06] Número do Documento Anterior
        /// [07] Data de Emissao do Documento Anterior
        /// </param>
        /// <param name="infModal"></param>
        /// <param name="Seg"> Seg[n]:
        /// [00] Nome da Seguradora para Averbação do Seguro
        /// [01] CNPJ da Seguradora para Averbação do Seguro
        /// [02] Nº da Apólice da Seguradora para Averbação do Seguro
        /// [03] Nº da Averbação do Averbação do Seguro
        /// [04] Valor total da carga
        /// </param>
        /// <param name="rodo"> rodo[n]:
        /// [000] RNTRC da Empresa
        /// [001] Data prevista para entrega
        /// [002] Indicador de Lotação
        /// [003] CIOT
        /// [004] Serie Remetente Manual
        /// [005] Numero Remetente Manual
        /// [006] Data de Emissão Remetente Manual
        /// [007] CNPJ Emitente Remetente Manual
        /// [008] Codigo Interno Emitente Remetente Manual
        /// [009] Inscrição Estadual Emitente Remetente Manual
        /// [010] UF Emitente Remetente Manual
        /// [011] Fone Emitente Remetente Manual
        /// [012] CNPJ Fornecedor Vale Pedagio
        /// [013] Nº da compra Vale Pedagio
        /// [014] CNPJ Responsavel Vale Pedagio
        /// [015] Codigo Ineterno do Veiculo
        /// [016] RENAVAN do Veiculo
        /// [017] Placa do Veiculo
        /// [018] Tara do Veiculo
        /// [019] Capacidade do Veiculo em kg
        /// [020] Capacidade do Veiculo em m3
        /// [021] Tipo de Proprietario do Veiculo
        /// [022] Tipo do Veiculo
        /// [023] Tipo do Rodado
        /// [024] Tipo do Carroceria
        /// [025] UF do Veiculo
        /// [026] CPF do Proprietario do Veiculo
        /// [027] Numero RNTRC do Proprietario do Veiculo
        /// [028] Nome do Proprietario do Veiculo
        /// [029] Inscição Estadual do Proprietario do Veiculo
        /// [030] UF do Proprietario do Veiculo
        /// [031] Tipo do Proprietario do Veiculo
        /// [032] Numero do Lacre Rodoviario
        /// </param>
        /// <param name="rodoMoto"> rodoMoto[n]:
        /// [0] Nome do Condutor Motocontinuo
        /// [1] CPF do Condutor Motocontinuo
        /// </param>
        /// <param name="peri"></param>
        /// <param name="veicNovos"></param>
        /// <param name="cobr"> cobr[n]:
        /// [0] Numero da Fatura
        /// [1] Valor Original
        /// [2] Valor do Desconto
        /// [3] Valor Líquido
        /// </param>
        /// <param name="dup"></param>
        /// <param name="infCteSub"></param>
        /// <param name="assinar"></param>
        public string GeraCTe(string[] ide, string[] emit, string[] rem, string[,] remInfNF,
                string[] exped, string[] receb, string[] dest, string[] vPrest, string[] imp,
                string[] infCTe, string[,] infQ, string[,] docAnt, string[] infModal, string[] Seg, string[] rodo, string[] rodoMoto,
                string[] peri, string[] veicNovos, string[] cobr, string[] dup, string[] infCteSub, bool assinar)
        {
            // Holds the access key. It names the file, forms the Id attribute, supplies the check
            // digit and is returned to the caller, even when the XML below could not be written in
            // full.
            string arq = string.Empty;
            // Selects the layout. Only 2.00 and 1.03 write content; for any other VerProc value
            // the file is still created below, nothing is written into it, and the key is returned
            // all the same.
            string versaoXML = util.ParametroConfig("VerProc", "2.00");

            // Builds the key with the model fixed at 57. Series, number, emission date, emission
            // form and numeric code come from ide[4], ide[5], ide[6], ide[7] and ide[0]. These
            // conversions run before the try, so a non-numeric ide[0], ide[4] or ide[5] throws
            // FormatException straight to the caller and no file is created.
            arq = util.ChaveAcessoCTe(util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString(), ide[6],
                    util.ParametroConfig("CNPJ", "9999999999999"),57, Convert.ToInt32(ide[4]),
                    Convert.ToInt32(ide[5]), ide[7],Convert.ToInt32(ide[0]));

            // Monta o caminho e nome do arquivo do CTe
            string mNomeArquivo = util.ParametroConfig("PathPrincipal", Application.StartupPath) + "\\cte\\arquivos\\CTe" + arq + ".xml";

            // Opened outside the try with append set to false, so an earlier file for the same key
            // is overwritten. If cte\arquivos does not exist under the main path,
            // DirectoryNotFoundException reaches the caller.
            StreamWriter GerarXML = new StreamWriter(mNomeArquivo, false);
            // Version 2.00 layout. It reads ide up to index 60 unconditionally for dhCont and
            // xJust, so ide needs at least 61 elements; otherwise an IndexOutOfRangeException ends
            // the document early.
            if (versaoXML.Equals("2.00"))
            {
                // Every exception inside is shown in a message box and swallowed. The finally
                // closes the writer, so the file keeps whatever was written up to the failure and
                // the caller still receives the key.
                try
                {
                    GerarXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    GerarXML.WriteLine("<CTe xmlns =\"http://www.portalfiscal.inf.br/cte\" xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\">");
                    // The version attribute reads VerProc again; in this branch it can only be
                    // 2.00, the value that selected the branch.
                    GerarXML.WriteLine("<infCte Id=\"CTe" + arq + "\" versao=\"" + util.ParametroConfig("VerProc", "2.00") + "\">");

                    // [ ide ] IDENTIFICAÇÃO

                    GerarXML.WriteLine("   <ide>");
                    // Uses the same UnidadeFederada lookup as the key, so cUF and the key's state
                    // part come from one setting.
                    GerarXML.WriteLine("    <cUF>" + util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString() + "</cUF>");
                    // D8 pads the numeric code to eight digits, so ide[0] = 123 becomes 00000123.
                    // A value longer than eight digits is written in full; a non-integer has
                    // already failed at the key step.
                    GerarXML.WriteLine("    <cCT>" + string.Format("{0:D8}", Convert.ToInt32(ide[0])) + "</cCT>");
                    GerarXML.WriteLine("    <CFOP>" + util.LimpaTexto(ide[1]) + "</CFOP>");
                    GerarXML.WriteLine("    <natOp>" + util.RetiraCaracteres(ide[2]) + "</natOp>");
                    GerarXML.WriteLine("    <forPag>" + ide[3] + "</forPag>");
                    // Fixed at 57, the same model given to the key, whatever the Modelo setting
                    // that ChaveCTe uses.
                    GerarXML.WriteLine("    <mod>57</mod>");
                    GerarXML.WriteLine("    <serie>" + ide[4] + "</serie>");
                    GerarXML.WriteLine("    <nCT>" + ide[5] + "</nCT>");
                    GerarXML.WriteLine("    <dhEmi>" + ide[6] + "</dhEmi>");
                    GerarXML.WriteLine("    <tpImp>1</tpImp>");
                    GerarXML.WriteLine("    <tpEmis>" + ide[7] + "</tpEmis>");
                    // Needs a key of at least 44 characters. A shorter key throws
                    // IndexOutOfRangeException here, and the catch stops the document after
                    // tpEmis.
                    GerarXML.WriteLine("    <cDV>" + arq[43] + "</cDV>"); //Dígito Verificador da Chave de Acesso do CTe
                    // Environment comes from the Ambiente setting, 2 when not set; the same
                    // setting feeds tpAmb in the correction, cancellation and void requests.
                    GerarXML.WriteLine("    <tpAmb>" + util.ParametroConfig("Ambiente", "2") + "</tpAmb>");
                    GerarXML.WriteLine("    <tpCTe>" + ide[8] + "</tpCTe>");
                    GerarXML.WriteLine("    <procEmi>0</procEmi>"); // PROC_EMI 0 - Emissão de CTe com aplicativo do contribuinte; 1 - Emissão de CTe avulsa pelo Fisco; 2 - Emissão de CTe avulsa, pelo contribuinte com seu certificado digital, através do site do Fisco; 3 - Emissão CTe pelo contribuinte com aplicativo fornecido pelo Fisco.
                    // verProc is fixed text and does not follow the VerProc setting used for the
                    // version attributes.
                    GerarXML.WriteLine("    <verProc>4.1</verProc>");
                       
                    GerarXML.WriteLine("    <cMunEnv>" + ide[9] + "</cMunEnv>");
                    GerarXML.WriteLine("    <xMunEnv>" + ide[10] + "</xMunEnv>");
                    GerarXML.WriteLine("    <UFEnv>" + ide[11] + "</UFEnv>");
                    GerarXML.WriteLine("    <modal>" + ide[12] + "</modal>");
                    GerarXML.WriteLine("    <tpServ>" + ide[13] + "</tpServ>");
                    GerarXML.WriteLine("    <cMunIni>" + ide[14] + "</cMunIni>");
                    GerarXML.WriteLine("    <xMunIni>" + ide[15] + "</xMunIni>");
                    GerarXML.WriteLine("    <UFIni>" + ide[16] + "</UFIni>");
                    GerarXML.WriteLine("    <cMunFim>" + ide[17] + "</cMunFim>");
                    GerarXML.WriteLine("    <xMunFim>" + util.RetiraCaracteres(ide[18]) + "</xMunFim>");
                    GerarXML.WriteLine("    <UFFim>" + ide[19] + "</UFFim>");
                    GerarXML.WriteLine("    <retira>" + ide[20] + "</retira>");
                    // xDetRetira is optional. It is written, cut to 160 characters, only when
                    // ide[58] is neither empty nor null.
                    if (ide[58] != string.Empty && ide[58] != null) 
                     GerarXML.WriteLine("    <xDetRetira>" + util.CortaTexto(util.RetiraCaracteres(ide[58]), 160) + "</xDetRetira>");

                    // The code takes the taker type from ide[21] and the taker's document, IE,
                    // names and address from ide[22] to ide[33]. An empty ide[21] writes no taker
                    // group, 4 writes toma4 with the full data, and any other value writes toma03
                    // with only the type. The else pairs with the inner test, so an empty type
                    // skips both.
                    if (ide[21] != string.Empty)
                   
                        if (ide[21] == "4")
                        {
                            GerarXML.WriteLine("     <toma4>");
                            GerarXML.WriteLine("       <toma>" + ide[21] + "</toma>");

                            // A cleaned value longer than 12 characters is written as CNPJ and
                            // anything shorter as CPF, so 14 characters give CNPJ and 11 give CPF.
                            if (util.LimpaTexto(ide[22]).Length > 12)
                                GerarXML.WriteLine("       <CNPJ>" + util.LimpaTexto(ide[22]) + "</CNPJ>");
                            else
                                GerarXML.WriteLine("       <CPF>" + util.LimpaTexto(ide[22]) + "</CPF>");

                            GerarXML.WriteLine("       <IE>" + util.LimpaTexto(ide[23]) + "</IE>");
                            // Name and trade name pass through RetiraCaracteres and are cut to 60
                            // characters, while the street below may run to 255.
                            GerarXML.WriteLine("       <xNome>" + util.CortaTexto(util.RetiraCaracteres(ide[24]), 60) + "</xNome>");

                            GerarXML.WriteLine("       <xFant>" + util.CortaTexto(util.RetiraCaracteres(ide[25]), 60) + "</xFant>");

                            GerarXML.WriteLine("       <enderToma>");

                            GerarXML.WriteLine("        <xLgr>" + util.CortaTexto(util.RetiraCaracteres(ide[26]), 255) + "</xLgr>");
                            // An empty number is written as 0, so nro is never missing from the
                            // address.
                            if (ide[27] != string.Empty)
                                GerarXML.WriteLine("        <nro>" + ide[27] + "</nro>");
                            else
                                GerarXML.WriteLine("        <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null

                            // The complement is optional and is left out entirely when ide[28] is
                            // empty.
                            if (ide[28] != string.Empty)
                                GerarXML.WriteLine("        <xCpl>" + util.CortaTexto(util.RetiraCaracteres(ide[28]), 60) + "</xCpl>");
                            GerarXML.WriteLine("        <xBairro>" + util.CortaTexto(util.RetiraCaracteres(ide[29]), 60) + "</xBairro>");
                            GerarXML.WriteLine("        <cMun>" + ide[30] + "</cMun>");
                            GerarXML.WriteLine("        <xMun>" + util.CortaTexto(util.RetiraCaracteres(ide[31]), 60) + "</xMun>");
                            GerarXML.WriteLine("        <CEP>" + util.LimpaTexto(ide[32]) + "</CEP>");
                            GerarXML.WriteLine("        <UF>" + ide[33] + "</UF>");

                            GerarXML.WriteLine("       </enderToma>");
                            GerarXML.WriteLine("     </toma4>");
                        }
                        else
                        {
                            GerarXML.WriteLine("     <toma03>");
                            GerarXML.WriteLine("       <toma>" + ide[21] + "</toma>");
                            GerarXML.WriteLine("     </toma03>");
                        }

                    // Contingency fields go inside ide, after the taker. They are written when
                    // ide[59] and ide[60] together are not empty; concatenation treats null as
                    // empty, so two nulls also skip them. When only one is set, both tags are
                    // written and the other is empty.
                    if ((ide[59]+ide[60]) != string.Empty)
                    {
                        GerarXML.WriteLine("       <dhCont>" + ide[59] + "</dhCont>");
                        GerarXML.WriteLine("       <xJust>" + ide[60] + "</xJust>");
                    }

                    GerarXML.WriteLine("     </ide>");

                    // [ compl ] Comlpemento

                    if (ide[57] != string.Empty && ide[57] != null ||
                        ide[36] != string.Empty && ide[36] != null ||
                        ide[37] != string.Empty && ide[37] != null ||
                        ide[38] != string.Empty && ide[38] != null ||
                        ide[39] != string.Empty && ide[39] != null ||
                        ide[40] != string.Empty && ide[40] != null ||
                        ide[41] != string.Empty && ide[41] != null ||
                        ide[42] != string.Empty && ide[42] != null ||
                        ide[43] != string.Empty && ide[43] != null ||
                        ide[44] != string.Empty && ide[44] != null ||
                        ide[45] != string.Empty && ide[45] != null ||
                        ide[46] != string.Empty && ide[46] != null ||
                        ide[47] != string.Empty && ide[47] != null)
                    {
                        // compl opens when any of ide[36] to ide[47] or ide[57] is set. Values
                        // held only in ide[48] to ide[56], such as destCalc or the observation
                        // lists, do not open it and are therefore not written.
                        GerarXML.WriteLine("     <compl>");
                        // xCaracAd comes from ide[57], xCaracSer from ide[37] and xEmi from
                        // ide[38]; each is skipped when empty or null.
                        if (ide[57] != string.Empty && ide[57] != null) GerarXML.WriteLine("       <xCaracAd>" + ide[57] + "</xCaracAd>");
                        if (ide[37] != string.Empty && ide[37] != null) GerarXML.WriteLine("       <xCaracSer>" + ide[37] + "</xCaracSer>");
                        if (ide[38] != string.Empty && ide[38] != null) GerarXML.WriteLine("       <xEmi>" + ide[38] + "</xEmi>");
                        // fluxo opens when any of origin, pass list, destination or route (ide[39]
                        // to ide[42]) is set. The delivery and observation parts below sit outside
                        // it, directly in compl.
                        if (ide[39] != string.Empty && ide[39] != null || ide[40] != string.Empty && ide[40] != null || ide[41] != string.Empty && ide[41] != null || ide[42] != string.Empty && ide[42] != null)
                        {
                            GerarXML.WriteLine("     <fluxo>");
                            if (ide[39] != string.Empty && ide[39] != null) GerarXML.WriteLine("       <xOrig>" + ide[39] + "</xOrig>");
                            if (ide[40] != string.Empty && ide[40] != null)
                            {
                                // [ pass ] Descrição das passagens com cidades
                                string[] cidadedrPerc = ide[40].Split(Convert.ToChar(";"));

                                // Percorrer o array com as cidades para gerar o xml
                                foreach (string valor in cidadedrPerc)
                                {
                                    // The pass list is split on semicolons, not commas, and empty
                                    // parts are skipped, so A;;B writes two pass elements and a
                                    // trailing semicolon adds none.
                                    if (valor != string.Empty)
                                    {
                                        GerarXML.WriteLine("     <pass>");
                                        GerarXML.WriteLine("       <xPass>" + valor + "</xPass>");
                                        GerarXML.WriteLine("     </pass>");
                                    }
                                }
                            }
                            if (ide[41] != string.Empty && ide[41] != null) GerarXML.WriteLine("       <xDest>" + ide[41] + "</xDest>");
                            if (ide[42] != string.Empty && ide[42] != null) GerarXML.WriteLine("       <xRota>" + ide[42] + "</xRota>");
                            GerarXML.WriteLine("     </fluxo>");
                        }
                            // Entrega opens when any of the date type, date, time type or time
                            // (ide[43] to ide[46]) is set. The date group and the time group
                            // inside it are chosen independently.
                            if (ide[43] != string.Empty && ide[43] != null || ide[44] != string.Empty && ide[44] != null ||ide[45] != string.Empty && ide[45] != null || ide[46] != string.Empty && ide[46] != null)
                            {
                                GerarXML.WriteLine("     <Entrega>");
                                // semData is chosen when a period type is given with no date in
                                // ide[44] and no start or end in ide[53] or ide[54]. If ide[44]
                                // and ide[53] are both set, none of semData, comData or noPeriodo
                                // matches and Entrega carries no date group.
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] == string.Empty || ide[44] == null) && (ide[53] == string.Empty || ide[53] == null) && (ide[54] == string.Empty || ide[54] == null))
                                {
                                    GerarXML.WriteLine("     <semData>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("     </semData>");
                                }
                                // comData needs the scheduled date in ide[44].
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] != string.Empty && ide[44] != null) && (ide[53] == string.Empty || ide[53] == null) && (ide[54] == string.Empty || ide[54] == null))
                                {
                                    GerarXML.WriteLine("     <comData>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("       <dProg>" + ide[44] + "</dProg>");
                                    GerarXML.WriteLine("     </comData>");
                                }
                                // noPeriodo uses ide[53] as start and ide[54] as end.
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] == string.Empty || ide[44] == null) && (ide[53] != string.Empty && ide[53] != null) && (ide[54] != string.Empty && ide[54] != null))
                                {
                                    GerarXML.WriteLine("     <noPeriodo>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("       <dIni>" + ide[53] + "</dIni>");
                                    GerarXML.WriteLine("       <dFim>" + ide[54] + "</dFim>");
                                    GerarXML.WriteLine("     </noPeriodo>");
                                }
                                if (ide[45] != string.Empty && ide[43] != null && (ide[46] == string.Empty || ide[46] == null))
                                {
                                    GerarXML.WriteLine("     <semHora>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("     </semHora>");
                                }
                                // comHora needs both the time type in ide[45] and a scheduled time
                                // in ide[46].
                                if (ide[45] != string.Empty && ide[45] != null && ide[46] != string.Empty && ide[46] != null)
                                {
                                    GerarXML.WriteLine("     <comHora>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("       <hProg>" + ide[46] + "</hProg>");
                                    GerarXML.WriteLine("     </comHora>");
                                }
                                // noInter takes the interval start from ide[55] and the end from
                                // ide[56]. It is used only when ide[46] holds no single time.
                                if (ide[45] != string.Empty && ide[45] != null && (ide[46] == string.Empty || ide[46] == null) && ide[55] != string.Empty && ide[55] != null && ide[56] != string.Empty && ide[56] != null)
                                {
                                    GerarXML.WriteLine("     <noInter>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("       <hIni>" + ide[55] + "</hIni>");
                                    GerarXML.WriteLine("       <hFim>" + ide[56] + "</hFim>");
                                    GerarXML.WriteLine("     </noInter>");
                                }
                                GerarXML.WriteLine("     </Entrega>");
                            }
                            // origCalc and destCalc come from ide[47] and ide[48], and xObs from
                            // ide[36]; each is optional.
                            if (ide[47] != string.Empty && ide[47] != null) GerarXML.WriteLine("       <origCalc>" + ide[47] + "</origCalc>");
                            if (ide[48] != string.Empty && ide[48] != null) GerarXML.WriteLine("       <destCalc>" + ide[48] + "</destCalc>");
                            if (ide[36] != string.Empty && ide[36] != null) GerarXML.WriteLine("       <xObs>" + ide[36] + "</xObs>");
                            // Observations arrive as two semicolon lists paired by position: field
                            // names in ide[49] and texts in ide[50]. With COR;LOTE and AZUL;12 the
                            // code writes two ObsCont elements. If ide[50] has fewer parts,
                            // Informacao[i] throws IndexOutOfRangeException and the catch ends the
                            // document there.
                            if (ide[49] != string.Empty && ide[49] != null)
                            {
                                string[] Texto = ide[49].Split(Convert.ToChar(";"));
                                string[] Informacao = ide[50].Split(Convert.ToChar(";"));
                                for (int i = 0; i < Texto.Length; i++)
                                {
                                    // A pair is skipped only when both its name and its text are
                                    // empty.
                                    if (Texto[i] + Informacao[i] != string.Empty)
                                    {
                                        GerarXML.WriteLine("     <ObsCont xCampo=\"" + Texto[i] + "\">");
                                        GerarXML.WriteLine("       <xTexto>" + Informacao[i] + "</xTexto>");
                                        GerarXML.WriteLine("     </ObsCont>");
                                    }
                                }
                            }
                            // Tax-authority observations use the same pairing, with names in
                            // ide[51] and texts in ide[52].
                            if (ide[51] != string.Empty && ide[51] != null)
                            {
                                string[] Texto = ide[51].Split(Convert.ToChar(";"));
                                string[] Informacao = ide[52].Split(Convert.ToChar(";"));
                                for (int i = 0; i < Texto.Length; i++)
                                {
                                    // Here a pair is skipped whenever its text is empty, even if a
                                    // field name is given.
                                    if (Informacao[i] != string.Empty)
                                    {
                                        GerarXML.WriteLine("     <ObsFisco xCampo=\"" + Texto[i] + "\">");
                                        GerarXML.WriteLine("       <xTexto>" + Informacao[i] + "</xTexto>");
                                        GerarXML.WriteLine("     </ObsFisco>");
                                    }
                                }
                            }
                        GerarXML.WriteLine("     </compl>");
                    }

// [ emit ] EMITENTE
                    GerarXML.WriteLine("   <emit>");
                    // The issuer's CNPJ and IE come from configuration, not from emit, which
                    // supplies only names and address.
                    GerarXML.WriteLine("    <CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", "")) + "</CNPJ>");
                    GerarXML.WriteLine("    <IE>" + util.LimpaTexto(util.ParametroConfig("IE", "")) + "</IE>");
                    // Names pass through RetiraCaracteres and are cut to 60 characters.
                    GerarXML.WriteLine("    <xNome>" + util.CortaTexto(util.RetiraCaracteres(emit[0]), 60) + "</xNome>");

                    GerarXML.WriteLine("    <xFant>" + util.CortaTexto(util.RetiraCaracteres(emit[1]), 60) + "</xFant>"); // Nome Fantasia

                    // In this layout the code reads emit[2] to emit[9] as street, number,
                    // complement, district, municipality code, municipality name, postal code and
                    // phone. UF comes from UnidadeFederada, defaulting to SP, instead of emit[10].
                    GerarXML.WriteLine("     <enderEmit>");
                    GerarXML.WriteLine("      <xLgr>" + util.CortaTexto(util.RetiraCaracteres(emit[2]), 60) + "</xLgr>");

                    // The number is cut to 60 characters, or written as 0 when empty.
                    if (emit[3] != "")
                        GerarXML.WriteLine("      <nro>" + util.CortaTexto(emit[3], 60) + "</nro>");
                    else
                        GerarXML.WriteLine("      <nro>0</nro>");

                    if (emit[4] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                        GerarXML.WriteLine("      <xCpl>" + util.CortaTexto(util.RetiraCaracteres(emit[4]), 60) + "</xCpl>");

                    GerarXML.WriteLine("      <xBairro>" + util.CortaTexto(util.RetiraCaracteres(emit[5]), 60) + "</xBairro>");
                    GerarXML.WriteLine("      <cMun>" + emit[6] + "</cMun>");
                    GerarXML.WriteLine("      <xMun>" + util.CortaTexto(util.RetiraCaracteres(emit[7]), 60) + "</xMun>");
                    GerarXML.WriteLine("      <CEP>" + util.LimpaTexto(emit[8]) + "</CEP>");
                    GerarXML.WriteLine("      <UF>" + util.ParametroConfig("UnidadeFederada", "SP") + "</UF>");

                    // The phone is written only when the cleaned value is not empty, after
                    // CortaTextoEsquerda with a limit of 10.
                    if (util.LimpaTexto(emit[9]) != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                        GerarXML.WriteLine("      <fone>" + util.CortaTextoEsquerda(util.LimpaTexto(emit[9]), 10) + "</fone>");

                    GerarXML.WriteLine("     </enderEmit>");
                    GerarXML.WriteLine("   </emit>");

// [ rem ] REMETENTE: campo não é obrigatório quando o Cte for de devolução
                    if (rem[0] != string.Empty)
                    {
                        // The sender group is written only when rem[0] holds something. The code
                        // reads street, number, district, municipality code, municipality name,
                        // postal code and UF from rem[4] to rem[10].
                        GerarXML.WriteLine("   <rem>");
                        // Same 12-character rule as the taker for choosing CNPJ or CPF.
                        if (util.LimpaTexto(rem[0]).Length > 12)
                            GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(rem[0]) + "</CNPJ>");
                        else
                            GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(rem[0]) + "</CPF>");

                        GerarXML.WriteLine("     <IE>" + util.LimpaTexto(rem[1]) + "</IE>");
                        GerarXML.WriteLine("     <xNome>" + util.RetiraCaracteres(rem[2]) + "</xNome>");

                        // The phone is optional and is written as given, without cleaning.
                        if (rem[3] != string.Empty) GerarXML.WriteLine("     <fone>" + rem[3] + "</fone>");

                        GerarXML.WriteLine("       <enderReme>");
                        GerarXML.WriteLine("         <xLgr>" + util.CortaTexto(util.RetiraCaracteres(rem[4]), 60) + "</xLgr>");

                        if (rem[5] != string.Empty)
                            GerarXML.WriteLine("         <nro>" + rem[5] + "</nro>");
                        else
                            GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null

                        GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.RetiraCaracteres(rem[6]), 60) + "</xBairro>");
                        GerarXML.WriteLine("         <cMun>" + rem[7] + "</cMun>");
                        GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(rem[8]), 60) + "</xMun>");
                        GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(rem[9]) + "</CEP>");
                        GerarXML.WriteLine("         <UF>" + rem[10] + "</UF>");
                        GerarXML.WriteLine("       </enderReme>");
                        // The pickup place is switched on by any non-empty rem[18] and reads its
                        // document, name and address from rem[19] to rem[26]. Its text fields are
                        // cut to 60 but do not pass through RetiraCaracteres.
                        if (rem[18] != string.Empty)
                        {
                            GerarXML.WriteLine("         <locColeta>");
                            if (util.LimpaTexto(rem[19]).Length > 12)
                                GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(rem[19]) + "</CNPJ>");
                            else
                                GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(rem[19]) + "</CPF>");
                            GerarXML.WriteLine("         <xNome>" + rem[20] + "</xNome>");
                            GerarXML.WriteLine("         <xLgr>" + util.CortaTexto(rem[21], 60) + "</xLgr>");
                            GerarXML.WriteLine("         <nro>" + rem[22] + "</nro>");
                            GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(rem[23], 60) + "</xBairro>");
                            GerarXML.WriteLine("         <cMun>" + rem[24] + "</cMun>");
                            GerarXML.WriteLine("         <xMun>" + util.CortaTexto(rem[25], 60) + "</xMun>");
                            GerarXML.WriteLine("         <UF>" + rem[26] + "</UF>");
                            GerarXML.WriteLine("         </locColeta>");
                        }
                        GerarXML.WriteLine("       </rem>");
                    }

// [ exped ] EXPEDIDOR: Cte do cliente de exportação nós ativamoss o campo
                    if (util.LimpaTexto(exped[0]).Length != 0)
                    {
                        // The shipper group is written when the cleaned exped[0] is not empty. The
                        // code reads exped[4] as street, exped[5] as number, exped[6] as
                        // complement, and exped[7] to exped[11] as district, municipality code,
                        // municipality name, postal code and UF.
                        GerarXML.WriteLine("     <exped>");
                        if (util.LimpaTexto(exped[0]).Length > 12)
                            GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(exped[0]) + "</CNPJ>");
                        else
                            GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(exped[0]) + "</CPF>");
                        GerarXML.WriteLine("     <IE>" + util.LimpaTexto(exped[1]) + "</IE>");
                        GerarXML.WriteLine("     <xNome>" + util.RetiraCaracteres(exped[2]) + "</xNome>");
                        if (exped[3] != string.Empty) GerarXML.WriteLine("     <fone>" + exped[3] + "</fone>");
                        GerarXML.WriteLine("     <enderExped>");
                        GerarXML.WriteLine("         <xLgr>" + util.CortaTexto(util.RetiraCaracteres(exped[4]), 60) + "</xLgr>");

                        if (exped[5] != string.Empty)
                            GerarXML.WriteLine("         <nro>" + exped[5] + "</nro>");
                        else
                            GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null

                        // The complement is cleaned with LimpaTexto and written only when the
                        // cleaned value is not empty.
                        if (util.LimpaTexto(exped[6]) != string.Empty)
                            GerarXML.WriteLine("         <xCpl>" + util.CortaTexto(util.LimpaTexto(exped[6]), 60) + "</xCpl>");

                        GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.RetiraCaracteres(exped[7]), 60) + "</xBairro>");
                        GerarXML.WriteLine("         <cMun>" + exped[8] + "</cMun>");
                        GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(exped[9]), 60) + "</xMun>");
                        GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(exped[10]) + "</CEP>");
                        GerarXML.WriteLine("         <UF>" + exped[11] + "</UF>");
                        GerarXML.WriteLine("       </enderExped>");
                        GerarXML.WriteLine("     </exped>");
                    }

// [ receb ] RECEBEDOR
                    if (util.LimpaTexto(receb[0]).Length != 0)
                    {
                        // The receiver group follows the same index layout and rules as the
                        // shipper above.
                        GerarXML.WriteLine("     <receb>");
                        if (util.LimpaTexto(receb[0]).Length > 12)
                            GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(receb[0]) + "</CNPJ>");
                        else
                            GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(receb[0]) + "</CPF>");
                        GerarXML.WriteLine("     <IE>" + util.LimpaTexto(receb[1]) + "</IE>");
                        GerarXML.WriteLine("     <xNome>" + util.RetiraCaracteres(receb[2]) + "</xNome>");
                        if (receb[3] != string.Empty) GerarXML.WriteLine("     <fone>" + receb[3] + "</fone>");
                        GerarXML.WriteLine("       <enderReceb>");
                        GerarXML.WriteLine("         <xLgr>" + util.CortaTexto(util.RetiraCaracteres(receb[4]), 60) + "</xLgr>");

                        if (receb[5] != string.Empty)
                            GerarXML.WriteLine("         <nro>" + receb[5] + "</nro>");
                        else
                            GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null

                        if (util.LimpaTexto(receb[6]) != string.Empty)
                            GerarXML.WriteLine("         <xCpl>" + util.CortaTexto(util.RetiraCaracteres(receb[6]), 60) + "</xCpl>");

                        GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.RetiraCaracteres(receb[7]), 60) + "</xBairro>");
                        GerarXML.WriteLine("         <cMun>" + receb[8] + "</cMun>");
                        GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(receb[9]), 60) + "</xMun>");
                        GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(receb[10]) + "</CEP>");
                        GerarXML.WriteLine("         <UF>" + receb[11] + "</UF>");

                        GerarXML.WriteLine("       </enderReceb>");
                        GerarXML.WriteLine("     </receb>");
                    }

// [ dest ] DESTINATÁRIO
                    if ((dest[0] + dest[1] + dest[2] + dest[3] + dest[4]) != string.Empty)
                    {
                        // The addressee group is written when any of dest[0] to dest[4] holds
                        // text; concatenation treats null as empty, so five nulls also skip it.
                        GerarXML.WriteLine("   <dest>");
                        // Here the split point is 11: a cleaned value of 12 or more characters is
                        // written as CNPJ, so 14 gives CNPJ and 11 gives CPF.
                        if (util.LimpaTexto(dest[0]).Length > 11)
                           GerarXML.WriteLine("    <CNPJ>" + util.LimpaTexto(dest[0]) + "</CNPJ>");
                        else
                           GerarXML.WriteLine("    <CPF>" + util.LimpaTexto(dest[0]) + "</CPF>");

                        // IE is written only when the cleaned dest[13] is longer than 11
                        // characters; shorter or empty values leave the element out.
                        if (util.LimpaTexto(dest[13]).Length > 11)
                            GerarXML.WriteLine("    <IE>" + util.LimpaTexto(dest[13]) + "</IE>");

                        GerarXML.WriteLine("    <xNome>" + util.CortaTexto(util.RetiraCaracteres(dest[1]), 60) + "</xNome>");
                        if (dest[2] != string.Empty) GerarXML.WriteLine("    <fone>" + util.LimpaTexto(dest[2]) + "</fone>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                        if (dest[11] != string.Empty) GerarXML.WriteLine("    <ISUF>" + dest[11] + "</ISUF>"); // Campo Opcional somente colocar no xml se tiver conteúdo

                        GerarXML.WriteLine("     <enderDest>");
                        GerarXML.WriteLine("      <xLgr>" + util.CortaTexto(util.RetiraCaracteres(dest[3]), 60) + "</xLgr>");
                        if (dest[4] != string.Empty)
                            GerarXML.WriteLine("      <nro>" + dest[4] + "</nro>");
                        else
                            GerarXML.WriteLine("      <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null
                        // The complement is tested after Trim, so a value of spaces alone leaves
                        // it out; a null dest[5] throws NullReferenceException here.
                        if (dest[5].Trim() != string.Empty)
                            GerarXML.WriteLine("      <xCpl>" + util.CortaTexto(dest[5], 60) + "</xCpl>");
                        GerarXML.WriteLine("      <xBairro>" + util.CortaTexto(util.RetiraCaracteres(dest[6]), 60) + "</xBairro>");
                        GerarXML.WriteLine("      <cMun>" + dest[7] + "</cMun>");
                        GerarXML.WriteLine("      <xMun>" + util.CortaTexto(util.RetiraCaracteres(dest[8]), 60) + "</xMun>");
                        GerarXML.WriteLine("      <CEP>" + util.LimpaTexto(dest[9]) + "</CEP>");
                        GerarXML.WriteLine("      <UF>" + dest[10] + "</UF>");
                        GerarXML.WriteLine("     </enderDest>");

                        GerarXML.WriteLine("   </dest>");
                    }

// [ vPrest ] VALORES DA PRESTAÇÃO DO SERVIÇO
                    GerarXML.WriteLine("   <vPrest>");
                    // Total and receivable values go through FormataValor with two decimals. The
                    // code reads the total from vPrest[0] and the receivable from vPrest[1].
                    GerarXML.WriteLine("     <vTPrest>" + util.FormataValor(vPrest[0], 2) + "</vTPrest>");
                    GerarXML.WriteLine("     <vRec>" + util.FormataValor(vPrest[1], 2) + "</vRec>");

                    // [ Comp ] COMPONENTES DO VALOR DA PRESTAÇÃO
                    // [ xNome ] Nome do Componente / Descrição
                    // [ vComp ] Valor do Componente
                    if (vPrest[2] + vPrest[3] != string.Empty)
                    {
                        // Component names in vPrest[2] and values in vPrest[3] are semicolon lists
                        // paired by position, so FRETE;PEDAGIO with 100.00;12.50 writes two Comp
                        // elements. Values are written as given, without FormataValor. A name with
                        // no matching value part throws IndexOutOfRangeException into the catch.
                        string[] nomeComp = vPrest[2].Split(Convert.ToChar(";"));
                        string[] valorComp = vPrest[3].Split(Convert.ToChar(";"));

                        // Percorrer o array com os nome do componente e valor do componente para gerar o xml
                        for (int i = 0; i < nomeComp.Length; i++)
                        {
                            // An empty name is skipped together with its value.
                            if (nomeComp[i] != string.Empty)
                            {
                                GerarXML.WriteLine("   <Comp>");
                                GerarXML.WriteLine("      <xNome>" + nomeComp[i] + "</xNome>");
                                GerarXML.WriteLine("      <vComp>" + valorComp[i] + "</vComp>");
                                GerarXML.WriteLine("   </Comp>");
                            }
                        }
                    }
                    GerarXML.WriteLine("   </vPrest>");

// [ imp ] INFORMAÇÕES RELATIVAS AOS IMPOSTOS
                    GerarXML.WriteLine("    <imp>");
                    GerarXML.WriteLine("    <ICMS>");

                    // At most one branch matches, by the exact text in imp[0]. A code with no
                    // branch, such as 40 or 0, leaves ICMS empty.
                    if (imp[0] == "00")
                    {
                        GerarXML.WriteLine("      <ICMS00>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </ICMS00>");
                    }
                    if (imp[0] == "20")
                    {
                        GerarXML.WriteLine("      <ICMS20>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        // The reduced-base branches read the reduction percentage from imp[5] and
                        // write it before the base.
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </ICMS20>");
                    }
                    if (imp[0] == "45")
                    {
                        GerarXML.WriteLine("      <ICMS45>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("      </ICMS45>");
                    }
                    if (imp[0] == "60")
                    {
                        GerarXML.WriteLine("      <CST60>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        // For 60 the code maps imp[1], imp[2] and imp[3] to retained base,
                        // retained ICMS value and retained rate, in that order. It adds vCred from
                        // imp[4] when present.
                        GerarXML.WriteLine("       <vBCSTRet>" + util.FormataValor(imp[1], 2) + "</vBCSTRet>");
                        GerarXML.WriteLine("       <vICMSSTret>" + util.FormataValor(imp[2], 2) + "</vICMSSTret>");
                        GerarXML.WriteLine("       <pICMSSTret>" + util.FormataValor(imp[3], 2) + "</pICMSSTret>");
                        if (imp[4] != string.Empty) GerarXML.WriteLine("       <vCred>" + util.FormataValor(imp[4], 2) + "</vCred>");
                        GerarXML.WriteLine("      </CST60>");
                    }
                    if (imp[0] == "80")
                    {
                        GerarXML.WriteLine("      <ICMS80>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        if (imp[4] != string.Empty) GerarXML.WriteLine("       <vCred>" + util.FormataValor(imp[4], 2) + "</vCred>");
                        GerarXML.WriteLine("      </ICMS80>");
                    }
                    if (imp[0] == "81")
                    {
                        GerarXML.WriteLine("      <CST81>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </CST81>");
                    }
                    if (imp[0] == "90")
                    {
                        GerarXML.WriteLine("      <CST90>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        if (imp[4] != string.Empty) GerarXML.WriteLine("       <vCred>" + util.FormataValor(imp[4], 2) + "</vCred>");
                        GerarXML.WriteLine("      </CST90>");
                    }

                    GerarXML.WriteLine("    </ICMS>");
                    // vTotTrib is optional; it comes from imp[6], formatted with two decimals, and
                    // is written after ICMS.
                    if (imp[6] != string.Empty && imp[6] != null)
                        GerarXML.WriteLine("      <vTotTrib>" + util.FormataValor(imp[6], 2) + "</vTotTrib>");
                    GerarXML.WriteLine("    </imp>");

// [ InfCTeNorm ] INFORMAÇÕES DO CTE NORMAL & SUBSTITUTO
                    GerarXML.WriteLine("    <infCTeNorm>");

// [ infCarga ] INFORMAÇÕES RELATIVAS A CARGA TRANSPORTADA PELO CTE
                    GerarXML.WriteLine("     <infCarga>");
                    // The cargo value is written as given in infCTe[0], without FormataValor.
                    GerarXML.WriteLine("      <vCarga>" + infCTe[0] + "</vCarga>");
                    GerarXML.WriteLine("      <proPred>" + infCTe[1] + "</proPred>");
                    // xOutCat is written only when infCTe[2] is neither empty nor null.
                    if (infCTe[2] != string.Empty && infCTe[2] != null)
                    GerarXML.WriteLine("      <xOutCat>" + infCTe[2] + "</xOutCat>");

                    // [ infQ ] Informações do Documento Referenciado
                    // [ cUnid ]  Código da Unidade de Medida
                    // [ tpMed ] Tipo de Medida
                    // [ qCarga ] Quantidade da Carga
                    for (int i = 0; i < infQ.GetLength(0); i++)
                    {
                        // Every row of infQ becomes one infQ element, empty rows included, and the
                        // quantity goes through FormataValor with four decimals. An array with
                        // zero rows writes none.
                        GerarXML.WriteLine("       <infQ>");
                        GerarXML.WriteLine("        <cUnid>" + infQ[i, 0] + "</cUnid>");
                        GerarXML.WriteLine("        <tpMed>" + infQ[i, 1] + "</tpMed>");
                        GerarXML.WriteLine("        <qCarga>" + util.FormataValor(infQ[i, 2], 4) + "</qCarga>");
                        GerarXML.WriteLine("       </infQ>");
                    }

                    GerarXML.WriteLine("    </infCarga>");

// [ infDoc ] INFORMAÇÕES RELATIVAS AOS DOCUMENTOS TRANSPORTADOS PELO CTE
                    if (remInfNF.GetLength(0) > 0 && remInfNF[0, 2].Trim() + remInfNF[0, 8].Trim() + remInfNF[0, 12].Trim() + remInfNF[0, 14].Trim() != string.Empty)
                    {
                        // infDoc opens only when remInfNF has rows and the first row has a number,
                        // product value, key or other-document description in column 2, 8, 12 or
                        // 14. Each row then writes at most one element: column 2 or 8 gives infNF,
                        // else column 12 gives infNFe, else column 14 gives infOutros. A row with
                        // none of these writes nothing, and a null in any tested cell makes Trim
                        // throw.
                        GerarXML.WriteLine("       <infDoc>");

                        for (int i = 0; i < remInfNF.GetLength(0); i++)
                        {
                            if (remInfNF[i, 2].Trim() + remInfNF[i, 8].Trim() != string.Empty) // [ infNF ] Informações das NF
                            {
                                GerarXML.WriteLine("       <infNF>");
                                // Paper note columns: 0 model, 1 series, 2 number, 3 date, 4 to 9
                                // values formatted with two decimals, and 10 CFOP after
                                // LimpaTexto.
                                GerarXML.WriteLine("         <mod>" + remInfNF[i, 0] + "</mod>");
                                GerarXML.WriteLine("         <serie>" + remInfNF[i, 1] + "</serie>"); 
                                GerarXML.WriteLine("         <nDoc>" + remInfNF[i, 2] + "</nDoc>"); 
                                GerarXML.WriteLine("         <dEmi>" + remInfNF[i, 3] + "</dEmi>"); 
                                GerarXML.WriteLine("         <vBC>" + util.FormataValor(remInfNF[i, 4], 2) + "</vBC>");
                                GerarXML.WriteLine("         <vICMS>" + util.FormataValor(remInfNF[i, 5], 2) + "</vICMS>");
                                GerarXML.WriteLine("         <vBCST>" + util.FormataValor(remInfNF[i, 6], 2) + "</vBCST>");
                                GerarXML.WriteLine("         <vST>" + util.FormataValor(remInfNF[i, 7], 2) + "</vST>");
                                GerarXML.WriteLine("         <vProd>" + util.FormataValor(remInfNF[i, 8], 2) + "</vProd>");
                                GerarXML.WriteLine("         <vNF>" + util.FormataValor(remInfNF[i, 9], 2) + "</vNF>");
                                GerarXML.WriteLine("         <nCFOP>" + util.LimpaTexto(remInfNF[i, 10]) + "</nCFOP>");
                               
                                // The weight comes from column 11 with three decimals and the PIN
                                // from column 15; both are left out when empty.
                                if (remInfNF[i, 11] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <nPeso>" + util.FormataValor(remInfNF[i, 11], 3) + "</nPeso>");
                                if (remInfNF[i, 15] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <PIN>" + remInfNF[i, 15] + "</PIN>");
                                // dPrev from column 17 is always written, empty or not.
                                GerarXML.WriteLine("         <dPrev>" + remInfNF[i, 17] + "</dPrev>");

                                GerarXML.WriteLine("       </infNF>");
                            }
                            else if (remInfNF[i, 12].Trim() != string.Empty) // [ infNFe ] Informações das NF-e
                            {
                                // An electronic note carries only the key from column 12, the
                                // optional PIN and dPrev.
                                GerarXML.WriteLine("      <infNFe>");

                                GerarXML.WriteLine("         <chave>" + remInfNF[i, 12] + "</chave>");
                                if (remInfNF[i, 15] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <PIN>" + remInfNF[i, 15] + "</PIN>");
                                GerarXML.WriteLine("         <dPrev>" + remInfNF[i, 17] + "</dPrev>");

                                GerarXML.WriteLine("    </infNFe>");
                            }
                            else if (remInfNF[i, 14].Trim() != string.Empty) // [ infOutros ] Informações das outros
                            {
                                // Other documents write the type from column 13 and, when present,
                                // the description, number, date and value from columns 14, 2, 3
                                // and 9.
                                GerarXML.WriteLine("       <infOutros>");

                                GerarXML.WriteLine("         <tpDoc>" + remInfNF[i, 13] + "</tpDoc>");
                                if (remInfNF[i, 14] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                   GerarXML.WriteLine("         <descOutros>" + remInfNF[i, 14] + "</descOutros>");
                                if (remInfNF[i, 2] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <nDoc>" + remInfNF[i, 2] + "</nDoc>"); 
                                if (remInfNF[i, 3] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <dEmi>" + remInfNF[i, 3] + "</dEmi>"); 
                                if (remInfNF[i, 9] != "") // Campo Opcional somente colocar no xml se tiver conteúdo
                                    GerarXML.WriteLine("         <vDocFisc>" + util.FormataValor(remInfNF[i, 9], 2) + "</vDocFisc>");

                                GerarXML.WriteLine("       </infOutros>");
                            }
                        }

                        GerarXML.WriteLine("       </infDoc>");
                    }

// [ docAnt ]
                    if (docAnt.GetLength(0) > 0 && docAnt[0, 0].Length != 0)
                    {
                        // docAnt opens when the array has rows and the first emitter document is
                        // not empty; a null in that cell throws NullReferenceException.
                        GerarXML.WriteLine("    <docAnt>");
                        for (int i = 0; i < docAnt.GetLength(0); i++)
                        {
                            // The loop stops at the first row whose emitter document or IE is
                            // null, so rows after such a gap are never written.
                            if (docAnt[i, 0] == null || docAnt[i, 1] == null) { break; }

                            GerarXML.WriteLine("   <emiDocAnt>");

                            // The raw length decides between CNPJ and CPF, with more than 12
                            // characters giving CNPJ. Unlike other groups, the value is not passed
                            // through LimpaTexto first.
                            if (docAnt[i, 0].Length > 12)
                                GerarXML.WriteLine("   <CNPJ>" + docAnt[i, 0] + "</CNPJ>");
                            else
                                GerarXML.WriteLine("   <CPF>" + docAnt[i, 0] + "</CPF>");

                            GerarXML.WriteLine("   <IE>" + docAnt[i, 1] + "</IE>");
                            GerarXML.WriteLine("   <UF>" + docAnt[i, 2] + "</UF>");
                            GerarXML.WriteLine("   <xNome>" + docAnt[i, 3] + "</xNome>");

                            // Every previous document is written as a paper document, with type,
                            // series, number and date taken from columns 4 to 7.
                            GerarXML.WriteLine("     <idDocAnt>");
                            GerarXML.WriteLine("       <idDocAntPap>");

                            GerarXML.WriteLine("         <tpDoc>" + docAnt[i, 4] + "</tpDoc>");
                            GerarXML.WriteLine("         <serie>" + docAnt[i, 5] + "</serie>");
                            GerarXML.WriteLine("         <nDoc>" + docAnt[i, 6] + "</nDoc>");
                            GerarXML.WriteLine("         <dEmi>" + docAnt[i, 7] + "</dEmi>");

                            GerarXML.WriteLine("       </idDocAntPap>");
                            GerarXML.WriteLine("     </idDocAnt>");

                            GerarXML.WriteLine("   </emiDocAnt>");
                        }
                        GerarXML.WriteLine("    </docAnt>");
                    }

// [ Seg ] INFORMAÇÕES DOS SEGURO DA CARGA
                    if (Seg[0] != string.Empty)
                    {
                        // [ respSeg ] Responsavel pelo seguro
                        // [ xSeg ] Nome da Seguradora
                        // [ nApol ] Numero da Apolice
                        // [ nAver ] Numero da Averbação
                        // [ vCarga ] Valor Total da Carga
                        string[] respSeg = Seg[0].Split(Convert.ToChar(";"));
                        // Insurance data are five semicolon lists paired by position and driven by
                        // the parts of Seg[0]. Each other column is written only when its whole
                        // string is set, and it then needs at least as many parts as Seg[0]. A
                        // null Seg[1] to Seg[4] makes Split throw before the loop.
                        string[] xSeg = Seg[1].Split(Convert.ToChar(";"));
                        string[] nApol = Seg[2].Split(Convert.ToChar(";"));
                        string[] nAver = Seg[3].Split(Convert.ToChar(";"));
                        string[] vCarga = Seg[4].Split(Convert.ToChar(";"));

                        // Percorrer o array[n] com os nome do componente e valor do seguro para gerar o xml
                        for (int i = 0; i < respSeg.Length; i++)
                        {
                            if (respSeg[i] != string.Empty)
                            {
                                GerarXML.WriteLine("   <seg>");
                                GerarXML.WriteLine("      <respSeg>" + respSeg[i] + "</respSeg>");
                                if (Seg[1] != string.Empty && Seg[1] != null) GerarXML.WriteLine("      <xSeg>" + xSeg[i] + "</xSeg>");
                                if (Seg[2] != string.Empty && Seg[2] != null) GerarXML.WriteLine("      <nApol>" + nApol[i] + "</nApol>");
                                if (Seg[3] != string.Empty && Seg[3] != null) GerarXML.WriteLine("      <nAver>" + nAver[i] + "</nAver>");
                                if (Seg[4] != string.Empty && Seg[4] != null) GerarXML.WriteLine("      <vCarga>" + vCarga[i] + "</vCarga>");
                                GerarXML.WriteLine("   </seg>");
                            }
                        }
                    }
                    

// [ infModal ] INFORMAÇÕES DO MODAL RODOVIÁRIO
                    GerarXML.WriteLine("       <infModal versaoModal=\"" + versaoXML + "\">");
                    // A non-empty RNTRC in rodo[0] selects the road block. An empty one writes an
                    // aereo block instead, which reuses rodo[1] to rodo[11] with the meanings of
                    // the air tags.
                    if (rodo[0] != string.Empty)
                    {
                        GerarXML.WriteLine("       <rodo>");
                        // RNTRC, forecast date and load indicator are written from rodo[0],
                        // rodo[1] and rodo[2] without checks.
                        GerarXML.WriteLine("        <RNTRC>" + rodo[0] + "</RNTRC>");
                        GerarXML.WriteLine("        <dPrev>" + rodo[1] + "</dPrev>");
                        GerarXML.WriteLine("        <lota>" + rodo[2] + "</lota>");
                        // CIOT is optional.
                        if (rodo[3] != string.Empty)
                        {
                            GerarXML.WriteLine("        <CIOT>" + rodo[3] + "</CIOT>");
                        }
                        // [ occ ] INFORMAÇÕES DAS OCORRÊNCIAS
                        // [ occ serie ] Serie da Oucorrencia
                        // [ occ nOcc ] Numero da Oucorrencia
                        // [ occ dEmi ] Data de Emissão
                        // [ emiOcc CNPJ ] CNPJ do emitente
                        // [ emiOcc CInt ] Codigo Interno do emitente
                        // [ emiOcc IE ] Inscrição Estadual do emitente
                        // [ emiOcc UF ] UF do emitente
                        // [ emiOcc Fone ] Telefone do emitente
                        if (rodo[5] != string.Empty)
                        {
                            // rodo[4]..rodo[11] are parallel ';' lists, one part per occurrence.
                            string[] numOcc = rodo[5].Split(Convert.ToChar(";"));
                            for (int i = 0; i < numOcc.Length; i++)
                            {
                                // Occurrences are driven by the numbers in rodo[5]; an empty
                                // number part skips that occurrence. Series, date and CNPJ
                                // (rodo[4], rodo[6], rodo[7]) need a part at every index used, or
                                // IndexOutOfRangeException ends the document.
                                if (numOcc[i] != string.Empty)
                                {
                                    GerarXML.WriteLine("        <occ>");
                                    GerarXML.WriteLine("         <serie>" + rodo[4].Split(';')[i] + "</serie>");        
                                    GerarXML.WriteLine("         <nOcc>" + numOcc[i] + "</nOcc>");          
                                    GerarXML.WriteLine("         <dEmi>" + rodo[6].Split(';')[i] + "</dEmi>");          
                                    GerarXML.WriteLine("         <emiOcc>");
                                    GerarXML.WriteLine("          <CNPJ>" + rodo[7].Split(';')[i] + "</CNPJ>");         
                                    // cInt, IE, UF and phone are each written only when their
                                    // whole list is set.
                                    if (rodo[8] != string.Empty && rodo[8] != null)
                                        GerarXML.WriteLine("          <cInt>" + rodo[8].Split(';')[i] + "</cInt>");
                                    if (rodo[9] != string.Empty && rodo[9] != null)
                                        GerarXML.WriteLine("          <IE>" + rodo[9].Split(';')[i] + "</IE>");
                                    if (rodo[10] != string.Empty && rodo[10] != null)
                                        GerarXML.WriteLine("          <UF>" + rodo[10].Split(';')[i] + "</UF>");
                                    if (rodo[11] != string.Empty && rodo[11] != null)
                                        GerarXML.WriteLine("          <fone>" + rodo[11].Split(';')[i] + "</fone>");
                                    GerarXML.WriteLine("         </emiOcc>");
                                    GerarXML.WriteLine("        </occ>");
                                }
                            }
                        }

                        // [ valePed ] VALE PEDAGIO - INFORMAÇÕES DAS DESPESAS COM PEDAGIO
                        if (rodo[12] != string.Empty)
                        {
                            // Toll vouchers are driven by the supplier CNPJ list in rodo[12].
                            // Purchase numbers in rodo[13] and payer CNPJs in rodo[14] are paired
                            // by position.
                            string[] numFornCompraVP = rodo[12].Split(Convert.ToChar(";"));
                            for (int i = 0; i < numFornCompraVP.Length; i++)
                            {
                                if (numFornCompraVP[i] != string.Empty)
                                {
                                    GerarXML.WriteLine("        <valePed>");
                                    GerarXML.WriteLine("          <CNPJforn>" + numFornCompraVP[i] + "</CNPJforn>");     // CNPJ Fornecedor Vale Pedagio
                                    GerarXML.WriteLine("          <nCompra>" + rodo[13].Split(';')[i] + "</nCompra>");       // Nº da compra Vale Pedagio
                                    GerarXML.WriteLine("          <CNPJPg>" + rodo[14].Split(';')[i] + "</CNPJPg>");         // CNPJ Responsavel Vale Pedagio
                                    GerarXML.WriteLine("        </valePed>");
                                }
                            }
                        }

                        // [ veic ] INFORMAÇÕES DO VEICULO
                        // [ veic cInt ] Codigo Interno do Veiculo
                        // [ veic RENAVAN ] Renavan do veiculo
                        // [ veic placa ] Placa do veiculo
                        // [ veic tara ] Tara do Veiculo
                        // [ veic capKG ] Capacidade em KG
                        // [ veic capM3 ] Capacidade em M3
                        // [ veic tpProp ] Tipo de Propietario 
                        // [ veic tpVeic ] Tipo de Veiculo 
                        // [ veic tpRod ] Tipo de Rodado 
                        // [ veic tpCar ] Tipo de Carroceria
                        // [ veic UF ] UF do veiculo

                        if (rodo[16] != string.Empty)
                        {
                            // The vehicle loop is driven by the RENAVAM list in rodo[16]. The vehicle
                            // fields rodo[15]..rodo[25] and the owner fields rodo[26]..rodo[31] are
                            // parallel ';' lists; an empty owner part leaves that vehicle without prop.
                            string[] numVeic = rodo[16].Split(Convert.ToChar(";"));
                            for (int i = 0; i < numVeic.Length; i++)
                            {
                                if (numVeic[i] != string.Empty)
                                {
                                    // Each field list is split again for the current index, so a
                                    // list with fewer parts than rodo[16] throws
                                    // IndexOutOfRangeException and the catch stops the document
                                    // inside veic.
                                    GerarXML.WriteLine("        <veic>");
                                    GerarXML.WriteLine("          <cInt>" + rodo[15].Split(';')[i] + "</cInt>");     
                                    GerarXML.WriteLine("          <RENAVAM>" + numVeic[i] + "</RENAVAM>"); 
                                    GerarXML.WriteLine("          <placa>" + rodo[17].Split(';')[i] + "</placa>");     
                                    GerarXML.WriteLine("          <tara>" + rodo[18].Split(';')[i] + "</tara>");       
                                    GerarXML.WriteLine("          <capKG>" + rodo[19].Split(';')[i] + "</capKG>");     
                                    GerarXML.WriteLine("          <capM3>" + rodo[20].Split(';')[i] + "</capM3>");     
                                    GerarXML.WriteLine("          <tpProp>" + rodo[21].Split(';')[i] + "</tpProp>");   
                                    GerarXML.WriteLine("          <tpVeic>" + rodo[22].Split(';')[i] + "</tpVeic>");   
                                    GerarXML.WriteLine("          <tpRod>" + rodo[23].Split(';')[i] + "</tpRod>");     
                                    GerarXML.WriteLine("          <tpCar>" + rodo[24].Split(';')[i] + "</tpCar>");
                                    GerarXML.WriteLine("          <UF>" + rodo[25].Split(';')[i] + "</UF>");

                                    // [ prop ] INFORMAÇÕES DO PROPRIETARIO DO VEICULO
                                    // [ prop CPF ] CPF do Proprietario
                                    // [ prop RNTRC ] RNTRC do Proprietario
                                    // [ prop xNome ] Nome do Proprietario
                                    // [ prop IE ] Inscrição Estadual do Proprietario
                                    // [ prop UF ] UF do Proprietario
                                    // [ prop tpProp ] Tipo de Proprietario
                                    if (rodo[26] != string.Empty && rodo[26].Split(';')[i] != string.Empty)
                                    {
                                        // Owner CPF, RNTRC, name, IE, UF and type come from
                                        // rodo[26] to rodo[31] at the same index as the vehicle.
                                        GerarXML.WriteLine("        <prop>");
                                        GerarXML.WriteLine("          <CPF>" + rodo[26].Split(';')[i] + "</CPF>");
                                        GerarXML.WriteLine("          <RNTRC>" + rodo[27].Split(';')[i] + "</RNTRC>");
                                        GerarXML.WriteLine("          <xNome>" + rodo[28].Split(';')[i] + "</xNome>");
                                        GerarXML.WriteLine("          <IE>" + rodo[29].Split(';')[i] + "</IE>");
                                        GerarXML.WriteLine("          <UF>" + rodo[30].Split(';')[i] + "</UF>");
                                        GerarXML.WriteLine("          <tpProp>" + rodo[31].Split(';')[i] + "</tpProp>");
                                        GerarXML.WriteLine("        </prop>");
                                    }
                                    GerarXML.WriteLine("        </veic>");
                                }
                            }
                        }

                        // [ lacRodo ] INFORMAÇÕES DOS LACRES RODOVIÁRIOS
                        // [ lacRodo nLacre ] Numero do Lacre
                        if (rodo[32] != string.Empty && rodo[32] != null)
                            foreach (string nLacre in rodo[32].Split(';'))
                            {
                                // Unlike the other lists, every part of rodo[32] writes a lacRodo,
                                // empty parts included, so L1;;L2 writes three seals, one of them
                                // empty.
                                GerarXML.WriteLine("        <lacRodo>");
                                GerarXML.WriteLine("          <nLacre>" + nLacre + "</nLacre>");
                                GerarXML.WriteLine("        </lacRodo>");
                            }

                        // [ moto ] INFORMAÇÕES DO PROPRIETARIO DO VEICULO
                        if (rodoMoto[0] != string.Empty)
                        {
                            // [ moto xNome ] Nome do Condutor do Motocontinuo
                            // [ moto CPF ] CPF do Condutor do Motocontinuo

                            string[] nomeCond = rodoMoto[0].Split(Convert.ToChar(";"));
                            // Driver CPFs in rodoMoto[1] pair with the names by position.
                            // rodoMoto[1] cannot be null when rodoMoto[0] is set, since Split runs
                            // before the loop.
                            string[] cpfCond = rodoMoto[1].Split(Convert.ToChar(";"));

                            for (int i = 0; i < nomeCond.Length; i++)
                            {
                                // A driver with an empty name is skipped; an empty CPF part only
                                // leaves out that CPF tag.
                                if (nomeCond[i] != string.Empty)
                                {
                                    GerarXML.WriteLine("        <moto>");
                                    if (nomeCond[i] != string.Empty && nomeCond[i] != null)
                                        GerarXML.WriteLine("          <xNome>" + nomeCond[i] + "</xNome>");
                                    if (cpfCond[i] != string.Empty && cpfCond[i] != null)
                                        GerarXML.WriteLine("          <CPF>" + cpfCond[i] + "</CPF>");
                                    GerarXML.WriteLine("        </moto>");
                                }
                            }
                        }
                        GerarXML.WriteLine("       </rodo>");
                    }

                    else
                    {
                        // Air block: optional minuta and OCA from rodo[1] and rodo[2], forecast
                        // date from rodo[3], optional issuing agent and IATA code from rodo[4] and
                        // rodo[5], tariff class, code and value from rodo[6] to rodo[8],
                        // dimensions from rodo[9], and semicolon lists of handling and special
                        // codes in rodo[10] and rodo[11].
                        GerarXML.WriteLine("          <aereo>");
                        if (rodo[1] != string.Empty && rodo[1] != null)
                            GerarXML.WriteLine("       <nMinu>" + rodo[1] + "</nMinu>");
                        if (rodo[2] != string.Empty && rodo[2] != null)
                            GerarXML.WriteLine("       <nOCA>" + rodo[2] + "</nOCA>");
                        GerarXML.WriteLine("       <dPrev>" + rodo[3] + "</dPrev>");
                        if (rodo[4] != string.Empty && rodo[4] != null)
                            GerarXML.WriteLine("       <xLAgEmi>" + rodo[4] + "</xLAgEmi>");
                        if (rodo[5] != string.Empty && rodo[5] != null)
                            GerarXML.WriteLine("       <cIATA>" + rodo[5] + "</cIATA>");
                        GerarXML.WriteLine("          <tarifa>");
                        GerarXML.WriteLine("       <CL>" + rodo[6] + "</CL>");
                        if (rodo[7] != string.Empty && rodo[7] != null)
                            GerarXML.WriteLine("       <cTar>" + rodo[7] + "</cTar>");
                        GerarXML.WriteLine("       <vTar>" + rodo[8] + "</vTar>");
                        GerarXML.WriteLine("          </tarifa>");
                        GerarXML.WriteLine("          <natCarga>");
                        GerarXML.WriteLine("       <xDime>" + rodo[9] + "</xDime>");
                        if (rodo[10] != string.Empty && rodo[10] != null)
                        {
                            string[] cInfManu = rodo[10].Split(Convert.ToChar(";"));
                            foreach (string valor in cInfManu)
                            {
                                // Every part is written, empty ones included.
                                GerarXML.WriteLine("       <cInfManu>" + valor + "</cInfManu>");
                            }
                        }
                        if (rodo[11] != string.Empty && rodo[11] != null)
                        {
                            string[] cIMP = rodo[11].Split(Convert.ToChar(";"));
                            foreach (string valor in cIMP)
                            {
                                GerarXML.WriteLine("       <cIMP>" + valor + "</cIMP>");
                            }
                        }
                        GerarXML.WriteLine("          </natCarga>");
                        GerarXML.WriteLine("          </aereo>");
                    }

                    GerarXML.WriteLine("       </infModal>");

// [ peri ] INFORMAÇÕES DE PRODUTOS QUE EXIGEM CUIDADOS ESPECIAIS NO MANUSEIO
                    if (peri[0] != string.Empty)
                    {
                        // [ nONU ] Número ONU/UN
                        // [ xNomeAE ] Nome apropriado para embarque

                        // [ xClaRisco ]  Classe de Risco 
                        // [ qTotProd ] Quantidade Total por Produto
                        string[] numONU = peri[0].Split(Convert.ToChar(";"));
                        // Dangerous-goods data are four semicolon lists paired by position and
                        // driven by the UN numbers in peri[0]. A column is written only when its
                        // whole string is set.
                        string[] nomeAE = peri[1].Split(Convert.ToChar(";"));
                        string[] classeRisco = peri[2].Split(Convert.ToChar(";"));
                        string[] totProd = peri[3].Split(Convert.ToChar(";"));

                        for (int i = 0; i < numONU.Length; i++)
                        {
                            if (numONU[i] != string.Empty)
                            {
                                GerarXML.WriteLine("        <peri>");

                                if (peri[0] != string.Empty && peri[0] != null)
                                GerarXML.WriteLine("         <nONU>" + numONU[i] + "</nONU>");

                                if (peri[1] != string.Empty && peri[1] != null)
                                    GerarXML.WriteLine("         <xNomeAE>" + nomeAE[i] + "</xNomeAE>");

                                if (peri[2] != string.Empty && peri[2] != null)
                                    GerarXML.WriteLine("         <xClaRisco>" + classeRisco[i] + "</xClaRisco>");

                                if (peri[3] != string.Empty && peri[3] != null)
                                    GerarXML.WriteLine("         <qTotProd>" + totProd[i] + "</qTotProd>");

                                GerarXML.WriteLine("        </peri>");
                            }
                        }
                    }

// [ veicNovos ] QUANDO PRESTAÇÃO DO SERVIÇO FOR REFERENTE AO TRANSPORTE DE VEÍCULOS NOVOS
                    if (veicNovos[0] != string.Empty)
                    {

                        // [ chassi ] Chassi do Veiculo informado pelo emitente do Cte
                        // [ cCor ] Cor do Veiculo informado pelo emitente do Cte
                        // [ xCor ] Descrição da Cor do Veiculo informado pelo emitente do Cte
                        // [ cMod ] Codificação da marca do Veiculo informado pelo emitente do Cte
                        // [ vUnit ] Valor Unitario informado pelo emitente do Cte
                        // [ vFrete ] Valor do Frete por Unidade informado pelo emitente do Cte
                        
                        string[] nChassi = veicNovos[0].Split(Convert.ToChar(";")); 
                        // New-vehicle data are six semicolon lists (chassis, colour code, colour
                        // name, model code, unit value, freight) paired by position and driven by
                        // the chassis list; each column is written only when its whole string is
                        // set.
                        string[] cCor = veicNovos[1].Split(Convert.ToChar(";")); 
                        string[] xCor = veicNovos[2].Split(Convert.ToChar(";")); 
                        string[] cMod = veicNovos[3].Split(Convert.ToChar(";"));
                        string[] vUnit = veicNovos[4].Split(Convert.ToChar(";"));
                        string[] vFrete = veicNovos[5].Split(Convert.ToChar(";"));

                        for (int i = 0; i < nChassi.Length; i++)
                        {
                            if (nChassi[i] != string.Empty)
                            {
                                GerarXML.WriteLine("        <veicNovos>");
                                if (veicNovos[0] != string.Empty && veicNovos[0] != null)
                                    GerarXML.WriteLine("         <chassi>" + nChassi[i] + "</chassi>");
                                if (veicNovos[1] != string.Empty && veicNovos[1] != null)
                                    GerarXML.WriteLine("         <cCor>" + cCor[i] + "</cCor>");
                                if (veicNovos[2] != string.Empty && veicNovos[2] != null)
                                    GerarXML.WriteLine("         <xCor>" + xCor[i] + "</xCor>");
                                if (veicNovos[3] != string.Empty && veicNovos[3] != null)
                                    GerarXML.WriteLine("         <cMod>" + cMod[i] + "</cMod>");
                                if (veicNovos[4] != string.Empty && veicNovos[4] != null)
                                    GerarXML.WriteLine("         <vUnit>" + vUnit[i] + "</vUnit>");
                                if (veicNovos[5] != string.Empty && veicNovos[5] != null)
                                    GerarXML.WriteLine("         <vFrete>" + vFrete[i] + "</vFrete>");
                                GerarXML.WriteLine("        </veicNovos>");
                            }
                        }
                    }


// [ cobr ] Dados da cobrança do CT-e (essa tag pode não ser gerada caso o CT-e seja do tipo 2-Outros e 3-Complemento de Valores)
                    if (cobr[0] != string.Empty)
                    {
                        // [ nFat ] Número da fatura na qual o documento fiscal está sendo cobrado (com duplicadas)
                        // [ vOrig ] Valor Original da Fatura
                        // [ vDesc ]  Valor do desconto concedido
                        // [ vLiq ] Valor Líquido que deverá ser pago pelo tomador do serviço (vLiq = vOrig – vDesc)

                        string[] numFatura = cobr[0].Split(Convert.ToChar(";"));
                        // Each non-empty invoice number writes its own cobr element holding one
                        // fat, so F1;F2 writes two cobr elements. Values are written as given, and
                        // vLiq is taken from cobr[3] rather than computed from the original value
                        // and discount.
                        string[] vorig = cobr[1].Split(Convert.ToChar(";"));
                        string[] vDesc = cobr[2].Split(Convert.ToChar(";"));
                        string[] vLiq = cobr[3].Split(Convert.ToChar(";"));

                        for (int i = 0; i < numFatura.Length; i++)
                        {
                            if (numFatura[i] != string.Empty)
                            {
                                GerarXML.WriteLine("        <cobr>");
                                GerarXML.WriteLine("         <fat>");

                                if (cobr[0] != string.Empty && cobr[0] != null)
                                GerarXML.WriteLine("          <nFat>" + numFatura[i] + "</nFat>");
                                if (cobr[1] != string.Empty && cobr[1] != null)
                                    GerarXML.WriteLine("          <vOrig>" + vorig[i] + "</vOrig>");
                                if (cobr[2] != string.Empty && cobr[2] != null)
                                    GerarXML.WriteLine("          <vDesc>" + vDesc[i] + "</vDesc>");
                                if (cobr[3] != string.Empty && cobr[3] != null)
                                    GerarXML.WriteLine("          <vLiq>" + vLiq[i] + "</vLiq>");

                                GerarXML.WriteLine("         </fat>");
                                GerarXML.WriteLine("        </cobr>");
                            }
                        }
                    }

                    // [ dup ] Informações da(s) duplicata(s).
                    if (dup[0] != string.Empty)
                    {
                        // [ nDup ] Número de duplicata
                        // [ dVenc ] data de vencimento da duplicata
                        // [ vDup ] valor da duplicata

                        string[] numDup = dup[0].Split(Convert.ToChar(";"));
                        // Duplicates are three semicolon lists paired by position (number, due
                        // date, value) and are written after the cobr elements.
                        string[] dataVenc = dup[1].Split(Convert.ToChar(";"));
                        string[] valorDup = dup[2].Split(Convert.ToChar(";"));


                        for (int i = 0; i < numDup.Length; i++)
                        {
                            if (numDup[i] != string.Empty)
                            {
                                GerarXML.WriteLine("          <dup>");
                                if (dup[0] != string.Empty && dup[0] != null)
                                GerarXML.WriteLine("           <nDup>" + numDup[i] + "</nDup>");
                                if (dup[1] != string.Empty && dup[1] != null)
                                    GerarXML.WriteLine("           <dVenc>" + dataVenc[i] + "</dVenc>");
                                if (dup[2] != string.Empty && dup[2] != null)
                                    GerarXML.WriteLine("           <vDup>" + valorDup[i] + "</vDup>");
                                GerarXML.WriteLine("          </dup>");
                            }
                        }
                    }

// [ infCTeNorm ] INFORMAÇÕES DO CTE NORMAL
                    if (infCteSub[0] != string.Empty)
                    {

// [ InfCteSub ] INFORMAÇÕES DO CTE SUBSTITUTO

                        // [ chCTe ] Chave de acesso do CT-e em que está sendo complementado
                        // [ TpDoc ] Tipo Documento Complementado
                        // [ descOutros ] Descrição do Outros Documento
                        // [ nDoc ] Número Documento Complementado
                        // [ dEmi ] Data de Emissão do Documento Complementado

                        string[] chCTe = infCteSub[0].Split(Convert.ToChar(";"));
                        string[] refNFe = infCteSub[1].Split(Convert.ToChar(";"));

                        // The substitute block is written once, with the whole of infCteSub[0] as
                        // chCte and the whole of infCteSub[1] as refNFe, whatever semicolons they
                        // contain.
                        GerarXML.WriteLine("        <infCteSub>");
                        GerarXML.WriteLine("           <chCte>" + infCteSub[0] + "</chCte>");
                        GerarXML.WriteLine("           <tomaICMS>");
                        GerarXML.WriteLine("             <refNFe>" + infCteSub[1] + "</refNFe>");
                        GerarXML.WriteLine("           </tomaICMS>");
                        GerarXML.WriteLine("        </infCteSub>");
                    }

                    GerarXML.WriteLine("    </infCTeNorm>");

                    GerarXML.WriteLine("  </infCte>");
                    GerarXML.WriteLine(" </CTe>");
                }
                catch (Exception ex)
                {
                    // The message names GeraCTe and shows the exception text; the document stays
                    // as written up to the failure.
                    MessageBox.Show("Erro Inesperado - GeraCTe\r\n" + ex.Message);
                }
                finally
                {
                    // Closing flushes the buffered writer, so the last lines reach the file.
                    GerarXML.Close();
                }
            }
            //============ VERSÃO 1.03 ===========
            else if (versaoXML.Equals("1.03"))
            {
                // Version 1.03 layout. Unlike 2.00, it pads cCT to nine digits, names the sending
                // municipality cMunEmi, writes the taker as toma04 with country data and takes the
                // issuer's address wholly from emit. It always writes the sender with its notes
                // nested inside and always writes the addressee, uses CST element names for ICMS
                // and writes one fixed road block. Seg, peri, veicNovos, cobr, dup and infCteSub
                // are not read here, and ide needs at least 58 elements.
                try
                {
                    GerarXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    GerarXML.WriteLine("<CTe xmlns =\"http://www.portalfiscal.inf.br/cte\" xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\">");
                    GerarXML.WriteLine("<infCte Id=\"CTe" + arq + "\" versao=\"" + util.ParametroConfig("VerProc", "1.03") + "\">");

                    // [ ide ] IDENTIFICAÇÃO

                    GerarXML.WriteLine("   <ide>");
                    GerarXML.WriteLine("    <cUF>" + util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString() + "</cUF>");
                    // D9 pads to nine digits here, so ide[0] = 123 becomes 000000123, one digit
                    // more than in 2.00.
                    GerarXML.WriteLine("    <cCT>" + string.Format("{0:D9}", Convert.ToInt32(ide[0])) + "</cCT>");
                    GerarXML.WriteLine("    <CFOP>" + util.LimpaTexto(ide[1]) + "</CFOP>");
                    GerarXML.WriteLine("    <natOp>" + util.RetiraCaracteres(ide[2]) + "</natOp>");
                    GerarXML.WriteLine("    <forPag>" + ide[3] + "</forPag>");
                    GerarXML.WriteLine("    <mod>57</mod>");
                    GerarXML.WriteLine("    <serie>" + ide[4] + "</serie>");
                    GerarXML.WriteLine("    <nCT>" + ide[5] + "</nCT>");
                    GerarXML.WriteLine("    <dhEmi>" + ide[6] + "</dhEmi>");
                    GerarXML.WriteLine("    <tpImp>1</tpImp>");
                    GerarXML.WriteLine("    <tpEmis>" + ide[7] + "</tpEmis>");
                    GerarXML.WriteLine("    <cDV>" + arq[43] + "</cDV>"); // Dígito Verificador da Chave de Acesso do CTe
                    GerarXML.WriteLine("    <tpAmb>" + util.ParametroConfig("Ambiente", "2") + "</tpAmb>");
                    GerarXML.WriteLine("    <tpCTe>" + ide[8] + "</tpCTe>");
                    GerarXML.WriteLine("    <procEmi>0</procEmi>"); // PROC_EMI 0 - Emissão de CTe com aplicativo do contribuinte; 1 - Emissão de CTe avulsa pelo Fisco; 2 - Emissão de CTe avulsa, pelo contribuinte com seu certificado digital, através do site do Fisco; 3 - Emissão CTe pelo contribuinte com aplicativo fornecido pelo Fisco.
                    GerarXML.WriteLine("    <verProc>4.1</verProc>");
                    // The sending municipality tags are named cMunEmi, xMunEmi and UFEmi in this
                    // layout, and xMunFim below does not pass through RetiraCaracteres.
                    GerarXML.WriteLine("    <cMunEmi>" + ide[9] + "</cMunEmi>");
                    GerarXML.WriteLine("    <xMunEmi>" + ide[10] + "</xMunEmi>");
                    GerarXML.WriteLine("    <UFEmi>" + ide[11] + "</UFEmi>");
                    GerarXML.WriteLine("    <modal>" + ide[12] + "</modal>");
                    GerarXML.WriteLine("    <tpServ>" + ide[13] + "</tpServ>");
                    GerarXML.WriteLine("    <cMunIni>" + ide[14] + "</cMunIni>");
                    GerarXML.WriteLine("    <xMunIni>" + ide[15] + "</xMunIni>");
                    GerarXML.WriteLine("    <UFIni>" + ide[16] + "</UFIni>");
                    GerarXML.WriteLine("    <cMunFim>" + ide[17] + "</cMunFim>");
                    GerarXML.WriteLine("    <xMunFim>" + ide[18] + "</xMunFim>");
                    GerarXML.WriteLine("    <UFFim>" + ide[19] + "</UFFim>");
                    GerarXML.WriteLine("    <retira>" + ide[20] + "</retira>");

                    // Same taker rule as in 2.00.
                    if (ide[21] != string.Empty)
                        if (ide[21] == "4")
                        {
                            // toma04 writes the same taker data as toma4 in 2.00, but it uses xNum
                            // for the number and adds the country code and name from ide[34] and
                            // ide[35].
                            GerarXML.WriteLine("     <toma04>");
                            GerarXML.WriteLine("       <toma>" + ide[21] + "</toma>");

                            if (util.LimpaTexto(ide[22]).Length > 12)
                                GerarXML.WriteLine("       <CNPJ>" + util.LimpaTexto(ide[22]) + "</CNPJ>");
                            else
                                GerarXML.WriteLine("       <CPF>" + util.LimpaTexto(ide[22]) + "</CPF>");

                            GerarXML.WriteLine("       <IE>" + util.LimpaTexto(ide[23]) + "</IE>");
                            // Names and street are cut to length but do not pass through
                            // RetiraCaracteres here.
                            GerarXML.WriteLine("       <xNome>" + util.CortaTexto(ide[24], 60) + "</xNome>");
                            GerarXML.WriteLine("       <xFant>" + util.CortaTexto(ide[25], 60) + "</xFant>");

                            GerarXML.WriteLine("       <enderToma>");

                            GerarXML.WriteLine("        <xLgr>" + util.CortaTexto(ide[26], 255) + "</xLgr>");
                            if (ide[27] != string.Empty)
                                GerarXML.WriteLine("        <xNum>" + ide[27] + "</xNum>");
                            else
                                GerarXML.WriteLine("        <xNum>0</xNum>"); // Atribui "0" caso o valor do campo seja null

                            if (ide[28] != string.Empty) GerarXML.WriteLine("        <xCpl>" + util.CortaTexto(ide[28], 60) + "</xCpl>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                            GerarXML.WriteLine("        <xBairro>" + util.CortaTexto(util.RetiraCaracteres(ide[29]), 60) + "</xBairro>");
                            GerarXML.WriteLine("        <cMun>" + ide[30] + "</cMun>");
                            GerarXML.WriteLine("        <xMun>" + util.CortaTexto(util.RetiraCaracteres(ide[31]), 60) + "</xMun>");
                            GerarXML.WriteLine("        <CEP>" + util.LimpaTexto(ide[32]) + "</CEP>");
                            GerarXML.WriteLine("        <UF>" + ide[33] + "</UF>");
                            GerarXML.WriteLine("        <cPais>" + ide[34] + "</cPais>");
                            GerarXML.WriteLine("        <xPais>" + ide[35] + "</xPais>");

                            GerarXML.WriteLine("       </enderToma>");
                            GerarXML.WriteLine("     </toma04>");
                        }
                        else
                        {
                            GerarXML.WriteLine("     <toma03>");
                            GerarXML.WriteLine("       <toma>" + ide[21] + "</toma>");
                            GerarXML.WriteLine("     </toma03>");
                        }

                    GerarXML.WriteLine("     </ide>");

                    // [ compl ] Comlpemento

                    if (ide[57] != string.Empty && ide[57] != null || 
                        ide[36] != string.Empty && ide[36] != null ||
                        ide[37] != string.Empty && ide[37] != null ||
                        ide[38] != string.Empty && ide[38] != null ||
                        ide[39] != string.Empty && ide[39] != null ||
                        ide[40] != string.Empty && ide[40] != null ||
                        ide[41] != string.Empty && ide[41] != null ||
                        ide[42] != string.Empty && ide[42] != null ||
                        ide[43] != string.Empty && ide[43] != null ||
                        ide[44] != string.Empty && ide[44] != null ||
                        ide[45] != string.Empty && ide[45] != null ||
                        ide[46] != string.Empty && ide[46] != null ||
                        ide[47] != string.Empty && ide[47] != null)
                    {
                        // Opens on the same rule as in 2.00, but here Entrega, origCalc, destCalc,
                        // xObs and both observation lists sit inside the fluxo test. They are
                        // written only when one of ide[39] to ide[42] is set.
                        GerarXML.WriteLine("     <compl>");
                        if (ide[57] != string.Empty && ide[57] != null) GerarXML.WriteLine("       <xCaracAd>" + ide[57] + "</xCaracAd>");
                        if (ide[37] != string.Empty && ide[37] != null) GerarXML.WriteLine("       <xCaracSer>" + ide[37] + "</xCaracSer>");
                        if (ide[38] != string.Empty && ide[38] != null) GerarXML.WriteLine("       <xEmi>" + ide[38] + "</xEmi>");
                        if (ide[39] != string.Empty && ide[39] != null || ide[40] != string.Empty && ide[40] != null || ide[41] != string.Empty && ide[41] != null || ide[42] != string.Empty && ide[42] != null)
                        {
                            GerarXML.WriteLine("     <fluxo>");
                            if (ide[39] != string.Empty && ide[39] != null) GerarXML.WriteLine("       <xOrig>" + ide[39] + "</xOrig>");
                            if (ide[40] != string.Empty && ide[40] != null)
                            {
                                // [ pass ] Descrição das passagens com cidades
                                string[] cidadedrPerc = ide[40].Split(Convert.ToChar(";"));

                                // Percorrer o array com as cidades para gerar o xml
                                foreach (string valor in cidadedrPerc)
                                {
                                    // Every part of the pass list is written, empty parts
                                    // included.
                                    GerarXML.WriteLine("     <pass>");
                                    GerarXML.WriteLine("       <xPass>" + valor + "</xPass>");
                                    GerarXML.WriteLine("     </pass>");
                                }
                            }
                            if (ide[41] != string.Empty && ide[41] != null) GerarXML.WriteLine("       <xDest>" + ide[41] + "</xDest>");
                            if (ide[42] != string.Empty && ide[42] != null) GerarXML.WriteLine("       <xRota>" + ide[42] + "</xRota>");
                            GerarXML.WriteLine("     </fluxo>");

                            if (ide[43] != string.Empty && ide[43] != null || ide[44] != string.Empty && ide[44] != null ||
                            ide[45] != string.Empty && ide[45] != null || ide[46] != string.Empty && ide[46] != null)
                            {
                                GerarXML.WriteLine("     <Entrega>");
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] == string.Empty || ide[44] == null) && (ide[53] == string.Empty || ide[53] == null) && (ide[54] == string.Empty || ide[54] == null))
                                {
                                    GerarXML.WriteLine("     <semData>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("     </semData>");
                                }
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] != string.Empty || ide[44] != null) && (ide[53] == string.Empty || ide[53] == null) && (ide[54] == string.Empty || ide[54] == null))
                                {
                                    GerarXML.WriteLine("     <comData>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("       <dProg>" + ide[44] + "</dProg>");
                                    GerarXML.WriteLine("     </comData>");
                                }
                                if (ide[43] != string.Empty && ide[43] != null && (ide[44] == string.Empty || ide[44] == null) && (ide[53] != string.Empty || ide[53] != null)  && (ide[54] != string.Empty || ide[54] != null))
                                {
                                    GerarXML.WriteLine("     <noPeriodo>");
                                    GerarXML.WriteLine("       <tpPer>" + ide[43] + "</tpPer>");
                                    GerarXML.WriteLine("       <dIni>" + ide[53] + "</dIni>");
                                    GerarXML.WriteLine("       <dFim>" + ide[54] + "</dFim>");
                                    GerarXML.WriteLine("     </noPeriodo>");
                                }
                                if (ide[45] != string.Empty && ide[43] != null && (ide[46] == string.Empty || ide[46] == null))
                                {
                                    GerarXML.WriteLine("     <semHora>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("     </semHora>");
                                }
                                if (ide[45] != string.Empty && ide[45] != null && ide[46] != string.Empty && ide[46] != null)
                                {
                                    GerarXML.WriteLine("     <comHora>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("       <hProg>" + ide[46] + "</hProg>");
                                    GerarXML.WriteLine("     </comHora>");
                                }
                                if (ide[45] != string.Empty && ide[45] != null && (ide[46] == string.Empty || ide[46] == null) && ide[55] != string.Empty && ide[55] != null && ide[56] != string.Empty && ide[56] != null)
                                {
                                    GerarXML.WriteLine("     <noInter>");
                                    GerarXML.WriteLine("       <tpHor>" + ide[45] + "</tpHor>");
                                    GerarXML.WriteLine("       <hIni>" + ide[55] + "</hIni>");
                                    GerarXML.WriteLine("       <hFim>" + ide[56] + "</hFim>");
                                    GerarXML.WriteLine("     </noInter>");
                                }
                                GerarXML.WriteLine("     </Entrega>");
                            }
                            if (ide[47] != string.Empty && ide[47] != null) GerarXML.WriteLine("       <origCalc>" + ide[47] + "</origCalc>");
                            if (ide[48] != string.Empty && ide[48] != null) GerarXML.WriteLine("       <destCalc>" + ide[48] + "</destCalc>");
                            if (ide[36] != string.Empty && ide[36] != null) GerarXML.WriteLine("       <xObs>" + ide[36] + "</xObs>");
                            if (ide[49] != string.Empty && ide[49] != null)
                            {
                                string[] Texto = ide[49].Split(Convert.ToChar(";"));
                                string[] Informacao = ide[50].Split(Convert.ToChar(";"));
                                // Every pair is written, empty ones included; the text list still
                                // needs at least as many parts as the name list.
                                for (int i = 0; i < Texto.Length; i++)
                                {
                                    GerarXML.WriteLine("     <ObsCont xCampo=\"" + Texto[i] + "\">");
                                    GerarXML.WriteLine("       <xTexto>" + Informacao[i] + "</xTexto>");
                                    GerarXML.WriteLine("     </ObsCont>");
                                }
                            }
                            if (ide[51] != string.Empty && ide[51] != null)
                            {
                                string[] Texto = ide[51].Split(Convert.ToChar(";"));
                                string[] Informacao = ide[52].Split(Convert.ToChar(";"));
                                for (int i = 0; i < Texto.Length; i++)
                                {
                                    GerarXML.WriteLine("     <ObsFisco xCampo=\"" + Texto[i] + "\">");
                                    GerarXML.WriteLine("       <xTexto>" + Informacao[i] + "</xTexto>");
                                    GerarXML.WriteLine("     </ObsFisco>");
                                }
                            }
                        }
                        GerarXML.WriteLine("     </compl>");
                    }

                    // [ emit ] EMITENTE
                    GerarXML.WriteLine("     <emit>");
                    // CNPJ and IE come from configuration, and every other issuer field is copied
                    // from emit as given, with no cleaning or cutting.
                    GerarXML.WriteLine("       <CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", "")) + "</CNPJ>");
                    GerarXML.WriteLine("       <IE>" + util.LimpaTexto(util.ParametroConfig("IE", "")) + "</IE>");
                    GerarXML.WriteLine("       <xNome>" + emit[0] + "</xNome>");
                    GerarXML.WriteLine("       <xFant>" + emit[1] + "</xFant>"); // Nome Fantasia

                    GerarXML.WriteLine("       <enderEmit>");
                    GerarXML.WriteLine("         <xLgr>" + emit[2] + "</xLgr>");

                    if (emit[3] != string.Empty)
                    {
                        GerarXML.WriteLine("         <nro>" + emit[3] + "</nro>");
                    }
                    else
                    {
                        GerarXML.WriteLine("       <nro>0</nro>"); 
                    }

                    if (emit[4] != string.Empty)
                    {
                        GerarXML.WriteLine("         <xCpl>" + emit[4] + "</xCpl>");
                    }

                    GerarXML.WriteLine("         <xBairro>" + emit[5] + "</xBairro>");
                    GerarXML.WriteLine("         <cMun>" + emit[6] + "</cMun>"); 
                    GerarXML.WriteLine("         <xMun>" + emit[7] + "</xMun>");
                    GerarXML.WriteLine("         <CEP>" + emit[8] + "</CEP>");
                    // UF comes from emit[10] here, not from the UnidadeFederada setting that 2.00
                    // uses.
                    GerarXML.WriteLine("         <UF>" + emit[10] + "</UF>");  // Sigla da UF
                    // The country is fixed to code 1058 and name BRASIL for the issuer, sender,
                    // shipper, receiver and addressee in this layout.
                    GerarXML.WriteLine("         <cPais>1058</cPais>");
                    GerarXML.WriteLine("         <xPais>BRASIL</xPais>");

                    if (emit[9] != string.Empty) // Campo Opcional somente colocar no xml se tiver conteúdo
                    {
                        GerarXML.WriteLine("         <fone>" + emit[9] + "</fone>");
                    }

                    GerarXML.WriteLine("         </enderEmit>");
                    GerarXML.WriteLine("     </emit>");

                    // [ rem ] REMETENTE

                    GerarXML.WriteLine("         <rem>");
                    // The sender group is always written in this layout, so an empty rem[0] goes
                    // out as an empty CPF. The raw length decides: more than 11 characters gives
                    // CNPJ, so 14 gives CNPJ and 11 gives CPF.
                    if (rem[0].Length > 11)
                    {
                        GerarXML.WriteLine("          <CNPJ>" + rem[0] + "</CNPJ>");
                    }
                    else
                    {
                        GerarXML.WriteLine("          <CPF>" + rem[0] + "</CPF>");
                    }

                    GerarXML.WriteLine("          <IE>" + rem[1] + "</IE>");
                    GerarXML.WriteLine("          <xNome>" + rem[2] + "</xNome>");

                    if (rem[3] != string.Empty) GerarXML.WriteLine("          <fone>" + rem[3] + "</fone>"); // Campo Opcional somente colocar no xml se tiver conteúdo

                    GerarXML.WriteLine("          <enderReme>");
                    // The address fields are written as given, without RetiraCaracteres or
                    // cutting.
                    GerarXML.WriteLine("            <xLgr>" + rem[4] + "</xLgr>");
                    if (rem[5] != string.Empty)
                    {
                        GerarXML.WriteLine("            <nro>" + rem[5] + "</nro>");
                    }
                    else
                    {
                        GerarXML.WriteLine("            <nro>0</nro>"); // Campo é obrigatório então se vier vazio usar Zero.
                    }

                    GerarXML.WriteLine("         <xBairro>" + rem[6] + "</xBairro>");
                    GerarXML.WriteLine("         <cMun>" + rem[7] + "</cMun>");
                    GerarXML.WriteLine("         <xMun>" + rem[8] + "</xMun>");
                    GerarXML.WriteLine("         <CEP>" + rem[9] + "</CEP>");
                    GerarXML.WriteLine("         <UF>" + rem[10] + "</UF>"); // UF[0] = CHAR (2) - Sigla Unidade da Federação
                    GerarXML.WriteLine("         <cPais>1058</cPais>");
                    GerarXML.WriteLine("         <xPais>BRASIL</xPais>");
                    GerarXML.WriteLine("         </enderReme>");

                    // [ infNF ] INFORMAÇÕES DE NOTAS FISCAIS
                    for(int i = 0;i<remInfNF.GetLength(0); i++ )
                    {
                        // A row with a key writes infNF with the key and, when given, the PIN.
                        // Otherwise a document type writes infOutros, or a series a paper infNF.
                        if (remInfNF[i, 11] != string.Empty && remInfNF[i, 11] != null)
                        {
                            // Columns here sit one place to the left of the 2.00 layout, with no
                            // model column: 0 series, 1 number, 2 date, 3 to 8 values, 9 CFOP, 10
                            // weight, 11 key, 12 document type, 13 description, 14 PIN. Values are
                            // written as given, without FormataValor.
                            GerarXML.WriteLine("         <infNF>");
                            GerarXML.WriteLine("          <chave>" + remInfNF[i, 11] + "</chave>");

                            // [ PIN ] Suframa
                            if (remInfNF[i, 14] != string.Empty && remInfNF[i, 14] != null)
                            {
                                GerarXML.WriteLine("          <PIN>" + remInfNF[i, 14] + "</PIN>");
                            }
                            GerarXML.WriteLine("         </infNF>");
                        }
                        // [ Outras NF's ] Informações da nota fiscal
                        else if (remInfNF[i, 12] != string.Empty && remInfNF[i, 12] != null)
                        {
                            // Other documents are chosen only when the row has no key; number,
                            // date and value come from columns 1, 2 and 7.
                            GerarXML.WriteLine("         <infOutros>");
                            GerarXML.WriteLine("          <tpDoc>" + remInfNF[i, 12] + "</tpDoc>");

                            if (remInfNF[i, 13] != string.Empty && remInfNF[i, 13] != null)
                            {
                                GerarXML.WriteLine("          <descOutros>" + remInfNF[i, 13] + "</descOutros>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                            }

                            if (remInfNF[i, 1] != string.Empty && remInfNF[i, 1] != null)
                            {
                                GerarXML.WriteLine("          <nDoc>" + remInfNF[i, 1] + "</nDoc>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                            }

                            if (remInfNF[i, 2] != string.Empty && remInfNF[i, 2] != null)
                            {
                                GerarXML.WriteLine("          <dEmi>" + remInfNF[i, 2] + "</dEmi>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                            }

                            if (remInfNF[i, 7] != string.Empty && remInfNF[i, 7] != null)
                            {
                                GerarXML.WriteLine("          <vDocFisc>" + remInfNF[i, 7] + "</vDocFisc>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                            }

                            GerarXML.WriteLine("         </infOutros>");
                        }
                        else if (remInfNF[i, 0] != string.Empty && remInfNF[i, 0] != null)
                        {
                            // A paper note is written when neither a key nor a document type is
                            // set and a series is present; a row with none of the three writes
                            // nothing.
                            GerarXML.WriteLine("         <infNF>");
                                GerarXML.WriteLine("          <serie>" + remInfNF[i, 0] + "</serie>");
                                GerarXML.WriteLine("          <nDoc>" + remInfNF[i, 1] + "</nDoc>");
                                GerarXML.WriteLine("          <dEmi>" + remInfNF[i, 2] + "</dEmi>");
                                GerarXML.WriteLine("          <vBC>" + remInfNF[i, 3] + "</vBC>");
                                GerarXML.WriteLine("          <vICMS>" + remInfNF[i, 4] + "</vICMS>");
                                GerarXML.WriteLine("          <vBCST>" + remInfNF[i, 5] + "</vBCST>");
                                GerarXML.WriteLine("          <vST>" + remInfNF[i, 6] + "</vST>");
                                GerarXML.WriteLine("          <vProd>" + remInfNF[i, 7] + "</vProd>");
                                GerarXML.WriteLine("          <vNF>" + remInfNF[i, 8] + "</vNF>");
                                GerarXML.WriteLine("          <nCFOP>" + remInfNF[i, 9] + "</nCFOP>");

                                if (remInfNF[i, 10] != string.Empty)
                                {
                                    GerarXML.WriteLine("          <nPeso>" + remInfNF[i, 10] + "</nPeso>");
                                }

                                if (remInfNF[i, 14] != string.Empty && remInfNF[i, 14] != null)
                                {
                                    GerarXML.WriteLine("          <PIN>" + remInfNF[i, 14] + "</PIN>");
                                }

                            GerarXML.WriteLine("         </infNF>");
                        }
                    }
                    GerarXML.WriteLine("         </rem>");

                    // [ exped ] EXPEDIDOR
                    if (exped[0] != string.Empty)
                    {
                        // Opens when the raw exped[0] is not empty, whereas 2.00 tests the cleaned
                        // value. Field indexes match 2.00, with the fixed country added.
                        GerarXML.WriteLine("          <exped>");
                        if (util.LimpaTexto(exped[0]).Length > 12)
                            GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(exped[0]) + "</CNPJ>");
                        else
                            GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(exped[0]) + "</CPF>");
                        GerarXML.WriteLine("     <IE>" + util.LimpaTexto(exped[1]) + "</IE>");
                        GerarXML.WriteLine("     <xNome>" + util.RetiraCaracteres(exped[2]) + "</xNome>");
                        if (exped[3] != string.Empty) GerarXML.WriteLine("     <fone>" + exped[3] + "</fone>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                        GerarXML.WriteLine("     <enderExped>");
                        GerarXML.WriteLine("         <xLgr>" + util.CortaTexto(util.RetiraCaracteres(exped[4]), 60) + "</xLgr>");
                        
                        if (exped[5] != string.Empty) 
                            GerarXML.WriteLine("         <nro>" + exped[5] + "</nro>"); 
                        else 
                            GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null
                        
                        if (util.LimpaTexto(exped[6]) != string.Empty) 
                            GerarXML.WriteLine("         <xCpl>" + util.CortaTexto(util.RetiraCaracteres(exped[6]), 60) + "</xCpl>");
                        
                        GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.RetiraCaracteres(exped[7]), 60) + "</xBairro>");
                        GerarXML.WriteLine("         <cMun>" + exped[8] + "</cMun>");
                        GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(exped[9]), 60) + "</xMun>");
                        GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(exped[10]) + "</CEP>");
                        GerarXML.WriteLine("         <UF>" + exped[11] + "</UF>");
                        GerarXML.WriteLine("         <cPais>1058</cPais>");
                        GerarXML.WriteLine("         <xPais>BRASIL</xPais>");
                        GerarXML.WriteLine("       </enderExped>");
                        GerarXML.WriteLine("      </exped>");
                    }

                    // [ receb ] RECEBEDOR
                    if (receb[0] != string.Empty)
                    {
                        // Receiver group with the same indexes as the shipper; IE, name and street
                        // are written as given.
                        GerarXML.WriteLine("      <receb>");
                        if (util.LimpaTexto(receb[0]).Length > 12)
                            GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(receb[0]) + "</CNPJ>");
                        else
                            GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(receb[0]) + "</CPF>");
                        GerarXML.WriteLine("         <IE>" + receb[1] + "</IE>");
                        GerarXML.WriteLine("         <xNome>" + receb[2] + "</xNome>");
                        if (receb[3] != string.Empty) GerarXML.WriteLine("         <fone>" + receb[3] + "</fone>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                        GerarXML.WriteLine("         <enderReceb>");
                        GerarXML.WriteLine("          <xLgr>" + receb[4] + "</xLgr>");

                        if (receb[5] != string.Empty)
                            GerarXML.WriteLine("         <nro>" + receb[5] + "</nro>");
                        else
                            GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null

                        if (util.LimpaTexto(receb[6]) != string.Empty)
                            GerarXML.WriteLine("         <xCpl>" + util.CortaTexto(util.LimpaTexto(receb[6]), 60) + "</xCpl>");

                        GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.LimpaTexto(receb[7]), 60) + "</xBairro>");
                        GerarXML.WriteLine("         <cMun>" + receb[8] + "</cMun>");
                        GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(receb[9]), 60) + "</xMun>");
                        GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(receb[10]) + "</CEP>");
                        GerarXML.WriteLine("         <UF>" + receb[11] + "</UF>");
                        GerarXML.WriteLine("         <cPais>1058</cPais>");
                        GerarXML.WriteLine("         <xPais>BRASIL</xPais>");

                        GerarXML.WriteLine("         </enderReceb>");
                        GerarXML.WriteLine("      </receb>");
                    }

                    // [ dest ] DESTINATÁRIO
                    GerarXML.WriteLine("      <dest>");
                    if (util.LimpaTexto(dest[0]).Length > 12)
                        GerarXML.WriteLine("     <CNPJ>" + util.LimpaTexto(dest[0]) + "</CNPJ>");
                    else
                        GerarXML.WriteLine("     <CPF>" + util.LimpaTexto(dest[0]) + "</CPF>");
                    // ISUF is optional and comes before xNome in this layout.
                    if (dest[11] != string.Empty) GerarXML.WriteLine("         <ISUF>" + dest[11] + "</ISUF>");
                   
                    GerarXML.WriteLine("     <xNome>" + util.CortaTexto(util.RetiraCaracteres(dest[1]), 60) + "</xNome>");
                    if (dest[2] != string.Empty) GerarXML.WriteLine("     <fone>" + util.LimpaTexto(dest[2]) + "</fone>");
                   
                    GerarXML.WriteLine("     <enderDest>");
                    // The street passes through RetiraCaracteres but is not cut; the complement
                    // below is written raw.
                    GerarXML.WriteLine("     <xLgr>" + util.RetiraCaracteres(dest[3]) + "</xLgr>");
                    if (dest[4] != string.Empty)
                        GerarXML.WriteLine("         <nro>" + dest[4] + "</nro>");
                    else
                        GerarXML.WriteLine("         <nro>0</nro>"); // Atribui "0" caso o valor do campo seja null
                    if (dest[5] != string.Empty) 
                        GerarXML.WriteLine("         <xCpl>" + dest[5] + "</xCpl>"); // Campo Opcional somente colocar no xml se tiver conteúdo
                    GerarXML.WriteLine("         <xBairro>" + util.CortaTexto(util.RetiraCaracteres(dest[6]), 60) + "</xBairro>");
                    GerarXML.WriteLine("         <cMun>" + dest[7] + "</cMun>");
                    GerarXML.WriteLine("         <xMun>" + util.CortaTexto(util.RetiraCaracteres(dest[8]), 60) + "</xMun>");
                    GerarXML.WriteLine("         <CEP>" + util.LimpaTexto(dest[9]) + "</CEP>");
                    GerarXML.WriteLine("         <UF>" + dest[10] + "</UF>");
                    GerarXML.WriteLine("         <cPais>1058</cPais>");
                    GerarXML.WriteLine("         <xPais>BRASIL</xPais>");
                    GerarXML.WriteLine("      </enderDest>");
                    GerarXML.WriteLine("      </dest>");

                    // [ vPrest ] VALORES DA PRESTAÇÃO DO SERVIÇO
                    GerarXML.WriteLine("   <vPrest>");
                    // Values and components are handled as in 2.00: totals with two decimals, and
                    // component names paired with raw values by semicolon position.
                    GerarXML.WriteLine("     <vTPrest>" + util.FormataValor(vPrest[0], 2) + "</vTPrest>");
                    GerarXML.WriteLine("     <vRec>" + util.FormataValor(vPrest[1], 2) + "</vRec>");

                    // [ Comp ] COMPONENTES DO VALOR DA PRESTAÇÃO
                    if (vPrest[2] + vPrest[3] != string.Empty)
                    {
                        string[] nomeComp = vPrest[2].Split(Convert.ToChar(";"));
                        string[] valorComp = vPrest[3].Split(Convert.ToChar(";"));

                        // Percorrer o array com os nome do componente e valor do componente para gerar o xml
                        for (int i = 0; i < nomeComp.Length; i++)
                        {
                            if (nomeComp[i] != string.Empty)
                            {
                                GerarXML.WriteLine("   <Comp>");
                                GerarXML.WriteLine("      <xNome>" + nomeComp[i] + "</xNome>");
                                GerarXML.WriteLine("      <vComp>" + valorComp[i] + "</vComp>");
                                GerarXML.WriteLine("   </Comp>");
                            }
                        }
                    }
                    GerarXML.WriteLine("   </vPrest>");

                    // [ imp ] INFORMAÇÕES RELATIVAS AOS IMPOSTOS
                    GerarXML.WriteLine("    <imp>");
                    GerarXML.WriteLine("    <ICMS>");

                    // Branches exist for 00, 20, 45, 80, 81 and 90; any other code, 60 included,
                    // leaves ICMS empty. Every element is named CSTnn here, and no vTotTrib is
                    // written.
                    if (imp[0] == "00")
                    {
                        GerarXML.WriteLine("      <CST00>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>"); //O valor válido para o campo CST é o "00"
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </CST00>");
                    }
                    if (imp[0] == "20")
                    {
                        GerarXML.WriteLine("      <CST20>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </CST20>");
                    }
                    if (imp[0] == "45")
                    {
                        GerarXML.WriteLine("      <CST45>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("      </CST45>");
                    }
                    if (imp[0] == "80")
                    {
                        GerarXML.WriteLine("      <CST80>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        if (imp[4] != string.Empty) GerarXML.WriteLine("       <vCred>" + util.FormataValor(imp[4], 2) + "</vCred>");
                        GerarXML.WriteLine("      </CST80>");
                    }
                    if (imp[0] == "81")
                    {
                        GerarXML.WriteLine("      <CST81>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        GerarXML.WriteLine("      </CST81>");
                    }
                    if (imp[0] == "90")
                    {
                        GerarXML.WriteLine("      <CST90>");
                        GerarXML.WriteLine("       <CST>" + imp[0] + "</CST>");
                        GerarXML.WriteLine("       <pRedBC>" + util.FormataValor(imp[5], 2) + "</pRedBC>");
                        GerarXML.WriteLine("       <vBC>" + util.FormataValor(imp[1], 2) + "</vBC>");
                        GerarXML.WriteLine("       <pICMS>" + util.FormataValor(imp[2], 2) + "</pICMS>");
                        GerarXML.WriteLine("       <vICMS>" + util.FormataValor(imp[3], 2) + "</vICMS>");
                        if (imp[4] != string.Empty) GerarXML.WriteLine("       <vCred>" + util.FormataValor(imp[4], 2) + "</vCred>");
                        GerarXML.WriteLine("      </CST90>");
                    }

                    GerarXML.WriteLine("    </ICMS>");
                    GerarXML.WriteLine("    </imp>");

                    // [ InfCTeNorm ] INFORMAÇÕES DO CTE NORMAL & SUBTITUTO
                    GerarXML.WriteLine("    <infCTeNorm>");

                    // [ infCarga ] INFORMAÇÕES RELATIVAS A CARGA TRANSPORTADA PELO CTE
                    GerarXML.WriteLine("     <infCarga>");
                    // The cargo value is written as vMerc in this layout, taken raw from
                    // infCTe[0].
                    GerarXML.WriteLine("      <vMerc>" + infCTe[0] + "</vMerc>");
                    GerarXML.WriteLine("      <proPred>" + infCTe[1] + "</proPred>");
                    // xOutCat is always written, empty or not.
                    GerarXML.WriteLine("      <xOutCat>" + infCTe[2] + "</xOutCat>");
                    for (int i = 0; i < infQ.GetLength(0); i++)
                    {
                        // Rows with an empty or null unit code are skipped here, unlike in 2.00.
                        if (infQ[i, 0] != string.Empty && infQ[i, 0] != null)
                        {
                            GerarXML.WriteLine("       <infQ>");
                            GerarXML.WriteLine("        <cUnid>" + infQ[i, 0] + "</cUnid>");
                            GerarXML.WriteLine("        <tpMed>" + infQ[i, 1] + "</tpMed>");
                            GerarXML.WriteLine("        <qCarga>" + util.FormataValor(infQ[i, 2], 4) + "</qCarga>");
                            GerarXML.WriteLine("       </infQ>");
                        }
                    }

                    GerarXML.WriteLine("    </infCarga>");

                    // [ docAnt ]
                    if (docAnt.GetLength(0) > 0 && docAnt[0, 0] != string.Empty)
                    {
                        // Rows whose emitter document is empty or null are skipped instead of
                        // ending the loop. A null first document still opens docAnt, since only
                        // the empty string is tested, and that row is then skipped.
                        GerarXML.WriteLine("    <docAnt>");
                        for (int i = 0; i < docAnt.GetLength(0); i++)
                        {
                            if (docAnt[i, 0] != string.Empty && docAnt[i, 0] != null)
                            {
                                GerarXML.WriteLine("   <emiDocAnt>");

                                if (docAnt[i, 0].Length > 12)
                                    GerarXML.WriteLine("   <CNPJ>" + docAnt[i, 0] + "</CNPJ>");
                                else
                                    GerarXML.WriteLine("   <CPF>" + docAnt[i, 0] + "</CPF>");

                                GerarXML.WriteLine("   <IE>" + docAnt[i, 1] + "</IE>");
                                GerarXML.WriteLine("   <UF>" + docAnt[i, 2] + "</UF>");
                                GerarXML.WriteLine("   <xNome>" + docAnt[i, 3] + "</xNome>");

                                GerarXML.WriteLine("     <idDocAnt>");
                                GerarXML.WriteLine("       <idDocAntPap>");

                                GerarXML.WriteLine("         <tpDoc>" + docAnt[i, 4] + "</tpDoc>");
                                GerarXML.WriteLine("         <serie>" + docAnt[i, 5] + "</serie>");
                                GerarXML.WriteLine("         <nDoc>" + docAnt[i, 6] + "</nDoc>");
                                GerarXML.WriteLine("         <dEmi>" + docAnt[i, 7] + "</dEmi>");

                                GerarXML.WriteLine("       </idDocAntPap>");
                                GerarXML.WriteLine("     </idDocAnt>");

                                GerarXML.WriteLine("   </emiDocAnt>");
                            }
                        }
                        GerarXML.WriteLine("    </docAnt>");
                    }

                    // [ infModal ] INFORMAÇÕES DO MODAL RODOVIÁRIO
                    GerarXML.WriteLine("       <rodo>");
                    // The road block is always written in this layout, with one occ, valePed, veic
                    // with prop, and lacRodo, each read from fixed indexes of rodo up to rodo[38].
                    // rodo therefore needs at least 39 elements, and no semicolon lists are split
                    // here.
                    GerarXML.WriteLine("        <RNTRC>" + rodo[0] + "</RNTRC>");
                    GerarXML.WriteLine("        <dPrev>" + rodo[1] + "</dPrev>");
                    GerarXML.WriteLine("        <lota>" + rodo[2] + "</lota>");
                    // CTRB is optional, with the series in rodo[3] and the number in rodo[4].
                    if (rodo[3] != string.Empty)
                    {
                        GerarXML.WriteLine("       <CTRB>");
                        GerarXML.WriteLine("        <serie>" + rodo[3] + "</serie>");
                        GerarXML.WriteLine("        <nCTRB>" + rodo[4] + "</nCTRB>");
                        GerarXML.WriteLine("       </CTRB>");
                    }

                    // [ occ ] INFORMAÇÕES DAS OCORRÊNCIAS
                        GerarXML.WriteLine("        <occ>");
                        GerarXML.WriteLine("         <serie>" + rodo[5] + "</serie>");        // [ occ serie ] Serie da Oucorrencia
                        GerarXML.WriteLine("         <nOcc>" + rodo[6] + "</nOcc>");          // [ occ nOcc ] Numero da Oucorrencia
                        GerarXML.WriteLine("         <dEmi>" + rodo[7] + "</dEmi>");          // [ occ dEmi ] Data de Emissão
                        GerarXML.WriteLine("         <emiOcc>");
                        GerarXML.WriteLine("          <CNPJ>" + rodo[8] + "</CNPJ>");         // [ emiOcc CNPJ ] CNPJ do emitente
                        GerarXML.WriteLine("          <cInt>" + rodo[9] + "</cInt>");         // [ emiOcc CInt ] Codigo Interno do emitente
                        GerarXML.WriteLine("          <IE>" + rodo[10] + "</IE>");             // [ emiOcc IE ] Inscrição Estadual do emitente
                        GerarXML.WriteLine("          <UF>" + rodo[11] + "</UF>");             // [ emiOcc UF ] UF do emitente
                        if (rodo[12] != string.Empty) GerarXML.WriteLine("          <fone>" + rodo[12] + "</fone>"); // [ emiOcc Fone ] Telefone do emitente
                        GerarXML.WriteLine("         </emiOcc>");
                        GerarXML.WriteLine("        </occ>");

                    // [ valePed ] VALE PEDAGIO - INFORMAÇÕES DAS DESPESAS COM PEDAGIO
                        GerarXML.WriteLine("        <valePed>");
                        GerarXML.WriteLine("          <nroRE>" + rodo[13] + "</nroRE>");   // [ RE ]
                        // Only the voucher total goes through FormataValor; the other voucher and
                        // device fields are written as given.
                        GerarXML.WriteLine("          <vTValePed>" + util.FormataValor(rodo[14], 2) + "</vTValePed>");  // [ vTValePed ]
                        GerarXML.WriteLine("          <respPg>" + rodo[15] + "</respPg>"); // [ respPg ]
                        GerarXML.WriteLine("          <disp>");
                        GerarXML.WriteLine("           <tpDisp>" + rodo[16] + "</tpDisp>");  // [ tpDisp ]
                        GerarXML.WriteLine("           <xEmp>" + rodo[17] + "</xEmp>");   // [ xEmp ]
                        GerarXML.WriteLine("           <dVig>" + rodo[18] + "</dVig>"); // [ dVig ]
                        GerarXML.WriteLine("           <nDisp>" + rodo[19] + "</nDisp>");   // [ nDisp ]
                        GerarXML.WriteLine("           <nCompC>" + rodo[20] + "</nCompC>"); // [ nCompC ]
                        GerarXML.WriteLine("          </disp>");
                        GerarXML.WriteLine("        </valePed>");

                   // [ veic ] INFORMAÇÕES DO VEICULO
                        GerarXML.WriteLine("        <veic>");
                        // Vehicle fields come from rodo[21] to rodo[31] and owner fields from
                        // rodo[32] to rodo[37], one vehicle and one owner only.
                        GerarXML.WriteLine("          <cInt>" + rodo[21] + "</cInt>");       // [ veic cInt ] Codigo Interno do Veiculo
                        GerarXML.WriteLine("          <RENAVAM>" + rodo[22] + "</RENAVAM>"); // [ veic RENAVAN ] Renavan do veiculo
                        GerarXML.WriteLine("          <placa>" + rodo[23] + "</placa>");     // [ veic placa ] Placa do veiculo
                        GerarXML.WriteLine("          <tara>" + rodo[24] + "</tara>");       // [ veic tara ] Tara do Veiculo
                        GerarXML.WriteLine("          <capKG>" + rodo[25] + "</capKG>");     // [ veic capKG ] Capacidade em KG
                        GerarXML.WriteLine("          <capM3>" + rodo[26] + "</capM3>");     // [ veic capM3 ] Capacidade em M3
                        GerarXML.WriteLine("          <tpProp>" + rodo[27] + "</tpProp>");    // [ veic tpProp ] Tipo de Propietario 
                        GerarXML.WriteLine("          <tpVeic>" + rodo[28] + "</tpVeic>");    // [ veic tpVeic ] Tipo de Veiculo 
                        GerarXML.WriteLine("          <tpRod>" + rodo[29] + "</tpRod>");      // [ veic tpRod ] Tipo de Rodado 
                        GerarXML.WriteLine("          <tpCar>" + rodo[30] + "</tpCar>");      // [ veic tpCar ] Tipo de Carroceria
                        GerarXML.WriteLine("          <UF>" + rodo[31] + "</UF>");            // [ veic UF ] UF do veiculo

                    // [ prop ] INFORMAÇÕES DO PROPRIETARIO DO VEICULO
                        GerarXML.WriteLine("        <prop>");
                        GerarXML.WriteLine("          <CPF>" + rodo[32] + "</CPF>");        // [ prop CPF ] CPF do Proprietario
                        GerarXML.WriteLine("          <RNTRC>" + rodo[33] + "</RNTRC>");    // [ prop RNTRC ] RNTRC do Proprietario
                        GerarXML.WriteLine("          <xNome>" + rodo[34] + "</xNome>");    // [ prop xNome ] Nome do Proprietario
                        GerarXML.WriteLine("          <IE>" + rodo[35] + "</IE>");          // [ prop IE ] Inscrição Estadual do Proprietario
                        GerarXML.WriteLine("          <UF>" + rodo[36] + "</UF>");          // [ prop UF ] UF do Proprietario
                        GerarXML.WriteLine("          <tpProp>" + rodo[37] + "</tpProp>");  // [ prop tpProp ] Tipo de Proprietario
                        GerarXML.WriteLine("        </prop>");
                        GerarXML.WriteLine("        </veic>");

                    // [ lacRodo ] INFORMAÇÕES DOS LACRES RODOVIÁRIOS
                        GerarXML.WriteLine("        <lacRodo>");
                        // One seal only, from rodo[38].
                        GerarXML.WriteLine("          <nLacre>" + rodo[38] + "</nLacre>");    // [ lacRodo nLacre ] Numero do Lacre
                        GerarXML.WriteLine("        </lacRodo>");

                    // [ moto ] INFORMAÇÕES DO CONDUTOR DO VEICULO
                        // Driver names and CPFs are parallel ';' lists, one part per driver.
                        string[] nomeCond = (rodoMoto[0] ?? "").Split(';'), cpfCond = (rodoMoto[1] ?? "").Split(';');
                        // A null list becomes an empty string, whose split yields one empty part,
                        // so no moto is written. When names are set, rodoMoto[1] needs a part at
                        // each name index.
                        for (int i = 0; i < nomeCond.Length; i++)
                        {
                            if (nomeCond[i] != string.Empty)
                            {
                                GerarXML.WriteLine("        <moto>");
                                GerarXML.WriteLine("          <xNome>" + nomeCond[i] + "</xNome>");
                                GerarXML.WriteLine("          <CPF>" + cpfCond[i] + "</CPF>");
                                GerarXML.WriteLine("        </moto>");
                            }
                        }
                    GerarXML.WriteLine("       </rodo>");
                    GerarXML.WriteLine("       </infCTeNorm>");
                    GerarXML.WriteLine("       </infCte>");
                    GerarXML.WriteLine("       </CTe>");
                }
                catch (Exception ex)
                {
                    // Same handling as in 2.00: the message is shown, the partial file is kept and
                    // the key is still returned.
                    MessageBox.Show("Erro Inesperado - GeraCTe\r\n" + ex.Message);
                }
                finally
                {
                    // Closing flushes whatever was written before any failure.
                    GerarXML.Close();
                }
            }
            // The key is returned for every version and outcome, so a caller cannot tell from it
            // alone whether the file was written in full.
            return arq;
        }

        #endregion

        #region AssinarArquivoXML

        /// <summary>
        /// Assina arquivo XML.
        /// </summary>
        /// <param name="pathArquivo">Caminho do arquivo a ser assinado.</param>
        /// <param name="tagURI">Tag a ser assinada.</param>
        /// <returns>Retorna o status do arquivo XML (certificação OK ou ERRO) </returns>
        public string AssinarArquivoXML(string pathArquivo, string tagURI)
        {
            // Stays empty when the registry key or its NoSerieCertificado value is missing or when
            // signing throws. Callers look for the word sucesso in the result.
            string retorno = string.Empty;
            // AssinarXML is an instance method of util, while the other util helpers here are
            // called statically.
            util worker = new util();
            // Reads the certificate serial number from HKCU\cte, read-only: under Mono, closing a
            // second writable handle would empty the caller's own (CTeInutilizacao).
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte");
            // A missing cte key leaves key null, and a missing NoSerieCertificado value makes
            // GetValue return null. Either way the call below throws NullReferenceException into
            // the catch.
            try
            {
                // tagURI names the element to sign; the callers in this class pass infEvento,
                // infInut and infCanc.
                retorno = worker.AssinarXML(pathArquivo,
                                            key.GetValue("NoSerieCertificado").ToString(),
                                            tagURI);
            }
            catch (Exception ex)
            {
                // The message includes the file path, so the user can see which document failed;
                // the method then returns the empty string.
                MessageBox.Show("Erro 95 - AssinarXMLCTe.\r\n" + ex.Message + "\r\n" + pathArquivo, "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The key is closed on every path, including after an exception.
                if (key != null) key.Close();
            }
            return retorno;
        }

        #endregion

        #region GeraCCe

        /// <summary>
        /// Builds a correction letter event of type 110110 for a CTe key and writes it as CCe plus
        /// the key in arquivos. It signs the file, copies the signed text with an XML declaration
        /// into arquivos\CCe and sends it through xCTe.util.CCeRecepcao. When the answer contains
        /// registrado, it saves a procEventoCTe file under procCTe. grupo, campo and valor are
        /// semicolon lists paired by position. No try wraps the building steps, so a bad seqEvento
        /// or mismatched lists throw to the caller.
        /// </summary>
        public string GeraCCe(string chcte, string seqEvento, string grupo, string campo, string valor)
        {

            // Inicio da montagem do XML de Correçao
            StringBuilder corpoXML = new StringBuilder();
            // The key is trimmed and cleaned once, then reused for the Id, chCTe and every file
            // name.
            chcte = util.LimpaTexto(chcte.Trim());

            corpoXML.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            corpoXML.Append("<eventoCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"2.00\">");
            // The event Id is ID, 110110, the key and the sequence padded to two digits, so
            // seqEvento 3 gives ID110110 followed by the key and 03. A non-numeric sequence throws
            // FormatException.
            corpoXML.Append("<infEvento Id=\"ID110110" + chcte + string.Format("{0:D2}", Convert.ToInt32(seqEvento)) + "\">");
            // cOrgao is derived from UnidadeFederada through CodUFIBGE with an empty default,
            // whereas the cancellation event reads UnidadeFederadaCodigo directly.
            corpoXML.Append("<cOrgao>" + util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")) + "</cOrgao>");
            corpoXML.Append("<tpAmb>" + util.ParametroConfig("Ambiente", "2") + "</tpAmb>");
            corpoXML.Append("<CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", string.Empty)) + "</CNPJ>");
            corpoXML.Append("<chCTe>" + chcte + "</chCTe>");

            // The event time is the local clock to the second, with no UTC offset.
            corpoXML.Append("<dhEvento>" + System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</dhEvento>");
            corpoXML.Append("<tpEvento>110110</tpEvento>");
            // nSeqEvento is written trimmed but unpadded, while the Id uses the two-digit form.
            corpoXML.Append("<nSeqEvento>" + seqEvento.Trim() + "</nSeqEvento>");
            corpoXML.Append("<detEvento versaoEvento=\"2.00\">");
            corpoXML.Append("<evCCeCTe>");
            corpoXML.Append("  <descEvento>Carta de Correcao</descEvento>");

            // campo drives the loop, and grupo and valor need a part at each of its indexes or
            // IndexOutOfRangeException is thrown. With grupo ide;rem, campo xObs;xNome and valor
            // A;B, two infCorrecao elements are written.
            string[] vgrupo = grupo.Split(Convert.ToChar(";"));
            string[] vcampo = campo.Split(Convert.ToChar(";"));
            string[] vvalor = valor.Split(Convert.ToChar(";"));

            // An empty campo still splits into one empty part, so at least one infCorrecao is
            // always written.
            for (int i = 0; i < vcampo.Length; i++)
            {
                corpoXML.Append(" <infCorrecao>");
                corpoXML.Append(" <grupoAlterado>" + vgrupo[i] + "</grupoAlterado>");
                corpoXML.Append(" <campoAlterado>" + vcampo[i] + "</campoAlterado>");
                corpoXML.Append(" <valorAlterado>" + vvalor[i] + "</valorAlterado>");
                corpoXML.Append(" </infCorrecao>");
            }
            // The conditions-of-use text is a fixed constant, written unaltered in every
            // correction letter.
            corpoXML.Append("  <xCondUso>A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida.</xCondUso>");
            corpoXML.Append("</evCCeCTe>");
            corpoXML.Append("</detEvento>");
            corpoXML.Append("</infEvento>");
            corpoXML.Append("</eventoCTe>");
            //
            // FIM da montagem do XML de Correção

            // Definição do caminho do arquivo XML de CC-e antes de ser assinado.
            string mPathCTe = util.ParametroConfig("PathPrincipal", Application.StartupPath);
            // The unsigned request is CCe plus the key plus .xml directly in arquivos; an earlier
            // letter for the same key is overwritten.
            string mPathCTeENV = mPathCTe + "\\cte\\arquivos\\CCe" + chcte + ".xml";

            // A StreamWriter without an encoding writes UTF-8 without a byte-order mark, which
            // matches the declaration at the top.
            StreamWriter SW_1 = new StreamWriter(mPathCTeENV);
            try
            {
                SW_1.Write(corpoXML.ToString());
            }
            finally
            {
                SW_1.Close();
            }
            //
            // Assinatura do XML referente ao DigestValue.
            string assina = AssinarArquivoXML(mPathCTeENV, "infEvento");
            //
            // Salvar o XML retornado referente ao xml completo de CC-e em pasta assinado.
            if (assina.IndexOf("sucesso") > 0)
            {
                // Definição do caminho do arquivo XML de CC-e após assinatura
                string mPathCTeENVAss = mPathCTe + "\\cte\\arquivos\\assinado\\CCe" + chcte + "-assinado.xml";

                // Reached only when the signing text contains sucesso after its first character.
                // The signed copy is expected in arquivos\assinado as CCe plus the key plus
                // -assinado.xml; if it is absent the user is told and the signing text is
                // returned.
                if (File.Exists(mPathCTeENVAss))
                {
                    StringBuilder cteCCe = new StringBuilder();
                    // The send copy goes to arquivos\CCe as the key plus -CCe.xml; that folder is
                    // not created here.
                    string mPathCTeCCe = mPathCTe + "\\cte\\arquivos\\CCe\\" + chcte + "-CCe.xml";

                    StreamReader SW_2 = new StreamReader(mPathCTeENVAss);
                    SW_1 = new StreamWriter(mPathCTeCCe);


                    bool leitura = true;
                    try
                    {
                        // A declaration line is written first, then every line of the signed file,
                        // which is also kept in cteCCe for the archive step below.
                        SW_1.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                        while (!SW_2.EndOfStream)
                            cteCCe.AppendLine(SW_2.ReadLine());


                        SW_1.WriteLine(cteCCe.ToString());
                    }
                    catch (Exception es)
                    {
                        MessageBox.Show("Falha na tentativa de escrita do arquivo CC-e de lote.\r\nContate o administrador de sistemas.\r\n" + mPathCTeCCe + "\r\n" + es.Message, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A write failure is reported and sending is skipped; the returned text is
                        // then still the signing result.
                        leitura = false;
                    }
                    finally
                    {
                        SW_1.Close();
                        SW_2.Close();
                    }
                    if (leitura)
                    {
                        // Sending uses the certificate serial from NoSerieCertificado, the
                        // endpoint from CteRecepcaoEvento, and tracing when AtivaTrace is 1, off
                        // by default here. Its answer replaces assina and becomes the return
                        // value.
                        xCTe.util worker = new xCTe.util();
                        //
                        assina = worker.CCeRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("CteRecepcaoEvento", ""), mPathCTeCCe, util.ParametroConfig("AtivaTrace", "0") == "1");

                        // Caso seja retornado o protocolo, salvar arquivo da CC-e na pasta procCTe
                        if (assina.ToLower().IndexOf("registrado") > 0)
                        {
                            // Montagem do CC-e que fica na pasta  \procCTe\20AAMM\
                            corpoXML = new StringBuilder();
                            // Reached when the lower-cased answer contains registrado after its
                            // first character; the archive wraps the signed event and the answer's
                            // node in procEventoCTe.
                            corpoXML.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            corpoXML.AppendLine("<procEventoCTe versao=\"1.00\" xmlns=\"http://www.portalfiscal.inf.br/cte\">");
                            // The signed event text read above is inserted trimmed.
                            corpoXML.AppendLine(cteCCe.ToString().Trim());

                            // RESPOSTA
                            corpoXML.AppendLine("<retEvento versao=\"1.00\">");
                            XmlDocument x1 = new XmlDocument();
                            // The answer is read back from retornos\ret-CCe.xml, and the root's
                            // seventh child (index 6) supplies the retEvento content. A missing
                            // file throws, and a root with fewer children makes Item return null
                            // so the InnerXml access throws NullReferenceException to the caller.
                            x1.Load(mPathCTe + "\\cte\\retornos\\ret-CCe.xml");
                            XmlNodeList xl = x1.DocumentElement.ChildNodes;
                            XmlNode xn1 = xl.Item(6);
                            corpoXML.AppendLine(xn1.InnerXml);
                            corpoXML.AppendLine("</retEvento>");
                            corpoXML.AppendLine("</procEventoCTe>");

                            // Salvar XML
                            string mPathCTeProc = mPathCTe + "\\cte\\arquivos\\procCTe\\20" + chcte.Substring(2, 4) + "\\";
                            // The archive folder is procCTe\20 plus characters 2 to 5 of the key,
                            // so a key whose third to sixth characters read YYMM goes to
                            // procCTe\20YYMM; the folder is created when missing.
                            if (!Directory.Exists(mPathCTeProc)) Directory.CreateDirectory(mPathCTeProc);
                            // The file name is 110110-, the key and -procEventoCTe.xml, so a later
                            // letter for the same key overwrites it.
                            mPathCTeProc = mPathCTeProc + "110110-" + chcte + "-procEventoCTe.xml";
                            SW_1 = new StreamWriter(mPathCTeProc);
                            SW_1.WriteLine(corpoXML.ToString());
                            SW_1.Close();
                        }
                    }
                }
                else
                    MessageBox.Show("Arquivo XML Assinado não localizado.\r\n" + mPathCTeENVAss, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show("Falha ao assinar XML.\r\nTente novamente.\r\n" + assina, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Returns the signing text, or the sending answer once the signed file was found and
            // copied.
            return assina;
        }

        #endregion

        #region ValidarArquivoXML

        /// <summary>
        /// Validates a file against a schema in cte\schemas and, after a failure, can show the
        /// messages from retornos\retValidacao.txt in a dialog. Returns the validation result, or
        /// false when anything throws.
        /// </summary>
        public bool ValidarArquivoXML(string pathArquivo, string schema, bool exbForm)
        {
            bool retorno = false;
            util worker = new util();
            // A missing cte key leaves key null, and the next access throws into the catch, so the
            // method returns false.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte", true);
            try
            {
                // The schema path is PathPrincipal, or the startup folder when that value is
                // empty, plus cte\schemas and the given schema name. A missing PathPrincipal value
                // throws NullReferenceException.
                retorno = worker.ValidarXML(pathArquivo, (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte\\schemas\\" + schema);
                // Validation messages are expected in retornos\retValidacao.txt under the same
                // base path.
                string xValid = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte\\retornos\\retValidacao.txt";
                // The messages are read only after a failed validation, and only if the file
                // exists.
                if (!retorno)
                    if (File.Exists(xValid))
                    {
                        StreamReader SR = new StreamReader(xValid);
                        StringBuilder tmp = new StringBuilder();
                        // Reads every line and joins them with CRLF, so the dialog's text box
                        // shows them one per line.
                        while (SR.Peek() >= 0)
                            tmp.Append(SR.ReadLine() + "\r\n");
                        SR.Close();
                        // The dialog is shown only when exbForm is true, and only then is the
                        // message file deleted. With exbForm false it stays and may be shown by a
                        // later call.
                        if (exbForm)
                        {
                            frmMsg txtMsg = new frmMsg();
                            txtMsg.Text = "Validação - Alerta";
                            txtMsg.txtMsg.Text = tmp.ToString();
                            txtMsg.txtMsg.SelectionLength = 0;
                            txtMsg.ShowDialog();
                            // Deleting the file after the dialog closes keeps old messages from
                            // appearing on the next failed validation.
                            File.Delete(xValid);
                        }
                    }
            }
            catch (Exception ex)
            {
                // The message joins the path and schema name with # for the user.
                MessageBox.Show("Erro 96 - ValidarArquivoXML.\r\n" + ex.Message + "\r\n" + pathArquivo + "#" + schema, "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (key != null) key.Close();
            }
            return retorno;
        }

        #endregion

        #region GerarLote

        /// <summary>
        /// Gera arquivo de lote.
        /// </summary>
        /// <param name="pathCTe">Caminhos dos arquivos de CT-e separados por ponto e vírgula.</param>
        /// <param name="idLote">Id do lote.</param>
        public string GerarLote(string pathCTe, int idLote)
        {
            // Opened outside the try, so a missing cte key or PathPrincipal value throws
            // NullReferenceException to the caller before any file is touched.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte", true);
            // The batch file name is the lot id padded to twelve digits plus -env-lot.xml in
            // cte\lotes, so idLote 42 gives 000000000042-env-lot.xml.
            string mArqLote = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte\\lotes\\" + string.Format("{0:D12}", idLote) + "-env-lot.xml";
            // Any earlier batch with the same id is deleted so the new one starts fresh.
            if (File.Exists(mArqLote)) File.Delete(mArqLote);
            // Opened outside the try, so a missing lotes folder throws to the caller.
            StreamWriter SW = new StreamWriter(mArqLote);
            try
            {
                StringBuilder ctes = new StringBuilder();
                ctes.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                // The batch version comes from the registry value VerProc, not from the
                // per-document layout.
                ctes.Append("<enviCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"" + key.GetValue("VerProc") + "\">");
                // idLote is written with the same twelve-digit padding as the file name.
                ctes.Append("<idLote>" + string.Format("{0:D12}", idLote) + "</idLote>");

                // File paths are separated by semicolons. Empty parts are skipped, and a missing
                // file is reported and left out while the batch is still written.
                string[] cte = pathCTe.Split(Convert.ToChar(";"));

                for (int i2 = 0; i2 < cte.Length; i2++)
                {
                    if (cte[i2] != string.Empty)
                    {
                        if (!File.Exists(cte[i2]))
                            MessageBox.Show("Arquivo CT-e Inexistente \r\n" + cte[i2], "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                        {
                            // Each line loses its first 38 characters, the length of the
                            // declaration this class writes. A file holding that declaration and
                            // the document on one line is therefore appended without the
                            // declaration. A line shorter than 38 characters makes Remove throw
                            // ArgumentOutOfRangeException into the catch.
                            StreamReader SR = new StreamReader(cte[i2]);
                            //
                            while (!SR.EndOfStream)
                                ctes.Append(SR.ReadLine().Remove(0, 38));
                            SR.Close();
                            //
                            if (File.Exists(cte[i2].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml")))
                                File.Delete(cte[i2].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml"));

                            // After reading, the file is renamed by replacing assinado.xml with
                            // the padded lot id and -env-lot.xml, after deleting any file already
                            // at that name. With lot 42, a path ending in -assinado.xml ends in
                            // -000000000042-env-lot.xml.
                            File.Move(cte[i2], cte[i2].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml"));
                        }
                    }
                }
                ctes.Append("</enviCTe>");
                // WriteLine on the StringBuilder writes its whole text as one line.
                SW.WriteLine(ctes);
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed. Because ctes is written only at the end of the
                // try, the file at the returned path is then empty.
                MessageBox.Show("Erro inesperado ao tentar gerar arquivo de Lote. \r\n" + ex.Message, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The finally closes the batch writer and the registry key.
                SW.Close();
                key.Close();
            }
            // The batch path is returned in every case that reaches here.
            return mArqLote;
        }

        #endregion

        #region NFeRetRecepcao

        /// <summary>
        /// Asks for the result of a sent batch by receipt number nRec, with the environment,
        /// certificate serial, CteRetRecepcao endpoint and state code taken from configuration.
        /// </summary>
        public string CTeRetRecepcao(string nRec)
        {
            xCTe.util worker = new xCTe.util();
            // AtivaTrace defaults to 1 here and in the other web service wrappers, so tracing is
            // on when the setting is missing; the two event methods default it to 0.
            return worker.CTeRetRecepcao(util.ParametroConfig("Ambiente", "2"),
                                                  util.ParametroConfig("NoSerieCertificado", "xxx"),
                                                  util.ParametroConfig("CteRetRecepcao", "URL"),
                                                  nRec, util.ParametroConfig("AtivaTrace", "1") == "1",
                                                  util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString()
                                         );
        }

        #endregion

        #region NFeInutilização

        /// <summary>
        /// Gera um xml de Inutilização e envia para validação do webservice da SEFAZ.
        /// </summary>
        /// <param name="ano">Ano de geração do arquivo</param>
        /// <param name="nNFIni">Número do CTe inicial</param>
        /// <param name="nNFFin">Número do CTe final</param>
        /// <param name="xJust">Justificativa da inutilização</param>
        /// <returns>Retorna o status da inutilização</returns>
        public string CTeInutilizacao(string ano, string nNFIni, string nNFFin, string xJust)
        {
            string mRetorno = string.Empty;
            // Justifications under 15 characters are refused before the registry or any file is
            // touched. The length is measured before RetiraCaracteres, and a null xJust throws
            // NullReferenceException.
            if (xJust.Length < 15)
            {
                mRetorno = "A justificativa deve ter no mínimo 15 caracteres.";
            }
            else
            {
                // A missing cte key, or any value read below that is missing, throws
                // NullReferenceException to the caller, since the Id is built before the try.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("cte", true);
                // The Id is ID, state code, cleaned CNPJ, model padded to two digits, series
                // padded to three, and first and last numbers padded to nine each. Series 1 with
                // numbers 15 and 20 ends in 001000000015000000020. The year is not part of it.
                string mIdXml =
                    "ID" +
                    util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) +
                    util.LimpaTexto(key.GetValue("CNPJ").ToString()) +
                    string.Format("{0:D2}", Convert.ToInt32(key.GetValue("Modelo").ToString())) +
                    string.Format("{0:D3}", Convert.ToInt32(key.GetValue("Serie").ToString())) +
                    string.Format("{0:D9}", Convert.ToInt32(nNFIni)) + 
                    string.Format("{0:D9}", Convert.ToInt32(nNFFin));
                //
                // Caminho do arquivo XML de Inutilização CTe antes de ser assinado.
                string mNomeArquivoENV = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte\\arquivos\\" + mIdXml + "-ped-inu.xml";
                //
                // Criar o arquivo XML de inutilização CTe antes de ser assinado.
                try
                {
                    #region WriteFileInut

                    // Overwrites any earlier request for the same range.
                    StreamWriter GerarXML = new StreamWriter(mNomeArquivoENV, false);
                    GerarXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    // The condition returns VerProc in both outcomes, so the version written is
                    // always the registry value.
                    GerarXML.WriteLine("<inutCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"" + (key.GetValue("VerProc").ToString() == "1.03" ? "1.03" : key.GetValue("VerProc").ToString()) + "\">");
                    GerarXML.WriteLine("<infInut Id=\"" + mIdXml + "\">");
                    GerarXML.WriteLine("<tpAmb>" + key.GetValue("Ambiente").ToString() + "</tpAmb>");
                    GerarXML.WriteLine("<xServ>INUTILIZAR</xServ>");
                    GerarXML.WriteLine("<cUF>" + util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) + "</cUF>");
                    // The year goes through CortaTextoEsquerda with a limit of 2.
                    GerarXML.WriteLine("<ano>" + util.CortaTextoEsquerda(ano, 2) + "</ano>");
                    GerarXML.WriteLine("<CNPJ>" + util.LimpaTexto(key.GetValue("CNPJ").ToString()) + "</CNPJ>");
                    GerarXML.WriteLine("<mod>" + string.Format("{0:D2}", Convert.ToInt32(key.GetValue("Modelo").ToString())) + "</mod>");
                    // Series and numbers are written as given, unpadded, while the Id uses the
                    // padded forms.
                    GerarXML.WriteLine("<serie>" + key.GetValue("Serie").ToString() + "</serie>");
                    GerarXML.WriteLine("<nCTIni>" + nNFIni + "</nCTIni>");
                    GerarXML.WriteLine("<nCTFin>" + nNFFin + "</nCTFin>");
                    GerarXML.WriteLine("<xJust>" + util.RetiraCaracteres(xJust) + "</xJust>");
                    GerarXML.WriteLine("</infInut></inutCTe>");

                    GerarXML.Close();

                    #endregion
                    // Signing goes through AssinarArquivoXML, which reads the certificate serial
                    // from the registry.
                    string sRetorno = AssinarArquivoXML(mNomeArquivoENV, "infInut");
                    string mNomeArquivoASS = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte\\arquivos\\assinado\\" + mIdXml + "-ped-inu-assinado.xml";
                    // Success is judged by the signed copy existing in arquivos\assinado as the Id
                    // plus -ped-inu-assinado.xml, not by the signing text.
                    if (File.Exists(mNomeArquivoASS))
                    {
                        xCTe.util worker = new xCTe.util();
                        // The void request is sent with the configured certificate serial,
                        // CteInutilizacao endpoint and state code, and its answer becomes the
                        // return value.
                        mRetorno = worker.CTeInutilizacao(util.ParametroConfig("NoSerieCertificado", "xxx"),
                                                          util.ParametroConfig("CteInutilizacao", "URL"),
                                                          mNomeArquivoASS,
                                                          util.ParametroConfig("AtivaTrace", "1") == "1",
                                                          util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString()
                                                 );
                    }
                    else
                    {
                        // Without the signed copy, the message naming its path is both returned
                        // and shown.
                        mRetorno = "Arquivo assinado não localizado.\r\n" + mNomeArquivoASS;
                        MessageBox.Show(mRetorno, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // mRetorno stays empty when an exception occurs.
                    MessageBox.Show("Erro 91 - NFeInutilizacao.\r\n" + ex.Message + "\r\n" + mIdXml + "#" + xJust, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // The key is closed whether sending ran or not.
                    key.Close();
                }
            }
            return mRetorno;
        }

        #endregion

        #region NFeCancelamento

        /// <summary>
        /// Writes a cancCTe request for a key and protocol, signs it, moves the signed file into
        /// assinado\cancelamento and sends it through xCTe.util.CTeCancelamento, returning that
        /// answer. Signing and moving failures are reported and sending still runs; any other
        /// exception returns Erro 92.
        /// </summary>
        public string CTeCancelamento(string chCTe, string nProt, string xJust)
        {
            // Opened before the try, so a missing key or PathPrincipal value throws to the caller.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte", true);
            string mPathXML = key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString();
            string mNomeArquivoENV = mPathXML + "\\cte\\arquivos\\" + chCTe + "-ped-can.xml";
            // The signed copy is expected in arquivos\assinado as the key plus
            // -ped-can-assinado.xml.
            string mNomeArquivoASS = mPathXML + "\\cte\\arquivos\\assinado\\" + chCTe + "-ped-can-assinado.xml";
            //
            string mRetorno = string.Empty;
            try
            {
                #region WriteFileCanc

                StreamWriter GerarXML = new StreamWriter(mNomeArquivoENV, false);
                GerarXML.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                // The version attribute is the VerProc registry value as stored.
                GerarXML.WriteLine("<cancCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"" + key.GetValue("VerProc").ToString() + "\">");
                GerarXML.WriteLine("<infCanc Id=\"ID" + chCTe + "\">");
                GerarXML.WriteLine("<tpAmb>" + key.GetValue("Ambiente").ToString() + "</tpAmb>");
                GerarXML.WriteLine("<xServ>CANCELAR</xServ>");
                GerarXML.WriteLine("<chCTe>" + chCTe + "</chCTe>");
                GerarXML.WriteLine("<nProt>" + nProt + "</nProt>");
                // The justification is cleaned and cut to 250 characters; no minimum length is
                // checked here.
                GerarXML.WriteLine("<xJust>" + util.CortaTexto(util.RetiraCaracteres(xJust), 250) + "</xJust>");
                GerarXML.WriteLine("</infCanc></cancCTe>");

                GerarXML.Close();

                #endregion
                // Signing and moving each have their own catch, so a failure in either is shown
                // and the code still sends whatever file is at the cancelamento path.
                try
                {
                    AssinarArquivoXML(mNomeArquivoENV, "infCanc");
                    try
                    {
                        if (File.Exists(mPathXML + "\\cte\\arquivos\\assinado\\cancelamento\\" + chCTe + "-ped-can-assinado.xml"))
                        {
                            File.Delete(mPathXML + "\\cte\\arquivos\\assinado\\cancelamento\\" + chCTe + "-ped-can-assinado.xml");
                        }
                        // Moves the signed copy into assinado\cancelamento after deleting an older
                        // copy there; a missing signed copy makes Move throw into the catch just
                        // below.
                        File.Move(mNomeArquivoASS, mPathXML + "\\cte\\arquivos\\assinado\\cancelamento\\" + chCTe + "-ped-can-assinado.xml");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Não foi possivel mover o arquivo.\n" + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Não foi possivel assinar o Pedido de Cancelamento.\n" + ex.Message);
                }
                xCTe.util worker = new xCTe.util();
                // The answer is returned from inside the try, and the finally still closes the
                // key.
                return worker.CTeCancelamento(util.ParametroConfig("Ambiente", "2"),
                                              util.ParametroConfig("NoSerieCertificado", "xxx"),
                                              util.ParametroConfig("CteCancelamento", "URL"),
                                              mPathXML + "\\cte\\arquivos\\assinado\\cancelamento\\" + chCTe + "-ped-can-assinado.xml", chCTe,
                                              util.ParametroConfig("AtivaTrace", "1") == "1",
                                              util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString()
                                             );
            }
            catch (Exception ex)
            {
                // On failure the method shows the key, protocol and justification and returns Erro
                // 92.
                MessageBox.Show("Erro 92 - CTeCancelamento.\r\n" + ex.Message + "\r\n" + chCTe + "#" + nProt + "#" + xJust, "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mRetorno = "Erro 92";
            }
            finally
            {
                key.Close();
            }
            // Reached only after an exception, since the normal path returns above.
            return mRetorno;
        }

        #endregion NFeCancelamento

        #region NFeCancelamentoEvento

        /// <summary>
        /// Cancelamento do CTe.
        /// </summary>
        /// <param name="idLote">Número do Lote</param>
        /// <param name="chcte">Chave do CTe a ser cancelado.</param>
        /// <param name="seqEvento">Seqüência do evento.</param>
        /// <param name="nProt">Número do protocolo de autorização</param>
        /// <param name="xJust">Justificativa.</param>
        public string CTeCancelamentoEvento(string idLote, string chcte, string seqEvento, string nProt, string xJust)
        {
            // Builds a cancellation event of type 110111, writes and signs it, and copies the
            // signed text with a declaration into assinado\cancelamento. It sends the copy through
            // CCeRecepcao and archives a procEventocte file when the answer contains registrado.
            // Tracing defaults to off here.
            bool ativaTrace = util.ParametroConfig("AtivaTrace", "0") == "1";

            // Montar XML de Cancelamento com assinatura XML ---------
            StringBuilder corpoXML = new StringBuilder();
            chcte = util.LimpaTexto(chcte.Trim());
            // With tracing on, the inputs are shown in a message box before anything is written.
            if (ativaTrace)
                System.Windows.Forms.MessageBox.Show("Trace: CTeCancelamentoEvento\r\n"
                                                    + "idLote: " + idLote + "\r\n"
                                                    + "chcte: " + chcte + "\r\n"
                                                    + "seqEvento: " + seqEvento + "\r\n"
                                                    + "nProt: " + nProt + "\r\n"
                                                    + "xJust: " + xJust);
            //
            corpoXML.Append("<eventoCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"2.00\">");
            // The event is built without an XML declaration; one is added when the signed copy is
            // made. The Id is ID, 110111, the cleaned key and the sequence padded to two digits,
            // and a non-numeric seqEvento throws FormatException to the caller.
            corpoXML.Append("<infEvento Id=\"ID110111" + chcte + string.Format("{0:D2}", Convert.ToInt32(seqEvento)) + "\">");
            // cOrgao is taken as given from UnidadeFederadaCodigo, not derived through CodUFIBGE
            // as in GeraCCe.
            corpoXML.Append("<cOrgao>" + util.ParametroConfig("UnidadeFederadaCodigo", "") + "</cOrgao>");
            corpoXML.Append("<tpAmb>" + util.ParametroConfig("Ambiente", "") + "</tpAmb>");
            corpoXML.Append("<CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", "")) + "</CNPJ>");
            corpoXML.Append("<chCTe>" + chcte + "</chCTe>");
            corpoXML.Append("<dhEvento>" + System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</dhEvento>");
            corpoXML.Append("<tpEvento>110111</tpEvento>");
            // nSeqEvento is written exactly as passed, neither trimmed nor padded.
            corpoXML.Append("<nSeqEvento>" + seqEvento + "</nSeqEvento>");
            corpoXML.Append("<detEvento versaoEvento=\"2.00\">");
            corpoXML.Append("<evCancCTe>");
            corpoXML.Append("<descEvento>Cancelamento</descEvento>");
            corpoXML.Append("<nProt>" + nProt + "</nProt>");
            // The justification passes through LimpaTexto and is not cut.
            corpoXML.Append("<xJust>" + util.LimpaTexto(xJust) + "</xJust>");
            corpoXML.Append("</evCancCTe>");
            corpoXML.Append("</detEvento>");
            corpoXML.Append("</infEvento>");
            corpoXML.Append("</eventoCTe>");
            //
            // FIM da montagem do XML de Cancelamento

            // Gravar arquivo para envio de cancelamento do CTe
            string mPathCTe = util.ParametroConfig("PathPrincipal", System.Windows.Forms.Application.StartupPath);
            // Uses the same unsigned request name as CTeCancelamento, so the two overwrite each
            // other's request for a key.
            string mPathCTeENV = mPathCTe + "\\cte\\arquivos\\" + chcte + "-ped-can.xml";

            StreamWriter SW_2 = new StreamWriter(mPathCTeENV);
            try
            {
                SW_2.Write(corpoXML.ToString());
            }
            finally
            {
                SW_2.Close();
            }
            //
            // Assinatura do XML referente ao DigestValue.
            xCTe.util worker = new xCTe.util();
            // Signs with xCTe.util.AssinarXML directly, taking the certificate serial from
            // configuration instead of the registry value that AssinarArquivoXML reads.
            string assina = worker.AssinarXML(mPathCTeENV,
                                              util.ParametroConfig("NoSerieCertificado", "xxx"), "infEvento");
            //
            // Salvar o XML retornado referente ao xml completo de Cancelamento em pasta assinado.
            if (assina.IndexOf("sucesso") > 0)
            {
                // Salvando o arquivo assinado para enviar
                string mPathCTeENVAss = mPathCTe + "\\cte\\arquivos\\assinado\\" + chcte + "-ped-can-assinado.xml";
                // Reached only when the signing text contains sucesso after its first character.
                // The signed file is expected in assinado as the key plus -ped-can-assinado.xml;
                // if either check fails, the signing text is returned with no message.
                if (File.Exists(mPathCTeENVAss))
                {
                    // The send copy goes to assinado\cancelamento, the same name CTeCancelamento
                    // moves its file to.
                    string mPathCTeENVAssCan = mPathCTe + "\\cte\\arquivos\\assinado\\cancelamento\\" + chcte + "-ped-can-assinado.xml";
                    StringBuilder canCTe = new StringBuilder();
                    StreamReader SW_3 = new StreamReader(mPathCTeENVAss);
                    SW_2 = new StreamWriter(mPathCTeENVAssCan);
                    bool leitura = true;
                    try
                    {
                        // The declaration comes first, then every signed line, which is also kept
                        // in canCTe for the archive.
                        SW_2.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                        while (!SW_3.EndOfStream)
                            canCTe.AppendLine(SW_3.ReadLine());
                        SW_2.WriteLine(canCTe.ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Falha na tentativa de escrita do arquivo de Cancelamento de NF-e.\r\nContate o administrador de sistemas.\r\n" + mPathCTeENVAssCan + "\r\n" + ex.Message, "Cancelamento NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        leitura = false;
                    }
                    finally
                    {
                        SW_2.Close();
                        SW_3.Close();
                    }
                    // Envio do pedido de cancelamento
                    if (leitura)
                    {
                        // Sent through CCeRecepcao to the CteRecepcaoEvento endpoint, the same
                        // route as correction letters.
                        assina = worker.CCeRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("CteRecepcaoEvento", ""), mPathCTeENVAssCan, ativaTrace);
                        if (ativaTrace)
                            System.Windows.Forms.MessageBox.Show("***retorno do metodo de cancelamento.***\r\n" + assina + "\r\n");
                        // Archives only when the lower-cased answer contains registrado after its
                        // first character.
                        if (assina.ToLower().IndexOf("registrado") > 0)
                        {
                            // Montagem do Cancelamento que fica na pasta com os CTes \proccte\20AAMM\
                            corpoXML = new StringBuilder();
                            corpoXML.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            corpoXML.AppendLine("<procEventocte versao=\"1.00\" xmlns=\"http://www.portalfiscal.inf.br/cte\">");
                            corpoXML.AppendLine(canCTe.ToString().Trim());
                            // RESPOSTA
                            corpoXML.AppendLine("<retEvento versao=\"1.00\">");
                            XmlDocument x1 = new XmlDocument();
                            // The answer is read from retornos\ret-ped-can.xml, and the root's
                            // first child supplies retEvento. An empty root makes the InnerXml
                            // access throw NullReferenceException to the caller.
                            x1.Load(mPathCTe + "\\cte\\retornos\\ret-ped-can.xml");
                            XmlNodeList xl = x1.DocumentElement.ChildNodes;
                            XmlNode xn1 = xl.Item(0);
                            corpoXML.AppendLine(xn1.InnerXml);
                            corpoXML.AppendLine("</retEvento>");
                            corpoXML.AppendLine("</procEventocte>");
                            // Salvar XML
                            string mPathCTeProc = mPathCTe + "\\cte\\arquivos\\proccte\\20" + chcte.Substring(2, 4) + "\\";
                            // The archive folder is proccte\20 plus characters 2 to 5 of the key,
                            // created when missing. On Windows file systems, which ignore case by
                            // default, this is the same folder as procCTe.
                            if (!Directory.Exists(mPathCTeProc)) Directory.CreateDirectory(mPathCTeProc);
                            // The file name is Cancelamento-, the key and -procEventocte.xml.
                            mPathCTeProc = mPathCTeProc + "Cancelamento-" + chcte + "-procEventocte.xml";
                            SW_2 = new StreamWriter(mPathCTeProc);
                            SW_2.WriteLine(corpoXML.ToString());
                            SW_2.Close();
                        }
                    }
                }
            }
            // Returns the signing text, or the sending answer once sending ran.
            return assina;
        }

        #endregion NFeCancelamentoEvento

        #region NFeConsulta

        /// <summary>
        /// Queries the state of one CTe by key, with the environment, certificate serial,
        /// CteConsulta endpoint and state code taken from configuration.
        /// </summary>
        public string CTeConsulta(string chCTe)
        {
            xCTe.util worker = new xCTe.util();
            return worker.CTeConsulta(util.ParametroConfig("Ambiente", "2"),
                                                   util.ParametroConfig("NoSerieCertificado", "xxx"),
                                                   util.ParametroConfig("CteConsulta", "URL"),
                                                   chCTe,
                                                   util.ParametroConfig("AtivaTrace", "1") == "1",
                                                   util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString()
                                                  );
        }

        #endregion

        #region NFeStatusServico

        /// <summary>
        /// Queries the service status. This call takes the state code first, then environment,
        /// certificate serial, endpoint and trace flag.
        /// </summary>
        public string CTeStatusServico()
        {
            xCTe.util worker = new xCTe.util();
            return worker.CTeStatusServico(util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString(),
                                                        util.ParametroConfig("Ambiente", "2"),
                                                        util.ParametroConfig("NoSerieCertificado", "xxx"),
                                                        util.ParametroConfig("CteStatusServico", "URL"),
                                                        util.ParametroConfig("AtivaTrace", "1") == "1");
        }

        #endregion

        #region NFeRecepcao

        /// <summary>
        /// Sends a batch file, such as the one GerarLote returns, with the certificate serial,
        /// CteRecepcao endpoint, trace flag and state code.
        /// </summary>
        public string CTeRecepcao(string pathLoteXML)
        {
            xCTe.util worker = new xCTe.util();
            return worker.CTeRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("CteRecepcao", "URL"), pathLoteXML, util.ParametroConfig("AtivaTrace", "1") == "1", util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "XX")).ToString());
        }

        #endregion NFeRecepcao

        #region DistribuicaoNFe

        /// <summary>
        /// Realiza a distribuição do CTe junto com o protocolo autorizado pela SEFAZ.
        /// O CTe será localizado na pasta assinado. O protocolo será localizado na pasta retornos.
        /// </summary>
        /// <param name="chCTe">Chave da CTe sem '.xml'.</param>
        /// <returns></returns>
        public string DistribuicaoCTe(string chCTe)
        {
            // Builds a cteProc file from a signed CTe and its protocol. The key is opened outside
            // any try, so a missing key or PathPrincipal value throws to the caller.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte", true);
            string mpathCTe = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\cte";

            // Looks in arquivos\assinado for files whose names start with CTe and the key and end
            // in .xml.
            string[] arquivo = Directory.GetFileSystemEntries(mpathCTe + "\\arquivos\\" + "assinado", "CTe" + chCTe + "*.xml");
            string mArqRetorno = string.Empty;

            if (arquivo.Length == 0)
                mArqRetorno = "Arquivo de CT-e não localizado.";
            else
            {
                string mArqCTe = string.Empty;
                // When several files match, the last one in the returned array is used.
                foreach (string mArq in arquivo) mArqCTe = mArq;
                //
                if (File.Exists(mpathCTe + "\\retornos\\" + chCTe + "-sit.xml"))
                {
                    // Carrega o arquivo XML retornado de processamento de lote.
                    XmlDocument XMLDoc = new XmlDocument();
                    // The lot result is expected in retornos as the key plus -sit.xml.
                    string mArqProcLote = mpathCTe + "\\retornos\\" + chCTe + "-sit.xml";
                    XMLDoc.Load(mArqProcLote);
                    XmlNodeList nodelist = XMLDoc.DocumentElement.ChildNodes;
                    // Starts from the root's sixth child (index 5), then scans from index 6 for a
                    // child whose XML contains a chCTe element with this key after its first
                    // character. The last match wins, and with none, index 5 stays. With fewer
                    // than six children xn1 is null and the InnerXml access throws.
                    XmlNode xn1 = nodelist.Item(5);
                    for (int i = 6; i < nodelist.Count; i++)
                    {
                        if (nodelist.Item(i).InnerXml.IndexOf("<chCTe>" + chCTe + "</chCTe>") > 0) xn1 = nodelist.Item(i);
                    }
                    // The chosen node's inner XML becomes the protocol body in the output.
                    string cStatRetorno = xn1.InnerXml;
                    //
                    if (util.RetornaValorTag(xn1.InnerXml, "cStat") != "100")
                    {
                        // Any cStat other than 100 counts as not authorized: xMotivo is shown and
                        // the method returns an empty string.
                        MessageBox.Show("Arquivo de Distribuição não autorizado.\r\n" + util.RetornaValorTag(xn1.InnerXml, "xMotivo"), "Distribuição CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Salva na pasta em formado .\arquivos\procCTe\20AAMM
                        mpathCTe = mpathCTe + "\\arquivos\\procCTe\\20" + chCTe.Substring(2, 4) + "\\";
                        // The output folder is procCTe\20 plus characters 2 to 5 of the key,
                        // created when missing.
                        if (!Directory.Exists(mpathCTe)) Directory.CreateDirectory(mpathCTe);
                        //
                        // Distribuição da CTe/Protocolo de uso
                        StringBuilder cte = new StringBuilder();
                        cte.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                        // cteProc and protCTe carry the VerProc registry value as their version.
                        cte.Append("<cteProc xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"" + key.GetValue("VerProc") + "\">");
                        StreamReader SR = new StreamReader(mArqCTe);
                        // Each line of the signed CTe loses its first 38 characters, the length of
                        // the declaration GeraCTe writes. A shorter line throws
                        // ArgumentOutOfRangeException to the caller.
                        while (!SR.EndOfStream)
                            cte.Append(SR.ReadLine().Remove(0, 38));
                        SR.Close();
                        cte.Append("<protCTe versao=\"" + key.GetValue("VerProc") + "\" xmlns=\"http://www.portalfiscal.inf.br/cte\">");
                        cte.Append(cStatRetorno);
                        cte.Append("</protCTe>");
                        cte.Append("</cteProc>");
                        // The output file is the key plus -procCTe.xml in that folder; a repeat
                        // run overwrites it.
                        StreamWriter SW = new StreamWriter(mpathCTe + chCTe + "-procCTe.xml");
                        SW.Write(cte.ToString());
                        SW.Close();
                        //
                        mArqRetorno = mpathCTe + chCTe + "-procCTe.xml";
                    }
                }
                else
                {
                    // Without the -sit.xml file the user is told, and a text asking to query the
                    // lot result is returned instead of a path.
                    MessageBox.Show("Arquivo de processamento de lote não localizado.\r\n" + mpathCTe + "\\retornos\\" + chCTe + "-sit.xml", "Distribuição CT-e", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    mArqRetorno = "Arquivo de processamento não encontrado. Consulte o processamento do lote.";
                }
            }
            key.Close();
            // Returns the output path on success, an empty string when not authorized, or a
            // message text.
            return mArqRetorno;
        }

        #endregion

        #region DACTE

        /// <summary>
        /// Gera o DACTE.
        /// </summary>
        /// <param name="pathXML">Caminho do xml de CTe sem distribuição.</param>
        /// <param name="pathPDF">Caminho do arquivo PDF a ser gerado.</param>
        /// <param name="tipoImp">Tipo de impressão: 0 - horizontal; 1 - vertical.</param>
        /// <param name="FS">Formulário Seguro: true - sim; false - não.</param>
        /// <returns>Retorno booleano com o resultado da solicitação.</returns>
        public bool DACTE(string pathXML, string pathPDF, int tipoImp, bool FS)
        {
            // Both paths get a leading x before reaching ImprimeDacte. The DLL's result is
            // returned unchanged, and a missing DLL throws to the caller.
            bool retorno = true;
            retorno = ImprimeDacte("x" + pathXML, "x" + pathPDF, tipoImp, FS);

            return retorno;
        }

        #endregion

        #region impCCe

        public bool impCCe(string pathXML, string pathPDF, int imp)
        {
            bool retorno = true;
            // Same pattern for printing the correction letter: a leading x on both paths, and imp
            // passed through.
            retorno = ImprimeCCe("x" + pathXML, "x" + pathPDF, imp);

            return retorno;
        }

        #endregion

        #region EnviaEmail

        /// <summary>
        /// Envia e-mail para o destinatário informado.
        /// </summary>
        /// <param name="emailDest">Destinatário do e-mail.</param>
        /// <param name="assunto">Assunto do e-mail.</param>
        /// <param name="msg">Mensagem a ser enviada no corpo do e-mail.</param>
        /// <param name="pathFile">Caminhos dos arquivos anexos separados por ponto e vírgula.</param>
        /// <returns>Retorno booleano com o resultado do envio.</returns>
        public bool EnviaEmail(string emailDest, string assunto, string msg, string pathFile)
        {
            // Mail settings are read from HKCU cte\eMail, read-only. A missing key makes the first
            // GetValue throw into the catch, which returns false.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("cte\\eMail", false);
            try
            {
                // Server, SSL flag (1 means on), account, the password stored in Senha, and port
                // come from that key; a non-numeric Porta throws FormatException, which also
                // returns false.
                System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient(key.GetValue("ServidorSMTP").ToString());
                SmtpServer.EnableSsl = key.GetValue("SSL").ToString() == "1";
                SmtpServer.Credentials = new System.Net.NetworkCredential(key.GetValue("eMail").ToString(), key.GetValue("Senha").ToString());
                SmtpServer.Port = Convert.ToInt32(key.GetValue("Porta").ToString());
                //
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
                // Sender and From both use the configured account, with NomeExibicao as the
                // display name.
                mail.Sender = new System.Net.Mail.MailAddress(key.GetValue("eMail").ToString(), key.GetValue("NomeExibicao").ToString());
                mail.From = new System.Net.Mail.MailAddress(key.GetValue("eMail").ToString(), key.GetValue("NomeExibicao").ToString());
                // The recipient's display name is the address itself.
                mail.To.Add(new System.Net.Mail.MailAddress(emailDest, emailDest));
                // Asks the receiving client for a read receipt sent back to the configured
                // account.
                mail.Headers.Add("Disposition-Notification-To", "<" + key.GetValue("eMail").ToString() + ">");
                mail.Subject = assunto;
                mail.Body = msg;
                // msg is sent as an HTML body.
                mail.IsBodyHtml = true;
                mail.Priority = System.Net.Mail.MailPriority.Normal;
                // Attachments are semicolon-separated paths. Empty parts are skipped, and missing
                // files are reported and left out while the mail is still sent.
                if (pathFile != "" && pathFile != null)
                {
                    string[] arrayPath = pathFile.Split(Convert.ToChar(";"));
                    foreach (string pathArq in arrayPath)
                    {
                        if (pathArq != string.Empty)
                        {
                            System.Net.Mail.Attachment anexo;
                            if (!File.Exists(pathArq))
                            {
                                MessageBox.Show("Anexo não encontrado!\r\n" + pathArq);
                            }
                            else
                            {
                                anexo = new System.Net.Mail.Attachment(pathArq);
                                mail.Attachments.Add(anexo);
                            }
                        }
                    }
                }
                // Send blocks until the server accepts the message or fails; any failure shows the
                // message and inner exception and returns false.
                SmtpServer.Send(mail);
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.InnerException);
                return false;
            }
            finally
            {
                // The key is closed on every path, success or failure.
                if (key != null) key.Close();
            }
        }

        #endregion

        #region ProcParar

        private void procParar()
        {
            if (!validaValAss())
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        #endregion
    }
}
