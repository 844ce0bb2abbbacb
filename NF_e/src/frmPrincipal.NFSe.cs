/*
 * Builds, sends and records batches of service invoices (RPS/NFSe) through the DSF library and the
 * `ServNFS_e_DSF` web service, and separately builds and sends NF-e batches to SEFAZ.
 * `GerarLoteNFSe` checks the configuration, certificate and pending batches, then `LoteNFSeDsf`
 * creates the batch, has `fillLoteNFSe` and `fillRps` load every pending remittance with its items
 * and deductions, sends it, and writes the returned numbers back. The `MsgEnvio` handler registers
 * the send through `setEnvio`, keeps the returned id on the batch, and for synchronous batches
 * passes the authorized notes, alerts and errors to `sendRetorno`, `sendAlerta` and `sendErro`.
 * These methods share the `_wsNfseDsf` client, the `_im` registration that `fillLoteNFSe` sets,
 * and the `_gerandoLote` flag that failures clear. `sincronizaRps` brings the database up to date
 * when the city's RPS sequence is ahead of it, and `GerarLote` handles the NF-e batch with
 * certificate-expiry checks and timer control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using NF_e_lib;
using NF_e_lib.SEFAZ;
using System.Net.Cache;
using System.Diagnostics;
using NF_e.ServidorNFe;
using NF_e.ServidorNFSe;
using NFS_e_DSF_lib;
using NF_e.Classes;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        #region Methods
                
        /// <summary>
        /// Entry point for the NFSe run. Any exception from the checks, the batch build or the send
        /// ends up in the catch, which logs it, writes a stack-trace file and clears
        /// `_gerandoLote`.
        /// </summary>
        private void GerarLoteNFSe()
        {
            try
            {
                // An empty NFSe web service URL disables the whole NFSe run without logging
                // anything.
                if (_configuracao.config.WebserviceNFSe == "")
                {
                    return;
                }

                // Each run replaces the shared `_wsNfseDsf` client that every other NFSe method in
                // this class calls.
                _wsNfseDsf = new ServNFS_e_DSF();
                _wsNfseDsf.Url = _configuracao.config.WebserviceNFSe;
                
                // Only the first emitter row is ever used.
                emitentes.EmpresasRow emitente = _emitentes.Empresas[0];                                
                NFeLib nFeLib = new NFeLib();
                X509Certificate2 cert = nFeLib.FindCertBySubjectName(_configuracao.config.Certificado);
                if (cert == null)
                {
                    // The flag is cleared before throwing, and the catch clears it again as it
                    // logs the message.
                    _gerandoLote = false;
                    throw (new Exception("O certificado digital não foi encontrado!"));
                }

                // If the server still has any pending batch, no new one is generated, so at most
                // one batch is in flight at a time.
                if(_wsNfseDsf.getLotesPendentes().Rows.Count != 0)
                {
                    return;
                }

                LoteNFSeDsf(emitente, cert);
            }
            catch (Exception ex)
            {
                addLogErros("ERRO ENVIO NFSe", DateTime.Now, ex.Message);
                // The `StreamWriter(path)` constructor overwrites the file, so it holds only the
                // latest failure.
                StreamWriter arq = new StreamWriter($"{System.Windows.Forms.Application.StartupPath}\\log_envio_nfse.txt");
                // `PadLeft(50)` on a single asterisk gives 49 spaces followed by the asterisk,
                // which serves as the separator line.
                arq.WriteLine("*".PadLeft(50));
                arq.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
                arq.WriteLine(string.Format("Target: {0}", ex.TargetSite));
                arq.WriteLine("Stack Trace".PadRight(30, '-'));
                arq.WriteLine(ex.StackTrace);
                arq.WriteLine("*".PadLeft(50));
                arq.Flush();
                arq.Close();
                _gerandoLote = false;
            }
        }
                
        /// <summary>
        /// Builds the DSF batch, sends it, and then writes each returned NFSe number and
        /// verification code back through the web service.
        /// </summary>
        private void LoteNFSeDsf(emitentes.EmpresasRow emitente, X509Certificate2 cert)
        {
            // The service resolves the municipal code from the configured city name. The
            // configured environment value is cast directly to the library's `eAmbiente` enum.
            var loteRps = new LoteNFSe(_wsNfseDsf.getCodigoMunicipio(_configuracao.config.CidadeNFSe, null), _configuracao.config.CidadeNFSe, emitente.CnpjCpfCertif, emitente.RazaoCertif, cert, (NFS_e_DSF_lib.eAmbiente)_configuracao.config.Ambiente);
            // When the emitter has no response time set, the batch waits 10 minutes for the
            // return.
            loteRps.MinutosRetorno = emitente.IsMinutosRespostaNull() ? 10 : emitente.MinutosResposta;
            // The handler is attached before the batch is filled and sent. It reads `_im`, which
            // `fillLoteNFSe` sets.
            loteRps.MsgEnvio += lote_MsgEnvioNFSe;            

            fillLoteNFSe(loteRps);

            // An empty batch is only logged and never sent.
            if(loteRps.LoteRPS.Count == 0)
            {
                addLogEventos("Retorno", DateTime.Now, "Não existem Notas de Serviço para Enviar");
                return;
            }

            var retornoEnvio = loteRps.EnviarLote(cert);
            // Any return text containing "ERRO" counts as a failure. Nothing is written back, and
            // the details are left in the returned XML.
            if (retornoEnvio.Contains("ERRO"))
            {
                addLogErros("Retorno", DateTime.Now, $"{retornoEnvio} - PARA MAIS DETALHES CONSULTAR XML DE RETORNO NA PASTA DE LOG DO EMISSOR");
                return;
            }

            addLogEventos("Retorno", DateTime.Now, retornoEnvio);
            foreach (var rps in loteRps.LoteRPS)
            {

                // Each RPS carries its own return after `EnviarLote`. The loop uses it rather than
                // the batch-level lists.
                NFSeRetorno retornoRps = rps.RetNFSe;

                //se o retorno for diferente do que foi enviado, atualiza no banco
                if (retornoRps.NumeroNFe != rps.NumeroNFSe)
                {
                    _wsNfseDsf.updateNumeroNF(rps.NFID, retornoRps.NumeroNFe.ToString());
                }

                // This call passes no index and no send id, and an empty municipal registration.
                // The remittance is identified by `RpsRemessaId`.
                _wsNfseDsf.setRetorno(new NFSeInfo() {
                    DataEmissaoRps = retornoRps.DataEmissaoRps,
                    NumeroRPS = retornoRps.NumeroRps,
                    InscricaoMunicipalEmitente = "",
                    SerieRPS = retornoRps.SerieRps,
                    RpsRemessaId = rps.RemessaID
                }, null, retornoRps.NumeroNFe, retornoRps.CodigoVerificacao, null);
            }
        }

        #region Envio NFSe DSF

        /// <summary>
        /// Runs when the library raises `MsgEnvio`. It records the send and stores the returned id
        /// in `loteNFSe.EnvioId`, which `sendErro` and `sendRetorno` later pass to the service.
        /// </summary>
        void lote_MsgEnvioNFSe(object sender, NFS_e_DSF_lib.NFeEventArgs e)
        {
            var loteNFSe = (LoteNFSe)sender;
            // Holds one key per RPS (date, number, series and the shared `_im`) so the service can
            // link the send record to its notes.
            List<NFSeInfo> XmlAssinados = new List<NFSeInfo>();
            loteNFSe.LoteRPS.ForEach(rps =>
            {
                XmlAssinados.Add(new NFSeInfo() {
                    DataEmissaoRps = rps.DataEmissaoRPS,
                    InscricaoMunicipalEmitente = _im,
                    NumeroRPS = rps.NumeroRPS,
                    SerieRPS = rps.SerieRPS
                });
            });

            loteNFSe.EnvioId = _wsNfseDsf.setEnvio("",
                              loteNFSe.Assincrono,
                              loteNFSe.Sucesso,
                              loteNFSe.NumeroLote,
                              loteNFSe.QtdNotasProcessadas,
                              loteNFSe.TotalServicos,
                              loteNFSe.TotalDeducoes,
                              loteNFSe.Erros.Count,
                              loteNFSe.Alertas.Count,
                              loteNFSe.RazaoSocial,
                              loteNFSe.CpfCnpjEmitente,
                              int.Parse(loteNFSe.CodCidade),
                              (byte)loteNFSe.Ambiente,
                              System.DateTime.Now,
                              XmlAssinados.ToArray());

            // The file is named after the batch number, so a repeated number overwrites the
            // earlier file in the startup folder.
            if (e.Document != null)
                NF_e_lib.Utils.SaveXmlDocument(e.Document, string.Format("{0}\\RET_LOTE_NFSE_{1}.xml", System.Windows.Forms.Application.StartupPath, loteNFSe.NumeroLote));

            addLogEventos("NUMERO DO LOTE", DateTime.Now, string.Format("O processamento das notas retornou o lote n° {0}", loteNFSe.NumeroLote));
            // Results are recorded only for synchronous batches ("N") that returned at least one
            // processed note, error or alert. Authorized notes are recorded first, then alerts,
            // then errors.
            if (loteNFSe.Assincrono == "N" && ((loteNFSe.QtdNotasProcessadas + loteNFSe.Erros.Count + loteNFSe.Alertas.Count) > 0))
            {
                sendRetorno(loteNFSe);
                sendAlerta(loteNFSe);
                sendErro(loteNFSe);
            }            
        }

        /// <summary>
        /// Loads every pending remittance for the emitter's municipal registration into the batch,
        /// together with its service items and deductions.
        /// </summary>
        private void fillLoteNFSe(NFS_e_DSF_lib.LoteNFSe lote)
        {
            #region Preenche IE

            // Strips '.', '/' and '-' from the registration, so for example "12.345/678-9" becomes
            // "123456789". The result stays in `_im` for the event handler and the send methods.
            _im = _emitentes.Empresas.Rows[0]["im"].ToString().Replace(".", "").Replace("/", "").Replace("-", "");

            #endregion

            #region Lote
                                   
            // Pending notes are fetched by registration, and their remittance rows are then
            // fetched from those notes.
            NFSeInfo[] rpsPendentes = _wsNfseDsf.getNotasPendentes(_im);
            NFSE.tab_nfse_RPSRemessaDataTable rpsRemessaTable = _wsNfseDsf.getRPSRemessa(rpsPendentes);
            foreach (NFSE.tab_nfse_RPSRemessaRow remessaRow in rpsRemessaTable.Rows)
            {
                // A stored error for any remittance stops filling at once. RPS added from earlier
                // rows stay in the batch, and `LoteNFSeDsf` still sends them because its count is
                // above zero.
                string msg = _wsNfseDsf.getNotaErro(remessaRow.RPSRemessaID);
                if (msg != "")
                {
                    addLogErros("ERRO NO ENVIO DE NFSe", DateTime.Now, msg);
                    _gerandoLote = false;
                    return;
                }

                // `fillRps` has already added the RPS to the batch, so the items and deductions
                // added below through this reference end up in the batch.
                RPS rps = fillRps(lote, remessaRow);                

                foreach (NFSE.tab_nfse_RPSItemRow item in _wsNfseDsf.getRPSItem(remessaRow.RPSRemessaID).Rows)
                {
                    decimal total = item.ValorTotal;
                    // Truncates, not rounds, to two decimals. For example 123.4567 gives 123.45,
                    // whatever the culture's decimal separator.
                    decimal g = Math.Truncate(total * 100) / 100;


                    // Only the total is truncated. Quantity and unit value are passed through
                    // unchanged.
                    rps.AddItensRps(new ItemRPS()
                    {
                        DiscriminacaoServico = item.DiscriminacaoServico,
                        Quantidade = item.Quantidade,
                        ValorUnitario = item.ValorUnitario,
                        ValorTotal = g
                    });
                }

                foreach (NFSE.tab_nfse_RPSDeducaoRow deducao in _wsNfseDsf.getRPSDeducao(remessaRow.RPSRemessaID).Rows)
                {
                    // Deductions go straight into the RPS's `DeducoesRps` list, which `EnviaEmail`
                    // later sums.
                    rps.DeducoesRps.Add(new DeducaoRPS()
                    {
                        CpfCnpjReferencia = deducao.CPFCNPJReferencia,
                        DeducaoPor = deducao.DeducaoPor,
                        NumeroNFReferencia = deducao.NumeroNFReferencia,
                        PercentualDeduzir = deducao.PercentualDeduzir,
                        TipoDeducao = deducao.TipoDeducao,
                        ValorDeduzir = deducao.ValorDeduzir,
                        ValorTotalReferencia = deducao.ValorTotalReferencia
                    });
                }
            }

            #endregion
        }

        /// <summary>
        /// Maps one remittance row onto a new RPS and appends it to the batch before returning it.
        /// </summary>
        private RPS fillRps(NFS_e_DSF_lib.LoteNFSe lote, NFSE.tab_nfse_RPSRemessaRow row)
        {
            string[] emails = row.EmailTomador.Trim().TratarEmails();
            // Only the first recipient address is kept. When the row has no address, the
            // configured copy address is used instead.
            string email = emails.Length > 0 ? emails[0] : _configuracao.config.EmailCopia;

            RPS rps = new RPS()
            {
                RemessaID = row.RPSRemessaID,
                NFID = row.id_origem,
                InscricaoMunicipalPrestador = row.InscricaoMunicipalPrestador,
                RazaoSocialPrestador = row.RazaoSocialPrestador,

                TipoRPS = row.TipoRPS,
                SerieRPS = row.SerieRPS,
                NumeroRPS = row.NumeroRPS,
                NumeroNFSe = int.Parse(row.NumeroNF),
                DataEmissaoRPS = row.DataEmissaoRPS,
                SituacaoRPS = row.SituacaoRPS,
                SerieRPSSubstituido = row.SerieRPSSubstituido,
                NumeroRPSSubstituido = row.NumeroRPSSubstituido,
                NumeroNFSeSubstituido = row.NumeroNFSeSubstituida,
                DataEmissaoRPSSubstituido = row.DataEmissaoNFSeSubstituida,
                SeriePrestacao = row.SeriePrestacao,

                InscricaoMunicipalTomador = row.InscricaoMunicipalTomador,
                CpfCnpjTomador = row.CPFCNPJTomador,
                RazaoSocialTomador = row.RazaoSocialTomador,
                TipoLogradouroTomador = row.TipoLogradouroTomador,
                LogradouroTomador = row.LogradouroTomador,
                NumeroEnderecoTomador = row.NumeroEnderecoTomador,
                TipoBairroTomador = row.TipoBairroTomador,
                BairroTomador = row.BairroTomador,
                CidadeTomador = row.CidadeTomador,
                CidadeTomadorDescricao = row.CidadeTomadorDescricao,
                CepTomador = row.CEPTomador,
                EmailTomador = email,

                CodigoAtividade = row.CodigoAtividade,
                AliquotaAtividade = row.AliquotaAtividade,
                TipoRecolhimento = row.TipoRecolhimento,
                MunicipioPrestacao = row.MunicipioPrestacao,
                MunicipioPrestacaoDescricao = row.MunicipioPrestacaoDescricao,
                Operacao = row.Operacao,
                Tributacao = row.Tributacao,
                ValorPIS = row.ValorPIS,
                ValorCOFINS = row.ValorCOFINS,
                ValorINSS = row.ValorINSS,
                ValorIR = row.ValorIR,
                ValorCSLL = row.ValorCSLL,
                AliquotaPIS = row.AliquotaPIS,
                AliquotaCONFINS = row.AliquotaCOFINS,
                AliquotaINSS = row.AliquotaINSS,
                AliquotaIR = row.AliquotaIR,
                AliquotaCSLL = row.AliquotaCSLL,

                DescricaoRPS = row.DescricaoRPS,

                DddPrestador = row.DDDPrestador,
                TelefonePrestador = row.TelefonePrestador,

                DddTomador = row.DDDTomador,
                TelefoneTomador = row.TelefoneTomador,

                MotCancelamento = row.MotCancelamento,

                ValorTotalRPS = row.ValorTotalRPS,
                AliquotaIIS = row.Aliquota,
                ValorTotalBaseCalc = row.ValorTotalBaseCalc,
                ValorTotalISS = row.ValorTotalISS,

                UFTomador = row.TomadorUF,

                OutrasInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoAdicionais>(row.OutrasInfo)
            };

            lote.AddRPS(rps);

            return rps;
        }

        #endregion

        #region Envio NFSe Abrasf
        
        /// <summary>
        /// Creates an Abrasf batch for the emitter's CNPJ and municipal registration, sets its URL
        /// from the configuration, and attaches the send and return handlers below.
        /// </summary>
        private void LoteNFSeAbrasf(emitentes.EmpresasRow emitente, X509Certificate2 cert)
        {
            NFS_e_Abrasf_Lib.ABRASF.Lote loteRps = new NFS_e_Abrasf_Lib.ABRASF.Lote(emitente.cnpj, emitente.im, cert);
            loteRps.Url = _configuracao.config.AbrasfUrl;
            loteRps.MsgEnvio += new NFS_e_Abrasf_Lib.ABRASF.IntegracaoNfeHandle(lote_MsgEnvioAbrasf);
            loteRps.MsgRetorno += new NFS_e_Abrasf_Lib.ABRASF.IntegracaoNfeHandle(lote_MsgRetornoAbrasf);
        }
        
        void lote_MsgRetornoAbrasf(object sender, NFS_e_Abrasf_Lib.ABRASF.NFeEventArgs e)
        {
        }

        void lote_MsgEnvioAbrasf(object sender, NFS_e_Abrasf_Lib.ABRASF.NFeEventArgs e)
        {
        }

        #endregion        

        #region Envia Email

        /// <summary>
        /// Builds an HTML e-mail from a template file by replacing bracketed placeholders with RPS
        /// data, then sends it with the given SMTP client.
        /// </summary>
        private void EnviaEmail(RPS rps, SmtpClient client, string codigoVerificacao)
        {
            // Without a configured sender account, the method only shows a message and sends
            // nothing.
            if(_configuracao.config.IsEmailNull() || _configuracao.config.Email == "")
            {
                MessageBox.Show("A conta para envio de e-mail não foi configurada! Por favor entre em contato com o nosso suporte técnico.");
                return;
            }

            #region Inicialização

            string[] email_tomador = rps.EmailTomador.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] email_copia = _configuracao.config.EmailCopia.Replace(",", ";").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // The template path comes from the configuration, and the whole file is read as the
            // message body.
            StreamReader strReader = new StreamReader(_configuracao.config.TextoEmailRPS);
            string mail_body = strReader.ReadToEnd();

            configuracao s = new configuracao();            
            emitentes.EmpresasRow emitentes_2 = _emitentes.Empresas[0];            

            if (System.IO.File.Exists(this.FileName))
            {
                s.ReadXml(this.FileName);
                configuracao.GeralDataTable config_geral = s.Geral;
                if (config_geral.Rows.Count > 0)
                {                    
                    (config_geral.Rows[0] as configuracao.GeralRow).TextoEmailFone.ToString();
                }
            }

            decimal total = 0, servicos = 0, deducao = 0;
            StringBuilder itensRps = new StringBuilder();

            foreach (ItemRPS item in rps.GetItensRps())
            {
                // Adds one table row per item. The values are formatted with thousands grouping
                // and two decimals in the current culture.
                itensRps.AppendFormat(@"
                            <tr bordercolor='#000000'>
                                <td colspan='5' class='style2' style='border-top: none'><span class='menu_dentro'>{0}</span></td>
                                <td align='center' class='style8' style='border-top: none'><span class='menu_dentro'>{1}</span></td>
                                <td align='center' class='style3' style='border-top: none'><span class='menu_dentro'>{2:#,##0.#0}</span></td>
                                <td align='center' class='style4' style='border-top: none'><span class='menu_dentro'>{3:#,##0.#0}</span></td>
                            </tr>",
                                    item.DiscriminacaoServico, item.Quantidade, item.ValorUnitario, item.ValorTotal);
                // Service total is the sum of item totals. For RPS filled by `fillLoteNFSe`, these
                // totals were already truncated to two decimals.
                servicos += item.ValorTotal;
            }

            //quebra de linha
            itensRps.Append(@"
                            <tr bordercolor='#000000'>
                                <td colspan='5' class='style2' style='border-top: none'>&nbsp;</td>
                                <td align='center' class='style8' style='border-top: none'>&nbsp;</td>
                                <td align='center' class='style3' style='border-top: none'>&nbsp;</td>
                                <td align='center' class='style4' style='border-top: none'>&nbsp;</td>
                            </tr>");

            foreach (DeducaoRPS deducaoRPS in rps.DeducoesRps)
            {
                deducao += deducaoRPS.ValorDeduzir;
            }

            // The total is recomputed rather than taken from `ValorTotalRPS`. For example, items
            // of 100.00 and 50.00 with a 30.00 deduction give 120.00.
            total = servicos - deducao;

            // Index 0 is empty so that `DateTime.Month` (1 to 12) can index the month name
            // directly.
            string[] ArrayNomeCompetencia = { "", "Janeiro", "Fevereiro", "Março", "Abril", "Maio", "Junho", "Julho", "Agosto", "Setembro", "Outubro", "Novembro", "Dezembro" };

            #endregion

            MailMessage message = new MailMessage();
            message.From = new MailAddress(_configuracao.config.Email, _configuracao.config.NomeEmail);
            message.Subject = "Envio automático de Nota Fiscal Eletrônica";
            message.IsBodyHtml = true;
            // The same total fills both TotalRPS and BaseCalculo. ISS is total times
            // `AliquotaAtividade` over 100, so 120.00 at 5 gives 6.00. UFTomador is always
            // replaced with "--".
            message.Body = mail_body.Replace("[NumeroRPS]", rps.NumeroRPS.ToString())
                    .Replace("[DataEmissaoRPS]", rps.DataEmissaoRPS.ToString("dd/MM/yyyy"))
                    .Replace("[CodigoVerificacao]", codigoVerificacao)

                    .Replace("[RazaoSocialPrestador]", rps.RazaoSocialPrestador)
                    .Replace("[CNPJPrestador]", emitentes_2.cnpj)
                    .Replace("[InscricaoMunicipalPrestador]", rps.InscricaoMunicipalPrestador)
                    .Replace("[EnderecoPrestador]", _configuracao.config.EnderecoPrestador)
                    .Replace("[MunicipioPrestacaoDescricao]", rps.MunicipioPrestacaoDescricao)
                    .Replace("[UFPrestador]", _configuracao.config.UFPrestador)

                    .Replace("[RazaoSocialTomador]", rps.RazaoSocialTomador)
                    .Replace("[CPFCNPJTomador]", rps.CpfCnpjTomador)
                    .Replace("[EnderecoTomador]", string.Format("{0} {1}, {2} - {3}", rps.TipoLogradouroTomador, rps.LogradouroTomador, rps.NumeroEnderecoTomador, rps.BairroTomador))
                    .Replace("[CidadeTomadorDescricao]", rps.CidadeTomadorDescricao)
                    .Replace("[EmailTomador]", rps.EmailTomador)
                    .Replace("[UFTomador]", "--")

                    .Replace("[ITENS]", itensRps.ToString())

                    .Replace("[AliquotaPIS]", rps.AliquotaPIS.ToString("#,##0.#0"))
                    .Replace("[ValorPIS]", rps.ValorPIS.ToString("#,##0.#0"))
                    .Replace("[AliquotaCOFINS]", rps.AliquotaCONFINS.ToString("#,##0.#0"))
                    .Replace("[ValorCOFINS]", rps.ValorCOFINS.ToString("#,##0.#0"))
                    .Replace("[AliquotaCSLL]", rps.AliquotaCSLL.ToString("#,##0.#0"))
                    .Replace("[ValorCSLL]", rps.ValorCSLL.ToString("#,##0.#0"))
                    .Replace("[AliquotaINSS]", rps.AliquotaINSS.ToString("#,##0.#0"))
                    .Replace("[ValorINSS]", rps.ValorINSS.ToString("#,##0.#0"))
                    .Replace("[AliquotaIR]", rps.AliquotaIR.ToString("#,##0.#0"))
                    .Replace("[ValorIR]", rps.ValorIR.ToString("#,##0.#0"))
                    .Replace("[TotalRPS]", total.ToString("#,##0.#0"))
                    .Replace("[TotalDeducao]", deducao.ToString("#,##0.#0"))
                    .Replace("[BaseCalculo]", total.ToString("#,##0.#0"))
                    .Replace("[AliquotaAtividade]", rps.AliquotaAtividade.ToString("#,##0.#0"))
                    .Replace("[ValorISS]", ((total * rps.AliquotaAtividade) / 100).ToString("#,##0.#0"))

                    .Replace("[MesCompetencia]", ArrayNomeCompetencia[rps.DataEmissaoRPS.Month])

                    .Replace("[Recolhimento]", getRecolhimento(rps.TipoRecolhimento))
                    .Replace("[Tributacao]", getTributacao(rps.Tributacao))
                    .Replace("[CodigoAtividade]", rps.CodigoAtividade.ToString())
                    .Replace("[DescricaoAtividade]", _configuracao.config.DescricaoAtividade)
                    ;

            foreach (string email_to in email_tomador)
                message.To.Add(new MailAddress(email_to));

            // Copy addresses are added as ordinary `To` recipients, not as CC or BCC.
            if (email_copia.Length > 0)
            {
                foreach (string email_bc in email_copia)
                    message.To.Add(new MailAddress(email_bc));
            }

            // A send failure only shows a message. The exception is swallowed and the caller is
            // not told.
            try
            {
                client.Send(message);
            }
            catch
            {
                MessageBox.Show("Falha no envio de e-mail! Por favor confira a sua conexão de rede.");
            }
        }

        #endregion

        #region Envio Alerta

        /// <summary>
        /// Records each alert of the batch through the service. The index starts at 0 for every
        /// batch, and no send id is passed.
        /// </summary>
        void sendAlerta(NFS_e_DSF_lib.LoteNFSe lote)
        {
            int i = 0;
            foreach (var item in lote.Alertas)
            {
                NFSeInfo loteRetorno = new NFSeInfo()
                {
                    RazaoSocialEmitente = "",
                    DataEmissaoRps = item.DataEmissaoRps,
                    InscricaoMunicipalEmitente = _im,
                    NumeroRPS = item.NumeroRps,
                    SerieRPS = item.SerieRps
                };

                _wsNfseDsf.setAlerta(loteRetorno, i++, item.Codigo, item.Mensagem);                
            }
        }

        #endregion

        #region Envio Erro

        /// <summary>
        /// Records each error with the batch's `EnvioId` and a per-batch index from 0, logs it, and
        /// clears `_gerandoLote` for each error.
        /// </summary>
        void sendErro(NFS_e_DSF_lib.LoteNFSe lote)
        {
            int i = 0;
            foreach (var err in lote.Erros)
            {
                NFSeInfo loteretorno = new NFSeInfo()
                {
                    RazaoSocialEmitente = "",
                    DataEmissaoRps = err.DataEmissaoRps,
                    InscricaoMunicipalEmitente = _im,
                    NumeroRPS = err.NumeroRps,
                    SerieRPS = err.SerieRps
                };

                _wsNfseDsf.setErro(loteretorno, lote.EnvioId, i++, err.Codigo, err.Mensagem);
                addLogErros("ERRO NO ENVIO DE NFSe ", DateTime.Now, $"{err.Codigo} - {err.Mensagem} ");
                _gerandoLote = false;
            }            
        }

        #endregion

        #region Envio Retorno

        /// <summary>
        /// Records each authorized note with its NFSe number, verification code, a per-batch index
        /// from 0 and the batch's `EnvioId`, and logs the success.
        /// </summary>
        void sendRetorno(NFS_e_DSF_lib.LoteNFSe lote)
        {            
            int i = 0;
            foreach (NFS_e_DSF_lib.NFSeRetorno item in lote.Autorizadas)
            {

                NFSeInfo loteretorno = new NFSeInfo()
                {
                    DataEmissaoRps = item.DataEmissaoRps,
                    InscricaoMunicipalEmitente = _im,
                    NumeroRPS = item.NumeroRps,
                    SerieRPS = item.SerieRps
                };

                _wsNfseDsf.setRetorno(loteretorno, i++, item.NumeroNFe, item.CodigoVerificacao, lote.EnvioId);                
                addLogEventos("NFSe ENVIADA COM SUCESSO", DateTime.Now, $"RPS '{item.NumeroRps}' enviada com sucesso! Numero NFSe gerada: '{item.NumeroNFe}'.");
            }            
        }

        #endregion

        #region Sincronizar RPS NFSE

        /// <summary>
        /// Brings the database up to date when the city's RPS sequence is ahead of the last RPS the
        /// database has as sent. Notes the city authorized beyond that number are recorded as
        /// returns.
        /// </summary>
        private void sincronizaRps()
        {
            #region Dados Iniciais

            // The city code and the production environment are fixed here rather than read from
            // the configuration.
            int codigoCidade = 6291;

            _wsNfseDsf = new ServNFS_e_DSF();
            _wsNfseDsf.Url = _configuracao.config.WebserviceNFSe;

            emitentes.EmpresasRow emitente = _emitentes.Empresas[0];
            NFS_e_DSF_lib.eAmbiente ambiente = NFS_e_DSF_lib.eAmbiente.Producao;

            string inscricaoMunicipal = emitente.im.Replace(".", "").Replace("/", "").Replace("-", "");

            #endregion

            #region Verifica e sincroniza numeracao RPS

            // The batch is built with no certificate and is used only for the two queries below.
            LoteNFSe lote = new LoteNFSe(codigoCidade, emitente.CnpjCpfCertif, emitente.RazaoCertif, null, ambiente);
            int feixoRPS = lote.ConsultaSequenciaRps(inscricaoMunicipal);
            NFSeInfo ultimaRps = _wsNfseDsf.getUltimaRpsEnviado(inscricaoMunicipal);
            // Nothing happens unless the city's sequence number is higher than the last RPS number
            // in the database.
            if (feixoRPS > ultimaRps.NumeroRPS)
            {
                //se o feixo for maior que o correto no db ele faz um acerto verificando na prefeitura quais notas foram autorizadas
                int envioId = _wsNfseDsf.setEnvio("", "S", true, 0, 0, 0, 0, 0, 0, "", "", codigoCidade, 1, System.DateTime.Now, new NFSeInfo[0]);

                // The query asks for notes from the emission date of the last RPS recorded in the
                // database.
                XmlElement retornoFeixo = lote.ConsultaNotas(inscricaoMunicipal, ultimaRps.DataEmissaoRps);
                XmlNodeList notasConsulta = retornoFeixo.GetElementsByTagName("Notas");
                // Notes are read only when the response has exactly one `Notas` element.
                if (notasConsulta.Count == 1)
                {
                    foreach (XmlElement item in ((XmlElement)notasConsulta[0]).GetElementsByTagName("Nota"))
                    {
                        int NumeroRPS;
                        Utils.getElementText(item, "NumeroRPS", out NumeroRPS);
                        // Only RPS numbers above the last recorded one are written, so notes
                        // already in the database are skipped.
                        if (NumeroRPS > ultimaRps.NumeroRPS)
                        {
                            DateTime dtEmissaoRPS;
                            int NumeroNF;
                            string CodigoVerificacao;
                            Utils.getElementText(item, "DataEmissaoRPS", out dtEmissaoRPS);
                            Utils.getElementText(item, "NumeroNota", out NumeroNF);

                            NFSeInfo NFSeInfo = new NFSeInfo();
                            // Parsing and reprinting the registration drops leading zeros, so
                            // "000123" becomes "123". A non-numeric value throws.
                            NFSeInfo.InscricaoMunicipalEmitente = int.Parse(Utils.getElementText(item, "InscricaoMunicipalPrestador")).ToString();
                            NFSeInfo.RazaoSocialEmitente = Utils.getElementText(item, "RazaoSocialPrestador");
                            NFSeInfo.SerieRPS = Utils.getElementText(item, "SerieRPS");
                            NFSeInfo.NumeroRPS = NumeroRPS;
                            NFSeInfo.DataEmissaoRps = dtEmissaoRPS;
                            CodigoVerificacao = Utils.getElementText(item, "CodigoVerificacao");

                            // Every synchronized note is recorded with index 0 under the
                            // placeholder send record created above.
                            _wsNfseDsf.setRetorno(NFSeInfo, 0, NumeroNF, CodigoVerificacao, envioId);
                        }
                    }
                }
            }

            #endregion
        }

        #endregion

        #region GerarLote

        /// <summary>
        /// Builds and sends an NF-e batch to SEFAZ from the notes pending on the system's web
        /// service, then restores the timers and the send state.
        /// </summary>
        private void GerarLote()
        {
            lvEventos.Items.Clear();
            addLogEventos("Lote", DateTime.Now, "AGUARDE: Iniciando Geração de Lote NF-e...");

            // The method returns before `paraEnvio` is called, so the matching `iniciaEnvio` at
            // the end is skipped too.
            if (_configuracao.config.Webservice == "")
            {
                addLogErros("Sem Serviço", DateTime.Now, "Não foi inserido a URL de Serviço!");
                return;
            }

            paraEnvio();
            this.lblInformacoes.Text = $"Verificando NF-e´s em {_wsNfe.Url}";
            addLogEventos("Serviço de Notas", DateTime.Now, this.lblInformacoes.Text);

            // The minimum is 1 unless automatic generation is on. In that case it uses the
            // configured minimum, or 1 if none is set. For example, a minimum of 5 with 3 pending
            // notes sends nothing.
            int QuantidadeMinimaLote = 1;
            if (!_configuracao.config.IsGeracaoLoteAutomaticaNull() && _configuracao.config.GeracaoLoteAutomatica)
            {
                QuantidadeMinimaLote = _configuracao.config.IsQuantidadeMinimaLoteNull() ? 1 : _configuracao.config.QuantidadeMinimaLote;
            }

            NFeLib nFeLib = new NFeLib();
            X509Certificate2 cert = nFeLib.FindCertBySubjectName(_configuracao.config.Certificado);
            // Logs only the first 20 characters of the certificate name, so the setting must be at
            // least that long.
            addLogEventos("Certificado Utilizado", DateTime.Now, _configuracao.config.Certificado.Substring(0, 20));

            ServidorNFe.NFeCache[] nfes;
            try
            {
		        addLogEventos("Notas Pendentes", DateTime.Now, "Buscando Notas Pendentes...");
                nfes = _wsNfe.getNotasPendentes();

                string numero_nfes = "";
                for (int i = 0; i < nfes.Length; i++)
                {
                    numero_nfes += nfes[i].Numero.ToString() + " ";
                }
                if (nfes.Length != 0)
                    addLogEventos("Notas Encontradas", DateTime.Now, "Numero das nostas encontradas: " + numero_nfes);
                else
                    addLogEventos("Notas Encontradas", DateTime.Now, "Nenhuma nota pendente encontrada");
            }
            catch (Exception ex)
            {
                // A failure while fetching notes is logged and shown, and the method returns
                // before `showConfig` and `iniciaEnvio`.
                addLogErros("Erro na Geração", DateTime.Now, "Ocorreu um erro na geração de notas. Verifique sua conexão com o Webservice do seu sistema!\n\nDetalhe do erro:\n" + ex.Message);
                MessageBox.Show("Ocorreu um erro na geração de notas. Verifique sua conexão com o Webservice do seu sistema!\n\nDetalhe do erro:\n" + ex.Message);
                return;
            }

            // The batch is sent only with a certificate and enough pending notes. Otherwise the
            // method goes straight to `showConfig` and `iniciaEnvio`.
            if (cert != null && nfes != null && nfes.Length >= QuantidadeMinimaLote)
            {
                // The automatic timer is off while the batch is sent, so a second run cannot start
                // in the middle.
                tmGeraLote.Enabled = false;

                NF_e_lib.SEFAZ.Lote lote = PreparaEnvio(cert, getNFes(nfes));
                lote.MsgEnvio += new NF_e_lib.IntegracaoNfeHandle(lote_MsgEnvio);
                lote.MsgRetorno += new NF_e_lib.IntegracaoNfeHandle(lote_MsgRetorno);

                // The expiry string is parsed with the current culture and compared to local time.
                DateTime dtCtifica = DateTime.Parse(cert.GetExpirationDateString());
                // An expired certificate stops the send and returns with `tmGeraLote` still
                // disabled and `iniciaEnvio` not called.
                if (dtCtifica < DateTime.Now)
                {
                    MessageBox.Show($"A T E N Ç Ã O!\n\nEmissão de NF-e cancelada.\n\nO certificado '{cert.Subject}' expirou em {dtCtifica:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", "Erro na Emissão de NF-e", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                else if ((int)(dtCtifica - DateTime.Now).TotalDays <= 30)
                {
                    MessageBox.Show($"A T E N Ç Ã O!\n\nO certificado '{cert.Subject}' expirará em {dtCtifica:dd/MM/yyyy}, providencie a aquisição de outro o mais breve possível!\n", "Alerta de Expiração de Certificado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                try
                {
                    if (lote.Notas_Fiscais.Count > 0)
                    {
                        addLogEventos("Enviando", DateTime.Now, "Enviando lote para o SEFAZ...");

                        // When the configured state is "BR", the batch is sent to "SVAN".
                        // Otherwise it goes to the batch's own UF.
                        string retorno_lote = lote.Enviar(_ambiente, _configuracao.config.UFPrestador == "BR" ? "SVAN" : lote.UF);
                        addLogEventos("Retorno", DateTime.Now, retorno_lote);

                        addLogEventos("Atualizando Dados", DateTime.Now, "Atualizando situação das notas enviadas...");
                        // The notes are marked as sent only after `Enviar` returns without
                        // throwing.
                        marcaEnviadas(lote);
                        addLogEventos("Dados Atualizados", DateTime.Now, "Situação das notas enviadas atualizado.");
                    }
                }
                catch (NF_e_lib.SEFAZ.IntegrationException ex)
                {
                    MessageBox.Show(ex.Message, "Erro de Envio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // The timer is turned back on only when automatic generation is configured and
                // enabled. If the setting is null, it stays off.
                if (!_configuracao.config.IsGeracaoLoteAutomaticaNull())
                {
                    tmGeraLote.Enabled = _configuracao.config.GeracaoLoteAutomatica;
                }

                // The `EnvioTab` column is compared as the text "True".
                if (_emitentes.Empresas.Rows[0]["EnvioTab"].ToString() == "True")
                {
                    timerEnvioTab.Enabled = true;
                }
            }

            showConfig();
            iniciaEnvio();
            addLogEventos("Lote", DateTime.Now, "Geração do Lote de NF-e Concluido!");
        }
        #endregion
        #endregion
    }
}
