/*
 * Holds the transaction search handlers and the installation-control menu handler for
 * frmTransaction2. Each search button opens frmRechercheTransaction as a modal dialog, turns the
 * selected transaction id into its reference, writes that reference into a text box and then calls
 * that box's validating handler directly. The menu handler first clears any detail line in
 * progress, then checks two conditions in turn and shows a warning in English or French for the
 * first one that holds.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        private void btnRechercherTransaction_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frmRecherche = new frmRechercheTransaction(false, false);
            frmRecherche.ShowDialog();
            // Ids of zero or less leave the reference box unchanged.
            if (frmRecherche.IdTransactionSelectionne > 0)
            {
                txtReference.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frmRecherche.IdTransactionSelectionne, null, null, true).ToString();
                // Setting the Text property in code does not raise Validating, so the box is
                // flagged as modified and the handler is called directly with null arguments.
                txtReference.Modified = true;
                txtReference_Validating(null, null);
            }
        }

        private void btnRechercherTransacAssoc_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frmRecherche = new frmRechercheTransaction(false, false);
            frmRecherche.ShowDialog();
            if (frmRecherche.IdTransactionSelectionne > 0)
            {
                txtReferenceTransacAssoc.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frmRecherche.IdTransactionSelectionne, null, null, true).ToString();
                // Unlike the main reference box, this box is not flagged as modified before its
                // handler runs.
                txtReferenceTransacAssoc_Validating(null, null);
            }
        }

        #region Evenements

        private void qitmControleInstallation_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The detail line in progress is reset before either check runs.
            if (detailEnCours != null) ReinitialiserNouvelleLigne(string.Empty, true);

            // Detailed installations are checked first, so when both conditions hold only this
            // message is shown.
            if (Singleton.GetInstance.GetDatabase.GetInstallationDetaille.UtiliseInstallationDetaille(transactionEnCours.IdTransaction))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Installation management is not possible since you have already detailed your installations";
                else
                    message = "Le contrôle des installations n'est pas possible puisque vous avez déjà détaillé vos installations";
                MessageBox.Show(message, "Attention");
            }
            else if (Singleton.GetInstance.GetDatabase.GetControleInstallation.PoseReguliereGere(transactionEnCours.IdTransaction))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Installation management is not possible since you have already managed your installations from the service provider work order";
                else
                    message = "Le contrôle des installations n'est pas possible puisque vous avez déjà géré vos installations à partir du bon de commande fournisseur de service";
                MessageBox.Show(message, "Attention");
            }
        }

        #endregion
    }
}
