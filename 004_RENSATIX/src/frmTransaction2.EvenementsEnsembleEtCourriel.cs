/*
 * Event handlers of the transaction ribbon form cover several jobs: crediting a line as a
 * merchandise return, reloading the detail grid when the form regains focus, bolding the matching
 * priority row, e-mailing the transaction, showing inventory for the selected line, opening the
 * quotation grid tool, adding to or reducing quantities inside a product set (ensemble), and
 * showing referral help. Most handlers find their line by reading the selected grid row index into
 * lstDetail, so grid rows and lstDetail must stay in the same order. They share the form state
 * transactionEnCours, typeEnCours, lstDetail and the demarrage and AfficherTblDetailEnCours flags.
 * After a database change, handlers call ReinitialiserNouvelleLigne and then RemplirTblDetail,
 * which rebuilds the grid, and some then reselect the row they worked on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Comptabilite;
using System.Data.SqlClient;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Runs only when exactly one cell is selected. The row's detail line goes to
        /// Methodes.RetourDeMarchandise, which receives modeRetour and idTransacRetour by ref, so
        /// the form's own return-mode fields carry whatever that call sets. The grid is then
        /// refilled so that lines it created or changed appear.
        /// </summary>
        private void mnuCrediterInstallation_Click(object sender, EventArgs e)
        {
            // Count > 0 together with Count <= 1 means exactly one selected cell. A selection of
            // several cells does nothing.
            if (dgvDetail.SelectedCells.Count > 0 && dgvDetail.SelectedCells.Count <= 1)
            {
                this.Cursor = Cursors.AppStarting;
                Entites.Transaction.Detail ligneDetail = lstDetail[dgvDetail.SelectedCells[0].RowIndex];
                Methodes.RetourDeMarchandise(ligneDetail, transactionEnCours, null, this, ref modeRetour, ref idTransacRetour);
                // Reloads the grid after the return so that lstDetail and the rows match the
                // database again.
                RemplirTblDetail(true, 0, false);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the detail grid each time the form is entered, such as when the user returns
        /// from another window. It is skipped while the form is still starting (demarrage) and when
        /// no transaction is loaded, because RemplirTblDetail2 needs a current transaction.
        /// </summary>
        private void frmTransaction2_Enter(object sender, EventArgs e)
        {
            if (demarrage || transactionEnCours == null) return;
            this.Cursor = Cursors.AppStarting;
            // Refresh paints the busy cursor before the blocking database load begins.
            this.Refresh();

            // A single connection is opened here and shared by Parametre and RemplirTblDetail2
            // through the same command. It is closed and disposed only after the grid has been
            // filled.
            Connexion ctx = new Connexion(true);
            ctx.MySqlCommande.Connection.Open();

            Parametre param = new Parametre(ctx.MySqlCommande);
            RemplirTblDetail2(ctx.MySqlCommande, param, true);

            ctx.MySqlCommande.Connection.Close();
            ctx.Dispose();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Bolds the priority grid row that belongs to the detail line now selected in dgvDetail.
        /// It returns at once for the header row (-1), for row indexes past the end of lstPriorite,
        /// and when the detail grid has no current cell.
        /// </summary>
        private void dgvPriorite_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstPriorite.Count || dgvDetail.CurrentCell == null) return;

            if (lstPriorite[e.RowIndex].Reference == transactionEnCours.Reference && lstPriorite[e.RowIndex].Ligne == lstDetail[dgvDetail.CurrentCell.RowIndex].Ligne)
                e.CellStyle.Font = fontBold;
        }

        /// <summary>
        /// The header is saved first, and a failed save cancels the e-mail. This way the printed or
        /// sent document reflects the current header values.
        /// </summary>
        private void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!EnregistrerEnteteTransaction()) return;
            Comptabilite.Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

            // Sending is blocked only when four conditions all hold: the transaction is a direct
            // invoice, the block parameter is on, the total to pay read from txtTotalAPayer is
            // above zero, and the client has no charge account. For example, a total of 12.50 for
            // a client without CompteCharge shows the warning and opens no dialog, while a total
            // of 0 goes on to the print dialog.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte && Singleton.GetInstance.Parametre.BloquerImpressionEnvoiFactureDirecte && Methodes.champDecimal(txtTotalAPayer.Text)>0 && clt.CompteCharge == false)
            {
                string msgSolde = "Vous ne pouvez pas envoyer cette facture par courriel car il y a un solde à payer";
                if (Langue.IsAnglais()) msgSolde = "You cannot send this invoice by e-mail because there is a balance to pay";
                MessageBox.Show(msgSolde, "Attention");
            }
            else
            {
                // The invoice id comes from cmbFacture, or 0 when nothing is selected. The dialog
                // is modal, so the order-confirmation question below appears only after it closes.
                frmImpTransaction frm = new frmImpTransaction(transactionEnCours, cmbFacture.SelectedValue != null ? Convert.ToInt32(cmbFacture.SelectedValue) : 0, false, true, null);
                frm.ShowDialog();

                // Confirmation de la commande
                if (transactionEnCours != null && ((Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleCatalogueDistribueActif) && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente))
                {
                    // The prompt appears only for a sales order (bonDeVente) when the distributor
                    // module or the distributed catalog module is active. Answering No leaves the
                    // status unchanged.
                    string msg = "Désirez-vous changer le statut de cette transaction à « commande confirmée »?";
                    if (Langue.IsAnglais()) msg = "Do you want to change the status of this transaction to \" order confirmed \"?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    // The in-memory flag is set, then written to the database. The menu check mark
                    // is updated last so that it shows the saved state.
                    transactionEnCours.CommandeConfirme = true;
                    transactionEnCours.UpdateCommandeConfirme(true);

                    qitmConfirmerCommande.Checked = true;
                }
            }
        }

        /// <summary>
        /// Shows inventory for the selected detail line. It is skipped during startup and while the
        /// grid is being filled (AfficherTblDetailEnCours), because filling the grid raises this
        /// event for each selection change. It is also skipped when no cell is current or the
        /// current cell is not selected.
        /// </summary>
        private void dgvDetail_SelectionChanged(object sender, EventArgs e)
        {
            if (demarrage || AfficherTblDetailEnCours || dgvDetail.CurrentCell == null || !dgvDetail.CurrentCell.Selected) return;
            // The inventory tab is reset before the line type is checked, so selecting a
            // non-product line leaves the tab empty instead of showing the previous product.
            ReinitialiserTabInventaire();

            Transaction.Detail dtl = lstDetail[dgvDetail.CurrentCell.RowIndex];
            // Only detail lines that carry a product go further. Set headers, text lines and lines
            // with no product stop here, and the selected tab does not change.
            if (dtl.TypeLigne != Transaction.Detail.TypeDeLigne.detail || !dtl.IdProduit.HasValue) return;

            // The using block disposes the connection after the product, the optional stock and
            // the inventory tab have all been read through the same command.
            using (Connexion ctx = new Connexion(true))
            {
                ctx.MySqlCommande.Connection.Open();

                Produit pdt = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(ctx.MySqlCommande, (int)dtl.IdProduit);
                Stock stk = null;
                // A stock is loaded only when the line points to one. Otherwise
                // ChargerTabInventaire2 receives null for the stock.
                if (dtl.IdStock.HasValue)
                    stk = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(ctx.MySqlCommande, (int)dtl.IdStock);

                ChargerTabInventaire2(ctx.MySqlCommande, pdt, stk);
            }

            // The tab is switched only after it has been loaded, so the user never sees it half
            // filled.
            tabControlAdv1.SelectedTab = tabInventaire;
        }

        /// <summary>
        /// Opens the quotation grid tool for the current transaction and then rebuilds the form's
        /// view of the lines.
        /// </summary>
        private void qitmGenererSoumission_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (transactionEnCours == null) return;

            //enregistrement des info du detail se fait via la grille de mofication dans la form frmGenererSoumission
            lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransacPourAffichageOutilConception(transactionEnCours.IdTransaction).FindAll(t => t.TypeLigne == Transaction.Detail.TypeDeLigne.detail || t.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble);
            frmGenererSoumission frm = new frmGenererSoumission(transactionEnCours.IdTransaction, lstDetail);
            frm.ShowDialog();

            // The entry line is reset and the grid refilled, which rebuilds lstDetail to match the
            // rows again.
            ReinitialiserNouvelleLigne(string.Empty);
            RemplirTblDetail(true, 0, false);

            // The menu title depends on whether a grid has already been generated for this
            // transaction: "open" when one exists, "design" otherwise, in French or English.
            if (Singleton.GetInstance.GetDatabase.GetFacturation.OutilConceptionEstGenere(transactionEnCours.IdTransaction))
            {
                qitmGenererSoum.Title = "Ouvrir la grille de soumission";
                if (Langue.IsAnglais()) qitmGenererSoum.Title = "Open the quotation grid design tool";
            }
            else
            {
                qitmGenererSoum.Title = "Concevoir la grille de soumission";
                if (Langue.IsAnglais())  qitmGenererSoum.Title = "Quotation grid design tool";
            }
        }

        /// <summary>
        /// Works on exactly one selected line that belongs to a set. A detail line gets a new line
        /// with extra quantity, inserted beside it in the same set. A set header line instead puts
        /// the form into an "add to this set" mode.
        /// </summary>
        private void mnuAjouterDansEnsemble_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedCells.Count == 1)
            {
                int idxRow = dgvDetail.SelectedCells[0].RowIndex;
                Transaction.Detail dtl = lstDetail[idxRow];

                // Lines outside any set have no IdTransactionEnsemble, so the menu does nothing
                // for them.
                if (dtl.IdTransactionEnsemble == null) return;
                // Clears the entry fields before reuse, so that values from an earlier entry
                // cannot leak into the new line.
                btnReinitialiserLigneDetail_Click(null, null);

                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                {
                    // The branch combo is set to the branch of an existing reservation on the
                    // source line, or to the transaction's branch when there is none. Later
                    // validation and saving read this combo.
                    Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtl.IdLigneTransaction);
                    if (reserve != null)
                        cmbSuccursaleSelectionnee.SelectedValue = reserve.IdSuccursale;
                    else cmbSuccursaleSelectionnee.SelectedValue = transactionEnCours.IdSuccursale;

                    Produit pdt = null; 
                    Stock stk = null; Categories ctg = null;
                    string msg = "Veuillez saisir la quantité à ajouter";
                    if (Langue.IsAnglais()) msg = "Please enter the quantity to add";

                    // Product, stock and category are each optional. When the line has no stock,
                    // the product's last stock is used so the quantity dialog and the adjustment
                    // have a stock to work with.
                    if (dtl.IdProduit != null) pdt = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtl.IdProduit);
                    if (dtl.IdStock != null) stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dtl.IdStock);
                    if (pdt != null)
                    {
                        ctg = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(pdt.categorie);
                        if (stk == null) stk = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(pdt.id);
                    }

                    frmChoixBoiteQuantite frm = new frmChoixBoiteQuantite(msg, pdt, stk, ctg, 0);
                    frm.ShowDialog();
                    // Cancelling the dialog or entering 0 ends the action with nothing changed.
                    if (frm.Cancel || frm.QteSaisie == 0) return;
                    Decimal quantiteSaisie = frm.QteSaisie;

                    // For a generated-stock category, on a line without its own stock and outside
                    // a quote, the lot flag on the fallback stock object is cleared before the
                    // quantity is adjusted.
                    if (ctg != null && ctg.ModeDeReservation == Categories.ModeReservation.genereStock && dtl.IdStock == null && stk != null && typeEnCours != Transaction.TypeDeTransaction.soumission) stk.SeVendEnLot = false;
                    // AjusterQuantite may change quantiteSaisie through ref. The adjusted value is
                    // the one that is validated and saved.
                    if (pdt != null) Methodes.AjusterQuantite(pdt, stk, ctg, ref quantiteSaisie);
                    // If the quantity fails validation, only the entry line is reset and nothing
                    // is written.
                    if (!ValiderQtePourAjout(quantiteSaisie, pdt, stk, ctg))
                    {
                        ReinitialiserNouvelleLigne(string.Empty);
                    }
                    else
                    {
                        int noGrpSousTotalProduit = 0;
                        decimal? achat = null;

                        // This check also fills noGrpSousTotalProduit and achat through ref. Both
                        // are passed on to AjouterLigneDetailDansEnsemble.
                        if (!ValiderEnregistrementLigneDetail(ctg, ref noGrpSousTotalProduit, ref achat))
                        {
                            ReinitialiserNouvelleLigne(string.Empty);
                        }
                        else
                        {
                            // The new line keeps the source line number (Ligne) and the set id, so
                            // it is grouped with the original. It gets id 0 and copies the
                            // product, stock, cost and descriptive fields.
                            Transaction.Detail newDetail = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, dtl.Ligne);
                            newDetail.IdProduit = dtl.IdProduit;
                            newDetail.IdStock = dtl.IdStock;
                            // In a quote, a generated-stock category gets no fixed stock on the
                            // new line, even when the source line had one.
                            if (ctg != null && ctg.ModeDeReservation == Categories.ModeReservation.genereStock && transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission) newDetail.IdStock = null;
                            newDetail.Description = dtl.Description;
                            newDetail.IdUniteMesure = dtl.IdUniteMesure;
                            newDetail.Cout = dtl.Cout;
                            // Price, discount and regular price are left null rather than copied,
                            // so pricing for the added quantity is worked out when the line is
                            // added to the set.
                            newDetail.Prix = null;
                            newDetail.Escompte = null;
                            newDetail.QteVendue = quantiteSaisie;
                            newDetail.IdFournisseur = dtl.IdFournisseur;
                            newDetail.IdGroupe = dtl.IdGroupe;
                            newDetail.Note = dtl.Note;
                            newDetail.Piece = dtl.Piece;
                            newDetail.IdTransactionEnsemble = dtl.IdTransactionEnsemble;
                            newDetail.CoutGeler = dtl.CoutGeler;
                            newDetail.ProvisionTransport = dtl.ProvisionTransport;
                            newDetail.CommentaireProfitabilite = dtl.CommentaireProfitabilite;
                            newDetail.PrixRegulier = null;
                            // The surcharge update uses newDetail.IdLigneTransaction, so it runs
                            // only after Insert, on its own connection that is closed and disposed
                            // right after.
                            newDetail.Insert();

                            Connexion ctx = new Connexion(true);
                            ctx.MySqlCommande.Connection.Open();
                            Methodes.MiseAJourTauxSurchargeSurLigneTransaction(ctx.MySqlCommande, Singleton.GetInstance.Parametre, newDetail.IdLigneTransaction); //MAJ du taux de surcharge
                            ctx.MySqlCommande.Connection.Close();
                            ctx.Dispose();

                            // The stock passed to the set is the new line's stock when it has one.
                            // When it has none, the product's stock is used, except for
                            // generated-stock categories, which get null.
                            Stock stkNlePrdt = null;
                            if (newDetail.IdStock != null)
                                stkNlePrdt = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)newDetail.IdStock);
                            else
                            {
                                if (ctg != null && ctg.ModeDeReservation != Categories.ModeReservation.genereStock) stkNlePrdt = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(pdt.id);
                            }

                            // This call passes the logged-in user's branch (Auth.IdSuccursale),
                            // not the branch chosen in the combo above.
                            AjouterLigneDetailDansEnsemble(newDetail, pdt, stkNlePrdt, ctg, achat, noGrpSousTotalProduit, Auth.IdSuccursale);

                            // Added quantity means the transaction may no longer be fully shipped.
                            // In that case the "ready to invoice" notifications for its reference
                            // are removed.
                            if (!Singleton.GetInstance.GetDatabase.GetFacturation.IsEntirelyShipped(transactionEnCours.IdTransaction))
                            {
                                Singleton.GetInstance.GetDatabase.GetNotification.SupprimerNotifParRefEtType(transactionEnCours.Reference.ToString(), Notification.TypeNotification.dossierPretAFacturer);

                                // With CRM active, each linked activity that is not a note,
                                // meeting or call loses its system "ready to invoice" notes and is
                                // then updated.
                                if (Singleton.GetInstance.GetCrmActif)
                                {
                                    List<Comptabilite.Client.Activite> lstActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1);

                                    foreach (Comptabilite.Client.Activite act in lstActivite)
                                    {
                                        if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre && act.Categorie != Comptabilite.Client.Activite.Category.appel) //pas une note
                                        {
                                            List<Comptabilite.Client.Note> lstNotes = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(act.IdActivite);

                                            foreach (var note in lstNotes)
                                            {
                                                if (note.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.pretafacturer)
                                                {
                                                    note.Delete();
                                                }
                                            }
                                            Methodes.updateActivite(act);
                                        }
                                    }
                                }
                            }

                            // After the reload, the same row index is selected again and scrolled
                            // to the top. This relies on that index still existing after the new
                            // line has been added.
                            ReinitialiserNouvelleLigne(string.Empty);
                            RemplirTblDetail(true, 0, false);
                            dgvDetail.Rows[idxRow].Cells[1].Selected = true;
                            dgvDetail.FirstDisplayedScrollingRowIndex = idxRow;

                            this.Cursor = Cursors.Default;
                        }
                    }
                }
                else
                {
                    // For a set header line, the set id is stored and the grid is greyed out and
                    // disabled, so the next product typed in the entry line goes into this set.
                    // When the set has a sale price, the price and discount fields and the price
                    // labels are locked.
                    idTransactionEnsembleMenuEnCours = dtl.IdTransactionEnsemble;
                    dgvDetail.ForeColor = Color.LightGray;
                    dgvDetail.Enabled = false;
                    if (dtl.PrixVente != 0)
                    {
                        txtPrix.Enabled = false;
                        txtEscompte.Enabled = false;
                        EnableLblPrixClick(false);
                    }

                    txtProduit.Focus();
                }
            }
        }

        /// <summary>
        /// Lowers the sold quantity of one detail line inside a set. It then recalculates
        /// surcharges and profitability and spreads the set's price again over its lines.
        /// </summary>
        private void mnuDiminuerDansEnsemble_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedCells.Count == 1)
            {
                int idxRow = dgvDetail.SelectedCells[0].RowIndex;
                Transaction.Detail dtl = lstDetail[idxRow];

                if (dtl.IdTransactionEnsemble == null) return;

                // doitPasserFenetreGest becomes true if any current status of the line shows that
                // it has already moved into ordering, transfer, receiving, shipping, invoicing or
                // reservation. A single such status is enough.
                bool doitPasserFenetreGest = false;
                if (dtl.StatutEnCours != null && dtl.StatutEnCours.Count > 0)
                {
                    foreach (Transaction.Detail.Statut statut in dtl.StatutEnCours)
                    {
                        switch (statut)
                        {
                            case Transaction.Detail.Statut.aTransferer:
                            case Transaction.Detail.Statut.aCommander:
                            case Transaction.Detail.Statut.commande:
                            case Transaction.Detail.Statut.recu:
                            case Transaction.Detail.Statut.pRecu:
                            case Transaction.Detail.Statut.blEmis:
                            case Transaction.Detail.Statut.blPEmis:
                            case Transaction.Detail.Statut.facture:
                            case Transaction.Detail.Statut.crediter:
                            case Transaction.Detail.Statut.transfertEnCours:
                            case Transaction.Detail.Statut.expedie:
                            case Transaction.Detail.Statut.Pexpedie:
                            case Transaction.Detail.Statut.transfertPRecu:
                            case Transaction.Detail.Statut.reserveChezFournisseur:
                            case Transaction.Detail.Statut.aReserveChezFournisseur:
                            case Transaction.Detail.Statut.qteConfirme:
                            case Transaction.Detail.Statut.avisera:
                            case Transaction.Detail.Statut.backorder:
                            case Transaction.Detail.Statut.pComplete:
                            case Transaction.Detail.Statut.complete:
                            case Transaction.Detail.Statut.pPretAPartir:
                            case Transaction.Detail.Statut.pretAPartir:
                                doitPasserFenetreGest = true;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // A line already in process needs an authorization for direct invoices or sales
                // orders, each with its own right. Other transaction types are not checked here.
                if (doitPasserFenetreGest && typeEnCours == Transaction.TypeDeTransaction.factureDirecte && !frmAutorisation.Autoriser("mod_qte_fact_directe")) return;
                if (doitPasserFenetreGest && typeEnCours == Transaction.TypeDeTransaction.bonDeVente && !frmAutorisation.Autoriser("ModifierQteFactureApresCommande")) return;

                Produit pdt = null;
                Stock stk = null; Categories ctg = null;
                string msg = "Veuillez saisir la quantité à déduire";
                if (Langue.IsAnglais()) msg = "Please enter the quantity to decrease";

                if (dtl.IdProduit != null) pdt = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtl.IdProduit);
                if (dtl.IdStock != null) stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dtl.IdStock);
                if (pdt != null)
                {
                    ctg = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(pdt.categorie);
                    if (stk == null) stk = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(pdt.id);
                }

                frmChoixBoiteQuantite frm = new frmChoixBoiteQuantite(msg, pdt, stk, ctg, 0);
                frm.ShowDialog();
                if (frm.Cancel || frm.QteSaisie == 0) return;
                Decimal quantiteSaisie = frm.QteSaisie;

                // Same lot-flag clearing and quantity adjustment as when adding, applied before
                // the remaining quantity is validated.
                if (ctg != null && ctg.ModeDeReservation == Categories.ModeReservation.genereStock && dtl.IdStock == null && stk != null && typeEnCours != Transaction.TypeDeTransaction.soumission) stk.SeVendEnLot = false;
                if (pdt != null) Methodes.AjusterQuantite(pdt, stk, ctg, ref quantiteSaisie);
                // The remaining quantity is the current sold quantity minus the entered amount.
                // For example, 10 sold minus 3 gives 7; a null sold quantity counts as 0, which
                // gives -3 for the same entry.
                if (ValiderQteApresRetrait(dtl, dtl.QteVendue.GetValueOrDefault() - quantiteSaisie, pdt, stk, ctg))
                {
                    int noGrpSousTotalProduit = 0;
                    decimal? achat = null;

                    if (!ValiderEnregistrementLigneDetail(ctg, ref noGrpSousTotalProduit, ref achat))
                    {
                        ReinitialiserNouvelleLigne(string.Empty);
                    }
                    else
                    {
                        // The confirmation shows the resulting quantity with its unit of measure.
                        // Answering No stops the action before anything is saved.
                        if (Langue.IsAnglais()) msg = String.Format("The new sold quantity of this retail line will be: {0}. Would you like to continue?", Methodes.DecimalToString(dtl.QteVendue.GetValueOrDefault() - quantiteSaisie) + " " + dtl.UM);
                        else msg = String.Format("La nouvelle quantité vendue de cette ligne de détail sera: {0}. Désirez-vous continuer?", Methodes.DecimalToString(dtl.QteVendue.GetValueOrDefault() - quantiteSaisie) + " " + dtl.UM);
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            return;
                        }

                        // The branch combo is set the same way as when adding, from the line's
                        // reservation if one exists, otherwise from the transaction.
                        Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtl.IdLigneTransaction);
                        if (reserve != null)
                            cmbSuccursaleSelectionnee.SelectedValue = reserve.IdSuccursale;
                        else cmbSuccursaleSelectionnee.SelectedValue = transactionEnCours.IdSuccursale;

                        Stock stkNlePrdt = null;
                        if (dtl.IdStock != null)
                            stkNlePrdt = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dtl.IdStock);
                        else
                        {
                            if (ctg != null && ctg.ModeDeReservation != Categories.ModeReservation.genereStock) stkNlePrdt = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(pdt.id);
                        }

                        // Saves the line with its reduced quantity, the chosen stock and the
                        // values returned by ValiderEnregistrementLigneDetail.
                        EnregistrerQteVendueDetail(dtl, dtl.QteVendue.GetValueOrDefault() - quantiteSaisie, pdt, stkNlePrdt, ctg, achat, noGrpSousTotalProduit);

                        Connexion ctx = new Connexion(true);
                        ctx.MySqlCommande.Connection.Open();
                        // The purchase surcharge is recalculated for the whole transaction on a
                        // separate connection. Profitability is then saved for every type except
                        // quotes.
                        Methodes.CalculerSurchargeAchat(ctx.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());
                        ctx.MySqlCommande.Connection.Close();
                        ctx.Dispose();
                        if(transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission) Methodes.EnregistrerProfitabilite(transactionEnCours.IdTransaction);

                        // Same clean-up of "ready to invoice" notifications and CRM notes as after
                        // an addition, applied when the transaction is not entirely shipped.
                        if (!Singleton.GetInstance.GetDatabase.GetFacturation.IsEntirelyShipped(transactionEnCours.IdTransaction))
                        {
                            Singleton.GetInstance.GetDatabase.GetNotification.SupprimerNotifParRefEtType(transactionEnCours.Reference.ToString(), Notification.TypeNotification.dossierPretAFacturer);

                            if (Singleton.GetInstance.GetCrmActif)
                            {
                                List<Comptabilite.Client.Activite> lstActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1);

                                foreach (Comptabilite.Client.Activite act in lstActivite)
                                {
                                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre && act.Categorie != Comptabilite.Client.Activite.Category.appel) //pas une note
                                    {
                                        List<Comptabilite.Client.Note> lstNotes = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(act.IdActivite);

                                        foreach (var note in lstNotes)
                                        {
                                            if (note.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.pretafacturer)
                                            {
                                                note.Delete();
                                            }
                                        }
                                        Methodes.updateActivite(act);
                                    }
                                }
                            }
                        }

                        // Finds the header line of the same set in lstDetail. Its price and
                        // quantity decide whether the set price must be spread again.
                        Transaction.Detail ensembleLine = lstDetail.Find(p => p.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && p.IdTransactionEnsemble == dtl.IdTransactionEnsemble);

                        // Parametre supplies IdProduitAjustementEnsembleProduit, which marks
                        // adjustment lines so they can be left out of the first total.
                        Parametre param = new Parametre();

                        // Redistribution happens only when the set has a non-zero sale price and a
                        // quantity. A set without a price keeps its lines' own prices.
                        if (ensembleLine.PrixVente != 0 && ensembleLine.QteVendue != null)
                        {
                            // The amount to reach is the set price times the set quantity. For
                            // example, 100 × 2 gives 200.
                            decimal montantATaxer = ensembleLine.PrixVente * (decimal)ensembleLine.QteVendue;

                            List<Transaction.Detail> lstDetailsEnsemble = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransacEnsemblePourAffichage(transactionEnCours.IdTransaction, (int)ensembleLine.IdTransactionEnsemble);
                            // Current total of the set's lines, each line rounded to cents with
                            // midpoint away from zero. Detail lines for the adjustment product are
                            // left out; non-detail lines are kept.
                            decimal sumTotalAteindre = lstDetailsEnsemble
                                .FindAll(d => (d.TypeLigne != Transaction.Detail.TypeDeLigne.detail || d.IdProduit == null || d.IdProduit != param.IdProduitAjustementEnsembleProduit))
                                .Sum(t => Math.Round(((t.QteVendue != null ? (decimal)t.QteVendue : 0) * t.PrixVente), 2, MidpointRounding.AwayFromZero));

                            // RedistribuerPrixUpdate receives the list by ref and spreads
                            // montantATaxer over its lines relative to sumTotalAteindre.
                            RedistribuerPrixUpdate(ref lstDetailsEnsemble, montantATaxer, sumTotalAteindre, true, true);

                            // The total is recomputed from detail lines only, using each line's
                            // price less its percent discount, rounded, then times the quantity,
                            // rounded again. For example, price 20 with a 10% discount gives 18,
                            // and 3 units give 54.00.
                            sumTotalAteindre = lstDetailsEnsemble
                            .FindAll(d => (d.TypeLigne == Transaction.Detail.TypeDeLigne.detail))
                            .Sum(t => Math.Round(((t.QteVendue != null ? (decimal)t.QteVendue : 0) * Math.Round((t.Prix == null ? 0 : (decimal)t.Prix) - ((t.Prix == null ? 0 : (decimal)t.Prix) * ((decimal)(t.Escompte == null ? 0 : ((decimal)t.Escompte) / 100))), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));

                            Transaction.EnsembleProduit ensProdToUpdate = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble((int)dtl.IdTransactionEnsemble);
                            // The set's unit price becomes the new total divided by its quantity,
                            // rounded to cents. For example, 200.01 / 2 = 100.005, which becomes
                            // 100.01. When the quantity is 0, the division is not done.
                            if (ensProdToUpdate.Quantite != 0) ensProdToUpdate.Prix = Math.Round(sumTotalAteindre / ensProdToUpdate.Quantite, 2, MidpointRounding.AwayFromZero);
                            else ensembleLine.Prix = sumTotalAteindre;
                            // Writes the set's price to the database before the grid reload below
                            // reads it back.
                            ensProdToUpdate.UpdatePrix();
                        }

                        // Reloads the grid and reselects the same row index, scrolling it to the
                        // top, as after an addition.
                        ReinitialiserNouvelleLigne(string.Empty);
                        RemplirTblDetail(true, 0, false);

                        dgvDetail.Rows[idxRow].Cells[1].Selected = true;
                        dgvDetail.FirstDisplayedScrollingRowIndex = idxRow;

                        this.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    // When the remaining quantity fails validation, only the entry line is reset
                    // and the database is left unchanged.
                    ReinitialiserNouvelleLigne(string.Empty);
                }
            }
        }

        /// <summary>
        /// Shows bilingual help on the referrer field. The dialog title is also chosen by language.
        /// </summary>
        private void btnInfoReferent_Click(object sender, EventArgs e)
        {
            string msg = "Spécifier le client ayant référé le client de cette transaction. Assurez-vous qu'une entente de référencement est configuré pour le référent au préalable dans sa fiche client.";
            if (Langue.IsAnglais()) msg = "Specify the customer who referred the customer for this transaction. Make sure that a referral agreement is configured for the referrer in his customer master record.";

            MessageBox.Show(msg, Langue.IsAnglais() ? "Customer rebate" : "Ristourne au client", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
