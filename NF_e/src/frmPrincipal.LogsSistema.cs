/*
 * Declares a delegate for log callbacks taking an identification, time and message.
 */
using System;
using System.Windows.Forms;

using NF_e.ServidorNFSe;
using NF_e.Properties;

namespace NF_e
{
    public partial class frmPrincipal : Form
    {

         public delegate void LogsSistema(string identificacao, DateTime data, string mensagem);
    }
}
