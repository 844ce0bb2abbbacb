/*
 * Reads a pipe-delimited text file of RPS records into three typed data tables: one for headers,
 * one for items and one for deductions. The constructor creates the tables and parses the whole
 * file in one pass through getNotas, which routes each line by its leading record code. A header
 * line adds a remessa row and becomes the current remessa. The item and deduction lines that
 * follow it are linked to that header through its RPSRemessaID. Empty header fields fall back to
 * defaults, some of them taken from the issuing company row. When the file does not exist, the
 * tables stay null.
 */
using System;
using System.Globalization;
using System.IO;

namespace NF_e
{
    class NFSeTxt
    {

        /// <summary>
        /// Next RPSRemessaID to hand out; it starts at 0 in each instance, so headers get 0, 1, 2
        /// in file order. It is incremented before any field is parsed, so a header that fails to
        /// parse still uses up an ID.
        /// </summary>
        private int _count;

        private ServidorNFSe.NFSE.tab_nfse_RPSRemessaDataTable _remessa;
        private ServidorNFSe.NFSE.tab_nfse_RPSDeducaoDataTable _deducoes;
        private ServidorNFSe.NFSE.tab_nfse_RPSItemDataTable _itens;

        /// <summary>
        /// Company row that supplies the default municipal registration and name for headers whose
        /// fields are empty.
        /// </summary>
        private emitentes.EmpresasRow _emitente;

        // The decimal separator of the culture the file is read in.
        private readonly string _separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// These three properties return null when the constructor found no file.
        /// </summary>
        public ServidorNFSe.NFSE.tab_nfse_RPSRemessaDataTable Remessa
        {
            get { return _remessa; }
        }

        public ServidorNFSe.NFSE.tab_nfse_RPSDeducaoDataTable Deducoes
        {
            get { return _deducoes; }
        }

        public ServidorNFSe.NFSE.tab_nfse_RPSItemDataTable Itens
        {
            get { return _itens; }
        }

        public NFSeTxt(string fileName, emitentes.EmpresasRow emitente)
        {

            // A missing file is not an error: nothing is parsed and no table is created.
            if (File.Exists(fileName))
            {
                _remessa = new ServidorNFSe.NFSE.tab_nfse_RPSRemessaDataTable();
                _itens = new ServidorNFSe.NFSE.tab_nfse_RPSItemDataTable();
                _deducoes = new ServidorNFSe.NFSE.tab_nfse_RPSDeducaoDataTable();

                _emitente = emitente;

                getNotas(fileName);
            }
        }

        private void getNotas(string fileName)
        {

            TextReader tr = new StreamReader(fileName);
            string line = tr.ReadLine();
            // -1 means there is no current header, so item and deduction lines are skipped until a
            // header has been read.
            int remessaId = -1;
            while (line != null)
            {
                // The record code is accepted with or without its leading zero.
                if (line.StartsWith("01") || line.StartsWith("1"))
                {
                    remessaId = getRemessa(line);
                }
                else if (line.StartsWith("02") || line.StartsWith("2"))
                {
                    getItens(remessaId, line);
                }
                else if (line.StartsWith("03") || line.StartsWith("3"))
                {
                    getDeducoes(remessaId, line);
                }
                else
                {
                    // Any other line ends the current remessa, so items or deductions after it are
                    // dropped until the next header line.
                    remessaId = -1;
                }
                line = tr.ReadLine();
            }
            tr.Close();
            tr = null;
        }

        private int getRemessa(string line)
        {

            // Index 0 holds the record code, so data fields start at index 1.
            string[] campo = line.Split('|');
            ServidorNFSe.NFSE.tab_nfse_RPSRemessaRow newR = _remessa.Newtab_nfse_RPSRemessaRow();

            newR.RPSRemessaID = _count++;
            // Dashes are removed from both the file value and the company default, then the result
            // is cut to 11 characters; "123-456-789-012" becomes "123456789012" and then
            // "12345678901".
            newR.InscricaoMunicipalPrestador = maxLenght(getCampo(campo, 1, _emitente.im.Replace("-", "")).Replace("-", ""),11);
            newR.RazaoSocialPrestador = getCampo(campo, 2, _emitente.descricao);
            newR.TipoRPS = getCampo(campo, 3, "RPS");
            newR.SerieRPS = getCampo(campo, 4, "NF");
            newR.NumeroRPS = int.Parse(getCampo(campo, 5, "0"));
            // The date is parsed in the current culture, and the default is today's short date in
            // that same culture, so the default always parses.
            newR.DataEmissaoRPS = DateTime.Parse(getCampo(campo, 6, DateTime.Today.ToShortDateString()));
            newR.SituacaoRPS = getCampo(campo, 7, "N");
            newR.SerieRPSSubstituido = getCampo(campo, 8, "");
            newR.NumeroRPSSubstituido = int.Parse(getCampo(campo, 9, "0"));
            newR.NumeroNFSeSubstituida = int.Parse(getCampo(campo, 10, "0"));
            // With no substituted note given, the date falls back to DateTime.MinValue.
            newR.DataEmissaoNFSeSubstituida = DateTime.Parse(getCampo(campo, 11, DateTime.MinValue.ToShortDateString()));
            newR.SeriePrestacao = getCampo(campo, 12, "99");
            newR.InscricaoMunicipalTomador = getCampo(campo, 13, "0000000");
            newR.CPFCNPJTomador = getCampo(campo, 14, "77777777777");
            newR.RazaoSocialTomador = getCampo(campo, 15, "-");
            newR.TipoLogradouroTomador = getCampo(campo, 16, "-");
            newR.LogradouroTomador = getCampo(campo, 17, "-");
            newR.NumeroEnderecoTomador = getCampo(campo, 18, "-");
            newR.TipoBairroTomador = getCampo(campo, 19, "-");
            newR.BairroTomador = getCampo(campo, 20, "-");
            newR.CidadeTomador = getCampo(campo, 21, "6291");
            newR.CidadeTomadorDescricao = getCampo(campo, 22, "Campinas");
            newR.CEPTomador = getCampo(campo, 23, "-");
            newR.EmailTomador = getCampo(campo, 24, "");
            newR.CodigoAtividade = getCampo(campo, 25, "");
            // Dots become the current culture's decimal separator before parsing, so "2.5" reads
            // as 2.5 in any culture.
            newR.AliquotaAtividade = decimal.Parse(getCampo(campo, 26, "0").Replace(".", _separador));
            newR.TipoRecolhimento = getCampo(campo, 27, "R");
            newR.MunicipioPrestacao = getCampo(campo, 28, "6291");
            newR.MunicipioPrestacaoDescricao = getCampo(campo, 29, "Campinas");
            newR.Operacao = getCampo(campo, 30, "A");
            newR.Tributacao = getCampo(campo, 31, "T");
            newR.ValorPIS = decimal.Parse(getCampo(campo, 32, "0").Replace(".", _separador));
            newR.ValorCOFINS = decimal.Parse(getCampo(campo, 33, "0").Replace(".", _separador));
            newR.ValorINSS = decimal.Parse(getCampo(campo, 34, "0").Replace(".", _separador));
            newR.ValorIR = decimal.Parse(getCampo(campo, 35, "0").Replace(".", _separador));
            newR.ValorCSLL = decimal.Parse(getCampo(campo, 36, "0").Replace(".", _separador));
            newR.AliquotaPIS = decimal.Parse(getCampo(campo, 37, "0").Replace(".", _separador));
            newR.AliquotaCOFINS = decimal.Parse(getCampo(campo, 38, "0").Replace(".", _separador));
            newR.AliquotaINSS = decimal.Parse(getCampo(campo, 39, "0").Replace(".", _separador));
            newR.AliquotaIR = decimal.Parse(getCampo(campo, 40, "0").Replace(".", _separador));
            newR.AliquotaCSLL = decimal.Parse(getCampo(campo, 41, "0").Replace(".", _separador));
            newR.DescricaoRPS = getCampo(campo, 42, "");
            newR.DDDPrestador = getCampo(campo, 43, "00");
            newR.TelefonePrestador = getCampo(campo, 44, "00000000");
            newR.DDDTomador = getCampo(campo, 45, "00");
            newR.TelefoneTomador = getCampo(campo, 46, "00000000");
            // The cancellation reason is read only when the line has exactly 48 fields (47
            // separators); otherwise it is empty.
            newR.MotCancelamento = (campo.Length == 48 ? getCampo(campo, 47, "") : "");
            // Columns the file has no field for, read when the batch is built.
            newR.id_origem = 0; newR.NumeroNF = "0"; newR.TomadorUF = ""; newR.OutrasInfo = "{}"; newR.Aliquota = newR.AliquotaAtividade;
            // A chained assignment sets all three totals to zero.
            newR.ValorTotalRPS = newR.ValorTotalBaseCalc = newR.ValorTotalISS = 0;

            _remessa.Addtab_nfse_RPSRemessaRow(newR);

            // The caller stores this ID as the current remessa, and it links the following item
            // and deduction rows to this header.
            return newR.RPSRemessaID;

        }

        private void getItens(int remessaId, string line)
        {
            if (remessaId >= 0)
            {
                // Each line needs at least 5 fields, because getCampo reads up to index 4 and an
                // index past the end throws.
                string[] campo = line.Split('|');
                ServidorNFSe.NFSE.tab_nfse_RPSItemRow newR = _itens.Newtab_nfse_RPSItemRow();
                newR.RPSRemessaID = remessaId;
                newR.DiscriminacaoServico = getCampo(campo, 1, "");
                newR.Quantidade = decimal.Parse(getCampo(campo, 2, "0").Replace(".", _separador));
                newR.ValorUnitario = decimal.Parse(getCampo(campo, 3, "0").Replace(".", _separador));
                newR.ValorTotal = decimal.Parse(getCampo(campo, 4, "0").Replace(".", _separador));

                // Items whose quantity is zero or negative are parsed but not added.
                if (newR.Quantidade > 0)
                {
                    _itens.Addtab_nfse_RPSItemRow(newR);
                }
            }

        }

        private void getDeducoes(int remessaId, string line)
        {
            if (remessaId >= 0)
            {
                // Each line needs at least 8 fields, because indexes 1 to 7 are read.
                string[] campo = line.Split('|');
                ServidorNFSe.NFSE.tab_nfse_RPSDeducaoRow newR = _deducoes.Newtab_nfse_RPSDeducaoRow();
                newR.RPSRemessaID = remessaId;
                newR.DeducaoPor = getCampo(campo, 1, "");
                newR.TipoDeducao = getCampo(campo, 2, "");
                newR.CPFCNPJReferencia = getCampo(campo, 3, "");
                newR.NumeroNFReferencia = int.Parse(getCampo(campo, 4, "0"));
                newR.ValorTotalReferencia = decimal.Parse(getCampo(campo, 5, "0").Replace(".", _separador));
                newR.PercentualDeduzir = decimal.Parse(getCampo(campo, 6, "0").Replace(".", _separador));
                newR.ValorDeduzir = decimal.Parse(getCampo(campo, 7, "0").Replace(".", _separador));

                // A deduction is kept only when its DeducaoPor field is not empty.
                if (!string.IsNullOrEmpty(newR.DeducaoPor))
                {
                    _deducoes.Addtab_nfse_RPSDeducaoRow(newR);
                }
            }
        }

        /// <summary>
        /// Returns the trimmed field, or the trimmed default when the field is null or empty. A
        /// field that holds only spaces is not empty, so it comes back as "" and not as the
        /// default. The index must lie inside the array, or the read throws.
        /// </summary>
        private string getCampo(string[] campos, int index, string padrao)
        {
            string valor = campos[index];
            if (!string.IsNullOrEmpty(valor))
            {
                return valor.Trim();
            }
            return padrao.Trim();
        }

        /// <summary>
        /// Keeps the first tamanho characters; shorter text is returned unchanged.
        /// </summary>
        private string maxLenght(string texto, int tamanho)
        {
            if (texto.Length > tamanho)
            {
                return texto.Substring(0, tamanho);
            }
            return texto;
        }
                  
    }

}
