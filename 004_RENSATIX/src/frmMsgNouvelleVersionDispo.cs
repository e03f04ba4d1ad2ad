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

        // Même lancement que qmiMiseAJour du menu ; l'appelant ferme ensuite le programme pour la mise à jour, une fois l'avis fermé
        // (Application.Exit dans ce dialogue modal ne terminait, sous Mono, que sa propre boucle).
        private void btnMettreAJour_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Updater.exe");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
