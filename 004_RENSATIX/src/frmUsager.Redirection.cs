// Gestionnaires d'événements de frmUsager branchés par le Designer : vue équipe de la redirection (jumelle de la vue usager), aide de la visibilité, déplacement.
using System;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        // Le bouton radio de la vue équipe coche son jumeau de la vue usager (même nom sans « Equipe ») ; le gestionnaire du jumeau resynchronise la vue équipe.
        private void CocherJumeau(object sender)
        {
            var rdn = sender as RadioButton;
            if (rdn == null || !rdn.Checked) return;
            if (Controls.Find(rdn.Name.Replace("Equipe", ""), true).FirstOrDefault() is RadioButton jumeau && !jumeau.Checked) jumeau.Checked = true;
        }

        private static void CopierDate(ChoixDate de, ChoixDate a)
        {
            if (a.txtDate.Text != de.txtDate.Text) a.txtDate.Text = de.txtDate.Text;
        }

        private void rdnRedirectionToujoursEquipe_CheckedChanged(object sender, EventArgs e) => CocherJumeau(sender);
        private void rdnRedirectionPeriodeEquipe_CheckedChanged(object sender, EventArgs e) => CocherJumeau(sender);
        private void rdnRedirectionAucuneEquipe_CheckedChanged(object sender, EventArgs e) => CocherJumeau(sender);
        private void dtpRedirectionAu_DateValide(object sender, EventArgs e) => CopierDate(dtpRedirectionAu, dtpRedirectionAuEquipe);
        private void dtpRedirectionDu_DateValide(object sender, EventArgs e) => CopierDate(dtpRedirectionDu, dtpRedirectionDuEquipe);
        private void dtpRedirectionAuEquipe_DateValide(object sender, EventArgs e) => CopierDate(dtpRedirectionAuEquipe, dtpRedirectionAu);
        private void dtpRedirectionDuEquipe_DateValide(object sender, EventArgs e) => CopierDate(dtpRedirectionDuEquipe, dtpRedirectionDu);

        private void txtUsagerRedirectionEquipe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtUsagerRedirection.Text = txtUsagerRedirectionEquipe.Text;
            txtUsagerRedirection_Validating(sender, e);
        }

        private void btnRechercherUsagerRedirectionEquipe_Click(object sender, EventArgs e) => btnRechercherUsagerRedirection_Click(sender, e);

        private void btnInfoSiegeSocial_Click(object sender, EventArgs e)
        {
            if (Langue.IsAnglais()) MessageBox.Show("The user sees only the customers, suppliers, categories and transactions of the headquarters.", "Headquarters", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else MessageBox.Show("L'usager voit seulement les clients, fournisseurs, catégories et transactions du siège social.", "Siège social", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnInfoRegroupement_Click(object sender, EventArgs e)
        {
            if (Langue.IsAnglais()) MessageBox.Show("The user sees only the sales, customers, suppliers and supplier invoices of the user codes of the banner.", "Banner", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else MessageBox.Show("L'usager voit seulement les ventes, clients, fournisseurs et factures fournisseurs des codes d'usager associés au regroupement.", "Regroupement", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // L'infobulle du mot de passe est placée en coordonnées d'écran : elle se cache quand la fenêtre bouge.
        private void frmUsager_Move(object sender, EventArgs e) => passwordToolTip?.Hide(this);
    }
}
