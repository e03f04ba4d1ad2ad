using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgUsagerDeconnecte : QRibbonForm
    {
        // La connexion de l'usager a été retirée de la licence : le programme repart à l'authentification.
        public frmMsgUsagerDeconnecte(Form mdiParent)
        {
            InitializeComponent();
            Owner = mdiParent;
            if (Langue.IsAnglais())
            {
                Text = "Disconnected";
                lblMessage.Text = "Your connection has been closed. RENSATIX will restart and you will have to log in again.";
            }
            FormClosed += (s, e) => Application.Restart();
        }
    }
}
