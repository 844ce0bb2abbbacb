/*
 * Turns compact column specs into SqlCommand objects whose parameters carry a source column and
 * row version, so a SqlDataAdapter can bind DataRow values to them. Comando adds parameters in the
 * order given. Insert and Update derive both their SQL text and their parameter lists from the
 * same spec string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NF_e_lib
{
    /// <summary>
    /// Monta a conexão e os comandos dos table adapters (NFEnvio, Impostos, NFeDestinada) como o gerador de DataSets do
    /// Visual Studio os escreve. Colunas no formato "nome:SqlDbType"; um "*" no fim marca coluna sem verificação de
    /// concorrência no Update (texto longo).
    /// </summary>
    internal static class TableAdapterSql
    {
        internal static SqlConnection Conexao()
        {
            // Returns a new, unopened connection on every call; callers cache the result.
            return new SqlConnection(global::NF_e_lib.Properties.Settings.Default.NFeConnectionString);
        }

        static string Nome(string coluna) { return coluna.Split(':')[0]; }

        static SqlParameter Parametro(string nome, string coluna, DataRowVersion versao)
        {
            // Enum.Parse is case-sensitive, so the type must match a SqlDbType name exactly; for
            // example, "NText*" gives SqlDbType.NText. A spec without ":" throws
            // IndexOutOfRangeException.
            var tipo = (SqlDbType)Enum.Parse(typeof(SqlDbType), coluna.Split(':')[1].TrimEnd('*'));
            return new SqlParameter("@" + nome, tipo, 0, ParameterDirection.Input, 0, 0, Nome(coluna), versao, false, null, "", "", "");
        }

        internal static SqlCommand Comando(SqlConnection conexao, string sql, CommandType tipo, params string[] parametros)
        {
            var cmd = new SqlCommand(sql, conexao) { CommandType = tipo };
            foreach (var p in parametros) cmd.Parameters.Add(Parametro(Nome(p), p, DataRowVersion.Current));
            return cmd;
        }

        internal static SqlCommand Insert(SqlConnection conexao, string tabela, string colunas)
        {
            var c = colunas.Split(',');
            // For table T and "a:Int,b:NText*", this gives "INSERT INTO [dbo].[T] ([a], [b])
            // VALUES (@a, @b)".
            string sql = string.Format("INSERT INTO [dbo].[{0}] ({1}) VALUES ({2})", tabela,
                string.Join(", ", c.Select(x => "[" + Nome(x) + "]")), string.Join(", ", c.Select(x => "@" + Nome(x))));
            return Comando(conexao, sql, CommandType.Text, c);
        }

        /// <summary>Parâmetros: valores novos, @Original_chave, pares @IsNull_/@Original_ das colunas verificadas, @chave.</summary>
        internal static SqlCommand Update(SqlConnection conexao, string tabela, string chave, string colunas)
        {
            var c = colunas.Split(',');
            var verificadas = c.Where(x => !x.EndsWith("*")).ToArray();
            string sql = string.Format("UPDATE [dbo].[{0}] SET {1} WHERE (([{2}] = @Original_{2}){3}); SELECT [{2}], {4} FROM [dbo].[{0}] WHERE ([{2}] = @{2})", tabela,
                string.Join(", ", c.Select(x => "[" + Nome(x) + "] = @" + Nome(x))), chave,
                string.Concat(verificadas.Select(x => string.Format(" AND ((@IsNull_{0} = 1 AND [{0}] IS NULL) OR ([{0}] = @Original_{0}))", Nome(x)))),
                string.Join(", ", c.Select(x => "[" + Nome(x) + "]")));
            var cmd = Comando(conexao, sql, CommandType.Text, c);
            // The key is always typed Int and bound to its original value, so a key edited in the
            // DataRow still finds the stored row.
            cmd.Parameters.Add(Parametro("Original_" + chave, chave + ":Int", DataRowVersion.Original));
            foreach (var x in verificadas)
            {
                // SourceColumnNullMapping makes the adapter set @IsNull_x to 1 when the original
                // value is null and 0 otherwise, so a column that was NULL still matches.
                cmd.Parameters.Add(Parametro("IsNull_" + Nome(x), Nome(x) + ":Int", DataRowVersion.Original)).SourceColumnNullMapping = true;
                cmd.Parameters.Add(Parametro("Original_" + Nome(x), x, DataRowVersion.Original));
            }
            cmd.Parameters.Add(Parametro(chave, chave + ":Int", DataRowVersion.Current));
            return cmd;
        }
    }
}
