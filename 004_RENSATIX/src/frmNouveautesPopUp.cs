using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Avis des nouveautés à l'ouverture : ouvre la liste des nouveautés, ou ne plus afficher l'avis.
    public partial class frmNouveautesPopUp : QRibbonForm
    {
        public frmNouveautesPopUp()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "What's new"; lblMessage.Text = "A new version of RENSATIX has been installed. Discover what's new.";
                btnVoir.Text = "See what's new"; btnFermer.Text = "Close"; chkNePlusAfficher.Text = "Do not show again";
            }
        }

        private void btnVoir_Click(object sender, EventArgs e)
        {
            Fermer();
            new frmNouveautes { MdiParent = Owner?.IsMdiContainer == true ? Owner : null }.Show();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Fermer();

        private void Fermer()
        {
            if (chkNePlusAfficher.Checked) Entites.Singleton.GetInstance.GetDatabase.GetUsager.UpdateMsgNouveautesNePlusAfficher(false);
            Close();
        }
    }
}
