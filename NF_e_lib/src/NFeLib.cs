using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace NF_e_lib
{
    /// <summary>Certificados digitais do repositório pessoal do usuário (CurrentUser\My).</summary>
    public class NFeLib
    {
        /// <summary>
        /// O certificado cujo assunto é o texto dado (o Subject guardado na configuração) ou, não
        /// havendo, o primeiro cujo assunto o contém; null se nenhum.
        /// </summary>
        public X509Certificate2 FindCertBySubjectName(string nome)
        {
            if (String.IsNullOrEmpty(nome)) return null;
            X509Certificate2 achado = null;
            foreach (var cert in Certificados())
            {
                if (cert.Subject == nome) return cert;
                if (achado == null && cert.Subject.IndexOf(nome, StringComparison.OrdinalIgnoreCase) >= 0) achado = cert;
            }
            return achado;
        }

        /// <summary>
        /// Mostra os certificados com chave privada para o usuário escolher; null se cancelar. Janela
        /// própria, pois o Mono não implementa X509Certificate2UI.
        /// </summary>
        public X509Certificate2 DisplayCertCollection(IWin32Window owner)
        {
            var certs = Certificados().FindAll(c => c.HasPrivateKey);
            using (var form = new Form { Text = "Certificado Digital", Width = 560, Height = 320, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var lista = new ListBox { Dock = DockStyle.Fill };
                foreach (var c in certs) lista.Items.Add(String.Format("{0}  (válido até {1:dd/MM/yyyy})", c.Subject, c.NotAfter));
                if (certs.Count > 0) lista.SelectedIndex = 0;
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(lista);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                lista.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                return form.ShowDialog(owner) == DialogResult.OK && lista.SelectedIndex >= 0 ? certs[lista.SelectedIndex] : null;
            }
        }

        static List<X509Certificate2> Certificados()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                var lista = new List<X509Certificate2>();
                foreach (var c in store.Certificates) lista.Add(c);
                return lista;
            }
            finally { store.Close(); }
        }
    }
}
