/*
 * Handles a menu command that builds a three-sheet Excel workbook of dismantled-vehicle parts,
 * their vehicles and the company's data, and records each exported row through the web service.
 * After a login that must yield a user id, parts from one query are kept only if their code falls
 * in the range for their vehicle type. Each kept part gets a sheet row and an export record, and
 * adds its vehicle id to one of two lists. Those lists then pick which rows of two vehicle queries
 * go onto the vehicles sheet, and both loops share one row counter. The company sheet is filled
 * from the first company row, and the workbook is saved to the temp folder and shown in Explorer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using NF_e.ServidorNFe;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.Serialization;
using NF_e_lib;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Returns nothing; its results are the saved workbook and the export records sent through
        /// _wsNfe for every part and vehicle written to it.
        /// </summary>
        private void gerarSegundoLegadoDesmancheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty web service setting ends the command silently, before the login dialog and
            // before any query runs.
            if (this._configuracao.config.Webservice == "")
            {
                return;
            }
           
            int userID = 0;

            frmLogin fLogin = new frmLogin(this._wsNfe);
            fLogin.ShowDialog();

            // A non-zero _pessoaid is the only way past this check, and it becomes userID, which
            // is stamped on every export record below. A zero id with _cancelar false means the
            // credentials were refused. A zero id with _cancelar true means the dialog was closed
            // without logging in. Both cases end the command after a message.
            if (fLogin._pessoaid != 0)
                userID = fLogin._pessoaid;
            else if (!fLogin._cancelar)
            {
                MessageBox.Show("Usuário e/ou senha inválidos ou você não tem permissão para essa função.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                MessageBox.Show("Faça o Login com o seu Usuário.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The same builder instance holds all three sheets, which are added in order: parts
            // first, then addTabVeiculos and addTabEmpresa further down.
            CreateExcelDocQuavevanPecas dQuavevan = new CreateExcelDocQuavevanPecas();

            // peças
            dQuavevan.createHeaders(1, 1, "Peças", "A1", "G1", 20, "", true, 175, "n");
            // Row 1 holds the sheet title across A1:G1 and row 2 one header per column, so data
            // rows start at row 3. The column numbers here match the ones passed to addData in the
            // loop.
            dQuavevan.createHeaders(2, 1, "Tipo do peças", "A2", "A2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 2, "RENAVAM do veiculo", "B2", "B2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 3, "Estado peças", "C2", "C2", 0, "", true, 25, "");
            // Only the tag column uses the Etiqueta variants of the header and data calls, here
            // and at column 4 of each data row.
            dQuavevan.createHeadersEtiqueta(2, 4, "Numero da Etiqueta", "D2", "D2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 5, "Placa do veículo", "E2", "E2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 6, "Número motor", "F2", "F2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 7, "Número chassis", "G2", "G2", 0, "", true, 25, "");
            // Row counter for the parts sheet; it is reset to 3 and reused for the vehicles sheet.
            int auxcontapecaQuavevan = 3;
            // These two lists collect the distinct vehicle ids of exported parts and later act as
            // filters for the vehicles sheet.
            List<int> listVeiculoQuavevan = new List<int>();
            List<int> listVeiculoEntradaQuavevan = new List<int>();

            // If this query returns no rows, the parts sheet keeps only its headers and both lists
            // stay empty, so the vehicles sheet gets no data rows either.
            MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable dtVeiculosPecasQuavevan = this._wsNfe.getVeiculosProdutosExcelQuavevanSegundo();
            if (dtVeiculosPecasQuavevan.Rows.Count > 0)
            {
                foreach (MSNotaFiscal.VeiculosProdutosExcelQuavevanRow r in dtVeiculosPecasQuavevan.Rows)
                {
                    // The code returned here must fall within the range allowed for the vehicle
                    // type. Otherwise the part is left out of the sheet and is not marked as sent.
                    // A null vehicle type counts as 1, as on the vehicle sheet.
                    int tipo = r.IsVeiculoTipoDesmancheIDNull() ? 1 : r.VeiculoTipoDesmancheID;
                    // The code returned for the part and its vehicle type is checked against fixed
                    // ranges below before the part is used.
                    int codProduto = this.verificaCodPecaDesmanche(tipo, r.ProdutoID, r.Nome);

                    // Example: a motorcycle part (tipo 2) with code 40 fails the 1–34 check and is
                    // skipped, while a truck part (tipo 3, range 1–124) with the same code passes.
                    // A tipo outside 1 to 4 matches no branch, so such parts are always skipped.
                    bool isValido = false;
                    if (tipo == 1) // Automovel
                    {
                        if (codProduto >= 1 && codProduto <= 49)
                            isValido = true;
                    }
                    else if (tipo == 2) // Motocicleta
                    {
                        if (codProduto >= 1 && codProduto <= 34)
                            isValido = true;
                    }
                    else if (tipo == 3) // Caminhão
                    {
                        if (codProduto >= 1 && codProduto <= 124)
                            isValido = true;
                    }
                    else if (tipo == 4) // Ônibus
                    {
                        if (codProduto >= 1 && codProduto <= 112)
                            isValido = true;
                    }

                    if (isValido)
                    {
                        // Status maps to the sheet's numbered states in reverse: 0 gives 1, 4
                        // gives 2, 3 gives 3, 2 gives 4 and 1 gives 5. Any other status falls to
                        // the default "1 - Não desmontada".
                        string estadoPecas = "1- Não desmontada";
                        switch (r.Status)
                        {
                            case 0: estadoPecas = "1 - Não desmontada"; break;
                            case 4: estadoPecas = "2 - Não existe"; break;
                            case 3: estadoPecas = "3 - Não suscetíveis de reutilização"; break;
                            case 2: estadoPecas = "4 - Passíveis de reutilização"; break;
                            case 1: estadoPecas = "5 - Reutilizáveis"; break;
                            default: estadoPecas = "1 - Não desmontada"; break;
                        }

                        // Only one identifier column is filled per row: the first non-empty value
                        // in the order chassis, plate, RENAVAM, engine. For a vehicle with both
                        // chassis and plate, the plate column stays blank.
                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";

                        if (!r.IsChassiNull() && r.Chassi != "")
                        {
                            chassi = r.Chassi;
                        }
                        else if (!r.IsPlacaNull() && r.Placa != "")
                        {
                            placa = r.Placa;
                        }
                        else if (!r.IsRenavamNull() && r.Renavam != "")
                        {
                            renavam = r.Renavam;
                        }
                        else if (!r.IsMotorNull() && r.Motor != "")
                        {
                            motor = r.Motor;
                        }

                        // The code is padded to three digits, so code 7 with name "Porta" gives
                        // "007 - Porta". The later PadLeft(3) calls on this longer string leave it
                        // unchanged.
                        string codNomePecaDesmanche = codProduto.ToString().PadLeft(3, '0') + " - " + r.Nome;

                        // The row number comes from the counter, while the cell references after
                        // the value stay at row 3 for every row.
                        dQuavevan.addData(auxcontapecaQuavevan, 1, codNomePecaDesmanche.ToString().PadLeft(3, '0'), "A3", "A3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 2, renavam, "B3", "B3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 3, estadoPecas, "C3", "C3", "");
                        // A null tag is written as an empty string, both here and in the record
                        // text.
                        dQuavevan.addDataEtiqueta(auxcontapecaQuavevan, 4, r.IsEtiquetaDetranNull() ? "" : r.EtiquetaDetran, "D3", "D3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 5, placa, "E3", "E3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 6, motor, "F3", "F3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 7, chassi, "G3", "G3", "");
                        auxcontapecaQuavevan++;

                        // This text is stored with the export record. "\\n" in these format
                        // strings is the two characters backslash and n, not a line break, so the
                        // stored text is one line with those markers between the fields.
                        StringBuilder xmlc = new StringBuilder();
                        // DateTime.Now is read here and again in the call below, so the time
                        // inside the text and the timestamp passed with it can differ slightly.
                        xmlc.AppendFormat("Data: {0}\\n", DateTime.Now);
                        xmlc.AppendFormat("Chassi: {0}\\n", chassi);
                        xmlc.AppendFormat("Motor: {0}\\n", motor);
                        xmlc.AppendFormat("Renavam: {0}\\n", renavam);
                        xmlc.AppendFormat("Placa: {0}\\n", placa);
                        xmlc.AppendFormat("EtiquetaDetran: {0}\\n", r.IsEtiquetaDetranNull() ? "" : r.EtiquetaDetran);
                        xmlc.AppendFormat("Tipo: {0}\\n", codNomePecaDesmanche.ToString().PadLeft(3, '0'));
                        xmlc.AppendFormat("estado: {0}\\n", estadoPecas);

                        // Records this part's export by VeiculoProdutoID with the user id and
                        // current time. This happens as each row is added, so the records exist
                        // before the workbook is saved.
                        this._wsNfe.setUpdateEnvioCodevProd(true, userID, DateTime.Now, "1", "Excel Legado Complementar Gerado", xmlc.ToString(), true, r.VeiculoProdutoID);

                        // A part is routed by whether it has an entry-vehicle id. Its vehicle then
                        // appears on the vehicles sheet only from the matching query below:
                        // getVeiculosExcelQuavevan for the first list and
                        // getVeiculosEntradaExcelQuavevan for the second.
                        if (r.IsVeiculoEntradaVeiculoIDNull())
                        {
                            // Contains keeps each vehicle id once even when several of its parts
                            // are exported, so the vehicle gets a single row on the next sheet.
                            if (!listVeiculoQuavevan.Contains(r.VeiculoID))
                                listVeiculoQuavevan.Add(r.VeiculoID);
                        }
                        else
                        {
                            // Entry-vehicle ids are deduplicated the same way, in their own list.
                            if (!listVeiculoEntradaQuavevan.Contains(r.VeiculoEntradaVeiculoID))
                                listVeiculoEntradaQuavevan.Add(r.VeiculoEntradaVeiculoID);
                        }
                    }
                }
            }
            // end peças


            // veiculos

            dQuavevan.addTabVeiculos();
            // The vehicles sheet has 13 columns titled across A1:M1. Date columns pass
            // "dd/MM/aaaa" as the last argument, both here and in the matching addData calls.
            dQuavevan.createHeaders(1, 1, "MAESTRO VEICULOS", "A1", "M1", 20, "", true, 100, "");
            dQuavevan.createHeadersEtiqueta(2, 1, "RENAVAM", "A2", "A2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 2, "Placa do veículo", "B2", "B2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 3, "Tipo do veículo", "C2", "C2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 4, "Marca do Veículo", "D2", "D2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 5, "Data de entrada do veículo", "E2", "E2", 0, "", true, 25, "dd/MM/aaaa");
            dQuavevan.createHeaders(2, 6, "Referência comercial. ", "F2", "F2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 7, "Nota Fiscal Veículo. ", "G2", "G2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 8, "Data do Nota Fiscal Veiculo", "H2", "H2", 0, "", true, 25, "dd/MM/aaaa");
            dQuavevan.createHeaders(2, 9, "Tipo de Compra Vehiculo", "I2", "I2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 10, "Número motor", "J2", "J2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 11, "Número chassis", "K2", "K2", 0, "", true, 25, "");
            dQuavevan.createHeaders(2, 12, "Data de baixa", "L2", "L2", 0, "", true, 25, "dd/MM/aaaa");
            dQuavevan.createHeaders(2, 13, "Estado do Veículo", "M2", "M2", 0, "", true, 25, "");
            
            // The counter restarts at 3 on the new sheet and carries on through both vehicle
            // loops, so entry-vehicle rows follow directly after the regular ones.
            auxcontapecaQuavevan = 3;
            int contaverificacaoQuavevan = 0;

            MSNotaFiscal.VeiculosExcelQuavevanDataTable dtVeiculosQuavevan = this._wsNfe.getVeiculosExcelQuavevan();
            if (dtVeiculosQuavevan.Rows.Count > 0)
            {
                foreach (MSNotaFiscal.VeiculosExcelQuavevanRow r in dtVeiculosQuavevan.Rows)
                {
                    // Only vehicles whose id was collected from an exported part are written and
                    // recorded; other rows of the query are ignored.
                    if (listVeiculoQuavevan.Contains(r.VeiculoID))
                    {
                        contaverificacaoQuavevan++;
                        string tipoVeiculo = "1 - Automóvel";
                        // A null type counts as 1, and any value outside 1 to 4 keeps the default
                        // "1 - Automóvel".
                        switch (r.IsVeiculoTipoDesmancheIDNull() ? 1 : r.VeiculoTipoDesmancheID)
                        {
                            case 1: tipoVeiculo = "1 - Automóvel"; break;
                            case 2: tipoVeiculo = "2 - Motocicleta"; break;
                            case 3: tipoVeiculo = "3 - Caminhão"; break;
                            case 4: tipoVeiculo = "4 - Ônibus"; break;
                        }

                        // Only TipoCompra 1 gives the direct-purchase label; every other value, 2
                        // included, shows "2 - Leilão".
                        string tipoCompra = "2 - Leilão";
                        switch (r.TipoCompra)
                        {
                            case 1: tipoCompra = "1 - Compra direita"; break;
                            case 2: tipoCompra = "2 - Leilão"; break;
                        }

                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";
                        string marca = "";
                        string referencia = "";

                        // This uses the same precedence as the parts sheet: only the first
                        // non-empty value of chassis, plate, RENAVAM and engine is written.
                        if (!r.IsChassiNull() && r.Chassi != "")
                        {
                            chassi = r.Chassi;
                        }
                        else if (!r.IsPlacaNull() && r.Placa != "")
                        {
                            placa = r.Placa;
                        }
                        else if (!r.IsRenavamNull() && r.Renavam != "")
                        {
                            renavam = r.Renavam;
                        }
                        else if (!r.IsMotorNull() && r.Motor != "")
                        {
                            motor = r.Motor;
                        }

                        // A null brand or reference becomes an empty cell.
                        marca = r.IsMarcaNull() ? "" : r.Marca;
                        referencia = r.IsReferenciaNull() ? "" : r.Referencia;
                        

                        dQuavevan.addData(auxcontapecaQuavevan, 1, renavam, "A3", "A3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 2, placa, "B3", "B3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 3, tipoVeiculo, "C3", "C3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 4, marca, "D3", "D3", "0");
                        // A missing entry invoice date falls back to DataCadastro, and so does the
                        // sale date in column 8, so those two columns are never blank. A missing
                        // write-off date leaves column 12 empty.
                        dQuavevan.addData(auxcontapecaQuavevan, 5, r.IsDataNFEntradaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFEntrada.ToString("dd/MM/yyyy"), "E3", "E3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 6, referencia, "F3", "F3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 7, r.IsNumeroNFNull() ? "" : r.NumeroNF, "G3", "G3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 8, r.IsDataNFVendaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFVenda.ToString("dd/MM/yyyy"), "H3", "H3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 9, tipoCompra, "I3", "I3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 10, motor, "J3", "J3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 11, chassi, "K3", "K3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 12, r.IsDataBaixaNull() ? "" : r.DataBaixa.ToString("dd/MM/yyyy"), "L3", "L3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 13, r.IsEstadoVeicNull() ? "" : r.EstadoVeic, "M3", "M3", "");
                        auxcontapecaQuavevan++;

                        // This uses the same one-line format as the part text, with the fields in
                        // a different order from the sheet columns.
                        StringBuilder xmlc = new StringBuilder();

                        xmlc.AppendFormat("Data: {0}\\n", DateTime.Now);
                        xmlc.AppendFormat("Chassi: {0}\\n", chassi);
                        xmlc.AppendFormat("Motor: {0}\\n", motor);
                        xmlc.AppendFormat("Renavam: {0}\\n", renavam);
                        xmlc.AppendFormat("Placa: {0}\\n", placa);
                        xmlc.AppendFormat("VeiculoTipo: {0}\\n", tipoVeiculo);
                        xmlc.AppendFormat("Marca: {0}\\n", r.IsMarcaNull() ? "" : r.Marca);
                        xmlc.AppendFormat("DataNFEntrada: {0}\\n", r.IsDataNFEntradaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFEntrada.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("Referencia: {0}\\n", r.IsReferenciaNull() ? "" : r.Referencia);
                        xmlc.AppendFormat("NumeroNF: {0}\\n", r.IsNumeroNFNull() ? "" : r.NumeroNF);
                        xmlc.AppendFormat("DataNFVenda: {0}\\n", r.IsDataNFVendaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFVenda.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("TipoCompra: {0}\\n", tipoCompra);
                        xmlc.AppendFormat("DataBaixa: {0}\\n", r.IsDataBaixaNull() ? "" : r.DataBaixa.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("EstadoVeic: {0}\\n", r.IsEstadoVeicNull() ? "" : r.EstadoVeic);
                        
                        // Marks the vehicle by VeiculoID; this runs only for vehicles written to
                        // the sheet.
                        this._wsNfe.setUpdateEnvioCodev(true, userID, DateTime.Now, "1", "Excel Legado Complementar Gerado", xmlc.ToString(), true, r.VeiculoID);
                    }
                }
            }

            contaverificacaoQuavevan = 0;

            // These rows are filtered by the second list, so only entry vehicles reached through
            // an exported part appear.
            MSNotaFiscal.VeiculosEntradaExcelQuavevanDataTable dtVeiculosEntradaQuavevan = this._wsNfe.getVeiculosEntradaExcelQuavevan();
            if (dtVeiculosEntradaQuavevan.Rows.Count > 0)
            {
                foreach (MSNotaFiscal.VeiculosEntradaExcelQuavevanRow r in dtVeiculosEntradaQuavevan.Rows)
                {
                    // The filter uses VeiculoEntradaVeiculoID rather than VeiculoID, to match how
                    // parts were routed into the second list.
                    if (listVeiculoEntradaQuavevan.Contains(r.VeiculoEntradaVeiculoID))
                    {
                        contaverificacaoQuavevan++;
                        string tipoVeiculo = "1 - Automóvel";
                        switch (r.IsVeiculoTipoDesmancheIDNull() ? 1 : r.VeiculoTipoDesmancheID)
                        {
                            case 1: tipoVeiculo = "1 - Automóvel"; break;
                            case 2: tipoVeiculo = "2 - Motocicleta"; break;
                            case 3: tipoVeiculo = "3 - Caminhão"; break;
                            case 4: tipoVeiculo = "4 - Ônibus"; break;
                        }

                        string tipoCompra = "2 - Leilão";
                        switch (r.TipoCompra)
                        {
                            case 1: tipoCompra = "1 - Compra direita"; break;
                            case 2: tipoCompra = "2 - Leilão"; break;
                        }

                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";
                        string marca = "";
                        string referencia = "";

                        // This uses the same identifier precedence and empty-string defaults as
                        // the loop above.
                        if (!r.IsChassiNull() && r.Chassi != "")
                        {
                            chassi = r.Chassi;
                        }
                        else if (!r.IsPlacaNull() && r.Placa != "")
                        {
                            placa = r.Placa;
                        }
                        else if (!r.IsRenavamNull() && r.Renavam != "")
                        {
                            renavam = r.Renavam;
                        }
                        else if (!r.IsMotorNull() && r.Motor != "")
                        {
                            motor = r.Motor;
                        }

                        marca = r.IsMarcaNull() ? "" : r.Marca;
                        referencia = r.IsReferenciaNull() ? "" : r.Referencia;

                        dQuavevan.addData(auxcontapecaQuavevan, 1, renavam, "A3", "A3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 2, placa, "B3", "B3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 3, tipoVeiculo, "C3", "C3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 4, marca, "D3", "D3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 5, r.IsDataNFEntradaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFEntrada.ToString("dd/MM/yyyy"), "E3", "E3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 6, referencia, "F3", "F3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 7, r.IsNumeroNFNull() ? "" : r.NumeroNF, "G3", "G3", "0");
                        dQuavevan.addData(auxcontapecaQuavevan, 8, r.IsDataNFVendaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFVenda.ToString("dd/MM/yyyy"), "H3", "H3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 9, tipoCompra, "I3", "I3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 10, motor, "J3", "J3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 11, chassi, "K3", "K3", "");
                        dQuavevan.addData(auxcontapecaQuavevan, 12, r.IsDataBaixaNull() ? "" : r.DataBaixa.ToString("dd/MM/yyyy"), "L3", "L3", "dd/MM/aaaa");
                        dQuavevan.addData(auxcontapecaQuavevan, 13, r.IsEstadoVeicNull() ? "" : r.EstadoVeic, "M3", "M3", "");
                        auxcontapecaQuavevan++;

                        StringBuilder xmlc = new StringBuilder();

                        xmlc.AppendFormat("Data: {0}\\n", DateTime.Now);
                        xmlc.AppendFormat("Chassi: {0}\\n", chassi);
                        xmlc.AppendFormat("Motor: {0}\\n", motor);
                        xmlc.AppendFormat("Renavam: {0}\\n", renavam);
                        xmlc.AppendFormat("Placa: {0}\\n", placa);
                        xmlc.AppendFormat("VeiculoTipo: {0}\\n", tipoVeiculo);
                        xmlc.AppendFormat("Marca: {0}\\n", r.IsMarcaNull() ? "" : r.Marca);
                        xmlc.AppendFormat("DataNFEntrada: {0}\\n", r.IsDataNFEntradaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFEntrada.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("Referencia: {0}\\n", r.IsReferenciaNull() ? "" : r.Referencia);
                        xmlc.AppendFormat("NumeroNF: {0}\\n", r.IsNumeroNFNull() ? "" : r.NumeroNF);
                        xmlc.AppendFormat("DataNFVenda: {0}\\n", r.IsDataNFVendaNull() ? r.DataCadastro.ToString("dd/MM/yyyy") : r.DataNFVenda.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("TipoCompra: {0}\\n", tipoCompra);
                        xmlc.AppendFormat("DataBaixa: {0}\\n", r.IsDataBaixaNull() ? "" : r.DataBaixa.ToString("dd/MM/yyyy"));
                        xmlc.AppendFormat("EstadoVeic: {0}\\n", r.IsEstadoVeicNull() ? "" : r.EstadoVeic);

                        // The vehicle record and the entry record receive the same text. The first
                        // is keyed by VeiculoID and the second by VeiculoEntradaVeiculoID.
                        this._wsNfe.setUpdateEnvioCodev(true, userID, DateTime.Now, "1", "Excel Legado Complementar Gerado", xmlc.ToString(), true, r.VeiculoID);
                        this._wsNfe.setUpdateEnvioCodev_VeiculosEntradaVeiculo(true, userID, DateTime.Now, "1", "Excel Legado Complementar Gerado", xmlc.ToString(), true, r.VeiculoEntradaVeiculoID);
                    }
                }
            }
            // end veiculo

            dQuavevan.setFormatVeic();

            // Only the first company row is used. Rows[0] needs the query to return at least one
            // row; otherwise an exception is thrown after all export records are written and
            // before the file is saved.
            var objEmpresa = (MSNotaFiscal.EmpresaRow)this._wsNfe.getEmpresa().Rows[0];
            //Empresa

            dQuavevan.addTabEmpresa();

            // The company sheet is a two-column list, with the label in column 1 and the value in
            // column 2 for rows 2 to 11, under a title across A1:B1.
            dQuavevan.createHeaders(1, 1, "Dados da Empresa", "A1", "B1", 20, "", true, 100, "");

            dQuavevan.addData(2, 1, "CNPJ", "A1", "A1", "");
            dQuavevan.addData(2, 2, objEmpresa.IsCNPJNull() ? "" : objEmpresa.CNPJ, "A1", "A1", "");

            dQuavevan.addData(3, 1, "Razão social", "A1", "A1", "");
            dQuavevan.addData(3, 2, objEmpresa.IsRazaoSocialNull() ? "" : objEmpresa.RazaoSocial, "A2", "A2", "");

            dQuavevan.addData(4, 1, "Tipo de empresa", "A1", "A1", "");
            // The company type is fixed text, not read from the company row.
            dQuavevan.addData(4, 2, "Juridica", "A2", "A2", "");

            dQuavevan.addData(5, 1, "Estado", "A1", "A1", "");
            dQuavevan.addData(5, 2, objEmpresa.IsUFNull() ? "" : objEmpresa.UF, "A2", "A2", "");

            dQuavevan.addData(6, 1, "Cidade", "A1", "A1", "");
            dQuavevan.addData(6, 2, objEmpresa.IsCidadeNull() ? "" : objEmpresa.Cidade, "A2", "A2", "");

            // The address parts are joined with single spaces, and nulls become empty strings.
            // "Rua", "Flores", "10" gives "Rua Flores 10"; with only the number present, the value
            // is two spaces followed by "10".
            string enderecoCompleto = (objEmpresa.IsLogradouroTipoNull() ? "" : objEmpresa.LogradouroTipo) + " " +
                                            (objEmpresa.IsLogradouroNull() ? "" : objEmpresa.Logradouro) + " " +
                                            (objEmpresa.IsNumeroNull() ? "" : objEmpresa.Numero);

            dQuavevan.addData(7, 1, "Endereço (com número)\u00A0", "A1", "A1", "");
            dQuavevan.addData(7, 2, enderecoCompleto, "A2", "A2", "");

            dQuavevan.addData(8, 1, "Complemento\u00A0(Opcional)", "A1", "A1", "");
            dQuavevan.addData(8, 2, objEmpresa.IsComplementoNull() ? "" : objEmpresa.Complemento, "A2", "A2", "");

            dQuavevan.addData(9, 1, "pessoa da contato", "A1", "A1", "");
            // The contact-person value is the company name, read without the null check used for
            // the other fields.
            dQuavevan.addData(9, 2, objEmpresa.RazaoSocial, "A2", "A2", "");

            dQuavevan.addData(10, 1, "Número de telefone", "A1", "A1", "");
            dQuavevan.addData(10, 2, objEmpresa.IsTelefoneNull() ? "" : objEmpresa.Telefone, "A2", "A2", "");

            dQuavevan.addData(11, 1, "CEP", "A1", "A1", "");
            dQuavevan.addData(11, 2, objEmpresa.IsCEPNull() ? "" : objEmpresa.CEP, "A2", "A2", "");
            // end Empresa


            string filename = this._temp + "\\ExportacaoLegadoComplementarCodev_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            // The file name carries a timestamp to the second, so two runs within the same second
            // target the same path.
            dQuavevan.save(filename);

            // This message appears only if save returns without throwing.
            MessageBox.Show("Legado Complementar Gerado com Sucesso");

            // "/select," makes Explorer open the folder with the new file highlighted, and the
            // quotes keep a path with spaces as one argument.
            string argument = "/select, \"" + filename + "\"";
            System.Diagnostics.Process.Start("explorer", argument);

        }
    }
}
