/*
 * Lets the user edit the product data of one NF-e item. The constructor leaves only the first tab,
 * creates the product and the four tax objects, and builds ItemNfe from them. When the form is
 * shown, the product fields are filled from _produto. Saving copies the fields back into _produto,
 * stamps fixed exemption codes on ICMS, IPI, PIS and COFINS, and returns OK so the caller can read
 * ItemNfe.
 */
using System;
using System.Windows.Forms;
namespace NF_e
{
    public partial class frmContingenciaProduto : Form
    {
        NF_e_lib.Produto _produto;
        NF_e_lib.ICMS _icms;
        NF_e_lib.IPI _ipi;
        NF_e_lib.PIS _pis;
        NF_e_lib.COFINS _cofins;

        public NF_e_lib.ItemNFe ItemNfe;

        public frmContingenciaProduto()
        {
            InitializeComponent();

            // Removes tabs from the last down to index 1, leaving only the "Dados" page; going
            // backwards keeps each remaining index valid during removal. The tax, additional-info
            // and import controls stay on hidden pages that no method reads.
            for (int i = tcProdutos.TabCount - 1; i > 0; i--)
            { tcProdutos.TabPages.RemoveAt(i); }

            _produto = new NF_e_lib.Produto();
            _icms = new NF_e_lib.ICMS();
            _ipi = new NF_e_lib.IPI();
            _pis = new NF_e_lib.PIS();
            _cofins = new NF_e_lib.COFINS();

           
            ItemNfe = new NF_e_lib.ItemNFe
            {
                Produto = _produto,
                ICMS = _icms,
                IPI = _ipi,
                PIS = _pis,
                COFINS = _cofins

            };

          
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            getDadosProduto();

            // These tax codes are set the same way on every save, regardless of what the removed
            // tax tabs' combo boxes show.
            this._icms.CST = NF_e_lib.eTributacaoICMS.Isenta;

            this._ipi.CST = NF_e_lib.eCST_IPI.SaidaIsenta;

            this._pis.CST = NF_e_lib.eCST_PIS.IsentaContribuicao;

            this._cofins.CST = NF_e_lib.eCST_COFINS.IsentaContribuicao;


            // Setting DialogResult on a modally shown form closes it and tells the caller to read
            // ItemNfe.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void frmContingenciaProduto_Shown(object sender, EventArgs e)
        {
            // ItemNfe is set in the constructor, so this is null only if a caller cleared it.
            // setDadosProduto reads _produto, not ItemNfe, so replacing ItemNfe does not change
            // what is shown.
            if (ItemNfe != null)
            {
                setDadosProduto();
            }
        }

        void getDadosProduto()
        {

            // A blank masked box yields only the literal separator and a space; then CFOP keeps
            // its previous value. Otherwise the separator is stripped before parsing, e.g. "5,102"
            // becomes 5102.
            if (this.txtCFOP.Text != " ,")
            {
                this._produto.CFOP = int.Parse(this.txtCFOP.Text.Replace(",", ""));
            }

            this._produto.Codigo = this.txtProdDadosCod.Text;
            this._produto.Descricao = this.txtProdDados.Text;
            this._produto.EAN = this.txtProdDadosEAN.Text;
            this._produto.NCM = this.txtProdDadosNCM.Text;
            this._produto.Ex_tipi = this.txtProdDadosEXTIPI.Text;

            this._produto.Genero = this.txtProdDadosGenero.Text;
            this._produto.Unidade = this.txtProdDadosUnComercial.Text;
            // Numeric fields go through Contingencia.getDecimal; text fields are copied as typed.
            this._produto.Quantidade = Contingencia.getDecimal(this.txtProdDadosQtdComercial);
            this._produto.Valor_unitario = Contingencia.getDecimal(this.txtProdDadosValorUnitComercial);
            this._produto.Unidade_Tributaria = this.txtProdDadosUnTrib.Text;

            this._produto.Qtd_Tributaria = Contingencia.getDecimal(this.txtProdDadosQtdTrib);
            this._produto.Valor_Unit_tributaria = Contingencia.getDecimal(this.txtProdDadosValorUnitTrib);
            this._produto.Frete = Contingencia.getDecimal(this.txtProdDadosTotFrete);
            this._produto.Seguro = Contingencia.getDecimal(this.txtProdDadosTotSeguro);
            this._produto.Desconto = Contingencia.getDecimal(this.txtProdDadosDesconto);
        }

        void setDadosProduto()
        {

            this.txtCFOP.Text = _produto.CFOP.ToString("#.##0");
            this.txtProdDadosCod.Text = _produto.Codigo;
            this.txtProdDados.Text = _produto.Descricao;
            this.txtProdDadosEAN.Text = _produto.EAN;
            this.txtProdDadosNCM.Text = _produto.NCM;
            this.txtProdDadosEXTIPI.Text = _produto.Ex_tipi;

            this.txtProdDadosGenero.Text = _produto.Genero;
            this.txtProdDadosUnComercial.Text = _produto.Unidade;
            // Formats with thousands grouping and two decimals in the current culture, e.g. 1234.5
            // becomes "1,234.50" with invariant separators.
            this.txtProdDadosQtdComercial.Text = _produto.Quantidade.ToString("#,##0.#0");
            this.txtProdDadosValorUnitComercial.Text = _produto.Valor_unitario.ToString("#,##0.#0");
            this.txtProdDadosUnTrib.Text = _produto.Unidade_Tributaria;

            this.txtProdDadosQtdTrib.Text = _produto.Qtd_Tributaria.ToString("#,##0.#0");
            this.txtProdDadosValorUnitTrib.Text = _produto.Valor_Unit_tributaria.ToString("#,##0.#0");
            this.txtProdDadosTotFrete.Text = _produto.Frete.ToString("#,##0.#0");
            this.txtProdDadosTotSeguro.Text = _produto.Seguro.ToString("#,##0.#0");
            this.txtProdDadosDesconto.Text = _produto.Desconto.ToString("#,##0.#0");

        }
    }
}
