/*
 * Builds a three-sheet spreadsheet from web service data after a user logs in: one sheet of
 * dismantled parts, one of the vehicles those parts came from, and one with company details. The
 * parts pass runs first and collects two ID lists, one from rows without a vehicle-entry ID and
 * one from rows with one. The two vehicle passes then write only vehicles whose IDs are in those
 * lists, so the parts pass must come first. Each written part or vehicle is reported back to the
 * web service with a text summary. The file is then saved under the temp folder and shown in
 * Explorer, and the menu items change state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NF_e.ServidorNFe;
using NF_e_lib;
using System.Web.Services;
using System.Diagnostics;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Menu handler for generating the first legacy export. It needs a configured web service
        /// and a successful login. It reads parts, vehicles and company rows from _wsNfe, writes
        /// them through CreateExcelDocQuavevanPecas, and records each exported item back at the
        /// service.
        /// </summary>
        private void gerarPrimeiroLegadoDesmancheToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // With no web service address configured, the handler returns without a message and
            // nothing is exported.
            if (_configuracao.config.Webservice == "")
            {
                return;
            }

            // pessoaId stays 0 until the login dialog returns a nonzero person ID. That ID is then
            // passed to every setUpdateEnvio call below.
            int pessoaId = 0;
            frmLogin frmlogin = new frmLogin(_wsNfe);
            frmlogin.ShowDialog();
            // A nonzero _pessoaid means the login worked. Otherwise _cancelar tells a rejected
            // login apart from a cancelled dialog, and both cases stop the handler after a
            // message.
            if (frmlogin._pessoaid != 0)
            {
                pessoaId = frmlogin._pessoaid;
            }
            else if (frmlogin._cancelar == false) //usuario e senha invalidos
            {
                MessageBox.Show("Usuário e/ou senha inválidos ou você não tem permissão para essa função.",
                                "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (frmlogin._cancelar == true) //usuario cancelou
            {
                MessageBox.Show("Faça o Login com o seu Usuário.",
                                "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // One document object collects all three sheets. Calls after addTabVeiculos and
            // addTabEmpresa carry on with fresh row numbers starting at 1.
            CreateExcelDocQuavevanPecas cedoc = new CreateExcelDocQuavevanPecas();

            // Row 1 is a title over columns A to G, and row 2 holds the seven column headings.
            // Data rows start at row 3 through line_position.
            cedoc.createHeaders(1, 1, "Peças", "A1", "G1", 20, "", true, 175, "n");
            cedoc.createHeaders(2, 1, "Tipo do peças", "A2", "A2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 2, "RENAVAM do veiculo", "B2", "B2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 3, "Estado peças", "C2", "C2", 0, "", true, 25, "");
            // The label-number column uses the Etiqueta variants of the header and data calls,
            // unlike the other six columns.
            cedoc.createHeadersEtiqueta(2, 4, "Numero da Etiqueta", "D2", "D2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 5, "Placa do veículo", "E2", "E2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 6, "Número motor", "F2", "F2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 7, "Número chassis", "G2", "G2", 0, "", true, 25, "");

            // Parts rows start at 3, below the title row and the heading row.
            int line_position = 3;
            // Vehicles without a vehicle-entry ID go to veic_desmem_ids, and the rest go to
            // veic_entrada_ids. The two lists decide which vehicles appear in the second sheet.
            List<int> veic_desmem_ids = new List<int>();
            List<int> veic_entrada_ids = new List<int>();

            // Every row returned is checked, but only rows whose part code falls in the range for
            // their vehicle type are exported.
            MSNotaFiscal.VeiculosProdutosExcelQuavevanDataTable veiculosprodutos = _wsNfe.getVeiculosProdutosExcelQuavevan();
            if (veiculosprodutos.Rows.Count > 0)
            {
                foreach (MSNotaFiscal.VeiculosProdutosExcelQuavevanRow row in veiculosprodutos.Rows)
                {
                    // A null vehicle type counts as 1, as on the vehicle sheet.
                    int tipo = row.IsVeiculoTipoDesmancheIDNull() ? 1 : row.VeiculoTipoDesmancheID;
                    // The part code comes from verificaCodPecaDesmanche. A row is exported only if
                    // the code is at least 1 and no higher than the limit for its type: 49, 34,
                    // 124 or 112 for types 1 to 4. For example, type 2 with code 40 is skipped.
                    // Any type outside 1 to 4, and any code of 0 or below, is always skipped.
                    int tipocodigo = verificaCodPecaDesmanche(tipo, row.ProdutoID, row.Nome);
                    bool enviaitem = false;
                    if (tipo == 1 && tipocodigo >= 1 && tipocodigo <= 49) enviaitem = true;
                    else if (tipo == 2 && tipocodigo >= 1 && tipocodigo <= 34) enviaitem = true;
                    else if (tipo == 3 && tipocodigo >= 1 && tipocodigo <= 124) enviaitem = true;
                    else if (tipo == 4 && tipocodigo >= 1 && tipocodigo <= 112) enviaitem = true;

                    if (enviaitem)
                    {
                        string EstadoDesm = "1- Não desmontada";
                        // The status number maps to a numbered state label in a different order:
                        // 0→1, 4→2, 3→3, 2→4, 1→5. So Status 2 gives "4 - Passíveis de
                        // reutilização". Any other status falls to "1 - Não desmontada".
                        switch (row.Status)
                        {
                            case 0:
                                EstadoDesm = "1 - Não desmontada";
                                break;
                            case 4:
                                EstadoDesm = "2 - Não existe";
                                break;
                            case 3:
                                EstadoDesm = "3 - Não suscetíveis de reutilização";
                                break;
                            case 2:
                                EstadoDesm = "4 - Passíveis de reutilização";
                                break;
                            case 1:
                                EstadoDesm = "5 - Reutilizáveis";
                                break;
                            default:
                                EstadoDesm = "1 - Não desmontada";
                                break;
                        }

                        // Only one identifier is filled per row, chosen in priority order:
                        // chassis, then plate, then RENAVAM, then engine. A row with both chassis
                        // and plate therefore exports the chassis and leaves plate blank.
                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";

                        if (!row.IsChassiNull() && row.Chassi != "") chassi = row.Chassi;
                        else if (!row.IsPlacaNull() && row.Placa != "") placa = row.Placa;
                        else if (!row.IsRenavamNull() && row.Renavam != "") renavam = row.Renavam;
                        else if (!row.IsMotorNull() && row.Motor != "") motor = row.Motor;

                        // The code is zero-padded to three digits before the part name. Code 7
                        // with name "Porta" gives "007 - Porta".
                        string pecadesmanche = tipocodigo.ToString().PadLeft(3, '0') + " - " + row.Nome;

                        // The joined string is already longer than three characters, so the
                        // PadLeft here leaves it unchanged.
                        cedoc.addData(line_position, 1, pecadesmanche.ToString().PadLeft(3, '0'), "A3", "A3", "");
                        cedoc.addData(line_position, 2, renavam, "B3", "B3", "");
                        cedoc.addData(line_position, 3, EstadoDesm, "C3", "C3", "");
                        // A null label number is written as an empty string.
                        cedoc.addDataEtiqueta(line_position, 4, row.IsEtiquetaDetranNull() ? "" : row.EtiquetaDetran, "D3", "D3", "0");
                        cedoc.addData(line_position, 5, placa, "E3", "E3", "");
                        cedoc.addData(line_position, 6, motor, "F3", "F3", "");
                        cedoc.addData(line_position, 7, chassi, "G3", "G3", "");
                        // line_position moves only for exported rows, so skipped rows leave no
                        // gaps in the sheet.
                        line_position++;

                        // The summary is sent to the web service as the record of what was
                        // exported for this part. In "\\n", the doubled backslash puts the two
                        // characters backslash and n into the text, not a line break.
                        var sb = new StringBuilder();
                        sb.AppendFormat("Data: {0}\\n", DateTime.Now);
                        sb.AppendFormat("Chassi: {0}\\n", chassi);
                        sb.AppendFormat("Motor: {0}\\n", motor);
                        sb.AppendFormat("Renavam: {0}\\n", renavam);
                        sb.AppendFormat("Placa: {0}\\n", placa);
                        sb.AppendFormat("EtiquetaDetran: {0}\\n", row.IsEtiquetaDetranNull() ? "" : row.EtiquetaDetran);
                        sb.AppendFormat("Tipo: {0}\\n", pecadesmanche.ToString().PadLeft(3, '0'));
                        sb.AppendFormat("estado: {0}\\n", EstadoDesm);


                        // Each part is marked as sent at the service as soon as it is written,
                        // while the loop runs. This happens before the file is saved, keyed by
                        // VeiculoProdutoID with pessoaId as the user.
                        _wsNfe.setUpdateEnvioCodevProd(true, pessoaId, DateTime.Now, "1", "Excel Primeiro Legado Gerado", sb.ToString(), true, row.VeiculoProdutoID);


                        // The Contains checks keep one entry per vehicle even when it has many
                        // exported parts. A vehicle with no exported part never enters either
                        // list, so it is left out of the vehicle sheet.
                        if (row.IsVeiculoEntradaVeiculoIDNull())
                        {
                            if (!veic_desmem_ids.Contains(row.VeiculoID))
                            {
                                veic_desmem_ids.Add(row.VeiculoID);
                            }
                        }
                        else
                        {
                            if (!veic_entrada_ids.Contains(row.VeiculoEntradaVeiculoID))
                            {
                                veic_entrada_ids.Add(row.VeiculoEntradaVeiculoID);
                            }
                        }
                    }

                }
            }

            // From here on, headers and rows go to the vehicle sheet. Its title spans A to M over
            // 13 headings.
            cedoc.addTabVeiculos();

            cedoc.createHeaders(1, 1, "MAESTRO VEICULOS", "A1", "M1", 20, "", true, 100, "");
            cedoc.createHeadersEtiqueta(2, 1, "RENAVAM", "A2", "A2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 2, "Placa do veículo", "B2", "B2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 3, "Tipo do veículo", "C2", "C2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 4, "Marca do Veículo", "D2", "D2", 0, "", true, 25, "");
            // The date columns pass "dd/MM/aaaa" as the format argument, and the cell values
            // themselves are formatted as dd/MM/yyyy strings.
            cedoc.createHeaders(2, 5, "Data de entrada do veículo", "E2", "E2", 0, "", true, 25, "dd/MM/aaaa");
            cedoc.createHeaders(2, 6, "Referência comercial. ", "F2", "F2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 7, "Nota Fiscal Veículo. ", "G2", "G2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 8, "Data do Nota Fiscal Veiculo", "H2", "H2", 0, "", true, 25, "dd/MM/aaaa");
            cedoc.createHeaders(2, 9, "Tipo de Compra Vehiculo", "I2", "I2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 10, "Número motor", "J2", "J2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 11, "Número chassis", "K2", "K2", 0, "", true, 25, "");
            cedoc.createHeaders(2, 12, "Data de baixa", "L2", "L2", 0, "", true, 25, "dd/MM/aaaa");
            cedoc.createHeaders(2, 13, "Estado do Veículo", "M2", "M2", 0, "", true, 25, "");

            // line_position restarts at 3 for the vehicle sheet. It is not reset between the two
            // vehicle passes, so entry vehicles continue below the dismantled ones.
            line_position = 3;
            // totalGerados counts rows in each pass and is reset before the second one.
            int totalGerados = 0;
            // Only vehicles whose VeiculoID was collected from parts rows without a vehicle-entry
            // ID are written.
            MSNotaFiscal.VeiculosExcelQuavevanDataTable veiculos_desm = _wsNfe.getVeiculosExcelQuavevan();
            if (veiculos_desm.Rows.Count > 0)
            {
                foreach (MSNotaFiscal.VeiculosExcelQuavevanRow row in veiculos_desm.Rows)
                {
                    if (veic_desmem_ids.Contains(row.VeiculoID))
                    {
                        totalGerados++;
                        string veiculoTipo = "1 - Automóvel";
                        // As on the parts sheet, a null type counts as 1. Type values outside 1 to
                        // 4 keep the default "1 - Automóvel".
                        switch (row.IsVeiculoTipoDesmancheIDNull() ? 1 : row.VeiculoTipoDesmancheID)
                        {
                            case 1:
                                veiculoTipo = "1 - Automóvel";
                                break;
                            case 2:
                                veiculoTipo = "2 - Motocicleta";
                                break;
                            case 3:
                                veiculoTipo = "3 - Caminhão";
                                break;
                            case 4:
                                veiculoTipo = "4 - Ônibus";
                                break;
                        }

                        // Purchase type 1 or 2 picks its label, and any other value keeps the
                        // default "2 - Leilão".
                        string tipocompra = "2 - Leilão";
                        switch (row.TipoCompra)
                        {
                            case 1:
                                tipocompra = "1 - Compra direita";
                                break;
                            case 2:
                                tipocompra = "2 - Leilão";
                                break;
                        }

                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";
                        string marca = "";
                        string referencia = "";

                        // As on the parts sheet, only the first non-empty identifier in the order
                        // chassis, plate, RENAVAM, engine is filled.
                        if (!row.IsChassiNull() && row.Chassi != "") chassi = row.Chassi;
                        else if (!row.IsPlacaNull() && row.Placa != "") placa = row.Placa;
                        else if (!row.IsRenavamNull() && row.Renavam != "") renavam = row.Renavam;
                        else if (!row.IsMotorNull() && row.Motor != "") motor = row.Motor;

                        marca = row.IsMarcaNull() ? "" : row.Marca;
                        referencia = row.IsReferenciaNull() ? "" : row.Referencia;

                        cedoc.addData(line_position, 1, renavam, "A3", "A3", "0");
                        cedoc.addData(line_position, 2, placa, "B3", "B3", "");
                        cedoc.addData(line_position, 3, veiculoTipo, "C3", "C3", "");
                        cedoc.addData(line_position, 4, marca, "D3", "D3", "0");
                        // A missing invoice entry date falls back to the registration date,
                        // formatted as dd/MM/yyyy.
                        cedoc.addData(line_position, 5, row.IsDataNFEntradaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFEntrada.ToString("dd/MM/yyyy"), "E3", "E3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 6, referencia, "F3", "F3", "0");
                        cedoc.addData(line_position, 7, row.IsNumeroNFNull() ? "" : row.NumeroNF, "G3", "G3", "0");
                        // A missing sale-invoice date also falls back to the registration date. A
                        // missing write-off date in column 12 is left empty instead.
                        cedoc.addData(line_position, 8, row.IsDataNFVendaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFVenda.ToString("dd/MM/yyyy"), "H3", "H3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 9, tipocompra, "I3", "I3", "");
                        cedoc.addData(line_position, 10, motor, "J3", "J3", "");
                        cedoc.addData(line_position, 11, chassi, "K3", "K3", "");
                        cedoc.addData(line_position, 12, row.IsDataBaixaNull() ? "" : row.DataBaixa.ToString("dd/MM/yyyy"), "L3", "L3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 13, row.IsEstadoVeicNull() ? "" : row.EstadoVeic, "M3", "M3", "");
                        line_position++;

                        // The summary repeats every value written to the sheet, with the same
                        // fallbacks, so the service record matches the row.
                        var sb = new StringBuilder();
                        sb.AppendFormat("Data: {0}\\n", DateTime.Now);
                        sb.AppendFormat("Chassi: {0}\\n", chassi);
                        sb.AppendFormat("Motor: {0}\\n", motor);
                        sb.AppendFormat("Renavam: {0}\\n", renavam);
                        sb.AppendFormat("Placa: {0}\\n", placa);
                        sb.AppendFormat("VeiculoTipo: {0}\\n", veiculoTipo);
                        sb.AppendFormat("Marca: {0}\\n", row.IsMarcaNull() ? "" : row.Marca);
                        sb.AppendFormat("DataNFEntrada: {0}\\n", row.IsDataNFEntradaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFEntrada.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("Referencia: {0}\\n", row.IsReferenciaNull() ? "" : row.Referencia);
                        sb.AppendFormat("NumeroNF: {0}\\n", row.IsNumeroNFNull() ? "" : row.NumeroNF);
                        sb.AppendFormat("DataNFVenda: {0}\\n", row.IsDataNFVendaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFVenda.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("TipoCompra: {0}\\n", tipocompra);
                        sb.AppendFormat("DataBaixa: {0}\\n", row.IsDataBaixaNull() ? "" : row.DataBaixa.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("EstadoVeic: {0}\\n", row.IsEstadoVeicNull() ? "" : row.EstadoVeic);

                        // Marks this vehicle as sent at the service, keyed by VeiculoID.
                        _wsNfe.setUpdateEnvioCodev(true, pessoaId, DateTime.Now, "1", "Excel Primeiro Legado Gerado", sb.ToString(), true, row.VeiculoID);
                    }
                }
            }

            totalGerados = 0;
            // Entry vehicles are matched by VeiculoEntradaVeiculoID against the list built from
            // parts rows that carried that ID.
            MSNotaFiscal.VeiculosEntradaExcelQuavevanDataTable veiculos_entrada = _wsNfe.getVeiculosEntradaExcelQuavevan();
            if (veiculos_entrada.Rows.Count > 0)
            {
                // Same column layout and value rules as the previous pass, written to the same
                // sheet.
                foreach (MSNotaFiscal.VeiculosEntradaExcelQuavevanRow row in veiculos_entrada.Rows)
                {
                    if (veic_entrada_ids.Contains(row.VeiculoEntradaVeiculoID))
                    {
                        totalGerados++;
                        string veiculoTipo = "1 - Automóvel";
                        switch (row.IsVeiculoTipoDesmancheIDNull() ? 1 : row.VeiculoTipoDesmancheID)
                        {
                            case 1:
                                veiculoTipo = "1 - Automóvel";
                                break;
                            case 2:
                                veiculoTipo = "2 - Motocicleta";
                                break;
                            case 3:
                                veiculoTipo = "3 - Caminhão";
                                break;
                            case 4:
                                veiculoTipo = "4 - Ônibus";
                                break;
                        }

                        string tipocompra = "2 - Leilão";
                        switch (row.TipoCompra)
                        {
                            case 1:
                                tipocompra = "1 - Compra direita";
                                break;
                            case 2:
                                tipocompra = "2 - Leilão";
                                break;
                        }

                        string chassi = "";
                        string placa = "";
                        string renavam = "";
                        string motor = "";
                        string marca = "";
                        string referencia = "";

                        // Only the first non-empty identifier in the order chassis, plate,
                        // RENAVAM, engine is filled.
                        if (!row.IsChassiNull() && row.Chassi != "") chassi = row.Chassi;
                        else if (!row.IsPlacaNull() && row.Placa != "") placa = row.Placa;
                        else if (!row.IsRenavamNull() && row.Renavam != "") renavam = row.Renavam;
                        else if (!row.IsMotorNull() && row.Motor != "") motor = row.Motor;

                        marca = row.IsMarcaNull() ? "" : row.Marca;
                        referencia = row.IsReferenciaNull() ? "" : row.Referencia;

                        cedoc.addData(line_position, 1, renavam, "A3", "A3", "0");
                        cedoc.addData(line_position, 2, placa, "B3", "B3", "");
                        cedoc.addData(line_position, 3, veiculoTipo, "C3", "C3", "");
                        cedoc.addData(line_position, 4, marca, "D3", "D3", "0");
                        cedoc.addData(line_position, 5, row.IsDataNFEntradaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFEntrada.ToString("dd/MM/yyyy"), "E3", "E3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 6, referencia, "F3", "F3", "0");
                        cedoc.addData(line_position, 7, row.IsNumeroNFNull() ? "" : row.NumeroNF, "G3", "G3", "0");
                        cedoc.addData(line_position, 8, row.IsDataNFVendaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFVenda.ToString("dd/MM/yyyy"), "H3", "H3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 9, tipocompra, "I3", "I3", "");
                        cedoc.addData(line_position, 10, motor, "J3", "J3", "");
                        cedoc.addData(line_position, 11, chassi, "K3", "K3", "");
                        cedoc.addData(line_position, 12, row.IsDataBaixaNull() ? "" : row.DataBaixa.ToString("dd/MM/yyyy"), "L3", "L3", "dd/MM/aaaa");
                        cedoc.addData(line_position, 13, row.IsEstadoVeicNull() ? "" : row.EstadoVeic, "M3", "M3", "");

                        line_position++;

                        var sb = new StringBuilder();
                        sb.AppendFormat("Data: {0}\\n", DateTime.Now);
                        sb.AppendFormat("Chassi: {0}\\n", chassi);
                        sb.AppendFormat("Motor: {0}\\n", motor);
                        sb.AppendFormat("Renavam: {0}\\n", renavam);
                        sb.AppendFormat("Placa: {0}\\n", placa);
                        sb.AppendFormat("VeiculoTipo: {0}\\n", veiculoTipo);
                        sb.AppendFormat("Marca: {0}\\n", row.IsMarcaNull() ? "" : row.Marca);
                        sb.AppendFormat("DataNFEntrada: {0}\\n", row.IsDataNFEntradaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFEntrada.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("Referencia: {0}\\n", row.IsReferenciaNull() ? "" : row.Referencia);
                        sb.AppendFormat("NumeroNF: {0}\\n", row.IsNumeroNFNull() ? "" : row.NumeroNF);
                        sb.AppendFormat("DataNFVenda: {0}\\n", row.IsDataNFVendaNull() ? row.DataCadastro.ToString("dd/MM/yyyy") : row.DataNFVenda.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("TipoCompra: {0}\\n", tipocompra);
                        sb.AppendFormat("DataBaixa: {0}\\n", row.IsDataBaixaNull() ? "" : row.DataBaixa.ToString("dd/MM/yyyy"));
                        sb.AppendFormat("EstadoVeic: {0}\\n", row.IsEstadoVeicNull() ? "" : row.EstadoVeic);

                        // Entry vehicles are marked twice with the same summary: once on the
                        // vehicle by VeiculoID, and once on the entry record by
                        // VeiculoEntradaVeiculoID.
                        _wsNfe.setUpdateEnvioCodev(true, pessoaId, DateTime.Now, "1", "Excel Primeiro Legado Gerado", sb.ToString(), true, row.VeiculoID);
                        _wsNfe.setUpdateEnvioCodev_VeiculosEntradaVeiculo(true, pessoaId, DateTime.Now, "1", "Excel Primeiro Legado Gerado", sb.ToString(), true, row.VeiculoEntradaVeiculoID);
                    }
                }
            }

            // Called after both vehicle passes have written all their rows to the vehicle sheet.
            cedoc.setFormatVeic();

            // Reads the first company row directly, so getEmpresa must return at least one row
            // here.
            MSNotaFiscal.EmpresaRow row_empresa = (MSNotaFiscal.EmpresaRow)_wsNfe.getEmpresa().Rows[0];

            // The company sheet is a label and value list. Column 1 holds the label and column 2
            // the value, for rows 2 to 11.
            cedoc.addTabEmpresa();

            cedoc.createHeaders(1, 1, "Dados da Empresa", "A1", "B1", 20, "", true, 100, "");

            cedoc.addData(2, 1, "CNPJ", "A1", "A1", "");
            cedoc.addData(2, 2, row_empresa.IsCNPJNull() ? "" : row_empresa.CNPJ, "A1", "A1", "");
            cedoc.addData(3, 1, "Razão social", "A1", "A1", "");
            cedoc.addData(3, 2, row_empresa.IsRazaoSocialNull() ? "" : row_empresa.RazaoSocial, "A2", "A2", "");
            cedoc.addData(4, 1, "Tipo de empresa", "A1", "A1", "");
            // The company type is always written as the fixed text "Juridica".
            cedoc.addData(4, 2, "Juridica", "A2", "A2", "");
            cedoc.addData(5,1, "Estado", "A1", "A1", "");
            cedoc.addData(5,2, row_empresa.IsUFNull() ? "" : row_empresa.UF, "A2", "A2", "");
            cedoc.addData(6, 1, "Cidade", "A1", "A1", "");
            cedoc.addData(6, 2, row_empresa.IsCidadeNull() ? "" : row_empresa.Cidade, "A2", "A2", "");
            // Street type, street name and number are joined with single spaces. Missing parts
            // become empty strings, so a null number gives "Rua X " with a trailing space.
            string logradouro = (row_empresa.IsLogradouroTipoNull() ? "" : row_empresa.LogradouroTipo) + " "
                + (row_empresa.IsLogradouroNull() ? "" : row_empresa.Logradouro) + " "
                + (row_empresa.IsNumeroNull() ? "" : row_empresa.Numero);
            cedoc.addData(7, 1, "Endereço (com número)\u00A0", "A1", "A1", "");
            cedoc.addData(7, 2, logradouro, "A2", "A2", "");
            cedoc.addData(8, 1, "Complemento\u00A0(Opcional)", "A1", "A1", "");
            cedoc.addData(8, 2, row_empresa.IsComplementoNull() ? "" : row_empresa.Complemento, "A2", "A2", "");
            // The contact person row repeats the corporate name.
            cedoc.addData(9, 1, "pessoa da contato", "A1", "A1", "");
            cedoc.addData(9, 2, row_empresa.IsRazaoSocialNull() ? "" : row_empresa.RazaoSocial, "A2", "A2", "");
            cedoc.addData(10, 1, "Número de telefone", "A1", "A1", "");
            cedoc.addData(10, 2, row_empresa.IsTelefoneNull() ? "" : row_empresa.Telefone, "A2", "A2", "");
            cedoc.addData(11, 1, "CEP", "A1", "A1", "");
            cedoc.addData(11, 2, row_empresa.IsCEPNull() ? "" : row_empresa.CEP, "A2", "A2", "");


            // The file goes to the temp folder under a fixed name, so each run writes to the same
            // path.
            string filename = _temp + @"\ExportacaoPrimeiroLegadoCodev.xls";
            cedoc.save(filename);


            // The export is flagged at the service only after the file has been saved.
            _wsNfe.setUpdatePrimeiroLegado();

            // After success, this menu item and gerarLegadoToolStripMenuItem are disabled, and
            // only the second legacy export is enabled.
            gerarPrimeiroLegadoDesmancheToolStripMenuItem1.Enabled = false;
            gerarSegundoLegadoDesmancheToolStripMenuItem.Enabled = true;
            gerarLegadoToolStripMenuItem.Enabled = false;
            MessageBox.Show("Primeiro Legado Gerado com Sucesso");
            // Explorer's /select switch opens the folder with the saved file highlighted.
            string argument = "/select, " + filename;
            System.Diagnostics.Process.Start("explorer", argument);


        }
    }
}
