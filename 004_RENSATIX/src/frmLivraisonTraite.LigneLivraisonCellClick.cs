/*
 * Handles clicks on the delivery-line grid and date changes on the postponement picker for the
 * delivery loaded in this form. A grid click maps the clicked row to an entry of
 * lstLigneTransaction and branches on the column name. Detail rows can have their stock or
 * location swapped through a selection dialog, followed by a full reload with RemplirTbl(true).
 * Header rows can receive prepared or shipped quantities, or have a preparation location chosen or
 * cleared, and quantities go back through dgvLigneLivraison_CellValuePushed. The date handler
 * checks the chosen date, asks for confirmation, stores the new date and sends notifications.
 */
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.LivraisonsLocalisation.Traite.SuiviTraite;

namespace RENSATIX
{
    public partial class frmLivraisonTraite : QRibbonForm
    {
        #region ctrl

        /// <summary>
        /// Liste découlant du click des localisations
        /// </summary>
        private void dgvLigneLivraison_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only these six columns react, and RowIndex -1 (the column header row) is ignored, so
            // clicks on any other column do nothing.
            if (e.RowIndex > -1 && (dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColQteReellePrepare" ||
                dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColQteExp" ||
                dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColEmpl" ||
                dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColSupprimerEmpl" ||
                dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColLocalisation" ||
                dgvLigneLivraison.Columns[e.ColumnIndex].Name == "ColProduit"))
            {
                // The grid row index is used directly as the list index, so lstLigneTransaction
                // must stay in the same order as the grid rows.
                Entites.LivraisonsLocalisation.Traite liv = lstLigneTransaction[e.RowIndex];
                Entites.Transaction.Detail dtlTransac = null;
                Produit prod = null;
                Stock stk = null;
                Categories cat = null;

                switch (dgvLigneLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        // Stock and location swaps apply only to detail rows, while the quantity
                        // and location-choice columns further down return on detail rows and act
                        // only on header rows.
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                            return;

                        // A stock swap is offered only when the line's category exists in
                        // LstCategories2 and reserves in genereStock mode; any other mode, or no
                        // category found, silently ends the click.
                        Categories catTemp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == liv.IdCategorie);
                        if (catTemp == null || catTemp.ModeDeReservation != Categories.ModeReservation.genereStock)
                            return;

                        // Pending edits are offered for saving before the swap. Yes saves and
                        // stops if Enregistrer reports failure; No goes on without saving.
                        if (isModify)
                        {
                            string oui = "";
                            if (Langue.IsAnglais())
                                oui = "Some changes have been made to the current delivery. Do you want to save?";
                            else
                                oui = "Certaines modifications ont été apporté à la livraison en cours. Désirez-vous enregistrer?";

                            if (MessageBox.Show(oui, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {
                                if (!Enregistrer())
                                    return;
                            }
                        }

                        // The transaction detail is re-read by IdLigneTransaction to get the stock
                        // currently attached to the line and its cost.
                        dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction);

                        // A line without stock, whether the id is null or 0, has nothing to swap,
                        // so the click ends here.
                        if (dtlTransac.IdStock == null || dtlTransac.IdStock.Value == 0)
                            return;

                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);

                        List<frmSelectionnerStockExpedition.LocStock> lst = new List<frmSelectionnerStockExpedition.LocStock>();
                        // With the distributor module active, the on-hand query is used; otherwise
                        // the available-stock query is used. Both take the product of the current
                        // stock, the user's branch and the LocRetourBloque setting.
                        if (Singleton.GetInstance.GetModuleDistributeurActif)
                        {
                            lst = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockEnMainParSuccPourExpeditionExclureResCommande(stk.idProduit, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque, true);
                        }
                        else
                        {
                            lst = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockDisponibleParSuccPourExpeditionExclureResCommande(stk.idProduit, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque, true);
                        }
                        // The stock already on the line is removed from the candidates, so an
                        // empty result means there is no alternative to switch to.
                        List<frmSelectionnerStockExpedition.LocStock> lst2 = lst.FindAll(c => c.idstock != dtlTransac.IdStock.Value);

                        if (lst2.Count <= 0)
                        {
                            string it2 = "Il n'existe aucun autre stock avec des quantités disponible";
                            if (Langue.IsAnglais())
                                it2 = "There are no other stocks with quantities available";

                            MessageBox.Show(it2, "Attention");
                            return;
                        }

                        // coutDifferent ends up true only when every other stock costs strictly
                        // more than the line's cost (a null cost counts as 0). With a line cost of
                        // 10 and other stocks at 12 and 15, it stays true and the swap is refused.
                        // If one stock costs 9 or 10, it turns false and the dialog opens.
                        bool coutDifferent = true;

                        lst.FindAll(c => c.idstock != dtlTransac.IdStock.Value)
                            .ForEach(i =>
                            {
                                if (i.cout <= dtlTransac.Cout.GetValueOrDefault())
                                    coutDifferent = false;
                            });
                        // The cost restriction is skipped when the distributor module is active.
                        if (coutDifferent && !Singleton.GetInstance.GetModuleDistributeurActif)
                        {
                            string it = "Vous ne pouvez pas sélectionner un autre stock car le coût des autres stock est supérieur de celui dans la transaction";
                            if (Langue.IsAnglais())
                                it = "You cannot select another stock because the cost of the other stocks is greater from the one in the transaction";

                            MessageBox.Show(it, "Attention");
                            return;
                        }
                        // The dialog is modal and receives the current stock, the quantity
                        // delivered by the seller, the branch, the transaction line and the
                        // current location. Its LstSelectionne is read once the dialog closes.
                        frmSelectionnerStockExpedition frm = new frmSelectionnerStockExpedition(stk, liv.QteLivreParVendeur, Auth.IdSuccursale, liv.IdLigneTransaction, liv.IdLocalisation);
                        frm.ShowDialog();

                        // A null or empty selection means the user cancelled, and nothing changes.
                        if (frm.LstSelectionne != null && frm.LstSelectionne.Count > 0)
                        {
                            // The swap is applied for the seller's full delivered quantity, and
                            // RemplirTbl(true) then rebuilds the grid so the rows reflect the new
                            // stock.
                            ChangerStockLivraison(liv.IdLivraison, stk.id, liv.QteLivreParVendeur, liv.IdLigneTransaction, liv.IdSuccursale,
                                liv.IdLocalisation, frm.LstSelectionne, Auth.Usager.Id);
                            RemplirTbl(true);
                        }

                        break;
                    case "ColLocalisation":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete)
                            return;

                        // Same save prompt as the product column: a failed save aborts, and
                        // answering No proceeds with the unsaved edits.
                        if (isModify)
                        {
                            string it = "";
                            if (Langue.IsAnglais())
                                it = "Some changes have been made to the current delivery. Do you want to save?";
                            else
                                it = "Certaines modifications ont été apporté à la livraison en cours. Désirez-vous enregistrer?";

                            if (MessageBox.Show(it, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {
                                if (!Enregistrer())
                                    return;
                            }
                        }

                        dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction);
                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);

                        // The change is refused only when both checks fail: no other location of
                        // this stock has positive quantity or is non-inventoried, and no
                        // non-inventoried location exists at all. For example, a stock held only
                        // in the current location with 5 units, and no non-inventoried locations,
                        // shows the message.
                        if (Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(stk.id, true, true)
                            .FindAll(q => (q.quantite > 0 || q.LocalisationNonInventorie) && q.idLocalisation != liv.IdLocalisation).Count <= 0 && Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsNonInventorie().Count <= 0)
                        {
                            string it2 = "Il n'existe aucune autre localisation avec des quantités en main";
                            if (Langue.IsAnglais())
                                it2 = "There are no other locations with quantities on hand";

                            MessageBox.Show(it2, "Attention");
                            return;
                        }

                        // The location dialog is opened in tableauBordExpedition mode with the
                        // current location and the seller's delivered quantity.
                        frmSelectionnerLocalisation frmL = new frmSelectionnerLocalisation(stk, liv.QteLivreParVendeur, Auth.IdSuccursale, 0, liv.IdLocalisation, frmSelectionnerLocalisation.AppelerPar.tableauBordExpedition);
                        frmL.ShowDialog();

                        if (frmL.LstSelectionne != null && frmL.LstSelectionne.Count > 0)
                        {
                            // The chosen locations replace the current one for the seller's
                            // quantity, with tableauBordExpedition as the movement source and the
                            // loaded livraison passed along. The grid is then fully reloaded.
                            ChangerLocalisationLivraisons(liv.IdLivraison, stk.id, liv.QteLivreParVendeur, liv.IdLigneTransaction,
                                liv.IdLocalisation, frmL.LstSelectionne, MouvementInv.Provenance.tableauBordExpedition, livraison);
                            RemplirTbl(true);
                        }
                        break;
                    case "ColQteReellePrepare":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                            return;
                        // The product comes from the transaction detail. The stock comes from the
                        // detail when it has one, otherwise from GetDernierStockPourProduit for
                        // that product.
                        dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction);
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                        stk = dtlTransac.IdStock.HasValue ? Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value) : null;

                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                        if (stk == null && prod != null)
                            stk = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id, null, null, true);

                        // The line dialog opens in preparation mode. Cancel leaves the row
                        // unchanged; otherwise QteSaisie holds the quantity entered.
                        frmLigneLivraisonTraite frmPrep = new frmLigneLivraisonTraite(frmLigneLivraisonTraite.ModeTraite.preparation, prod, stk, cat, liv);
                        frmPrep.ShowDialog();
                        if (frmPrep.Cancel)
                            return;

                        // The entered quantity is pushed through the grid's value-push handler for
                        // the clicked row at column index 5, with a null sender, so it goes
                        // through the same handling as values pushed by the grid.
                        DataGridViewCellValueEventArgs argPrep = new DataGridViewCellValueEventArgs(5, e.RowIndex);
                        argPrep.Value = frmPrep.QteSaisie;
                        dgvLigneLivraison_CellValuePushed(null, argPrep);
                        break;
                    case "ColQteExp":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                            return;

                        // When ObligerPreparationAvantExpedition is on, shipping is blocked only
                        // while nothing is prepared and nothing has been shipped yet. Prepared 0
                        // with shipped 0 is refused; prepared 0 with shipped 2 is allowed.
                        if (liv.QteReellePrepare <= 0 && liv.QteReelleExpedie == 0 &&  Singleton.GetInstance.Parametre.ObligerPreparationAvantExpedition)
                        {
                            string fr = "Vous devez d'abord préparer les quantités avant d'expédier";
                            if (Langue.IsAnglais())
                                fr = "You must first prepare quantities before shipping";

                            MessageBox.Show(fr, "Attention");
                            return;
                        }

                        // Same product and stock lookup as the preparation column, including the
                        // last-stock fallback when the detail has no stock.
                        dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(liv.IdLigneTransaction);
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                        stk = dtlTransac.IdStock.HasValue ? Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value) : null;

                        // The null-conditional on prod means a missing product gives a null
                        // category instead of failing at this lookup.
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod?.categorie);

                        if (stk == null && prod != null)
                            stk = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id, null, null, true);

                        frmLigneLivraisonTraite frmExp = new frmLigneLivraisonTraite(frmLigneLivraisonTraite.ModeTraite.expedition, prod, stk, cat, liv);
                        frmExp.ShowDialog();
                        if (frmExp.Cancel)
                            return;

                        // The shipped quantity goes through the value-push handler at column index
                        // 9 for the clicked row.
                        DataGridViewCellValueEventArgs argExp = new DataGridViewCellValueEventArgs(9, e.RowIndex);
                        argExp.Value = frmExp.QteSaisie;
                        dgvLigneLivraison_CellValuePushed(null, argExp);
                        break;
                    case "ColEmpl":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                            return;

                        // The location picker is modal, and IdLocSelectionne greater than 0 is the
                        // sign that a location was picked.
                        frmLstEmplCommandePrep loc = new frmLstEmplCommandePrep();
                        loc.ShowDialog();

                        if (loc.IdLocSelectionne > 0)
                        {
                            Cursor = Cursors.AppStarting;
                            // GetNonExp fetches the record for this delivery, transaction line and
                            // branch. A new record with quantity 0 is inserted when none exists,
                            // otherwise the existing one is updated.
                            Entites.LivraisonsLocalisation.Traite clibre = Entites.LivraisonsLocalisation.Traite.GetNonExp(livraison.IdLivraison, liv.IdLigneTransaction, liv.IdSuccursale);
                            if (clibre == null)
                            {
                                clibre = new Entites.LivraisonsLocalisation.Traite(livraison.IdLivraison, liv.IdLigneTransaction, liv.IdSuccursale, 0);
                                clibre.IdLocalisation = loc.IdLocSelectionne;
                                clibre.Insert();

                                // Both paths log a ChoixLocalisation follow-up entry with the
                                // user, the current time and the chosen location id as text.
                                Entites.LivraisonsLocalisation.Traite.SuiviTraite suiv2 = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, liv.IdLigneTransaction, liv.IdSuccursale, Auth.Usager.Id, DateTime.Now, ActionPosee.ChoixLocalisation, loc.IdLocSelectionne.ToString());
                                suiv2.Insert();
                            }
                            else
                            {
                                clibre.IdLocalisation = loc.IdLocSelectionne;
                                clibre.Update();

                                Entites.LivraisonsLocalisation.Traite.SuiviTraite suiv2 = new Entites.LivraisonsLocalisation.Traite.SuiviTraite(0, livraison.IdLivraison, liv.IdLigneTransaction, liv.IdSuccursale, Auth.Usager.Id, DateTime.Now, ActionPosee.ChoixLocalisation, loc.IdLocSelectionne.ToString());
                                suiv2.Insert();
                            }
                            // The in-memory row is updated as well, so the grid shows the new
                            // location and name without reloading from the database.
                            liv.IdLocalisation = loc.IdLocSelectionne;
                            liv.Emplacement = Entites.Localisation.GetLocalisationNomParId(loc.IdLocSelectionne);

                            // The first time a location is chosen for a line, the line is marked
                            // as selected for preparation. The seller's delivered quantity is
                            // pushed at column index 7; later choices leave that value alone.
                            if (!liv.SelectionnePrepare)
                            {
                                liv.SelectionnePrepare = true;
                                DataGridViewCellValueEventArgs arg = new DataGridViewCellValueEventArgs(7, e.RowIndex);
                                arg.Value = liv.QteLivreParVendeur;
                                dgvLigneLivraison_CellValuePushed(null, arg);
                            }
                            dgvLigneLivraison.Refresh();

                            Cursor = Cursors.Default;
                        }
                        break;
                    case "ColSupprimerEmpl":
                        if (liv.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.detail)
                            return;

                        // Only a line that already has a record for this delivery can have its
                        // location cleared, so without one the click does nothing.
                        Entites.LivraisonsLocalisation.Traite clibre2 = Entites.LivraisonsLocalisation.Traite.GetNonExp(livraison.IdLivraison, liv.IdLigneTransaction, liv.IdSuccursale);
                        if (clibre2 == null)
                            return;

                        string lang = "";
                        if (Langue.IsAnglais())
                            lang = "Would you like to delete the location for this prepared product?";
                        else
                            lang = "Désirez-vous supprimer l'emplacement pour ce produit préparé?";

                        if (MessageBox.Show(lang, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        Cursor = Cursors.AppStarting;
                        // A location id of 0 means no location. It is saved to the record and
                        // mirrored on the row, with an empty location name.
                        clibre2.IdLocalisation = 0;
                        clibre2.Update();
                        liv.Emplacement = "";
                        liv.IdLocalisation = 0;
                        dgvLigneLivraison.Refresh();
                        Cursor = Cursors.Default;
                        break;
                    default:
                        break;
                }
                // Reached only by cases that complete with break; every early return skips this
                // refresh.
                dgvLigneLivraison.Refresh();
            }
        }

        private void dtpDateDeReport_DateValide(object sender, System.EventArgs e)
        {
            string msg;
            // The occurrence and its assignment are read before validation. inst may be null, and
            // the check further down refuses the postponement in that case.
            InstallationOccurence inst = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(livraison.IdOccurence);
            InstallationAssignation ass = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(livraison.IdOccurence);
            // Empty text or the default DateTime(1, 1, 1) counts as no date. The picker is reset
            // to the stored date of the occurrence this delivery type uses: IdOccurenceLivraison
            // for a pre-installation delivery, IdOccurence otherwise.
            if (string.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text) || dtpDateDeReport.Date.Date == new DateTime(1, 1, 1).Date)
            {
                // The handler is detached around each programmatic reset of Date and reattached
                // right after, so the reset cannot re-enter this validation.
                dtpDateDeReport.DateValide -= dtpDateDeReport_DateValide;
                if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                    dtpDateDeReport.Date = Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurence);
                else
                    dtpDateDeReport.Date = Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurenceLivraison);
                dtpDateDeReport.DateValide += dtpDateDeReport_DateValide;
            }
            else
            {
                // A delivery before installation cannot be moved past the installation. If the
                // installation is on day D, choosing D+1 is refused and the picker goes back to
                // the delivery occurrence's date.
                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    if (inst != null && dtpDateDeReport.Date > inst.Date)
                    {
                        if (Langue.IsAnglais())
                            msg = "You can not select a delivery dated after an installation";
                        else
                            msg = "Vous ne pouvez pas sélectionner une livraison datée après l'installation";

                        MessageBox.Show(msg, "Attention");
                        dtpDateDeReport.DateValide -= dtpDateDeReport_DateValide;
                        dtpDateDeReport.Date = Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurenceLivraison);
                        dtpDateDeReport.DateValide += dtpDateDeReport_DateValide;
                        return;
                    }
                }

                // Without an installation occurrence there is nothing to postpone. The picker
                // keeps the rejected date here.
                if (inst == null)
                {
                    if (Langue.IsAnglais())
                        msg = "You cannot postpone this date";
                    else
                        msg = "Vous ne pouvez pas reporter cette date";

                    MessageBox.Show(msg, "Attention");
                    return;
                }
                // dateActuelle is the date currently stored for the occurrence being moved: the
                // installation date for ordinary types, or the delivery occurrence's date for a
                // pre-installation delivery. Picking that same day is a no-op.
                DateTime dateActuelle = livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation ? inst.Date : Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurenceLivraison);
                if (dateActuelle.Date == dtpDateDeReport.Date.Date)
                    return;

                // A blocked schedule day for the assignment's type stops the change, unless the
                // user holds the ForcerAssignationBloque permission. The picker is then restored
                // to the stored date.
                if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtpDateDeReport.Date, ass.TypeDAssignation))
                {
                    if (Langue.IsAnglais())
                        msg = "You can not add to the schedule since these " + InstallationAssignation.GetTypeToString(ass.TypeDAssignation) +" are suspended";
                    else
                        msg = "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(ass.TypeDAssignation) + " sont suspendu(es)";

                    MessageBox.Show(msg, "Attention");

                    dtpDateDeReport.DateValide -= dtpDateDeReport_DateValide;
                    if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                        dtpDateDeReport.Date = Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurence);
                    else
                        dtpDateDeReport.Date = Singleton.GetInstance.GetDatabase.GetOccurence.GetDateInstallationOccParId(livraison.IdOccurenceLivraison);
                    dtpDateDeReport.DateValide += dtpDateDeReport_DateValide;
                }
                else
                {
                    // A pre-installation delivery is described with the plain livraison label in
                    // the prompt, and other types use their own label.
                    string detail = "";
                    if (Langue.IsAnglais())
                        detail = string.Format("Do you want to postpone this {0}?", livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation ? livraison.TypeLivraisonToString(false) : Livraisons.TypeLivraisonToString(Livraisons.TypeLivraison.livraison));
                    else
                        detail = string.Format("Désirez-vous reporter cette {0}?", livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation ? livraison.TypeLivraisonToString(false) : Livraisons.TypeLivraisonToString(Livraisons.TypeLivraison.livraison));

                    // Refusing restores the stored date through InstallationOccurence.GetDate,
                    // using the same occurrence choice as the other resets.
                    if (MessageBox.Show(detail, "Attention",
                        MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        dtpDateDeReport.DateValide -= dtpDateDeReport_DateValide;
                        if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                            dtpDateDeReport.Date = InstallationOccurence.GetDate(livraison.IdOccurence);
                        else
                            dtpDateDeReport.Date = InstallationOccurence.GetDate(livraison.IdOccurenceLivraison);
                        dtpDateDeReport.DateValide += dtpDateDeReport_DateValide;
                    }
                    else
                    {
                        Cursor = Cursors.AppStarting;
                        // occLiv is read before UpdateStatutEtDate runs, so its Date is the
                        // delivery date as stored before this change, and the notification text
                        // below quotes it as the original date.
                        InstallationOccurence occLiv = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                        // The new date goes into the slot that matches the delivery type, and the
                        // other slot receives DateTime(1, 1, 1). The status is also written with
                        // statut.Id.
                        if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation)
                            Livraisons.UpdateStatutEtDate(livraison.IdLivraison, statut.Id, livraison.IdOccurence, dtpDateDeReport.Date.Date, livraison.IdOccurenceLivraison, new DateTime(1, 1, 1), SuiviHoraire.Provenance.livraisonEnCours);
                        else
                            Livraisons.UpdateStatutEtDate(livraison.IdLivraison, statut.Id, livraison.IdOccurence, new DateTime(1, 1, 1), livraison.IdOccurenceLivraison, dtpDateDeReport.Date, SuiviHoraire.Provenance.livraisonEnCours);
                        // The transaction provides the seller who receives the personal
                        // notifications.
                        Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);

                        // For types other than pre-installation, a notice goes out only when the
                        // new day differs from livraison.Date. Moving from day D to D gives no
                        // notification, while D to D+2 notifies the seller.
                        if (livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation 
                            && livraison.Date.Date != dtpDateDeReport.Date.Date)
                        {
                            Notification notif = new Notification();
                            notif.AUsager = transac.IdUsagerVendeur;
                            if (Langue.IsAnglais())
                                notif.Commentaire = $"This {livraison.TypeLivraisonToString(false)} dated {livraison.Date.ToLongDateString()} has been postponed to {dtpDateDeReport.Date.ToLongDateString()}";
                            else
                                notif.Commentaire = $"Cette {livraison.TypeLivraisonToString(false)} datant du {livraison.Date.ToLongDateString()} a été reportée au {dtpDateDeReport.Date.ToLongDateString()}";
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = livraison.Numero;
                            notif.typeNotification = Notification.TypeNotification.livraisonReporte;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            notif.datePrevue = dtpDateDeReport.Date;
                            notif.Insert(true);

                            // Only the livraison type reaches the group notices in this branch.
                            // The same notification object is inserted again with the single
                            // recipient cleared and a group set instead.
                            if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                            {
                                // The delivery follow-up group is notified only when
                                // NotificationLivraison is on. The warehouse group is notified in
                                // every case that reaches this block.
                                if (Singleton.GetInstance.Parametre.NotificationLivraison)
                                {
                                    notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                                    notif.AUsager = 0;
                                    notif.Insert(true);
                                }
                                notif.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
                                notif.AUsager = 0;
                                notif.Insert(true);
                            }
                        }
                        else if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            // For a pre-installation delivery, the installation notice compares
                            // livraison.Date with the separate dtpDateIns picker, not with the
                            // postponement picker.
                            if (livraison.Date.Date != dtpDateIns.Date.Date)
                            {
                                Notification notif = new Notification();
                                notif.AUsager = transac.IdUsagerVendeur;
                                if (Langue.IsAnglais())
                                    notif.Commentaire = $"This installation dated {livraison.Date.ToLongDateString()} has been postponed to {dtpDateIns.Date.ToLongDateString()}";
                                else
                                    notif.Commentaire = $"Cette installation datant du {livraison.Date.ToLongDateString()} a été reportée au {dtpDateIns.Date.ToLongDateString()}";
                                notif.commentaireGlobal = string.Empty;
                                notif.Date = DateTime.Now;
                                notif.DeUsager = Auth.Usager.Id;
                                notif.numReference = livraison.Numero;
                                notif.typeNotification = Notification.TypeNotification.livraisonReporte;
                                notif.IdSuccursale = Auth.IdSuccursale;
                                notif.datePrevue = dtpDateIns.Date;
                                notif.Insert(true);
                            }

                            // The delivery notice is sent only when the delivery occurrence exists
                            // and its pre-update date differs from the chosen day. It then follows
                            // the same seller-then-groups sequence as above.
                            if (occLiv != null && occLiv.Date.Date != dtpDateDeReport.Date.Date)
                            {
                                Notification notif = new Notification();
                                notif.AUsager = transac.IdUsagerVendeur;
                                if (Langue.IsAnglais())
                                    notif.Commentaire = $"This delivery dated {occLiv.Date.ToLongDateString()} has been postponed to {dtpDateDeReport.Date.ToLongDateString()}";
                                else
                                    notif.Commentaire = $"Cette livraison datant du {occLiv.Date.ToLongDateString()} a été reportée au {dtpDateDeReport.Date.ToLongDateString()}";
                                notif.commentaireGlobal = string.Empty;
                                notif.Date = DateTime.Now;
                                notif.DeUsager = Auth.Usager.Id;
                                notif.numReference = livraison.Numero;
                                notif.typeNotification = Notification.TypeNotification.livraisonReporte;
                                notif.IdSuccursale = Auth.IdSuccursale;
                                notif.datePrevue = dtpDateDeReport.Date;
                                notif.Insert(true);

                                if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    if (Singleton.GetInstance.Parametre.NotificationLivraison)
                                    {
                                        notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                                        notif.AUsager = 0;
                                        notif.Insert(true);
                                    }
                                    notif.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
                                    notif.AUsager = 0;
                                    notif.Insert(true);
                                }
                            }
                        }

                        // On success the picker's text goes back to the normal window colour, and
                        // the delivery dates and pending status display are refreshed before the
                        // confirmation message.
                        dtpDateDeReport.txtDate.BackColor = SystemColors.Window;
                        RefreshLivraisonDates();
                        AfficherStatutEnAttente();
                        if (Langue.IsAnglais())
                            msg = "Date postponed";
                        else
                            msg = "Date reportée";
                        Cursor = Cursors.Default;
                        MessageBox.Show(msg);
                    }
                }
            }
        }
        #endregion
    }
}
