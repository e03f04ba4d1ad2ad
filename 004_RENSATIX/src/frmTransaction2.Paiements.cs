using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction.Detail;
using Qios.DevSuite.Components;
using static RENSATIX.Entites.CommandePoseur;
using Interfaces;
using Detail = RENSATIX.Entites.Transaction.Detail;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
#if false // déjà déclaré dans frmTransaction2.cs
        private RENSATIX.Entites.Transaction transactionEnCours;
        private RENSATIX.Entites.Transaction.Detail detailEnCours;
        private List<RENSATIX.Entites.Transaction.Detail> lstDetail;
        private List<RENSATIX.Entites.Transaction.Paiement> lstPaiements;
        private List<RENSATIX.Entites.CommandePoseur.Installations> lstCommandePoseur;
        private List<RENSATIX.Entites.Transaction.Detail> lstLignesEnsembleDetail;
        private List<int> lstIdTransactionEnsembleOuvert;

        private TextBox txtTotalAPayer;
        private CustomDataGridView dgvDetail;
        private CustomDataGridView dgvInventaire;
        private CustomDataGridView dgvPaiements;
        private ComboBox cmbModePaiement;
        private TextBox txtMontantPaiement;
        private CustomDataGridView dgvAppelService;
        private CustomDataGridView dgvTransacAssoc;

        private QMenuItem qitmAffLignesNonFact;

        private DataGridViewTextBoxColumn ColFacture;
        private DataGridViewTextBoxColumn ColDatePaiement;
        private DataGridViewTextBoxColumn ColMontant;
        private DataGridViewTextBoxColumn ColEscomptePaiement;
        private DataGridViewTextBoxColumn ColModePaiement;
        private DataGridViewTextBoxColumn ColVendeurPaiement;
        private ComboBox cmbTerminalPaiement;
        private DataGridViewCheckBoxColumn ColCommandeFS;
#endif

        private void qitmCommandePoseur_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A line being entered is reset first so it is not part of the selection.
            if (detailEnCours != null) ReinitialiserNouvelleLigne(string.Empty);

            // Commits a pending checkbox edit so the CommandeFs flag of the current row counts in
            // the FindAll below.
            if (dgvDetail.IsCurrentCellDirty) dgvDetail.EndEdit();

            List<RENSATIX.Entites.Transaction.Detail> lstCommFs = lstDetail.FindAll(d => d.CommandeFs);

            // Marked assembly lines are expanded into their detail lines, and each detail line
            // must pass PeutSelectionne for the FS order column.
            foreach (RENSATIX.Entites.Transaction.Detail dtl in lstCommFs.FindAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.CommandeFs && d.IdTransactionEnsemble.HasValue))
            {
                // Assemblies whose id is in lstIdTransactionEnsembleOuvert are skipped, so their
                // detail lines are never added here.
                if (lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value)) continue;
                lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Detail.TypeDeLigne.detail).ForEach(d =>
                {
                    if (PeutSelectionne(d, ColCommandeFS.Name))
                    {
                        // This adds to lstCommFs while iterating a FindAll copy of it, so the
                        // foreach is not disturbed.
                        lstCommFs.Add(d);
                        // Opens a selection form for each eligible detail line of an unopened
                        // assembly, so the user may be prompted once per line.
                        frmImporterInstallationDetaille frmCoulee = new frmImporterInstallationDetaille(transactionEnCours.IdTransaction, d.IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.commandeFS);
                        frmCoulee.Selectionner();
                        // This return only leaves the lambda for the current detail line. The
                        // remaining lines of the assembly are still processed.
                        if (frmCoulee.LstSelectionner == null || frmCoulee.LstSelectionner.Count == 0) return;

                        foreach (RENSATIX.Entites.Transaction.BonDeTravail bon in frmCoulee.LstSelectionner)
                        {
                            RENSATIX.Entites.Transaction.InstallationDetaille i = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bon.IdDetailInstallation);
                            RENSATIX.Entites.CommandePoseur.Installations inst = new RENSATIX.Entites.CommandePoseur.Installations(bon.IdLigneTransaction, bon.IdDetailInstallation);
                            inst.Code = bon.Produit;
                            inst.Description = bon.Description;
                            inst.Ligne = d.Ligne.ToString();
                            if (lstCommandePoseur == null) lstCommandePoseur = new List<RENSATIX.Entites.CommandePoseur.Installations>();
                            lstCommandePoseur.Add(inst);
                        }
                    }
                });
            }

            // Assembly header lines are dropped once expanded, so only detail and ordinary lines
            // reach the installer order.
            lstCommFs.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble);

            if (lstCommFs.Count > 0)
            {
                frmCommandePoseurInstallation.Importer imp = frmCommandePoseurInstallation.Importer.sansQte;
                if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to import the installations with the quantities?" : "Désirez-vous importer les installations avec les quantités?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    imp = frmCommandePoseurInstallation.Importer.avecQte;
                }

                List<RENSATIX.Entites.CommandePoseur.Installations> lstInstallationDetail = new List<RENSATIX.Entites.CommandePoseur.Installations>();
                foreach (RENSATIX.Entites.Transaction.Detail dtl in lstCommFs)
                {
                    // A line with selected installations contributes those installations.
                    // Otherwise the line itself is sent as one installation with its stock product
                    // code.
                    if (lstCommandePoseur != null && lstCommandePoseur.Count(c => c.IdLigneTransaction == dtl.IdLigneTransaction) > 0)
                        lstInstallationDetail.AddRange(lstCommandePoseur.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction));
                    else
                        lstInstallationDetail.Add(new RENSATIX.Entites.CommandePoseur.Installations(dtl.IdLigneTransaction, null) { Code = dtl.ProduitStock, Description = dtl.Description, Ligne = dtl.Ligne.ToString() });
                }

                RENSATIX.frmCommandePoseur2 frm = new RENSATIX.frmCommandePoseur2(transactionEnCours.IdTransaction, 0, lstInstallationDetail, 0, imp);
                frm.ShowDialog();
            }
            else
            {
                // With no marked lines the installer order form still opens, empty and without
                // quantities.
                RENSATIX.frmCommandePoseur2 frm = new RENSATIX.frmCommandePoseur2(transactionEnCours.IdTransaction, 0, (List<RENSATIX.Entites.CommandePoseur.Installations>)null, 0, frmCommandePoseurInstallation.Importer.sansQte);
                frm.ShowDialog();
            }

            // Reloads the screen because the installer order form may have changed the transaction
            // lines.
            qitmRafraichir_MenuItemActivated(null, null);
        }

        private void qitmAffLignesNonFact_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Toggles the filter before refreshing, since the refresh reads the Checked state.
            qitmAffLignesNonFact.Checked = !qitmAffLignesNonFact.Checked;
            qitmRafraichir_MenuItemActivated(null, null);
        }

        private void btnViderEcran_Click(object sender, EventArgs e)
        {
            // A new default Parametre resets tax and discount options along with the fields.
            ReinitialiserChamp(string.Empty, true, new RENSATIX.Entites.Parametre());
        }

        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Virtual-mode guard: the grid can ask for rows outside lstPaiements while it is being
            // resized or refreshed.
            if (e.RowIndex <= -1 || e.RowIndex >= lstPaiements.Count) return;

            RENSATIX.Entites.Transaction.Paiement pmt = lstPaiements[e.RowIndex];

            switch (dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColFacture":
                    e.Value = pmt.NumeroFacture;
                    break;

                case "ColDatePaiement":
                    e.Value = pmt.Date.ToShortDateString();
                    break;

                case "ColMontant":
                    e.Value = pmt.Montant.ToString("C");
                    break;

                case "ColEscomptePaiement":
                    // A null or zero discount leaves the cell blank instead of showing a zero
                    // amount.
                    if (pmt.Escompte.HasValue && pmt.Escompte.Value != 0) e.Value = pmt.Escompte.Value.ToString("C");
                    break;

                case "ColModePaiement":
                    if (Langue.IsAnglais()) e.Value = pmt.ModePaiementAn;
                    else e.Value = pmt.ModePaiementFr;
                    break;

                case "ColVendeurPaiement":
                    e.Value = pmt.Vendeur;
                    break;
            }
        }


        private void tabControlAdv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvInventaire.ClearSelection();
            dgvTransacAssoc.ClearSelection();
            dgvAppelService.ClearSelection();
            dgvPaiements.ClearSelection();
        }

        private void txtMontantPaiement_Validating(object sender, CancelEventArgs e)
        {
            // Normalises the typed amount to currency format, for example 12,5 becomes 12,50 $
            // under a French-Canadian culture.
            txtMontantPaiement.Text = Methodes.champDecimal(txtMontantPaiement.Text.Trim()).ToString("C");
        }

        private void btnARemettre_Click(object sender, EventArgs e)
        {
            if (transactionEnCours == null) return;

            // The amounts are parsed back from their currency-formatted text boxes.
            RENSATIX.frmPayerAuComptoir frm = new RENSATIX.frmPayerAuComptoir(Methodes.champDecimal(txtTotalAPayer.Text), Methodes.champDecimal(txtMontantPaiement.Text), transactionEnCours.IdRecevable, Convert.ToInt32(cmbTerminalPaiement.SelectedValue));
            frm.ShowDialog();
            // The counter payment form's amount and method overwrite what was entered, even when
            // the dialog is closed without paying.
            txtMontantPaiement.Text = frm.Montant.ToString("C");
            cmbModePaiement.SelectedValue = frm.IdModePaiement;
        }
    }
}
