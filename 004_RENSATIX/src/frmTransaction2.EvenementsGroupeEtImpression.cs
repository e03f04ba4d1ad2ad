/*
 * Handles the transaction form's actions for grouping lines, printing, clicks in the detail and
 * priority grids, closing, startup and ordering from suppliers. dgvDetail is read by row index
 * against lstDetail, so a grid row number always indexes the matching Detail. Several handlers
 * gather choices into shared form lists (lstBonDeTravail, lstCommandePoseur,
 * lstIdTransactionEnsembleOuvert) for use elsewhere on the form. Most actions that change the
 * database or open a dialog end by calling qitmRafraichir_MenuItemActivated so the grid is
 * reloaded. The ribbon items first discard any new line being typed through
 * ReinitialiserNouvelleLigne, then hand off to the matching menu handler.
 */
using ControlesRensatix;
using DevExpress.ChartRangeControlClient.Native;
using MailKit.Search;
using Microsoft.Identity.Client;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using Syncfusion.Pdf.Security;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using TextBox = System.Windows.Forms.TextBox;

namespace RENSATIX {
    public partial class frmTransaction2 : QRibbonForm {
        /// <summary>
        /// Asks for confirmation, then maps each selected cell's row to the line that owns its
        /// group and deletes that group. Several selected cells on one row send the same line
        /// through the loop again.
        /// </summary>
        private void mnuRetirerDuGroupe_Click(object sender, EventArgs e) {
            string messageRetraitGroupe = Langue.IsAnglais() ? "Would you like to remove the selected lines from their respective groups?" : "Désirez-vous retirer les lignes sélectionnées de leur groupe respectif?";
            if (MessageBox.Show(messageRetraitGroupe, "Attention",
                                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;
            foreach (DataGridViewCell cell in dgvDetail.SelectedCells) {
                // Rows still holding the enum's default type, and group total rows, belong to no
                // removable group and are skipped.
                if (lstDetail[cell.RowIndex].TypeLigne == default(Detail.TypeDeLigne) || lstDetail[cell.RowIndex].TypeLigne == Detail.TypeDeLigne.totalGroupe)
                    continue;
                Detail dtlGroupe;
                // A note row is resolved to the detail row with the same IdLigneTransaction, and
                // an ensemble note to the ensemble row with the same IdTransactionEnsemble; Find
                // returns null when there is no match, and the null checks below then skip the
                // cell.
                if (lstDetail[cell.RowIndex].TypeLigne == Detail.TypeDeLigne.note)
                    dtlGroupe = lstDetail.Find(d => d.IdLigneTransaction == lstDetail[cell.RowIndex].IdLigneTransaction && d.TypeLigne == Detail.TypeDeLigne.detail);
                else if (lstDetail[cell.RowIndex].TypeLigne == Detail.TypeDeLigne.noteensemble)
                    dtlGroupe = lstDetail.Find(d => d.IdTransactionEnsemble == lstDetail[cell.RowIndex].IdTransactionEnsemble && d.TypeLigne == Detail.TypeDeLigne.ensemble);
                else
                    dtlGroupe = lstDetail[cell.RowIndex];
                // A detail line that sits inside an ensemble (IdTransactionEnsemble set) is left
                // alone here; only the ensemble row itself takes the ensemble deletion path.
                if (dtlGroupe != null && dtlGroupe.TypeLigne == Detail.TypeDeLigne.detail && dtlGroupe.IdTransactionEnsemble.HasValue) {

                    continue;
                }
                else if (dtlGroupe != null && dtlGroupe.TypeLigne == Detail.TypeDeLigne.ensemble && dtlGroupe.IdTransactionEnsemble.HasValue) {

                    // An ensemble row with an id goes through the ensemble-specific deletion
                    // rather than DeleteGroupe.
                    dtlGroupe.DeleteGroupeTransactionEnsemble();
                }
                else if (dtlGroupe != null)
                    dtlGroupe.DeleteGroupe();
            }
            // The transaction-wide cleanup and line renumbering run once, after every selected
            // line has been handled, and in this order, before the grid is reloaded from the
            // database.
            Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise(transactionEnCours.IdTransaction);
            Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(transactionEnCours.IdTransaction);
            qitmRafraichir_MenuItemActivated(null, null);
        }
        /// <summary>
        /// Drops any half-entered new line, does nothing when no cell is selected, and otherwise
        /// runs the menu's add-to-group handler with null arguments.
        /// </summary>
        private void qitmAjouterAuGroupe_MenuItemActivated(object sender, QMenuEventArgs e) {
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);
            if (!(dgvDetail.SelectedCells.Count > 0))
                return;
            mnuAjouterAuGroupe_Click(null, null);
        }
        /// <summary>
        /// Same guard sequence as the add item: reset the new line, require a selection, then
        /// delegate to mnuRetirerDuGroupe_Click, which ignores its arguments.
        /// </summary>
        private void qitmRetirerDuGroupe_MenuItemActivated(object sender, QMenuEventArgs e) {
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);
            if (!(dgvDetail.SelectedCells.Count > 0))
                return;
            mnuRetirerDuGroupe_Click(null, null);
        }
        /// <summary>
        /// Printing first saves the header; if that save fails nothing is printed.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e) {
            if (!EnregistrerEnteteTransaction())
                return;
            Comptabilite.Client ClientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);
            // All four conditions must hold to block printing: a direct invoice, the blocking
            // parameter on, a positive amount due, and a client without a charge account. A direct
            // invoice with 25.00 due is blocked for a cash client, but the same invoice prints for
            // a charge-account client or when the total due is 0.
            if ((transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte) &&
                                Singleton.GetInstance.Parametre.BloquerImpressionEnvoiFactureDirecte &&
                                Methodes.champDecimal(txtTotalAPayer.Text) > 0 &&
                                !ClientEnCours.CompteCharge) {
                var MessageFactueDirecte = "Vous ne pouvez pas imprimer cette facture car il y a un solde à payer";
                if (Langue.IsAnglais())
                    MessageFactueDirecte = "You cannot print this invoice because there is a balance to pay";
                MessageBox.Show(MessageFactueDirecte, "Attention");
                return;

            }
            // The invoice chosen in cmbFacture is passed as an int, or 0 when none is selected;
            // the using block disposes the print dialog once it closes.
            using (var v = new frmImpTransaction(transactionEnCours, cmbFacture.SelectedValue != null ? Convert.ToInt32(cmbFacture.SelectedValue) : 0, false, false, null))
                v.ShowDialog();
        }
        private void txtCorpsNote_TextChanged(object sender, System.EventArgs e) {

        }
        /// <summary>
        /// Dispatches on the clicked column's name; the bounds check drops header clicks (row -1)
        /// and any row past the end of lstDetail.
        /// </summary>
        private void dgvDetail_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count) {
                var ligne = lstDetail[e.RowIndex];

                switch (dgvDetail.Columns[e.ColumnIndex].Name) {
                    case nameof(ColProduit):
                        // A product link on a detail line opens the inventory sheet in adjustment
                        // mode when the user holds the Ajustement permission, otherwise read-only;
                        // the stock number stays empty when the line has no stock, and the sheet
                        // opens non-modally under the same MDI parent.
                        if (ligne.TypeLigne == Detail.TypeDeLigne.detail && ligne.IdProduit.HasValue) {
                            var strnoProd = string.Empty;
                            var strNoStock = string.Empty;
                            strnoProd = Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(ligne.IdProduit.Value);
                            if (ligne.IdStock.HasValue)
                                strNoStock = Singleton.GetInstance.GetDatabase.GetStock.GetNumStockParId(
                                    ligne.IdStock.Value).ToString();
                            var f = Auth.Usager.Permissions.Ajustement ? new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true) : new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                            f.ProduitSelectionne = strnoProd;
                            f.StockSelectionne = strNoStock;
                            f.MdiParent = this.MdiParent;
                            f.Show();
                        }
                        else if (ligne.TypeLigne == Detail.TypeDeLigne.ensemble && ligne.IdTransactionEnsemble.HasValue) {
                            // Clicking an ensemble row adds or removes its id from
                            // lstIdTransactionEnsembleOuvert (created on first use) and rebuilds
                            // the grid for that ensemble; a second click reverses the first.
                            // qitmCommander reads the same list.
                            if (lstIdTransactionEnsembleOuvert == null)
                                lstIdTransactionEnsembleOuvert = new List<int>();
                            if (lstIdTransactionEnsembleOuvert.Contains(ligne.IdTransactionEnsemble.Value))
                                lstIdTransactionEnsembleOuvert.Remove(ligne.IdTransactionEnsemble.Value);
                            else
                                lstIdTransactionEnsembleOuvert.Add(ligne.IdTransactionEnsemble.Value);
                            RemplirTblDetail(false, ligne.IdTransactionEnsemble.Value);
                        }
                        break;
                    case nameof(ColQteExpedie):
                        // The shipped-quantity column only opens the installer order dialog for
                        // detail lines with a granted quantity above zero; the dialog is scoped to
                        // this transaction and line.
                        if (ligne.TypeLigne == Detail.TypeDeLigne.detail && ligne.QteOctroye.GetValueOrDefault() > 0 && e.ColumnIndex == ColQteExpedie.Index) {
                            var v = new frmCommandePoseur2(transactionEnCours.IdTransaction, 0, null, 0, frmCommandePoseurInstallation.Importer.sansQte, ligne.IdLigneTransaction);
                            v.ShowDialog();
                        }
                        break;
                    case nameof(ColCommander):
                        // EndEdit commits the checkbox at once, so the bound value changes on the
                        // click instead of when the cell loses focus.
                        dgvDetail.EndEdit();
                        break;
                    case nameof(ColFacturer):
                        // For ensembles the billing tick is committed at once; for a line not yet
                        // billed that comes from unconfirmed truck inventory, no EndEdit is made
                        // and a message tells the user to open and save that line first.
                        if (ligne.TypeLigne == Detail.TypeDeLigne.ensemble) {
                            dgvDetail.EndEdit();
                        }
                        else if (!ligne.Facturer && ligne.InventaireCamionNonConfirme) {
                            var MessageProd = string.Empty;
                            if (Langue.IsAnglais())
                                MessageProd = "This item cannot be billed. You must double-click this item from the truck inventory and validate the information by saving before you can bill.";
                            else
                                MessageProd = "Cette ligne ne peut pas être facturer. Vous devez double-cliquer la ligne provenant de l'inventaire camion et valider les informations en enregistrant avant de facturer.";
                            MessageBox.Show(MessageProd, "Attention");
                        }
                        break;
                    // The measure, transfer and manufacturing columns below commit the click
                    // immediately only on ensemble rows.
                    case nameof(ColMesurer):
                        if (ligne.TypeLigne == Detail.TypeDeLigne.ensemble) {
                            dgvDetail.EndEdit();
                        }
                        break;
                    case nameof(ColTransfert):
                        if (ligne.TypeLigne == Detail.TypeDeLigne.ensemble) {
                            dgvDetail.EndEdit();
                        }
                        break;
                    case nameof(ColFabrication):
                        if (ligne.TypeLigne == Detail.TypeDeLigne.ensemble) {
                            dgvDetail.EndEdit();
                        }
                        break;
                    case nameof(ColLivrer):
                        // The edit is committed first so EditedFormattedValue reflects the box's
                        // new state. When it is now ticked and the line uses detailed
                        // installation, work orders are picked, automatically if the dialog allows
                        // it, otherwise by the user.
                        dgvDetail.EndEdit();
                        if ((bool)dgvDetail.Rows[e.RowIndex].Cells[ColLivrer.Name].EditedFormattedValue &&
                            Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(lstDetail[e.RowIndex].IdLigneTransaction)) {
                            var f = new frmImporterInstallationDetaille(transactionEnCours.IdTransaction,
                                lstDetail[e.RowIndex].IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.livraison);
                            if (f.ImporterAutomatiquement)
                                f.Selectionner();
                            else
                                f.ShowDialog();
                            // Picking nothing undoes the tick: Livrer is cleared, the delivery
                            // title recomputed and the grid repainted, and break leaves the switch
                            // without touching lstBonDeTravail.
                            if (f.LstSelectionner == null || f.LstSelectionner.Count == 0) {

                                lstDetail[e.RowIndex].Livrer = false;
                                ChangerTitreSurSelectionLivraison();
                                dgvDetail.Refresh();
                                break;
                            }

                            // The first selection is used as the list itself; later selections are
                            // appended to it.
                            if (lstBonDeTravail == null)
                                lstBonDeTravail = f.LstSelectionner;

                            else
                                lstBonDeTravail.AddRange(f.LstSelectionner);

                        }
                        else if (!(bool)dgvDetail.Rows[e.RowIndex].Cells[ColLivrer.Name].EditedFormattedValue &&
                            Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(lstDetail[e.RowIndex].IdLigneTransaction) &&
                            lstBonDeTravail != null) {
                            // Unticking delivery on a detailed-installation line removes every
                            // pending work order collected for that line.
                            lstBonDeTravail.RemoveAll(d => d.IdLigneTransaction == lstDetail[e.RowIndex].IdLigneTransaction);
                        }
                        break;
                    // Same flow as delivery, but the picked work orders become installation
                    // entries gathered in lstCommandePoseur.
                    case nameof(ColCommandeFS):
                        dgvDetail.EndEdit();
                        //Ajout commande fs 

                        if ((bool)dgvDetail.Rows[e.RowIndex].Cells[ColCommandeFS.Name].EditedFormattedValue &&
                            Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(lstDetail[e.RowIndex].IdLigneTransaction)) {
                            var f = new frmImporterInstallationDetaille(transactionEnCours.IdTransaction,
                                lstDetail[e.RowIndex].IdLigneTransaction, null, frmImporterInstallationDetaille.AppelePar.commandeFS);
                            if (f.ImporterAutomatiquement)
                                f.Selectionner();
                            else
                                f.ShowDialog();
                            // With no work order picked, CommandeFs is cleared so the tick does
                            // not stay on without entries behind it.
                            if (f.LstSelectionner == null || f.LstSelectionner.Count == 0) {

                                lstDetail[e.RowIndex].CommandeFs = false;
                                dgvDetail.Refresh();
                            }
                            else {
                                foreach (Entites.Transaction.BonDeTravail bont in f.LstSelectionner) {

                                    Entites.Transaction.InstallationDetaille inst = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bont.IdDetailInstallation);
                                    Entites.CommandePoseur.Installations insc = new Entites.CommandePoseur.Installations(bont.IdLigneTransaction, (int?)bont.IdDetailInstallation);
                                    insc.Code = bont.Produit;
                                    insc.Description = bont.Description;
                                    // The line number comes from the clicked row, so every entry
                                    // created in this pass carries that row's number.
                                    insc.Ligne = ligne.Ligne.ToString();
                                    if (lstCommandePoseur == null)
                                        lstCommandePoseur = new List<Entites.CommandePoseur.Installations>();
                                    lstCommandePoseur.Add(insc);

                                }
                            }

                        }
                        else if (!(bool)dgvDetail.Rows[e.RowIndex].Cells[ColCommandeFS.Name].EditedFormattedValue &&
                            Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(lstDetail[e.RowIndex].IdLigneTransaction) &&
                            lstCommandePoseur != null) {
                            // Unticking removes all entries collected for the line whose box was
                            // cleared.
                            lstCommandePoseur.RemoveAll(d => d.IdLigneTransaction == lstDetail[e.RowIndex].IdLigneTransaction);
                        }
                        break;


                }
            }

        }
        /// <summary>
        /// If changes are pending, answering Yes saves the header and a failed save cancels the
        /// close so nothing is lost; answering No closes without saving.
        /// </summary>
        private void frmTransaction2_FormClosing(object sender, FormClosingEventArgs e) {//Enregistrement de la transaction lorsqu'on ferme la fenêtre

            if (isModify) {
                var OuipasProduit = "Certaines modifications ont été apportées à la transaction en cours. Désirez-vous enregistrer?";
                if (Langue.IsAnglais())
                    OuipasProduit = "Some changes have been made to the current transaction. Would you like to save?";
                if (MessageBox.Show(OuipasProduit, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) {
                    if (!EnregistrerEnteteTransaction())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Loads the transaction passed to the constructor, then looks for another open transaction
        /// form with the same trimmed reference; if one exists this form closes, the other is
        /// focused, and the rest of startup is skipped.
        /// </summary>
        private void frmTransaction2_Shown(object sender, EventArgs e) {
            this.Cursor = Cursors.AppStarting;
            if (idTransactionConstructeur > 0) {
                this.Refresh();
                Chargement(idTransactionConstructeur); //Chargement de la transaction sélectionné

                foreach (var frm in System.Windows.Forms.Application.OpenForms) { //Vérification pour pas avoir la même transaction ouverte en 2
                    if (frm.GetType() == typeof(frmTransaction2))
                        if (frm != this && ((frmTransaction2)frm).txtReference.Text.Trim() == txtReference.Text.Trim()) {
                            var messageOuvert = string.Empty;
                            if (Langue.IsAnglais())
                                messageOuvert = "This transaction is already open";
                            else
                                messageOuvert = "Cette transaction est déjà ouverte";
                            this.Cursor = Cursors.Default;
                            MessageBox.Show(messageOuvert, "Attention");
                            Close();
                            ((frmTransaction2)frm).Focus();
                            return;
                        }

                }
            }
            // To preselect a line, its index in lstDetail is checked against the grid's row count,
            // its visible cells are selected and the grid scrolls so that row is at the top.
            dgvDetail.ClearSelection();
            if (IdLigneTransactionSelectionne > 0) {
                Detail ligneTrans = lstDetail.Find(d => d.IdLigneTransaction == IdLigneTransactionSelectionne);
                if (ligneTrans != null) {
                    var index = lstDetail.IndexOf(ligneTrans);
                    if (index >= 0 && index < dgvDetail.RowCount && dgvDetail.RowCount > 0) {
                        foreach (DataGridViewCell c in dgvDetail.Rows[index].Cells) {
                            if (!c.Visible)
                                continue;
                            c.Selected = true;
                        }
                        dgvDetail.FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
            // For an online order the user must choose a client; cancelling the search returns
            // early, so the reset of the tab, isModify and demarrage below is skipped.
            if (CommandeEnLigne != null) {
                btnViderEcran.Enabled = false;
                frmRechercheClient f = new frmRechercheClient(CommandeEnLigne);
                f.ShowDialog();
                if (f.ClientSelectionne == null) {
                    this.Cursor = Cursors.Default;
                    return;
                }
                // The order's contact email replaces the client's stored email and is saved, then
                // the client number is marked Modified before the validating handler is called
                // directly, as a user edit would be.
                f.ClientSelectionne.Courriel = CommandeEnLigne.ShopifyOrder.contact_email;
                f.ClientSelectionne.UpdateCourriel();
                txtClient.Text = f.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
                // The default online sale type is applied only when it is set and above zero.
                if (Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.HasValue &&
                    Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.Value > 0)
                    cmbTypeVente.SelectedValue = Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.Value;
                dtpDateTransac.Date = CommandeEnLigne.Date;
            }

            // These resets come after all loading steps, so changes made while filling the form do
            // not count as user modifications.
            tabControlAdv1.SelectedTab = tabEntete;
            qitmEnregistrer.Enabled = false;
            isModify = false;
            demarrage = false;
            // A new transaction that already has both a client and a seller can be saved right
            // away.
            if (transactionEnCours == null && !string.IsNullOrWhiteSpace(txtClient.Text) &&
                !string.IsNullOrWhiteSpace(txtVendeur.Text))
                qitmEnregistrer.Enabled = true;

            if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                txtProduit.Focus();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Any change to the quantity text puts back the default background, clearing a colour set
        /// elsewhere.
        /// </summary>
        private void txtQte_TextChanged(object sender, EventArgs e) {
            txtQte.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Swaps the inventory panel for the priority panel and clears the priority grid's
        /// selection.
        /// </summary>
        private void btnAffPriorite_Click(object sender, EventArgs e) {
            this.pnlInventaire.Visible = false;
            this.pnlPriorite.Visible = true;
            this.dgvPriorite.ClearSelection();

        }

        private void btnAffInventaire_Click(object sender, EventArgs e) {
            this.pnlPriorite.Visible = false;
            this.pnlInventaire.Visible = true;
        }

        /// <summary>
        /// Supplies virtual-mode cell values from lstPriorite by row index. A DateRequise of
        /// 0001-01-01 (the DateTime default) leaves the date blank, the quantity cell is the
        /// formatted quantity, a space and the unit, and the order and transfer cells fill only
        /// when the reservation is on that source.
        /// </summary>
        private void dgvPriorite_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            if (e.RowIndex > -1 && e.RowIndex < lstPriorite.Count) {
                Priorite ligne = lstPriorite[e.RowIndex];

                switch (dgvPriorite.Columns[e.ColumnIndex].Name) {
                    case "ColOrdrePriorite":
                        e.Value = ligne.Ordre;
                        break;

                    case "ColDatePriorite":
                        if (ligne.DateRequise.Date != new DateTime(1, 1, 1).Date)
                            e.Value = ligne.DateRequise.ToShortDateString();
                        break;

                    case "ColVendeurPriorite":
                        e.Value = ligne.Vendeur;
                        break;

                    case "ColReferencePriorite":
                        e.Value = ligne.Reference;
                        break;

                    case "ColLignePriorite":
                        e.Value = ligne.Ligne;
                        break;

                    case "ColQtePriorite":
                        e.Value = $"{Methodes.DecimalToString(ligne.Quantite)} {ligne.UM}";
                        break;

                    case "ColSituationPriorite":
                        e.Value = ligne.ReserveSurToString();
                        break;

                    case "ColSuccursalePriorite":
                        e.Value = ligne.Succursale;
                        break;

                    case "ColCommandePriorite":
                        if (ligne.QteReserveSur == Priorite.ReserveSur.commande)
                            e.Value = ligne.Commande;
                        break;

                    case "ColTransfertPriorite":
                        if (ligne.QteReserveSur == Priorite.ReserveSur.transfert)
                            e.Value = ligne.Transfert;
                        break;
                }
            }
        }

        /// <summary>
        /// Commits a pending checkbox edit so the Commander flags just ticked are included in the
        /// selection below.
        /// </summary>
        private void qitmCommander_MenuItemActivated(object sender, QMenuEventArgs e) {
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);
            if (dgvDetail.IsCurrentCellDirty)
                dgvDetail.EndEdit();


            List<Detail> lstDetailCommander = new List<Detail>();
            // Non-ensemble lines ticked for ordering are kept only when PeutSelectionne accepts
            // them for the Commander column.
            foreach (Detail dtl in lstDetail.FindAll(d => d.Commander == true && d.TypeLigne != Detail.TypeDeLigne.ensemble)) {
                if (PeutSelectionne(dtl, ColCommander.Name))
                {
                    lstDetailCommander.Add(dtl);

                }
            }

            // A ticked ensemble in the open list is skipped; one that is not in it contributes its
            // detail lines from lstLignesEnsembleDetail, each checked with PeutSelectionne.
            foreach (Detail dtl in lstDetail.FindAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.Commander == true && d.IdTransactionEnsemble.HasValue)) {
                if (lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                    continue;
                foreach (Detail dtlEnsemble in lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Detail.TypeDeLigne.detail))
                {
                    if (PeutSelectionne(dtlEnsemble, ColCommander.Name))
                    {
                        lstDetailCommander.Add(dtlEnsemble);

                    }
                }

            }

            // Ensemble rows are removed so only detail lines are sent to the order dialog.
            lstDetailCommander.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble);

            // With at least one line, the send-to-order dialog opens for those lines; with none,
            // the list of orders already placed for the transaction opens instead. Either way the
            // grid is reloaded afterwards.
            if (lstDetailCommander.Count > 0) {
                var commandeAuxFournisseur = new frmEnvoyerAuCommande(lstDetailCommander, transactionEnCours.IdTransaction);
                commandeAuxFournisseur.ShowDialog();
            }
            else {
                frmListeCommandePourBv commandeAuxFournisseurListe = new frmListeCommandePourBv(transactionEnCours.IdTransaction);
                commandeAuxFournisseurListe.ShowDialog();
            }

            qitmRafraichir_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Clicking the status cell opens a dialog that depends on the line's statuses, and the
        /// grid is reloaded afterwards.
        /// </summary>
        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1 && e.RowIndex < lstDetail.Count) {
                switch (dgvDetail.Columns[e.ColumnIndex].Name) {

                    case nameof(ColStatut):
                        // Nothing opens when the status list is null, or when the line has a
                        // waiting, stock, order or out-of-stock style status while nothing has
                        // shipped and IdPJ is not positive. A line in enCommande with no shipped
                        // quantity and IdPJ 0 stops here; the same line with 3 shipped continues.
                        if (lstDetail[e.RowIndex].StatutEnCours == null ||
                            (lstDetail[e.RowIndex].StatutEnCours.Count(s =>
                                s == Detail.Statut.enAttente ||
                                s == Detail.Statut.enInventaire ||
                                s == Detail.Statut.enCommande ||
                                s == Detail.Statut.pEnInventaire ||
                                s == Detail.Statut.pEnCommande ||
                                s == Detail.Statut.enRupture ||
                                s == Detail.Statut.aucuneIncidenceEnInventaire) >= 1 &&
                              (!lstDetail[e.RowIndex].QteExpedie.HasValue ||
                               lstDetail[e.RowIndex].QteExpedie.Value <= 0) &&
                               lstDetail[e.RowIndex].IdPJ <= 0))
                            return;
                        // Ensemble rows never open a status dialog, and neither do returned lines
                        // with a negative sold quantity and no price.
                        if (lstDetail[e.RowIndex].TypeLigne == Detail.TypeDeLigne.ensemble) return;
                        //si facture directe erreur reservation ulterieure
                        if (lstDetail[e.RowIndex].StatutEnCours != null && lstDetail[e.RowIndex].QteVendue.HasValue &&
                            lstDetail[e.RowIndex].QteVendue.Value < 0 && !lstDetail[e.RowIndex].Prix.HasValue &&
                            lstDetail[e.RowIndex].StatutEnCours.Count(s => s == Detail.Statut.retourne) > 0) return;
                        // Lines whose installation is handled by a control open nothing; detailed
                        // installation takes priority over a later reservation, and any other line
                        // gets the general detail-information form.
                        if (lstDetail[e.RowIndex].StatutEnCours.Count(d => d == Detail.Statut.insGereParControle) > 0)
                            return;
                        //ouvre la fenetre pour la saisie des installations 
                        if (lstDetail[e.RowIndex].StatutEnCours.Count(d => d == Detail.Statut.installationDetaille) > 0) {
                            var f = new frmInstallationDetaille(transactionEnCours, lstDetail[e.RowIndex].IdLigneTransaction,
                                lstDetail[e.RowIndex].Description,
                                Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(
                                    lstDetail[e.RowIndex].IdLigneTransaction, false));
                            f.ShowDialog();
                            qitmRafraichir_MenuItemActivated(null, null);
                            break;
                        }

                        if (lstDetail[e.RowIndex].StatutEnCours.Count(d => d == Detail.Statut.reserveUlterieure) > 0) {
                            frmRappelTransaction v = new frmRappelTransaction(transactionEnCours.IdTransaction, lstDetail[e.RowIndex]);
                            v.ShowDialog();
                            qitmRafraichir_MenuItemActivated(null, null);
                            break;

                        }

                        frmInfoDetailTransaction f2 = new frmInfoDetailTransaction(lstDetail[e.RowIndex], transactionEnCours, lstLignesEnsembleDetail, this);

                        f2.ShowDialog();
                        qitmRafraichir_MenuItemActivated(null, null);
                        break;
                }
            }
        }
        /// <summary>
        /// Clears the form, passing a new Parametre object to the reset.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e) {
            ReinitialiserChamp(string.Empty, true, new RENSATIX.Entites.Parametre());
        }
    }
}
