using System;
using System.Diagnostics;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgNouvelleVersionDispo : QRibbonForm
    {
        public frmMsgNouvelleVersionDispo(Form mdiParent)
        {
            InitializeComponent();
            Owner = mdiParent;
            if (Langue.IsAnglais())
            {
                Text = "New version";
                lblMessage.Text = "A new version of RENSATIX is available. Do you want to update now? RENSATIX will close.";
                btnMettreAJour.Text = "Update"; btnPlusTard.Text = "Later";
            }
        }

        // Même lancement que qmiMiseAJour du menu, puis fermeture du programme pour la mise à jour.
        private void btnMettreAJour_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Updater.exe");
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
