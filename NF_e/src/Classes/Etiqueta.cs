using BarcodeLib;
using MessagingToolkit.QRCode.Codec;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace NF_e.Classes
{
    /// <summary>
    /// Código impresso na etiqueta: QR Code com o código, QR Code com o link da ficha da peça ou
    /// código de barras.
    /// </summary>
    public enum EtiquetaTipo
    {
        QRCode,
        QRCodeLink,
        Barcode
    }

    /// <summary>
    /// Modelo da etiqueta: A ("Comum", configuração "A"), duas etiquetas lado a lado por linha do
    /// rolo; B ("100 x 60", configuração "B"), uma etiqueta de 100 x 60 mm por página.
    /// </summary>
    public enum EtiquetaModelo
    {
        ModeloA,
        ModeloB,
        Comum = ModeloA,
        Tamanho100x60 = ModeloB
    }

    /// <summary>Coluna do rolo do modelo A em que a primeira etiqueta é impressa.</summary>
    public enum EtiquetaColuna
    {
        Coluna1 = 1,
        Coluna2 = 2
    }

    /// <summary>
    /// Conteúdo de uma etiqueta: o texto do código (Barcode), desenhado como QR Code ou como código
    /// de barras, e as linhas de texto. No modelo B também o código Diginota e o valor.
    /// </summary>
    public class DadosEtiqueta
    {
        public DadosEtiqueta(bool qrCode, EtiquetaModelo modelo)
        {
            QRCode = qrCode;
            Modelo = modelo;
            Linhas = new List<string>();
        }

        public bool QRCode { get; private set; }
        public EtiquetaModelo Modelo { get; private set; }
        public string Barcode { get; set; }
        public string CodigoDiginota { get; set; }
        public string Valor { get; set; }
        public List<string> Linhas { get; private set; }

        public DadosEtiqueta AddLinha(string linha)
        {
            Linhas.Add(linha ?? "");
            return this;
        }
    }

    /// <summary>
    /// Imprime uma lista de etiquetas na impressora escolhida. Modelo A: cada página é uma linha do
    /// rolo com duas etiquetas, a primeira página começando na coluna pedida (1 ou 2, para aproveitar
    /// um rolo já usado). Modelo B: uma etiqueta por página, com o logotipo da empresa da
    /// configuração (LogoEmpresa), quando existe.
    /// </summary>
    public class Etiqueta
    {
        private Form _owner;
        private List<DadosEtiqueta> _dados;
        private int _coluna;
        private EtiquetaModelo _modelo;
        private int _indice;
        private Image _logo;

        public Etiqueta(Form owner, List<DadosEtiqueta> dados, int coluna, EtiquetaModelo modelo)
        {
            _owner = owner;
            _dados = dados;
            _coluna = coluna == 2 ? 2 : 1;
            _modelo = modelo;
        }

        public Etiqueta(Form owner, List<DadosEtiqueta> dados, EtiquetaColuna coluna, EtiquetaModelo modelo)
            : this(owner, dados, (int)coluna, modelo)
        {
        }

        public void Imprimir()
        {
            if (_dados == null || _dados.Count == 0)
            {
                MessageBox.Show("Nenhuma Etiqueta.");
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = new PrinterSettings();
            if (DialogResult.OK != printDialog.ShowDialog(_owner))
                return;

            string logo = _modelo == EtiquetaModelo.ModeloB ? new frmConfiguracao().config.LogoEmpresa : "";
            _logo = !string.IsNullOrEmpty(logo) && File.Exists(logo) ? Image.FromFile(logo) : null;
            try
            {
                using (PrintDocument document = new PrintDocument())
                {
                    document.DocumentName = "Etiquetas";
                    document.PrinterSettings = printDialog.PrinterSettings;
                    document.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;
                    document.BeginPrint += (s, e) => _indice = 0;
                    document.PrintPage += (s, e) =>
                    {
                        // Desenho em pontos (1/72"), unidade em que o texto sai no lugar também no Mono;
                        // a área da página vem em centésimos de polegada.
                        Rectangle m = e.MarginBounds;
                        e.Graphics.PageUnit = GraphicsUnit.Point;
                        e.HasMorePages = DesenhaPagina(e.Graphics, new Rectangle(m.X * 72 / 100, m.Y * 72 / 100, m.Width * 72 / 100, m.Height * 72 / 100));
                    };
                    document.Print();
                }
            }
            finally
            {
                if (_logo != null)
                    _logo.Dispose();
            }
        }

        /// <summary>
        /// Desenha a próxima página na área dada e diz se ainda restam etiquetas.
        /// </summary>
        internal bool DesenhaPagina(Graphics g, Rectangle area)
        {
            if (_modelo == EtiquetaModelo.ModeloB)
            {
                DesenhaModeloB(g, area, _dados[_indice++]);
            }
            else
            {
                int largura = area.Width / 2;
                for (int coluna = _indice == 0 ? _coluna - 1 : 0; coluna < 2 && _indice < _dados.Count; coluna++)
                    DesenhaModeloA(g, new Rectangle(area.Left + coluna * largura, area.Top, largura, area.Height), _dados[_indice++]);
            }
            return _indice < _dados.Count;
        }

        private void DesenhaModeloA(Graphics g, Rectangle r, DadosEtiqueta d)
        {
            using (Font fonte = new Font(FontFamily.GenericSansSerif, 7))
            {
                if (d.QRCode)
                {
                    int lado = Math.Min(r.Height, r.Width / 3);
                    DesenhaCodigo(g, d, new Rectangle(r.Right - lado - 4, r.Top, lado, lado));
                    DesenhaLinhas(g, d.Linhas, fonte, new RectangleF(r.Left + 4, r.Top, r.Width - lado - 12, r.Height));
                }
                else
                {
                    int altura = r.Height / 3;
                    DesenhaLinhas(g, d.Linhas, fonte, new RectangleF(r.Left + 4, r.Top, r.Width - 8, r.Height - altura - 2));
                    DesenhaCodigo(g, d, new Rectangle(r.Left + 4, r.Bottom - altura, r.Width - 8, altura));
                }
            }
        }

        private void DesenhaModeloB(Graphics g, Rectangle r, DadosEtiqueta d)
        {
            int esquerda = r.Width * 6 / 10;
            int topo = r.Top;
            if (_logo != null)
            {
                int altura = r.Height / 4;
                int largura = Math.Min(esquerda - 8, _logo.Width * altura / Math.Max(1, _logo.Height));
                g.DrawImage(_logo, r.Left + 4, topo, largura, altura);
                topo += altura + 4;
            }
            using (Font fonte = new Font(FontFamily.GenericSansSerif, 9))
            using (Font fonteValor = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            {
                DesenhaLinhas(g, d.Linhas, fonte, new RectangleF(r.Left + 4, topo, esquerda - 8, r.Bottom - topo));

                int larguraCodigo = r.Width - esquerda - 4;
                int alturaCodigo = d.QRCode ? Math.Min(larguraCodigo, r.Height / 2) : r.Height / 4;
                DesenhaCodigo(g, d, new Rectangle(r.Left + esquerda, r.Top, d.QRCode ? alturaCodigo : larguraCodigo, alturaCodigo));
                if (!string.IsNullOrEmpty(d.CodigoDiginota))
                    g.DrawString(d.CodigoDiginota, fonte, Brushes.Black, new RectangleF(r.Left + esquerda, r.Top + alturaCodigo + 2, larguraCodigo, fonte.GetHeight(g) * 2));
                if (!string.IsNullOrEmpty(d.Valor))
                {
                    SizeF tamanho = g.MeasureString(d.Valor, fonteValor);
                    g.DrawString(d.Valor, fonteValor, Brushes.Black, r.Right - tamanho.Width, r.Bottom - tamanho.Height);
                }
            }
        }

        private static void DesenhaLinhas(Graphics g, List<string> linhas, Font fonte, RectangleF area)
        {
            using (StringFormat formato = new StringFormat { Trimming = StringTrimming.Character, FormatFlags = StringFormatFlags.NoWrap })
            {
                float y = area.Top;
                float altura = fonte.GetHeight(g);
                foreach (string linha in linhas)
                {
                    if (y + altura > area.Bottom)
                        break;
                    g.DrawString(linha, fonte, Brushes.Black, new RectangleF(area.Left, y, area.Width, altura), formato);
                    y += altura;
                }
            }
        }

        /// <summary>
        /// QR Code do texto, ou código de barras CODE128 do texto sem hífens e espaços. Sem texto não
        /// há código.
        /// </summary>
        private static void DesenhaCodigo(Graphics g, DadosEtiqueta d, Rectangle r)
        {
            string texto = d.QRCode ? d.Barcode : (d.Barcode ?? "").Replace("-", "").Replace(" ", "");
            if (string.IsNullOrEmpty(texto) || r.Width <= 0 || r.Height <= 0)
                return;

            Image img;
            if (d.QRCode)
            {
                img = new QRCodeEncoder().Encode(texto);
            }
            else
            {
                using (Barcode b = new Barcode { ImageFormat = System.Drawing.Imaging.ImageFormat.Bmp, Width = 180, Height = 48 })
                    img = b.Encode(TYPE.CODE128, texto, Color.Black, Color.White);
            }
            using (img)
                g.DrawImage(img, r);
        }
    }
}
