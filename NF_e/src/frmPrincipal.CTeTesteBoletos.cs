using System;
using System.IO;
using System.Drawing.Imaging; 
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;

using System.Net.Mail;
using System.Net.Mime;

using MessagingToolkit.QRCode.Codec;
using System.Net.Security;
using System.Xml;
using System.Web.Services;
using System.Xml.Serialization;
using NF_e_lib;
using System.Xml.XPath;
using System.Data.SqlClient;


namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Builds a test transport document from fixed values and hands it to comeca. The arrays
        /// are positional: each index is one field, so GeraCTe reads them by slot and not by name.
        /// A value moved to another index lands in a different field without any error.
        /// </summary>
        private void GerarCTeTeste(ServidorCTe.CTeInfo row)
        {
            //definindo os dados do CT-e
            string[] dadosCTe = new string[61];
            //definindo os dados do emitente do CT-e
            string[] dadosEmitCTe = new string[12];
            //definindo os dados do remet do CT-e
            string[] dadosRemetCTe = new string[27];
            //definindo os dados do dest do CT-e
            string[] dadosDestCTe = new string[12];
            //definindo os dados do recebedor do CT-e
            string[] dadosRecebCTe = new string[12];
            //definindo o vTPrest, vRec e os componentes do CT-e
            string[] vTPrest = new string[4];
            //definindo os dados do tomador do CT-e
            string[] dadosTomaCTe = new string[13];
            //definindo os dados da carga
            string[] cInfCarga = new string[7];
            //definindo as informações do doc. transportado
            string[] infQDocTransp = new string[5];
            //definindo os dados do modal
            string[] modal = new string[40];
            //definindo os dados do produto transportado
            string[] infProdCarga = new string[6];
            //definindo o vetor que irá armazenar o valor do componente
            string[] infValorComp = new string[20];
            string[] infEntregaSemData = new string[20];
            string[] infEntregaComData = new string[20];
            string[] infEntregaPeriodoData = new string[20];
            string[] infEntregaHoraEspecifica = new string[20];
            string[] infEntregaHoraInicioFim = new string[20];
            //definindo o vetor que irá armazenar as informações de seguro
            string[] infSeg;
            //definindo o vetor que irá armazenar as informações do doc. transportado
            string[,] dadosDocTransp;
            //definindo o vetor que irá armazenar as quantidades da carga
            string[,] qCarga;
            //definindo o vetor que irá armazenar as informações dos componentes
            string[,] infMunDesc;
            //Gerando uma chave aleatória
            int codCte = new Random(6).Next(6) + DateTime.Now.Millisecond;
            //Número do CTe
            dadosCTe[0] = String.Format("{0:D8}", codCte); //Código numérico que compõe a Chave de Acesso;
            //Código do Cfop
            dadosCTe[1] = "5357";
            //Natureza da Carga
            dadosCTe[2] = "TRANSPORTE RODOVIÁRIO DE CARGAS";
            //Série do CTe
            dadosCTe[3] = "0";
            //Tipo do CTe-  0 - Normal  1 - Complemento de Valores  2 - Anulação de Valores  3 - Substituto
            dadosCTe[4] = "1";
            //Número do CTe
            int numCTe = 1;
            // numCTe is always 1 here. The same value is reused as the batch code in comeca.
            dadosCTe[5] = numCTe.ToString();
            //Data de Emissão do Cte
            dadosCTe[6] = DateTime.Now.ToString("yyyy-MM-dd") + "T10:00:00";
            //Forma de Pagamento - 0 - Pago 1 - A Pagar 2 - outros
            dadosCTe[7] = "1";
            //Modal do CTe
            dadosCTe[8] = "0";
            //Código do Município do Início da Prestação do Serviço
            dadosCTe[9] = "4202404";
            //Nome do Município do Início da Prestação do Serviço
            dadosCTe[10] = "São Paulo";
            //Sigla da UF do Início da Prestação do Serviço
            dadosCTe[11] = "SC";
            //Tomador do Serviço
            dadosCTe[12] = "01";
            dadosCTe[13] = "0";
            //Código do Município de Inicio da Prestaçãp do Serviço
            dadosCTe[14] = "4202404";
            //Nome do Município de Início da Prestação do Serviço
            dadosCTe[15] = "Caruarú";
            //Sigla da UF de Início da Prestação do Serviço
            dadosCTe[16] = "SC";
            //Código do Município de Fim da Prestação do Serviço
            dadosCTe[17] = "4202404";
            //Nome do Município de Fim da Prestação do Serviço
            dadosCTe[18] = "blumenal";
            //Sigla da UF de Fim da Prestação do Serviço
            dadosCTe[19] = "SC";
            dadosCTe[20] = "0";
            //Informações da Retira da Carga
            dadosCTe[58] = "Detalhes da Retirada da Carga";
            dadosCTe[21] = "0";
            //Mensagem 1 exibida no DTACTe
            dadosCTe[22] = String.Empty;
            //Mensagem 2 exibida no DACTE
            dadosCTe[23] = String.Empty;
            //Mensagem 3 exibida no DACTE
            dadosCTe[24] = String.Empty;
            //Mensagem 4 exibida no DACTE
            dadosCTe[25] = String.Empty;
            //Mensagem 5 exibida no DACTE
            dadosCTe[26] = String.Empty;
            //Mensagem 6 exibida no DACTE
            dadosCTe[27] = String.Empty;
            //Mensagem 7 exibida no DACTE
            dadosCTe[28] = String.Empty;
            //Mensagem 8 exibida no DACTE
            dadosCTe[29] = String.Empty;
            //Mensagem 9 exibida no DACTE
            dadosCTe[30] = String.Empty;
            //Mensagem 10 exibida no DACTE
            dadosCTe[31] = String.Empty;
            //Mensagem 11 exibida no DACTE
            dadosCTe[32] = String.Empty;
            //Mensagem 12 exibida no DACTE
            dadosCTe[33] = String.Empty;
            //Mensagem 13 exibida no DACTE
            dadosCTe[34] = String.Empty;
            //Mensagem 14 exibida no DACTE
            dadosCTe[35] = String.Empty;
            // Indexes 36 to 60 are filled in mixed order. Every slot that GeraCTe reads should
            // hold a string, because unassigned slots in a new string[] are null and not empty.
            dadosCTe[57] = "REENTREGA";
            dadosCTe[37] = "ENTREGA";
            dadosCTe[38] = "Fulano de Tal";
            dadosCTe[39] = "BR STS";
            // Several fields here pack a list into one string, with each item ended by ';'. Items
            // and their trailing separator go together.
            dadosCTe[40] = "BR SPO;BR CPS;BR CPS;";
            dadosCTe[41] = "BR RBP";
            dadosCTe[42] = "01";
            dadosCTe[43] = "2";
            dadosCTe[44] = "2011-02-08";
            dadosCTe[45] = "1";
            dadosCTe[46] = "08:00:00";
            dadosCTe[47] = "Campinas";
            dadosCTe[48] = "São Paulo";
            // Indexes 49, 50 and 51 are parallel ';' lists. With two items each, the n-th entry of
            // one list pairs with the n-th entry of the others.
            dadosCTe[49] = "ContatoEntrega;ContatoFone;";
            dadosCTe[50] = "Sr. Fulano;1191111234;";
            dadosCTe[51] = "21;22;";
            dadosCTe[52] = "texto1;texto2;";
            dadosCTe[53] = "";
            dadosCTe[54] = "";
            dadosCTe[55] = "";
            dadosCTe[56] = "";
            dadosCTe[36] = "testando fulano";
            dadosCTe[59] = "";
            dadosCTe[60] = "";
            #region Emitente
            dadosEmitCTe[0] = "Transportadora de Carga"; //razão social do Emitente
            dadosEmitCTe[1] = "TransCarga"; //Nome Fantasia do Emitente
            dadosEmitCTe[2] = "Av das Nações"; //Logradouro do Emitente
            dadosEmitCTe[3] = "300"; //Número do Endereço do Emitente
            dadosEmitCTe[4] = "10° andar"; //Complemento do Endereço do Emitente
            dadosEmitCTe[5] = "Mirante"; //Bairro do Endereço do Emitente
            dadosEmitCTe[6] = "4202404"; //Código do município do Endereço do Emitente 
            dadosEmitCTe[7] = "blumenau"; //Nome do município do Endereço Emitente
            dadosEmitCTe[8] = "01301910"; //Cep do Endereço Emitente
            dadosEmitCTe[9] = "1132433400"; //Telefone do Emitente
            dadosEmitCTe[10] = "SC"; //Uf do Endereço do Emitente
            #endregion
            #region Remetente
            dadosRemetCTe[0] = "04871236000154"; //Cnpj do remetente
            dadosRemetCTe[1] = "ISENTO"; //Inscrição estadual do remetente, caso não seja contribuinte passar ISENTO
            dadosRemetCTe[2] = "João sem Terra"; //Razão social ou Nome do Remetente
            dadosRemetCTe[3] = "1132201234"; //Telefone para Contato do Remetente
            dadosRemetCTe[4] = "Praça Matriz"; //Logradouro do Endereço do Remetente
            dadosRemetCTe[5] = "S/N"; //Número do Enderço do Remetente
            dadosRemetCTe[6] = "blumenau"; //Nome do Município do Endereço do Remetente
            dadosRemetCTe[7] = "4202404"; //Cód do Município do Endereço do Remetente
            dadosRemetCTe[8] = "blumenau";
            dadosRemetCTe[9] = "01000000"; //Cep do Remetente
            dadosRemetCTe[10] = "SC"; //Sigla do Estado/UF do Endereço do Remetente
            #endregion
            #region CTEOS
            // Indexes 18 to 26 of dadosRemetCTe are set apart from 0 to 10. Indexes 11 to 17 are
            // set after this block, so the array has to stay at least 27 long.
            dadosRemetCTe[18] = "";
            dadosRemetCTe[19] = "11222333000181";
            dadosRemetCTe[20] = "ISENTO"; //Inscrição estadual do tomador
            dadosRemetCTe[21] = "Joao sem Terra"; //Razão social ou Nome do tomador
            dadosRemetCTe[22] = "1132201234"; //Telefone para Contato do tomador
            dadosRemetCTe[23] = "Praca Matriz"; //Logradouro do Endereço do tomador
            dadosRemetCTe[24] = "S/N"; //Número do Endereco do tomador
            dadosRemetCTe[25] = "SAO PAULO"; //Nome do município do Endereço do tomador
            dadosRemetCTe[26] = "4202404"; //Cod do Municipio do Endereco do tomador
            #endregion
            dadosRemetCTe[11] = "58234567891234567891234567891234567891234567";
            dadosRemetCTe[12] = "123456";
            dadosRemetCTe[13] = "00";
            dadosRemetCTe[14] = "outros";
            dadosRemetCTe[15] = "123456";
            dadosRemetCTe[16] = "23-07-2013";
            dadosRemetCTe[17] = "123,45 ";
            #region remDestDadosCTe
            dadosDestCTe[0] = "34261131000144"; //Cnpj do Destinatario
            dadosDestCTe[1] = "ISENTO"; //NUMERO DA INCRICAO ESTADUAL DO DESTINATARIO
            dadosDestCTe[2] = "Empresa de Destino Teste"; //NOME OU RAZAO SOCIAL DO DESTINATARIO
            dadosDestCTe[3] = "8388881234";
            dadosDestCTe[4] = "Rua das Acácias"; //Logradouro associado ao endereço do destinatário
            dadosDestCTe[5] = "236";
            dadosDestCTe[6] = "Complemento"; //Complemento do endereço associado ao Endereço do Destinatario
            dadosDestCTe[7] = "Bairro Teste Exped"; //Bairro do endereço associado ao Endereco do Destinatario
            dadosDestCTe[8] = "4202404"; //Código do Município referente à tabela do IBGE
            dadosDestCTe[9] = "blumenau"; //Nome do Município referente à tabela do IBGE
            dadosDestCTe[10] = "41720400"; //CÓDIGO DE ENDEREÇAMENTO POSTAL
            dadosDestCTe[11] = "SC"; //Estado associado ao endereço 

            //Informações do recebedor caso exista
            dadosRecebCTe[0] = "34261131000144";
            dadosRecebCTe[1] = "ISENTO";
            dadosRecebCTe[2] = "Empresa de Destino Teste";
            dadosRecebCTe[3] = "8388881234"; //Numero do telefone do Recebedor
            dadosRecebCTe[4] = "Rua das Acácias";
            dadosRecebCTe[5] = "236";
            dadosRecebCTe[6] = "Complemento";
            dadosRecebCTe[7] = "Bairro Teste Receb";
            dadosRecebCTe[8] = "4202404"; //Código do Município referente à tabela do IBGE
            dadosRecebCTe[9] = "blumenau"; //Nome do Município referente à tabela do IBGE
            dadosRecebCTe[10] = "41720400"; //CÓDIGO DE ENDEREÇAMENTO POSTAL
            dadosRecebCTe[11] = "SC"; //Estado associado ao endereço 
            #endregion
            #region tomadorCTe
            dadosTomaCTe[0] = "34261131000144";
            dadosTomaCTe[1] = "Empresa de Destino Teste";
            dadosTomaCTe[2] = "1130302233";
            dadosTomaCTe[3] = "Rua das Acácias";
            dadosTomaCTe[4] = "236";
            dadosTomaCTe[5] = "Complemento";
            dadosTomaCTe[6] = "Bairro Teste Dest";
            dadosTomaCTe[7] = "4202404"; //Código do Município referente à tabela do IBGE
            dadosTomaCTe[8] = "blumenau"; //Nome do Município referente à tabela do IBGE
            dadosTomaCTe[9] = "41720400"; //CÓDIGO DE ENDEREÇAMENTO POSTAL
            dadosTomaCTe[10] = "SC"; //Estado associado ao endereço 
            dadosTomaCTe[11] = "234567867";
            #endregion
            #region vTPrestICMS
            //Sessão vPrest para dados do cabeçalho do conhecimento
            vTPrest[0] = "200.00"; //Valor total da prestação do serviço
            vTPrest[1] = "200.00"; //Valor a receber
            // Names and values are parallel ';'-terminated lists. FRETE pairs with 1.00, PEDÁGIO
            // with 1.01 and SEGURO with 1.03. The components sum to 3.04 and are not checked
            // against the 200.00 total.
            vTPrest[2] = "FRETE;PEDÁGIO;SEGURO;"; //Nome do Componente do Valor da Prestação
            vTPrest[3] = "1.00;1.01;1.03;"; //Valor do Componente do Valor da Prestação
            #endregion
            #region cInfNF
            //Sessão responsável pelas Informações da Carga Transportada 
            cInfCarga[0] = "00"; //Código das unidades de medida
            cInfCarga[1] = "200.00"; //Valor a ser Transportado
            cInfCarga[2] = "12.00"; //Peso Bruto da Carga
            cInfCarga[3] = "24.00";
            cInfCarga[4] = "";
            cInfCarga[5] = "";
            cInfCarga[6] = "24.00";
            #endregion
            #region infProduto
            infProdCarga[0] = "1.00"; //Quantidade de NF-e transportada
            infProdCarga[1] = "MEU PRODUTO DE TESTES - FULANO"; //Descrição Produto das NF-e transportadas
            infProdCarga[2] = "GRANEL";
            #endregion
            #region infQDocTransp
            infQDocTransp[0] = "";
            infQDocTransp[1] = "";
            infQDocTransp[2] = "";
            infQDocTransp[3] = "";
            infQDocTransp[4] = "";
            #endregion
            #region infDoc
            //sessão de informações dos documentos a ser transportados
            dadosDocTransp = new String[3, 18];//Definição do tamanho do vetor de informações dos documentos
            for (int i = 0; i < 3; i++)
            {
                dadosDocTransp[i, 0] = "";
                dadosDocTransp[i, 1] = "0";
                dadosDocTransp[i, 2] = "";
                dadosDocTransp[i, 3] = DateTime.Now.ToString("yyyy-MM-dd"); //Data de emissão do Documento;
                dadosDocTransp[i, 4] = "1000"; //Valor BC ICMS-ST das Mercadorias Transportadas
                dadosDocTransp[i, 5] = "120"; //Valor ICMS-ST das Mercadorias Transportadas
                dadosDocTransp[i, 6] = "0";//Valor da Base de Cálculo da substituição Tributária Retida das Mercadorias Transportadas
                dadosDocTransp[i, 7] = "0";//Valor do ICMS da Substituição tributária Retida das Mercadorias Transportadas
                dadosDocTransp[i, 8] = "";//Valor do Total de produtos Caso Outros
                dadosDocTransp[i, 9] = "10.00";//Valor Total NF caso seja outros
                dadosDocTransp[i, 10] = "5112";//CFOP caso seja outros
                dadosDocTransp[i, 11] = "10";
                dadosDocTransp[i, 12] = "12345678901234567890123456789012345678901234";
                //	Informar a Data de Emissão da Nf-e
                dadosDocTransp[i, 17] = DateTime.Now.ToString("yyyy-MM-dd");
                dadosDocTransp[i, 13] = "00";
                dadosDocTransp[i, 14] = "outros";
                dadosDocTransp[i, 15] = "123456";
                dadosDocTransp[i, 16] = "01";
            }
            #endregion
            #region seguroInf
            //Sessão de seguro
            infSeg = new string[] { "", "" };
            #endregion
            #region informacaoAQuV
            // Eleven rows of 8 fields each. (i + 1) formatted with D2 numbers the rows 01 to 11,
            // so row 0 gets suffix "01".
            infMunDesc = new string[11, 8];
            for (int i = 0; i < 11; i++)
            {
                infMunDesc[i, 0] = "34261131000144"; //Cnpj do destinatario
                infMunDesc[i, 1] = "34261131000144"; //Cnpj do local entrega da carga
                infMunDesc[i, 2] = "SP";
                infMunDesc[i, 3] = "EMPRESA DE TESTE " + string.Format("{0:D2}", (i + 1));//Nome do destinatário
                infMunDesc[i, 4] = string.Format("{0:D2}", (i + 1));
                infMunDesc[i, 5] = "J55";
                // This appends the two-digit row number to an 8-digit prefix, which gives 10
                // digits. For example, row 0 gives "0000101501".
                infMunDesc[i, 6] = "00001015" + string.Format("{0:D2}", (i + 1));
                infMunDesc[i, 7] = "2010-08-30"; //Data Emissão NF-e
            }
            #endregion
            #region quantidadeCarga
            // Both rows of the quantity table are filled with the same values.
            qCarga = new string[2, 3];
            for (int j = 0; j < 2; j++)
            {
                qCarga[j, 0] = "01"; //Código da unidade de medida
                qCarga[j, 1] = "PESO BRUTO"; //Tipo da medida
                qCarga[j, 2] = "111.15"; //Quantidade
            }
            // Only the first slot of infValorComp is set. The other 19 stay null.
            infValorComp[0] = "1.03";
            #endregion
            #region tipoOperacao
            // Only the leading slots of each delivery array are set to empty. The later slots up
            // to index 19 remain null.
            infEntregaSemData[0] = "";
            infEntregaSemData[1] = "";
            infEntregaSemData[2] = "";
            infEntregaSemData[3] = "";
            infEntregaComData[0] = "";
            infEntregaComData[1] = "";
            infEntregaComData[2] = "";
            infEntregaComData[3] = "";
            infEntregaComData[4] = "";
            infEntregaComData[5] = "";
            infEntregaPeriodoData[0] = "";
            infEntregaPeriodoData[1] = "";
            infEntregaPeriodoData[2] = "";
            infEntregaPeriodoData[3] = "";
            infEntregaHoraEspecifica[0] = "";
            infEntregaHoraEspecifica[1] = "";
            infEntregaHoraEspecifica[2] = "";
            infEntregaHoraInicioFim[0] = "";
            infEntregaHoraInicioFim[1] = "";
            //Sessão para identificar a informação do modal
            modal[0] = "12345678901234";
            modal[1] = "2011-05-01";
            modal[2] = "0";
            modal[3] = "60";
            modal[4] = "5";
            modal[5] = "";
            modal[6] = "54";
            modal[7] = "2010-08-30";
            modal[8] = "11222333000181";//CNPJ da Ferrovia   Ferroviário  
            modal[9] = "0";
            modal[10] = "32156"; //Código do Local de Carregamento   Ferroviário
            modal[11] = "SC"; //Sigla da UF de Carregamento   Ferroviário
            modal[12] = "";// Nome da local de Carreganeto (Montagem do Trem)   Ferroviário
            modal[13] = "54868";//Código do Local de destino/ Aquavário  Ferroviário/Aquavário 
            modal[14] = "1234567891234.56";// Identificação do despacho   Ferroviário
            modal[15] = "";// Grupo de Tarifa pré estabelecido   Ferroviário
            modal[16] = "";// Número do Manifesto Rodoviario
            modal[17] = "AAAAA";// Série do Manifesto Rodoviario
            modal[18] = "2000-10-10";//emissão do Manifesto Rodoviario
            modal[19] = "BBBBB";
            modal[20] = "E78";// Número de identificação da Agência Aquavario
            modal[21] = "W45";//Viagem Aquavario
            #region Outros - Municpio de carregamento e descarregamento
            modal[22] = "432741985";
            modal[23] = "mmm9999";
            modal[24] = "1000";
            #endregion
            modal[25] = "SP";
            #region RespPer
            modal[26] = "";
            modal[27] = "P";
            modal[28] = "0";
            modal[29] = "05";
            #endregion 
            modal[30] = "SC";
            modal[31] = "02";
            modal[32] = "12345678912";
            modal[33] = "23456789456123";
            modal[34] = "João de Alguém";
            modal[35] = "35185";
            modal[36] = "SC";
            modal[37] = "1";
            modal[38] = "N20";//Número do Contrato
            #endregion
            #region geracao-CTEOS
            telrevan.telrevan z = new telrevan.telrevan();
            // The final argument is the literal true. The result string is used by comeca both in
            // file names and as the query key.
            String result = z.GeraCTe(dadosCTe, dadosEmitCTe, dadosRemetCTe, dadosDocTransp, dadosDestCTe, dadosRecebCTe, dadosTomaCTe, vTPrest,
                                  cInfCarga, infProdCarga, qCarga, infMunDesc, infValorComp, infQDocTransp, modal, infSeg,
                                  infEntregaSemData, infEntregaComData, infEntregaPeriodoData, infEntregaHoraEspecifica, infEntregaHoraInicioFim, true);


            comeca(numCTe, z, result);         
            #endregion      
        }
        /// <summary>
        /// Runs the shown transport-document chain in a fixed order: sign, batch, send, query. Each
        /// step reads the output of the one before, so reordering breaks the chain. GerarLote reads
        /// the signed file whose path is built here, so AssinarArquivoXML must run first.
        /// </summary>
        private void comeca(int numCTe, telrevan.telrevan z, String result)
        {
            addLogEventos("#Método: GeraCTe", System.DateTime.Now, "#Método: GeraCTe");
            addLogEventos("#RETORNO:" + result, System.DateTime.Now, "#RETORNO:" + result);
            // The generated file is expected under the library's folder (HKCU\cte PathPrincipal) at
            // cte\arquivos\CTe<result>.xml. A result with characters that are invalid in a path
            // would break this.
            string arquivo = String.Format("{0}\\cte\\arquivos\\CTe{1}.xml", telrevan.util.ParametroConfig("PathPrincipal", Application.StartupPath), result);

            // Each one-second pause follows a step before the next step runs. That adds four to
            // five seconds of blocked UI per call. DoEvents lets the form repaint during the wait.
            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
            // The signed-file path mirrors the unsigned one with an "assinado" subfolder and a
            // "-assinado" suffix.
            string situacaoCTeOS = String.Format("{0}\\cte\\arquivos\\assinado\\CTe{1}-assinado.xml", telrevan.util.ParametroConfig("PathPrincipal", Application.StartupPath), result);

            //Método que assina os CTe's gerados
            addLogEventos("Método: cte.AssinarArquivoXML", System.DateTime.Now, "Método: cte.AssinarArquivoXML");
            // "infCte" names the element passed to the signer.
            string aRetorno = "#RETORNO: " + z.AssinarArquivoXML(arquivo, "infCte");
            addLogEventos(aRetorno, System.DateTime.Now, aRetorno);

            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
            //Método que gera o lote adicionando as informações necessárias
            int codLote = numCTe;
            // The batch code equals the document number, so every test run uses batch 1.
            String data = z.GerarLote(situacaoCTeOS, codLote);
            System.Threading.Thread.Sleep(1000);
            addLogEventos("Método: cte.GerarLote", System.DateTime.Now, "Método: cte.GerarLote");
            addLogEventos("#RETORNO: " + data, System.DateTime.Now, "#RETORNO: " + data);

            System.Threading.Thread.Sleep(1000);
            string msg2 = "Método: cte.CTeRecepcao" + "\r\n" +
                          "#RETORNO: " + z.CTeRecepcao(data);
            addLogEventos(msg2, System.DateTime.Now, msg2);

            System.Threading.Thread.Sleep(1000);
            // The query uses the generation result and not the reception reply, so it does not
            // wait for or parse what CTeRecepcao returned.
            String result2 = z.CTeConsulta(result.ToString());
            addLogEventos("#RETORNO: " + result2, System.DateTime.Now, "#RETORNO: " + result2);
        }
        /// <summary>
        /// Sends the invoice e-mail through the given client. It returns early, with a message,
        /// when no sender account is configured.
        /// </summary>
        private void enviaEmail222(NF_e_lib.NFe nf, EmailClient client, string pdfFile)
        {
            // IsEmailNull is checked first, so Email is not read when the typed column is DBNull.
            if (_configuracao.config.IsEmailNull() || _configuracao.config.Email == "")
            {
                MessageBox.Show("A conta para envio de e-mail não foi configurada! Por favor entre em contato com o nosso suporte técnico.");

                return;
            }

            // Commas are turned into semicolons so that both separators split addresses.
            // RemoveEmptyEntries drops the blanks caused by trailing or doubled separators. This
            // line throws if Email or EmailCopia is null.
            string[] mails = nf.InfoNfe.Destinatario.Email.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] mailsCopia = _configuracao.config.EmailCopia.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            string msgEMail = "";

            // The body template is read from a file path. If the path is missing or the file is
            // absent, the body stays empty, but the mail is still sent.
            if (!string.IsNullOrEmpty(_configuracao.config.TextoEmail))
            {
                if (File.Exists(_configuracao.config.TextoEmail))
                {
                    // The reader is not closed, so the file handle stays open until finalization.
                    StreamReader arq = new StreamReader(_configuracao.config.TextoEmail);
                    msgEMail = arq.ReadToEnd();
                }
            }

            // This placeholder phone is used when the settings file is missing or its Geral table
            // has no rows.
            string fone = "(xx) xxxx-xxxx";

            configuracao configemail = new configuracao();
            if (File.Exists(FileName))
            {
                configemail.ReadXml(FileName);

                configuracao.GeralDataTable dt = configemail.Geral;
                if (dt.Rows.Count > 0)
                {
                    // Only the first Geral row is used.
                    configuracao.GeralRow row = dt.Rows[0] as configuracao.GeralRow;
                    fone = row.TextoEmailFone;
                }
            }

            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(_configuracao.config.Email, _configuracao.config.NomeEmail);

            mail.Subject = "Envio automático de Nota Fiscal Eletrônica";
            // The PDF is attached only when a path is given. Attachment opens the file, which
            // throws if the file is missing.
            if (!string.IsNullOrEmpty(pdfFile))
                mail.Attachments.Add(new Attachment(pdfFile));
            mail.IsBodyHtml = true;

            // The placeholders are replaced one after another in this order. Text inserted by one
            // replacement is scanned by the later ones, so a name containing "[CHAVE]" would be
            // substituted too.
            mail.Body = msgEMail.Replace("[DESTINATARIO]", ((NF_e_lib.Pessoa)nf.InfoNfe.Destinatario).Nome).Replace("[NUMERO]", nf.InfoNfe.Identificacao.Numero.ToString()).Replace("[SERIE]", nf.InfoNfe.Identificacao.Serie.ToString()).Replace("[CHAVE]", nf.InfoNfe.Identificacao.Chave).Replace("[REMETENTE]", _configuracao.config.NomeEmail).Replace("[FONEREMETENTE]", fone);

            // The recipients are the mails list built above, and mailsCopia goes as copies.
            foreach (string m in mails) mail.To.Add(new MailAddress(m.Trim()));
            foreach (string m in mailsCopia) mail.CC.Add(new MailAddress(m.Trim()));

            // Any send exception is swallowed, and only a generic network message is shown.
            try
            {
                client.Send(mail);
            }
            catch
            {
                MessageBox.Show("Falha no envio de e-mail! Por favor confira a sua conexão de rede.");
            }
        }

        /// <summary>
        /// Thin wrappers over the web-service calls that record boleto e-mail status. They pass
        /// arguments through unchanged, and any service exception propagates to the caller.
        /// </summary>
        private void enviaEmailEmissor(int BoletoID, string MensagemEmissor, string TipoEmailBoleto, string Email, bool EmailFalhou)
        {
            _wsNfe2122.setEmailBoletoEmissorEnviado(BoletoID, MensagemEmissor, TipoEmailBoleto, Email, EmailFalhou);
        }
        /// <summary>
        /// Returns the id that the service assigned. enviaEmailEmissorFim takes this id to close
        /// the same record.
        /// </summary>
        private int enviaEmailEmissorInicio(int BoletoID, string TipoEmailBoleto, string Email)
        {
            return _wsNfe2122.setEmailBoletoEmissorEnviadoInicio(BoletoID, TipoEmailBoleto, Email);
        }

        private void enviaEmailEmissorFim(int id, string MensagemEmissor, bool EmailFalhou)
        {
            _wsNfe2122.setEmailBoletoEmissorEnviadoFim(id, MensagemEmissor, EmailFalhou);
        }

        /// <summary>
        /// Opens the boleto selection dialog and e-mails each chosen boleto. It needs both the
        /// configured URL and a live proxy with a non-empty Url.
        /// </summary>
        private void enviarEmailDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_configuracao.config.WebserviceNF2122 != null && _configuracao.config.WebserviceNF2122 != "" && _wsNfe2122 != null && _wsNfe2122.Url != "")
            {
                Application.DoEvents();

                frmEnvioEmailBoleto frmEnvioEmailBoleto = new frmEnvioEmailBoleto(_emitentes, _wsNfe2122, "");
                frmEnvioEmailBoleto.ShowDialog();

                // A null list means the dialog produced no selection, so nothing is logged or
                // sent.
                if (frmEnvioEmailBoleto._boletos != null)
                {
                    addLogEventos(string.Format("BOLETO E-MAIL", ""), System.DateTime.Now, "Iniciando Envio de E-mail");
                    Application.DoEvents();

                    NF_e.Boleto.EmailBoleto emailBoleto = new NF_e.Boleto.EmailBoleto(_tempHtmlBoleto, _configuracao, _wsNfe2122, this);
                    // The template file must exist before any boleto is sent. Otherwise nothing is
                    // sent, an error is logged and the method returns without the closing log.
                    if (!string.IsNullOrEmpty(_configuracao.config.TextoEmailBoleto) && File.Exists(_configuracao.config.TextoEmailBoleto))
                    {
                        foreach (NF_e.Boleto.BoletoVO row in frmEnvioEmailBoleto._boletos)
                        {
                            emailBoleto.EnviarBoleto(row, frmEnvioEmailBoleto._anexoBol);
                        }
                    }
                    else
                    {
                        addLogErros(string.Format("ERRO ENVIO DE EMAIL BOLETO", ""), System.DateTime.Now, string.Format("Arquivo com Texto do E-mail do Boleto não Selecionado, Vá em Configurações e o Selecione."));
                        Application.DoEvents();

                        return;
                    }

                    addLogEventos(string.Format("BOLETO E-MAIL", ""), System.DateTime.Now, "Término do Envio de E-mail");
                    Application.DoEvents();
                }
            }
            else
            {
                MessageBox.Show("URL do Webservice para Aquisição de Notas 21 / 22 / Boletos Não Configurado.");
            }
        }

        /// <summary>
        /// Same flow as the boleto e-mail, using dialog mode "aviso" and the due-date reminder
        /// template.
        /// </summary>
        private void enviarEmailDeAvisoDeVencimentoDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_configuracao.config.WebserviceNF2122 != null && _configuracao.config.WebserviceNF2122 != "" && _wsNfe2122 != null && _wsNfe2122.Url != "")
            {
                Application.DoEvents();

                frmEnvioEmailBoleto frmEnvioEmailBoleto = new frmEnvioEmailBoleto(_emitentes, _wsNfe2122, "aviso");
                frmEnvioEmailBoleto.ShowDialog();

                if (frmEnvioEmailBoleto._boletos != null)
                {
                    addLogEventos(string.Format("BOLETO AVISO E-MAIL", ""), System.DateTime.Now, "Iniciando Envio de E-mail");
                    Application.DoEvents();

                    NF_e.Boleto.EmailBoleto emailBoleto = new NF_e.Boleto.EmailBoleto(_tempHtmlBoleto, _configuracao, _wsNfe2122, this);
                    if (!string.IsNullOrEmpty(_configuracao.config.TextoEmailBoletoAviso) && File.Exists(_configuracao.config.TextoEmailBoletoAviso))
                    {
                        foreach (NF_e.Boleto.BoletoVO row in frmEnvioEmailBoleto._boletos)
                        {
                            emailBoleto.EnviarBoletoAviso(row, frmEnvioEmailBoleto._anexoBol);
                        }
                    }
                    else
                    {
                        addLogErros(string.Format("ERRO ENVIO DE EMAIL DE AVISO BOLETO", ""), System.DateTime.Now, string.Format("Arquivo com Texto do E-mail do Aviso do Boleto não Selecionado, Vá em Configurações e o Selecione."));
                        Application.DoEvents();
                    }

                    addLogEventos(string.Format("BOLETO AVISO E-MAIL", ""), System.DateTime.Now, "Término do Envio de E-mail");
                    Application.DoEvents();
                }
            }
            else
            {
                MessageBox.Show("URL do Webservice para Aquisição de Notas 21 / 22 / Boletos Não Configurado.");
            }
        }

        /// <summary>
        /// Same flow using dialog mode "pgto" and the pending-payment template. A missing template
        /// also falls through to the closing log.
        /// </summary>
        private void enviarEmailDeAvisoDePgtoPendenteBoletoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (_configuracao.config.WebserviceNF2122 != null && _configuracao.config.WebserviceNF2122 != "" && _wsNfe2122 != null && _wsNfe2122.Url != "")
            {
                Application.DoEvents();

                frmEnvioEmailBoleto frmEnvioEmailBoleto = new frmEnvioEmailBoleto(_emitentes, _wsNfe2122, "pgto");
                frmEnvioEmailBoleto.ShowDialog();

                if (frmEnvioEmailBoleto._boletos != null)
                {
                    addLogEventos(string.Format("BOLETO PGTO PENDENTE E-MAIL", ""), System.DateTime.Now, "Iniciando Envio de E-mail");
                    Application.DoEvents();

                    NF_e.Boleto.EmailBoleto emailBoleto = new NF_e.Boleto.EmailBoleto(_tempHtmlBoleto, _configuracao, _wsNfe2122, this);
                    if (!string.IsNullOrEmpty(_configuracao.config.TextoEmailBoletoAvisoPgto) && File.Exists(_configuracao.config.TextoEmailBoletoAvisoPgto))
                    {
                        foreach (NF_e.Boleto.BoletoVO row in frmEnvioEmailBoleto._boletos)
                        {
                            emailBoleto.EnviarBoletoAvisoPagamentoPendente(row, frmEnvioEmailBoleto._anexoBol);
                        }
                    }
                    else
                    {
                        addLogErros(string.Format("ERRO ENVIO DE EMAIL DE AVISO PGTO PENDENTE BOLETO", ""), System.DateTime.Now, string.Format("Arquivo com Texto do E-mail do Aviso de Pagto. Pendente do Boleto não Selecionado, Vá em Configurações e o Selecione."));
                        Application.DoEvents();
                    }

                    addLogEventos(string.Format("BOLETO PGTO PENDENTE E-MAIL", ""), System.DateTime.Now, "Término do Envio de E-mail");
                    Application.DoEvents();
                }
            }
            else
            {
                MessageBox.Show("URL do Webservice para Aquisição de Notas 21 / 22 / Boletos Não Configurado.");
            }
        }

        /// <summary>
        /// Uploads the master and detail files, then asks the service to record the notes. Every
        /// exit path logs an error, where one occurred, followed by "Término da Importação".
        /// </summary>
        private void importaçãoDeNotasFiscais2122ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_configuracao.config.WebserviceNF2122 != null && _configuracao.config.WebserviceNF2122 != "" && _wsNfe2122 != null && _wsNfe2122.Url != "")
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);

                frmUploadArquivoNF21Importado frmUploadArquivoNF21Importado = new frmUploadArquivoNF21Importado(_emitentes);
                frmUploadArquivoNF21Importado.ShowDialog();

                // _cancel set by the dialog skips the whole import.
                if (!frmUploadArquivoNF21Importado._cancel)
                {
                    addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Iniciando Importação");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);


                    byte[] fileMaster = null;
                    byte[] fileDetail = null;

                    // Both files must still exist. One missing file aborts the import before
                    // anything is read.
                    if ((!File.Exists(frmUploadArquivoNF21Importado._Master) || !File.Exists(frmUploadArquivoNF21Importado._Detail)))
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação (Lendo Arquivos): Não Foi possivel Encontras os Arquivos, Verifique se os Arquivos Continuam no local selecionado."));

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }

                    try
                    {
                        fileMaster = File.ReadAllBytes(frmUploadArquivoNF21Importado._Master);
                        fileDetail = File.ReadAllBytes(frmUploadArquivoNF21Importado._Detail);
                    }
                    catch (Exception ex)
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação (Lendo Arquivos): {0}. {1}.", ex.Message, ex.InnerException));

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }

                    // ReadAllBytes either returns an array or throws, so after the try block this
                    // check only covers the initial nulls.
                    if(fileMaster == null || fileDetail == null)
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação (Lendo Arquivos): Não Foi possivel ler os Arquivos, Verifique se os Arquivos Continuam no local selecionado."));

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }

                    addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Lendo/Upload Arquivos");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);

                    string retorno = "";
                    string[] spRetorno;
                    try
                    {
                        retorno = _wsNfe2122.setSalvarArquivosNF21Import(fileMaster, fileDetail);
                    }
                    catch (Exception ex)
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação (Upload File WebService): {0}. {1}.", ex.Message, ex.InnerException));

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }

                    // The upload reply is "tipo|valor". getCampo is given "" as its default, so a
                    // reply with no '|' gives an empty valor.
                    spRetorno = retorno.Split(new char[] { '|' });

                    string tipo = getCampo(spRetorno, 0, "");
                    string valor = spRetorno.Length > 1 ? getCampo(spRetorno, 1, "") : "";

                    // A tipo of "erro", in any case, aborts before the record step. Any other tipo
                    // is passed to setGravarArquivosNF21Import unchanged.
                    if (tipo.ToLower() == "erro")
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação (Upload File WebService): {0}", valor));

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }

                    addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Gravando Notas");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);

                    string retornoConv;
                    // This call is not wrapped in try, so a service exception here leaves the
                    // handler without the closing log.
                    retornoConv = _wsNfe2122.setGravarArquivosNF21Import(tipo, valor, frmUploadArquivoNF21Importado._chkMudar, frmUploadArquivoNF21Importado._chkMudarPrestacao, frmUploadArquivoNF21Importado._cmbMes, frmUploadArquivoNF21Importado._cmbAno, frmUploadArquivoNF21Importado._cmbMesPrestacao, frmUploadArquivoNF21Importado._cmbAnoPrestacao, 1, frmUploadArquivoNF21Importado._chkMudarTributosAprox, frmUploadArquivoNF21Importado._AliqTributos, null, null);

                    spRetorno = retornoConv.Split(new char[] { '|' });

                    string res1 = getCampo(spRetorno, 0, "");
                    string res2 = spRetorno.Length > 1 ? getCampo(spRetorno, 1, "") : "";

                    // "ok" means the import ran. A non-empty second field lists notes that failed,
                    // one per line. Those lines are logged joined with ". - ".
                    if (res1.ToLower() == "ok")
                    {
                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Importação Concluida com Sucesso!");

                        if (res2 != "")
                        {
                            addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Algumas Notas não foram Importadas, Favor verificar o Erro Abaixo!");
                            addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, res2.Replace("\n", ". - "));
                        }

                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);

                        return;
                    }
                    else
                    {
                        addLogErros(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, String.Format("Erro na Importação: {0}.", retornoConv));
                        addLogEventos(string.Format("IMPORTANDO ARQUIVO NF 21 / 22", ""), System.DateTime.Now, "Término da Importação");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            else
            {
                MessageBox.Show("URL do Webservice para Aquisição de Notas 21 / 22 / Boletos Não Configurado.");
            }
        }

        /// <summary>
        /// Builds a SOAP envelope skeleton and writes it to a fixed path on C:. It makes no network
        /// call.
        /// </summary>
        private void btnTestaRS_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement env = doc.CreateElement("soapenv", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
            env.SetAttribute("xmlns:soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
            env.SetAttribute("xmlns:nfe", "http://nfe.cdv.procergs.com/");
            env.SetAttribute("xmlns:xd", "http://www.w3.org/2000/09/xmldsig#");
            
            XmlElement head = doc.CreateElement("soapenv", "Header", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement body = doc.CreateElement("soapenv", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
            
            doc.AppendChild(env);

            env.AppendChild(head);
            env.AppendChild(body);

            // With no namespace URI given, CreateElement with the "nfe:" prefix does not bind the
            // element to the nfe namespace declared on the envelope.
            XmlElement nfe = doc.CreateElement("nfe:pesquisarEstoqueGid");
            body.AppendChild(nfe);

            XmlElement infNFe = doc.CreateElement("PESQUISAR_ESTOQUE");
            infNFe.SetAttribute("Id", "integracaoGid");
            nfe.AppendChild(infNFe);

            doc.Save("C://TesteRS.xml");
        }

        /// <summary>
        /// Stops sending through paraEnvio before opening the label window. If the main web service
        /// is not configured, the click silently does nothing.
        /// </summary>
        private void impressãoDeEtiquetasDesmancheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_configuracao.config.Webservice) && _wsNfe != null && _wsNfe.Url != "")
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                paraEnvio();

                frmEtiquetaDesmanche frmEtiquetaDesmanche = new frmEtiquetaDesmanche(_wsNfe);
                frmEtiquetaDesmanche.ShowDialog();
                iniciaEnvio();
            }
        }
    }
}
