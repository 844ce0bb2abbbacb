using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {
        private Dictionary<string, int> _pecasDesmanche;

        /// <summary>
        /// Código da peça de desmanche na tabela PecasDesmanche.txt que acompanha o programa, para o
        /// tipo de veículo (1 automóvel, 2 motocicleta, 3 caminhão, 4 ônibus), procurado pelo nome
        /// do produto (uma peça por linha: "tipo;código;nome";
        /// maiúsculas, acentos e espaços repetidos não contam). Produto que não está na tabela dá 0.
        /// </summary>
        private int verificaCodPecaDesmanche(int veiculoTipoDesmancheId, int produtoId, string nome)
        {
            if (_pecasDesmanche == null)
            {
                _pecasDesmanche = new Dictionary<string, int>();
                string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PecasDesmanche.txt");
                if (File.Exists(arquivo))
                {
                    foreach (string linha in File.ReadAllLines(arquivo, Encoding.UTF8))
                    {
                        string[] campos = linha.Split(';');
                        int tipo, codigo;
                        if (campos.Length >= 3 && int.TryParse(campos[0], out tipo) && int.TryParse(campos[1], out codigo))
                            _pecasDesmanche[chavePecaDesmanche(tipo, campos[2])] = codigo;
                    }
                }
                else
                {
                    addLogErros("LEGADO DESMANCHE", DateTime.Now, string.Format("Tabela de peças de desmanche não encontrada: {0}", arquivo));
                }
            }

            int cod;
            return _pecasDesmanche.TryGetValue(chavePecaDesmanche(veiculoTipoDesmancheId, nome), out cod) ? cod : 0;
        }

        private static string chavePecaDesmanche(int tipo, string nome)
        {
            string texto = (nome ?? "").Normalize(NormalizationForm.FormD);
            texto = new string(texto.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return tipo + ";" + string.Join(" ", texto.ToUpperInvariant().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
