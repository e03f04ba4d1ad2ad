/*
 * A PIN entry dialog. The constructor switches the captions to English when Langue.IsAnglais() is
 * true and shows an optional caller message. Confirming looks up the trimmed PIN through the
 * database singleton. A match stores the id and the user, sets DialogResult.OK and closes the
 * dialog. A miss warns the user and clears the box so they can try again. Enter in the box
 * confirms and Escape closes the dialog as a cancel.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Saisie du NIP d'un employé (comptoir) : UsagerSelectionne reste nul si l'usager annule.
    /// </summary>
    public partial class frmSaisirNip : QRibbonForm
    {
        public Usager UsagerSelectionne;
        /// <summary>
        /// Stays 0 unless a PIN matched, so callers should rely on DialogResult.OK rather than on
        /// this value alone.
        /// </summary>
        public int IdUsagerSelectionne;

        public frmSaisirNip(string message = "")
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "PIN";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                lblNip.Text = "Please enter your PIN";
            }
            if (!string.IsNullOrWhiteSpace(message))
                lblMessage.Text = message;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Blank or whitespace input returns without querying and leaves the dialog open.
            if (string.IsNullOrWhiteSpace(txtNip.Text)) return;
            int id = Singleton.GetInstance.GetDatabase.GetUsager.GetIdUsagerParNip(txtNip.Text.Trim());
            // Un id de 0 veut dire qu'aucun usager actif n'a ce NIP.
            if (id == 0)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The PIN entered does not exist" : "Le NIP saisi n'existe pas", "Attention");
                txtNip.ResetText();
                txtNip.Focus();
                return;
            }
            IdUsagerSelectionne = id;
            // A second lookup by id fills the user object after the PIN lookup has produced the
            // id.
            UsagerSelectionne = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(id);
            // Only this path sets OK; Annuler and Escape just call Close, so a modal caller sees a
            // non-OK result and a null user.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtNip_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes null sender and args, which the confirm handler never reads.
            if (e.KeyCode == Keys.Enter)
                qitmConfirmer_MenuItemActivated(null, null);
            else if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
