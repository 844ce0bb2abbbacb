/*
 * Lists the NF-e issued to one CNPJ and lets the user send manifest events for them and download
 * them. On load and on the refresh button, ListarNotas pages through the SEFAZ destined-notes
 * query by NSU, passes each reply to the portal service, and binds the portal's list to the grid.
 * The four event buttons run ManifestoNFe, which sends the checked rows to SEFAZ in batches,
 * records accepted events on the portal, downloads and saves those notes, and then reloads the
 * list. CustomGrid and ValidaRows restyle the grid after every bind or filter, and _logs carries
 * per-note messages across those rebinds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NF_e.PortalNFe;
using NF_e_lib;

namespace NF_e
{
    public partial class frmNotasDestinadas : Form
    {
        /// <summary>
        /// Portal service client. Every query, manifest record and received note passes through it,
        /// together with _cnpj.
        /// </summary>
        private global::NF_e.PortalNFe.NF_e _wsPortal;
        private string _cnpj;
        /// <summary>
        /// Its config supplies the portal URL, the environment, the certificate subject name and
        /// the UF used in every SEFAZ call on this form.
        /// </summary>
        private frmConfiguracao _configuracao;
        /// <summary>
        /// Maps a note's key to the last message for it. It is kept for the life of the form.
        /// </summary>
        private Dictionary<string, string> _logs;

        public frmNotasDestinadas(string cnpj, frmConfiguracao configuracao, global::NF_e.PortalNFe.NF_e portal)
        {
            InitializeComponent();
            _wsPortal = portal;
            _cnpj = cnpj;
            _configuracao = configuracao;
            _logs = new Dictionary<string, string>();
            // The URL has to be set before the first portal call, which runs from the Load handler
            // wired just below.
            _wsPortal.Url = _configuracao.config.PortalGuarda;
            Eventos();
        }

        /// <summary>
        /// Both Load and the refresh button go to ListarNotas, which uses the sender to pick its
        /// final action. The four event buttons share ManifestoNFe, which tells them apart by their
        /// Tag. Opening the start-date dropdown turns the date filter on.
        /// </summary>
        private void Eventos()
        {
            this.Load += (sender, e) => { ListarNotas(sender); };
            this.btnAtulizarNF.Click += (sender, e) => { ListarNotas(sender); };
            this.btnCiencia.Click += (sender, e) => { ManifestoNFe((Button)sender); };
            this.btnConfirmacao.Click += (sender, e) => { ManifestoNFe((Button)sender); };
            this.btnDesconhecimento.Click += (sender, e) => { ManifestoNFe((Button)sender); };
            this.btnNaoRelealizada.Click += (sender, e) => { ManifestoNFe((Button)sender); };
            this.btnFiltrar.Click += (sender, e) => { Filtrar(); };
            this.rdBaixadas.Click += (sender, e) => { Filtrar(); };
            this.rdNaoBaixadas.Click += (sender, e) => { Filtrar(); };
            this.rdTodas.Click += (sender, e) => { Filtrar(); };
            this.dtIni.DropDown += (sender, e) => { dtIni.Checked = true; };
            this.btnLimpar.Click += (sender, e) => { LimparFiltro(); };
        }

        /// <summary>
        /// Pulls new destined notes from SEFAZ into the portal, then shows the portal's full list
        /// for _cnpj.
        /// </summary>
        private void ListarNotas(object sender)
        {
            #region Listar as NFSes destinadas

            string sNSU = _wsPortal.GetUltimoNSU(_cnpj);
            int iAmbiente = _configuracao.config.Ambiente;

            NFeLib libNFe = new NFeLib();
            NF_e_lib.SEFAZ.Lote loteNFe = new NF_e_lib.SEFAZ.Lote();
            loteNFe.Certificate = libNFe.FindCertBySubjectName(_configuracao.config.Certificado);
            loteNFe.Cnpj = _cnpj;
            loteNFe.UFind = _configuracao.config.UFPrestador;
            XmlDocument doc = new XmlDocument();
            string retorno = string.Empty;

            // The portal returns the next NSU after storing each reply. An empty string ends the
            // paging, and the loop is skipped if GetUltimoNSU already returned empty.
            while (!sNSU.Equals(string.Empty))
            {
                doc = loteNFe.GetNFeConsultaDest((NF_e_lib.eAmbiente)iAmbiente, sNSU);
                retorno = loteNFe.EnviarNFeConsultaDest(doc, (NF_e_lib.eAmbiente)iAmbiente);
                sNSU = _wsPortal.SetNFsConsDestinadas(retorno, _cnpj);
            }

            if (gvNotas.Columns.Count > 1)
                gvNotas.Columns.Remove("Log");

            gvNotas.AutoGenerateColumns = true;
            gvNotas.DataSource = _wsPortal.ListNfsDest(_cnpj).Tables[0];
            CustomGrid();

            // A new table carries no RowFilter, so the filter radios and the date checkbox are
            // reset to match the unfiltered grid.
            rdTodas.Checked = true;
            dtIni.Checked = false;
            #endregion

            // Load maximizes the form. Only the refresh button (Tag 4) shows the success message;
            // the event buttons reach this point from ManifestoNFe with Tags 0–3.
            if (sender is Form)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else if (sender is Button && Int32.Parse(((Button)sender).Tag.ToString()) == 4)
            {
                MessageBox.Show("NFs-e Atualizadas com sucesso!");
            }

        }

        /// <summary>
        /// Manifests every checked row with the event chosen by the button's Tag, downloads the
        /// notes SEFAZ accepted, saves their XML and reloads the grid. Any exception stops the run
        /// with a message box, but batches already sent stay sent.
        /// </summary>
        private void ManifestoNFe(Button sender)
        {
            try
            {
                string sTipo = string.Empty;
                int iTipo = 0;

                // Tag 0 (Ciência) maps to 210210, 1 (Confirmação) to 210200, 2 (Desconhecimento)
                // to 210220 and 3 (Não Realizada) to 210240. Any other tag leaves sTipo empty.
                Int32.TryParse(sender.Tag.ToString(), out iTipo);

                switch (iTipo)
                {
                    case 0:
                        sTipo = "210210";
                        break;
                    case 1:
                        sTipo = "210200";
                        break;
                    case 2:
                        sTipo = "210220";
                        break;
                    case 3:
                        sTipo = "210240";
                        break;
                }

                // numeroNotas counts events in the current batch. totalNotas is the grid row
                // index, and it carries over between batches.
                int numeroNotas = 0;
                int totalNotas = 0;
                List<string> baixadas = new List<string>();

                #region Loop que seleciona e manifesta as NF-e
                NF_e_lib.SEFAZ.Lote loteNFe = new NF_e_lib.SEFAZ.Lote();
                NFeLib libNFe = new NFeLib();
                loteNFe.Versao = "3.10";
                loteNFe.Certificate = libNFe.FindCertBySubjectName(_configuracao.config.Certificado);
                loteNFe.UFind = _configuracao.config.UFPrestador;
                int ambiente = _configuracao.config.Ambiente;

                // Each pass sends one envEvento batch of at most 20 events. For example, 45
                // checked rows go out as batches of 20, 20 and 5.
                while (totalNotas < gvNotas.Rows.Count)
                {
                    XmlDocument lote = new XmlDocument();
                    lote.PreserveWhitespace = false;
                    XmlDeclaration declaracao = lote.CreateXmlDeclaration("1.0", "utf-8", null);
                    XmlElement loteTag = lote.CreateElement("envEvento");
                    XmlElement loteId = lote.CreateElement("idLote");
                    loteId.InnerText = DateTime.Now.ToString("yyyyMMddHHmmss");
                    loteTag.AppendChild(loteId);
                    XmlAttribute versao = lote.CreateAttribute("versao");
                    versao.InnerText = "1.00";
                    loteTag.Attributes.Append(versao);
                    loteTag.SetAttribute("xmlns", "http://www.portalfiscal.inf.br/nfe");
                    lote.AppendChild(declaracao);
                    lote.AppendChild(loteTag);
                    // lotes starts with the idLote element, so each reassignment of InnerXml below
                    // keeps idLote ahead of the events.
                    string lotes = loteTag.ChildNodes[0].OuterXml;

                    for (totalNotas = totalNotas; totalNotas < gvNotas.Rows.Count; totalNotas++)
                    {
                        // Column 0 is the Selecionar checkbox; a box never ticked has a null
                        // value. Cells[1] holds the note's key.
                        if (gvNotas.Rows[totalNotas].Cells[0].Value != null && (bool)gvNotas.Rows[totalNotas].Cells[0].Value == true)
                        {
                            #region Faz o manifesto da NF-e
                            XmlDocument evento = loteNFe.GetManifestoNFe((NF_e_lib.eAmbiente)_configuracao.config.Ambiente, _cnpj, string.Empty, gvNotas.Rows[totalNotas].Cells[1].Value.ToString(), sTipo);
                            // The event document's second top-level node is taken with its first
                            // child removed, and the rest of its content is appended to the batch.
                            XmlNode node = evento.ChildNodes[1];
                            node.RemoveChild(evento.ChildNodes[1].ChildNodes[0]);
                            lotes += node.InnerXml;
                            loteTag.InnerXml = lotes;
                            numeroNotas += 1;
                            #endregion
                        }

                        // Breaking skips the for loop's own increment, so totalNotas is advanced
                        // by hand and the next batch starts at the following row.
                        if (numeroNotas == 20)
                        {
                            numeroNotas = 0;
                            totalNotas++;
                            break;
                        }
                    }

                    XmlDocument retLote = loteNFe.SetManifestoNFe(lote, (NF_e_lib.eAmbiente)_configuracao.config.Ambiente);
                    XmlNamespaceManager nsMgr = new XmlNamespaceManager(retLote.NameTable);
                    nsMgr.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");

                    foreach (XmlNode retNFe in retLote.SelectNodes("./nfe:retEnvEvento/nfe:retEvento/nfe:infEvento", nsMgr))
                    {
                        string cStat = Utils.getElementText(retNFe, nsMgr, "./nfe:cStat");
                        string xMotivo = Utils.getElementText(retNFe, nsMgr, "./nfe:xMotivo");
                        string chave = Utils.getElementText(retNFe, nsMgr, "./nfe:chNFe");

                        // Messages are keyed by the note's key, so a sort, filter or rebind keeps
                        // them on their note. ValidaRows reads them back by the row's key.
                        _logs[chave] = xMotivo;

                        // Only statuses 135 and 573 count as accepted. For those, the portal
                        // records the manifest and the key is queued for download.
                        if (cStat.Equals("135") || cStat.Equals("573"))
                        {
                            _wsPortal.SetManifestoNFe(Utils.getManifestoString(iTipo), chave);
                            baixadas.Add(chave);
                        }
                    }
                    #endregion
                }

                #region Download das notas manifestadas

                string result = string.Empty;
                XmlDocument notaXml = new XmlDocument();
                XmlDocument retDownload = new XmlDocument();

                foreach (string chave in baixadas)
                {
                    // The key's date is read from the grid row with that key. The loop stops at
                    // the first note dated more than 30 days back, the same window ValidaRows
                    // paints orange.
                    if (Convert.ToDateTime(gvNotas.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["ChavesNFe"].Value.ToString().Equals(chave)).First().Cells[5].Value.ToString()) < DateTime.Now.AddDays(-30))
                        break;


                    retDownload = loteNFe.GetNfeDownloadNF((NF_e_lib.eAmbiente)ambiente, _cnpj, chave);
                    result = loteNFe.EnviarNfeDownloadNF(retDownload, (NF_e_lib.eAmbiente)ambiente);

                    notaXml.LoadXml(result);

                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(notaXml.NameTable);
                    nsmgr.AddNamespace("nfe", "http://www.portalfiscal.inf.br/nfe");
                    XmlNode node = notaXml.SelectSingleNode("/nfe:retNFe/nfe:procNFe", nsmgr);

                    if (node != null)
                    {
                        // The document is reloaded with the procNFe content alone, so the saved
                        // file and the portal get only that XML, and the key path below is read
                        // from that root.
                        notaXml.LoadXml(node.InnerXml);
                        _wsPortal.SetNFeRecebida(notaXml.InnerXml);
                        var path = string.Format("{0}\\guarda\\NFs-e_Destinadas", Application.StartupPath);
                        var fileName = string.Format("{0}\\NFe_{1}.xml", path, Utils.getElementText(notaXml, nsmgr, "./nfe:nfeProc/nfe:protNFe/nfe:infProt/nfe:chNFe"));

                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);

                        // A file from an earlier download of the same key is replaced.
                        if (File.Exists(fileName))
                            File.Delete(fileName);

                        Utils.SaveXmlDocument(notaXml, fileName);
                    }
                    else
                    {
                        // With no procNFe, the response's status and reason go into that row's
                        // log: those of retNFe, or of the whole reply when it has no retNFe.
                        node = notaXml.DocumentElement;
                        string ch = Utils.getElementText(node, nsmgr, "./nfe:chNFe");
                        string sMsg = Utils.getElementText(node, nsmgr, "./nfe:cStat") + " - " + Utils.getElementText(node, nsmgr, "./nfe:xMotivo");
                        _logs[chave] = sMsg;
                    }
                }
                #endregion

                // Reloads from SEFAZ and the portal so that new statuses and logged messages
                // appear on the rebuilt rows.
                ListarNotas(sender);
                MessageBox.Show("Manifesto e Dwoanload das NFs-e finalizado!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao tentar fazer manifesto ou baixar Notas! -> " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the Log column if needed, sets headers and read-only flags, then sorts and colors
        /// the rows. These indexes assume the portal table's columns, in order, follow Selecionar
        /// at positions 1 to 8, with Log at 9.
        /// </summary>
        private void CustomGrid()
        {
            #region Colunas
            if (!gvNotas.Columns.Contains("Log"))
                gvNotas.Columns.Add("Log", "Log");
            gvNotas.Columns[1].HeaderText = "Chave da NF-e";
            gvNotas.Columns[2].HeaderText = "CNPJ";
            gvNotas.Columns[3].HeaderText = "Razão Social";
            gvNotas.Columns[5].HeaderText = "Data Emissão";
            gvNotas.Columns[6].HeaderText = "Valor";

            gvNotas.Columns[0].ReadOnly = false;
            gvNotas.Columns[1].ReadOnly = true;
            gvNotas.Columns[2].ReadOnly = true;
            gvNotas.Columns[3].ReadOnly = true;
            gvNotas.Columns[4].ReadOnly = true;
            gvNotas.Columns[5].ReadOnly = true;
            gvNotas.Columns[6].ReadOnly = true;
            gvNotas.Columns[7].Visible = false;
            gvNotas.Columns[8].ReadOnly = true;
            #endregion

            //Coloca em ordem decrescente de data e chama o metodo de validar as rows
            gvNotas.Sort(gvNotas.Columns[5], ListSortDirection.Descending);
            ValidaRows();
        }

        /// <summary>
        /// Paints each row and writes its logged message. Sorting and filtering rebuild the rows,
        /// which is why CustomGrid runs this after each of them.
        /// </summary>
        private void ValidaRows()
        {
            DateTime val = DateTime.Now.AddDays(-30);
            foreach (DataGridViewRow item in gvNotas.Rows)
            {
                // The dictionary holds at most one entry per key. With no match, LastOrDefault
                // returns a default pair whose Value is null, and the Log cell is left as it is.
                var log = _logs.Where(x => x.Key == item.Cells["ChavesNFe"].Value.ToString()).LastOrDefault();
                if (log.Value != null)
                    item.Cells[9].Value = log.Value;

                // The checks run in order, so a note that is both older than 30 days and
                // manifested turns orange, not yellow. Green rows also lock their checkbox so they
                // cannot be selected again.
                if ((bool)item.Cells[7].Value == true)
                {
                    item.DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                    item.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    item.Cells[0].ReadOnly = true;
                }
                else if (Convert.ToDateTime(item.Cells[5].Value.ToString()) < val)
                    item.DefaultCellStyle.BackColor = System.Drawing.Color.Orange;
                else if (item.Cells[8].Value.ToString() != string.Empty)
                    item.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            }
        }

        /// <summary>
        /// Builds a DataView RowFilter from the filter controls. The name LIKE test is always
        /// present; with an empty name it matches every row. Single quotes are doubled so typed
        /// text cannot end a literal.
        /// </summary>
        private void Filtrar()
        {
            string filtro = string.Format("Nome LIKE '%{0}%'", txtRazao.Text.Replace("'", "''"));
            long cnpj = 0;
            // Mask literals are stripped before parsing. Any other character left in the text
            // makes the parse fail and leaves cnpj at 0, which skips the CNPJ test.
            long.TryParse(txtCnpj.Text.Replace(".", "").Replace("-", "").Replace("/", ""), out cnpj);

            #region Data
            // The range runs from midnight of the start day to 23:59:59 of the end day. The
            // invariant culture writes the # dates in the month-first form that DataView expects.
            if (dtIni.Checked)
                filtro += string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "AND DataEmissao >= #{0}# AND DataEmissao <= #{1}#", new DateTime(dtIni.Value.Year, dtIni.Value.Month, dtIni.Value.Day), new DateTime(dtFim.Value.Year, dtFim.Value.Month, dtFim.Value.Day, 23, 59, 59));
            #endregion

            if (txtChave.Text != string.Empty)
                filtro += string.Format(" AND ChavesNFe = '{0}'", txtChave.Text.Replace("'", "''"));

            // A leading zero is lost in the long, so 13 digits are accepted. For example,
            // 01.234.567/0001-89 parses to 1234567000189 and is formatted back to
            // '01.234.567/0001-89'.
            if (cnpj != 0 && cnpj.ToString().Length >= 13)
                filtro += string.Format(" AND CNPJ_CPF = '{0:00\\.000\\.000\\/0000\\-00}'", cnpj);

            #region Baixada ou Não baixada
            // With Todas checked, no Baixada test is added.
            if (rdBaixadas.Checked || rdNaoBaixadas.Checked)
                filtro += string.Format(" AND Baixada = {0}", rdBaixadas.Checked ? "true" : "false");
            #endregion

            (gvNotas.DataSource as DataTable).DefaultView.RowFilter = filtro;
            // Applying the filter rebuilds the grid rows, so sorting, colors and log messages are
            // applied again.
            CustomGrid();
        }

        /// <summary>
        /// Returns every filter control to its neutral state and applies the result.
        /// </summary>
        private void LimparFiltro()
        {
            txtChave.Text = string.Empty;
            txtCnpj.Text = string.Empty;
            txtRazao.Text = string.Empty;
            dtIni.Value = DateTime.Now;
            dtIni.Checked = false;
            dtFim.Value = DateTime.Now;
            rdTodas.Checked = true;
            // Setting Checked in code does not raise the Click handlers wired in Eventos, so the
            // filter is reapplied here.
            Filtrar();
        }
    }
}
