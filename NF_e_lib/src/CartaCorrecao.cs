/*
 * Holds what a correction letter needs: an X509 certificate, an InfoCC payload and a StringBuilder
 * for error text, exposed through LogErros. Nothing here reads or fills them; callers set the
 * properties.
 */
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using NF_e_lib.CartadeCorrecao;

namespace NF_e_lib {
    public class CartaCorrecao {
        private X509Certificate2 _certificate;

        private InfoCC _infoCC;

        #region Classes

        public StringBuilder LogErros
        {
            get { return logErros; }
        }
        #endregion

        #region Properties

        public X509Certificate2 Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        

        public InfoCC InfoCC
        {
            get { return _infoCC; }
            set { _infoCC = value; }
        }

        #endregion

        #region Variáveis internas

        /// <summary>
        /// Created along with the instance, so LogErros is never null.
        /// </summary>
        StringBuilder logErros = new StringBuilder();
        #endregion

        #region Construtores

        public CartaCorrecao() { }
        

        #endregion
    }
}
