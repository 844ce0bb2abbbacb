using System.Windows.Forms;

namespace telrevan
{
    /// <summary>
    /// Shows a long message (validation results) in a read-only multi-line text box.
    /// </summary>
    public partial class frmMsg : Form
    {
        public frmMsg()
        {
            InitializeComponent();
        }
    }
}
