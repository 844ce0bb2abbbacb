/*
 * Menu handlers of the main form, where most work goes through the web service object _wsNfe. The
 * largest handler runs a login check and then builds a two-tab spreadsheet of dismantled-vehicle
 * parts. It keeps only parts whose code falls in a range for their vehicle type, records a summary
 * for each exported row back through the web service, adds company data and saves the file. The
 * other handlers open the label dialogs between paraEnvio and iniciaEnvio, open the
 * destined-documents dialog with a retry prompt, and cancel a service invoice signed with the
 * configured certificate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NF_e.Properties;
using System.Threading;
using NF_e_lib;
using NF_e.ServidorNFe;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using NFS_e_DSF_lib;
using System.Diagnostics;
using System.Xml.XPath;



namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        private void gerarLegadoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Only an empty web service address returns silently here; a null address passes this
            // check and execution continues.
            if (_configuracao.config.Webservice == "") return;

            int funcionarioID = 0;
            
            // The login dialog is modal, and its outcome is read from the public fields _pessoaid
            // and _cancelar once it closes.
            frmLogin fLogin = new frmLogin(_wsNfe);
            fLogin.ShowDialog();

            // There are three outcomes. A non-zero person id proceeds and becomes the employee id
            // recorded on every update. A zero id without cancel means the login was rejected. A
            // zero id with cancel asks the user to log in, and no sheet is built.
            if (fLogin._pessoaid != 0)
            {
                funcionarioID = fLogin._pessoaid;
            }
            else if (!fLogin._cancelar)
            {
                MessageBox.Show("Usuário e/ou senha inválidos ou você não tem permissão para essa função.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else
            {
                MessageBox.Show("Faça o Login com o seu Usuário.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }



            CreateExcelDocQuavevanPecas _CreateExcelDocQuavevanPecas = new CreateExcelDocQuavevanPecas();

            // Each header goes in row 1, with the column index matching the letter of its cell
            // reference. Columns E, F and L also get a date pattern string, and column O is
            // written through the separate label method.
            _CreateExcelDocQuavevanPecas.createHeaders(1, 1, "RENAVAM", "A1", "A1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 2, "Placa do veículo", "B1", "B1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 3, "Número motor", "C1", "C1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 4, "Número chassis", "D1", "D1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 5, "Data de entrada do veículo", "E1", "E1", 0, "", true, 25, "dd/MM/aaaa");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 6, "Data de baixa", "F1", "F1", 0, "", true, 25, "dd/MM/aaaa");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 7, "Consecutivo do Veiculo", "G1", "G1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 8, "Tipo do veículo", "H1", "H1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 9, "Marca do Veículo", "I1", "I1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 10, "Modelo", "J1", "J1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 11, "Nota Fiscal Veículo. ", "K1", "K1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 12, "Data do Nota Fiscal Veiculo", "L1", "L1", 0, "", true, 25, "dd/MM/aaaa");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 13, "Tipo do peça", "M1", "M1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeaders(1, 14, "Estado peça", "N1", "N1", 0, "", true, 25, "");
            _CreateExcelDocQuavevanPecas.createHeadersEtiqueta(1, 15, "Numero da Etiqueta", "O1", "O1", 0, "", true, 25, "");


            // Data rows start at row 2, under the header. consec counts only the rows actually
            // written, so linha always equals consec + 1 inside the loop.
            int linha = 2;
            int consec = 0;

            MSNotaFiscal.VeiculosProdutosRecuperadoraExcelQuavevanDataTable vpetd = _wsNfe.getVeiculosProdutosRecuperadoraExcelQuavevan();

            if (vpetd.Rows.Count > 0)
            {

               

                 foreach (MSNotaFiscal.VeiculosProdutosRecuperadoraExcelQuavevanRow lvp in vpetd.Rows)
                {

                    // A null vehicle type counts as 1, as in the type label below.
                    int tipo = lvp.IsVeiculoTipoDesmancheIDNull() ? 1 : lvp.VeiculoTipoDesmancheID;
                    // The part code depends on the vehicle type, the product id and the product
                    // name, and the range test below uses it.
                    int cod = verificaCodPecaDesmanche(tipo, lvp.ProdutoID, lvp.Nome);

                    bool pe = false;


                    // Each vehicle type accepts its own code range: 1 accepts 1–49, 2 accepts
                    // 1–34, 3 accepts 1–124 and 4 accepts 1–112. For example, a motorcycle part
                    // (type 2) with code 40 is skipped. A skipped row gets no spreadsheet line, no
                    // consecutive number and no web service update.
                    if ((tipo == 1) && (cod >= 1 && cod <= 49))
                    {
                        pe = true;
                    
                    }
                    else if ((tipo == 2) && (cod >= 1 && cod <= 34))
                    {
                        pe = true;
                    }
                    else if ((tipo == 3) && (cod >= 1 && cod <= 124))
                    {
                        pe = true;
                    }
                    else if ((tipo == 4) && (cod >= 1 && cod <= 112))
                    {
                        pe = true;
                    }



                    if (pe == true)
                    {
                   

                    // The number is incremented only for accepted parts, so exported rows are
                    // numbered 1, 2, 3… with no gaps even when parts are skipped.
                    consec++;


                    string recDescricao = "1 - Automóvel";
                    // This uses the same null-to-1 rule as the filter. Types outside 1–4 never get
                    // here because the range test rejects them, so the label always comes from one
                    // of the four cases.
                    switch (lvp.IsVeiculoTipoDesmancheIDNull()?1:lvp.VeiculoTipoDesmancheID)
                    {
                        case 1:

                            recDescricao = "1 - Automóvel";
                            break;
                        case 2:
                            recDescricao = "2 - Motocicleta";
                            break;
                        case 3:
                            recDescricao = "3 - Caminhão";
                            break;
                        case 4:
                            recDescricao = "4 - Ônibus";
                            break;
                    }

                    string estado = "1- Não desmontada";

                    // The default branch means any status not listed is exported as "1 - Não
                    // desmontada". The initial value is therefore always replaced by one of the
                    // cases.
                    switch (lvp.Status)
                    {

                        case (int)VeiculoStatus.NaoDesmontado:
                            estado = "1 - Não desmontada";
                            break;



                        case (int)VeiculoStatus.naoExiste:
                            estado = "2 - Não existe";
                            break;



                        case (int)VeiculoStatus.Sucata:
                            estado = "3 - Não suscetíveis de reutilização";
                            break;


                        case (int)VeiculoStatus.AguardandoDesmonte:
                            estado = "4 - Passíveis de reutilização";
                            break;


                        case (int)VeiculoStatus.Desmontado:
                            estado = "5 - Reutilizáveis";
                            break;

                        default:
                            estado = "1 - Não desmontada";
                            break;
                    }


                   

                    string chassi = "";
                    string placa = "";
                    string renavam = "";
                    string motor = "";

                    // Only the first non-empty identifier is kept, in the order chassis, plate,
                    // RENAVAM, engine, and the others stay blank. For example, a row with both
                    // chassis and plate exports only the chassis.
                    if (!lvp.IsChassiNull() && lvp.Chassi != "")
                    {
                        chassi = lvp.Chassi;
                    }
                    else if (!lvp.IsPlacaNull() && lvp.Placa != "")
                    {
                        placa = lvp.Placa;
                    }
                    else if (!lvp.IsRenavamNull() && lvp.Renavam != "")
                    {
                        renavam = lvp.Renavam;
                    }
                    else if (!lvp.IsMotorNull() && lvp.Motor != "")
                    {
                        motor = lvp.Motor;
                    }






                    // The part label is the code padded to three digits plus the name. For
                    // example, code 7 and name "Porta" give "007 - Porta".
                    string xprodX = cod.ToString().PadLeft(3, '0')+ " - " + lvp.Nome;


                        // Columns E and F (entry and write-off dates) receive no data. The row is
                        // chosen by linha, while the cell references passed stay fixed at row 2.
                        _CreateExcelDocQuavevanPecas.addData(linha, 1, renavam, "A2", "A2", "");
                        _CreateExcelDocQuavevanPecas.addData(linha, 2, placa, "B2", "B2", "");
                        _CreateExcelDocQuavevanPecas.addData(linha, 3, motor, "C2", "C2", "");
                        _CreateExcelDocQuavevanPecas.addData(linha, 4, chassi, "D2", "D2", "");

                    _CreateExcelDocQuavevanPecas.addData(linha, 7, consec.ToString(), "G2", "G2", "");
                    _CreateExcelDocQuavevanPecas.addData(linha, 8, recDescricao, "H2", "H2", "");
                    _CreateExcelDocQuavevanPecas.addData(linha, 9, lvp.Marca, "I2", "I2", "0");
                    _CreateExcelDocQuavevanPecas.addData(linha, 10, lvp.Modelo, "J2", "J2", "0");
                    _CreateExcelDocQuavevanPecas.addData(linha, 11, lvp.IsNumeroNFNull() ? "" : lvp.NumeroNF, "K2", "K2", "0");
                    // The sale invoice date is written as text in day/month/year form, or left
                    // blank when it is null.
                    _CreateExcelDocQuavevanPecas.addData(linha, 12, lvp.IsDataNFVendaNull() ? "" : lvp.DataNFVenda.ToString("dd/MM/yyyy"), "L2", "L2", "dd/MM/aaaa");
                    _CreateExcelDocQuavevanPecas.addData(linha, 13, xprodX.ToString().PadLeft(3, '0'), "M2", "M2", "");
                    _CreateExcelDocQuavevanPecas.addData(linha, 14, estado, "N2", "N2", "");
                    _CreateExcelDocQuavevanPecas.addDataEtiqueta(linha, 15, lvp.IsEtiquetaDetranNull() ? "" : lvp.EtiquetaDetran, "O2", "O2", "0");

                    linha++;

                    // The "\\n" sequences produce a literal backslash followed by n in the text,
                    // not line breaks. The same text is sent to all three update calls below.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Data: {0}\\n", DateTime.Now);
                    sb.AppendFormat("Chassi: {0}\\n", chassi);
                    sb.AppendFormat("Motor: {0}\\n", motor);
                    sb.AppendFormat("Renavam: {0}\\n", renavam);
                    sb.AppendFormat("Placa: {0}\\n", placa);
                    sb.AppendFormat("Consecutivo: {0}\\n", consec);
                    sb.AppendFormat("VeiculoTipo: {0}\\n", recDescricao);
                    sb.AppendFormat("Marca: {0}\\n", lvp.Marca);
                    sb.AppendFormat("Modelo: {0}\\n", lvp.Modelo);
                    sb.AppendFormat("NumeroNF: {0}\\n", lvp.IsNumeroNFNull() ? "" : lvp.NumeroNF);
                    sb.AppendFormat("DataNF: {0}\\n", lvp.IsDataNFVendaNull() ? "" : lvp.DataNFVenda.ToString());
                    sb.AppendFormat("EtiquetaDetran: {0}\\n", lvp.IsEtiquetaDetranNull()?"":lvp.EtiquetaDetran);
                    sb.AppendFormat("Tipo: {0}\\n", xprodX.ToString().PadLeft(3, '0'));
                    sb.AppendFormat("estado: {0}\\n", estado);


                    // The same summary is recorded on the part, the vehicle and the vehicle entry
                    // (when there is one), row by row, while the sheet is still being built. These
                    // calls happen before the file is saved at the end.
                    _wsNfe.setUpdateEnvioCodevProd(true, funcionarioID, DateTime.Now, "1", "Excel Legado Gerado", sb.ToString(), true, lvp.VeiculoProdutoID);
                    // The vehicle update runs once per exported part, so a vehicle with several
                    // accepted parts is updated several times.
                    _wsNfe.setUpdateEnvioCodev(true, funcionarioID, DateTime.Now, "1", "Excel Legado Gerado", sb.ToString(), true, lvp.VeiculoID);
                    if (!lvp.IsVeiculoEntradaVeiculoIDNull()) _wsNfe.setUpdateEnvioCodev_VeiculosEntradaVeiculo(true, funcionarioID, DateTime.Now, "1", "Excel Legado Gerado", sb.ToString(), true, lvp.VeiculoEntradaVeiculoID);

                     }

                }

            }



            // The last used row is passed here, which is the header plus the exported rows. For
            // example, three accepted parts give 4; with no rows it is 1.
            _CreateExcelDocQuavevanPecas.setFormatRecuperada(consec + 1);

            // Only the first company row is used. An empty company table makes Rows[0] throw
            // before the second tab is added.
            MSNotaFiscal.EmpresaRow empresa = _wsNfe.getEmpresa().Rows[0] as MSNotaFiscal.EmpresaRow;


            // After the new tab is added, the following header and data calls at rows 1–11 fill
            // that tab as label/value pairs in columns 1 and 2.
            _CreateExcelDocQuavevanPecas.addTabEmpresa();

            // The title header spans A1 to B1 so that it covers both the label column and the
            // value column.
            _CreateExcelDocQuavevanPecas.createHeaders(1, 1, "Dados da Empresa", "A1", "B1", 20, "", true, 100, "");

            _CreateExcelDocQuavevanPecas.addData(2, 1, "CNPJ", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(2, 2, empresa.IsCNPJNull() ? "" : empresa.CNPJ, "A1", "A1", "");

            _CreateExcelDocQuavevanPecas.addData(3, 1, "Razão social", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(3, 2, empresa.IsRazaoSocialNull() ? "" : empresa.RazaoSocial, "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(4, 1, "Tipo de empresa", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(4, 2, "Juridica", "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(5, 1, "Estado", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(5, 2, empresa.IsUFNull() ? "" : empresa.UF, "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(6, 1, "Cidade", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(6, 2, empresa.IsCidadeNull() ? "" : empresa.Cidade, "A2", "A2", "");


            // The address joins street type, street and number with single spaces. Null parts
            // become empty strings, so the separating spaces remain even when a part is missing.
            string endereco = (empresa.IsLogradouroTipoNull() ? "" : empresa.LogradouroTipo) + " " + (empresa.IsLogradouroNull() ? "" : empresa.Logradouro) + " " + (empresa.IsNumeroNull() ? "" : empresa.Numero);

            _CreateExcelDocQuavevanPecas.addData(7, 1, "Endereço (com número)\u00A0", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(7, 2, endereco, "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(8, 1, "Complemento\u00A0(Opcional)", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(8, 2, empresa.IsComplementoNull() ? "" : empresa.Complemento, "A2", "A2", "");

            // The contact row is filled with the company's legal name.
            _CreateExcelDocQuavevanPecas.addData(9, 1, "pessoa da contato", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(9, 2, empresa.IsRazaoSocialNull() ? "" : empresa.RazaoSocial, "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(10, 1, "Número de telefone", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(10, 2, empresa.IsTelefoneNull() ? "" : empresa.Telefone, "A2", "A2", "");

            _CreateExcelDocQuavevanPecas.addData(11, 1, "CEP", "A1", "A1", "");
            _CreateExcelDocQuavevanPecas.addData(11, 2, empresa.IsCEPNull() ? "" : empresa.CEP, "A2", "A2", "");



            // The file is written into the _temp folder under a fixed name.
            string path = _temp + @"\ExportacaoRecuperadoraLegadoCodev.xls";
            _CreateExcelDocQuavevanPecas.save(path);
            // The web service is told the first export is done only after the save succeeds. The
            // menu item is then disabled, so it can't be run again while this form is open.
            _wsNfe.setUpdatePrimeiroLegado();
            this.gerarLegadoToolStripMenuItem.Enabled = false;
            MessageBox.Show("Legado Gerado com Sucesso");

            // With "/select," Explorer opens the containing folder with the saved file
            // highlighted.
            string argument = "/select, " + path;
            System.Diagnostics.Process.Start("explorer", argument);
        }

        private void consultarNFsDestinatarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                lblInformacoes.Text = String.Format("Verificando NF-e´s em {0}", _wsNfe.Url);

                // The query always uses the CNPJ of the first emitter row.
                emitentes.EmpresasRow emitRow = _emitentes.Empresas[0];
                addLogEventos("CARREGANDO NOTAS DESTINADAS", DateTime.Now, String.Format("AGURADE... CARRGANDO NOTAS DETINADAS PARA O CNPJ: {0}", emitRow.CnpjCpfCertif));
                // DoEvents lets the status label and the log repaint before the modal dialog
                // blocks the UI thread.
                Application.DoEvents();

                frmNotasDestinadas frmND = new frmNotasDestinadas(emitRow.CnpjCpfCertif, _configuracao, _wsPortal);
                frmND.ShowDialog();
            }
            catch (Exception ex)
            {
                // Retry calls this handler again recursively. It keeps prompting on each failure
                // until the user chooses Cancel or the dialog opens successfully.
                if (MessageBox.Show(String.Format("Erro ao tentar baixar Documentos Destinados! - [{0}]", ex.Message), "", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    consultarNFsDestinatarioToolStripMenuItem_Click(sender, e);
            }
        }

        private void porPeçasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens only when the configured web service address is neither null nor
            // empty and the service object exists with a non-empty URL; otherwise the click does
            // nothing.
            if (_configuracao.config.Webservice != null && _configuracao.config.Webservice != "" && _wsNfe != null && _wsNfe.Url != "")
            {
                Application.DoEvents();
                Thread.Sleep(100);
                // The short pause and DoEvents run before paraEnvio. iniciaEnvio is called only
                // after the label dialog has returned.
                paraEnvio();

                frmEtiquetaPeca frmep = new frmEtiquetaPeca(_wsNfe);
                frmep.ShowDialog();
                iniciaEnvio();
            }
        }

        private void etiquetasAvulsasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same web service guard applies here, even though the free-label dialog is
            // created without the service object.
            if (_configuracao.config.Webservice != null && _configuracao.config.Webservice != "" && _wsNfe != null && _wsNfe.Url != "")
            {
                Application.DoEvents();
                Thread.Sleep(100);
                paraEnvio();

                frmEtiquetaLivre frmel = new frmEtiquetaLivre();
                frmel.ShowDialog();
                iniciaEnvio();
            }
        }

        private void EnviarLoteNFseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an empty NFS-e address blocks the check; verificacaoNFSE runs for any other
            // value.
            if (_configuracao.config.WebserviceNFSe != "")
            {
                verificacaoNFSE();
            }
        }

        private void cancelarNFseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCancelarNFse _frmCancelarNFse = new frmCancelarNFse();
            _frmCancelarNFse.ShowDialog();

            // Nothing happens unless the cancel dialog left a non-empty invoice number; closing it
            // without one ends the handler.
            if (!String.IsNullOrEmpty(_frmCancelarNFse.NumeroNFse))
            {
                emitentes.EmpresasRow teste = _emitentes.Empresas[0];

                NFeLib oLib = new NFeLib();
                // The certificate is searched by the configured subject name. If none is found,
                // _gerandoLote is reset before the exception leaves the handler.
                X509Certificate2 clienteCertificado = oLib.FindCertBySubjectName(_configuracao.config.Certificado);
                if (clienteCertificado == null)
                {
                    _gerandoLote = false;
                    throw new Exception("O certificado digital não foi encontrado!");
                }
                LoteNFSe oLote = new LoteNFSe(_wsNfseDsf.getCodigoMunicipio(_configuracao.config.CidadeNFSe, null), _configuracao.config.CidadeNFSe,
                                              teste.CnpjCpfCertif, teste.RazaoCertif, clienteCertificado,
                                              (NFS_e_DSF_lib.eAmbiente)_configuracao.config.Ambiente);

                // The cancellation request is signed with the certificate and identified by the
                // configured emitter CNPJ, the im value and the NFS-e city. It returns a text
                // result.
                string resultado = new NFs_e(clienteCertificado, _configuracao.emitent.CnpjCpfCertif, _configuracao.emitent.im, _configuracao.config.CidadeNFSe).CancelarNFse(_frmCancelarNFse.NumeroNFse);

                // Any result containing "ERRO" is logged as an error and ends the handler. The
                // local cancellation record in _wsNfseDsf is written only when no error marker is
                // present.
                if (resultado.Contains("ERRO"))
                {
                    addLogErros("Retorno", DateTime.Now, (String.Format("{0} - PARA MAIS DETALHES CONSULTAR XML DE RETORNO NA PASTA DE LOG DO EMISSOR", resultado)));
                    return;
                }

                _wsNfseDsf.setCancelamento(_frmCancelarNFse.NumeroNFse);
                addLogEventos("Retorno", DateTime.Now, resultado);
            }
        }

        private void frmPrincipal_Load(object sender, EventArgs e)
        {

        }

        private void desmancheToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit dispose; the
            // base class call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
