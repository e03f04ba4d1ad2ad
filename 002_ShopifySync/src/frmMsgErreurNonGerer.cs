/*
 * Shows a fixed bilingual unhandled-error notice whose OK button sets DialogResult.OK.
 */
using System.Windows.Forms;

namespace ShopifySync
{
    public partial class frmMsgErreurNonGerer : Form
    {
        public frmMsgErreurNonGerer()
        {
            InitializeComponent();
        }
    }
}
