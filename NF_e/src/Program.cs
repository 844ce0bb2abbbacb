/*
 * Starts the Windows Forms application, with frmPrincipal as main window.
 */
using System;
using System.Windows.Forms;

namespace NF_e
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must precede creating any window.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPrincipal());
        }
    }
}
