/*
 * Menu and grid handlers for a form that lists products to order from suppliers and products to
 * transfer between branches, with behavior chosen by the current `mode` and the selected tab. The
 * order-creation, print and "not available" handlers all follow the same steps. They commit any
 * pending grid edit, keep only the selected lines of the right line type, validate them, then open
 * a dialog or form and reload the lists. The supplier grid runs in virtual mode over
 * `lstAReserveChezFourn`: `CellValueNeeded` reads each row's values from that list and
 * `CellValuePushed` writes checkbox changes back into it. Header lines and their detail lines
 * share an `IdDemande`, which is how a selection spreads from a header to its details.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Creates a purchase order, a transfer or an import selection from the checked lines,
        /// depending on `mode`. On the online tab it only commits the edit and refreshes; on the
        /// received-order and supplier-order tabs it does nothing.
        /// </summary>
        private void qitmCreerBonCommande_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (qTabControl1.SelectedTab == tabEnLigne)
            {
                // Committing the pending cell edit first makes a checkbox that was just clicked
                // count before the list is reloaded.
                if (dgvEnLigne.IsCurrentCellDirty)
                    dgvEnLigne.EndEdit();
                qitmRafrachir_MenuItemActivated(null, null);
                return;
            }
            else if (qTabControl1.SelectedTab == tabCommandeRecu || qTabControl1.SelectedTab == tabCommandeFournisseur)
                return;
            // Ordering mode reads selections from both lists: `lstProduitACommander` and the
            // supplier reservations in `lstAReserveChezFourn`.
            if (mode == Mode.ACommander)
            {              
                // Both grids are committed so that a checkbox still being edited is already stored
                // in its list item's `Selectionne` before the counts below run.
                if (dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                if (dgvFournisseur.IsCurrentCellDirty)
                    dgvFournisseur.EndEdit();

                // Only detail lines are counted, because header lines group the details. The
                // handler goes on if either list has at least one selected detail line.
                if (lstProduitACommander.Count(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail) <= 0
                    && !(lstAReserveChezFourn.Count(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail) > 0))
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select at least one product to order";
                    else
                        msg = "Vous devez sélectionner au moins un produit à commander";

                    MessageBox.Show(msg,
                        "Attention");
                    return;
                }
               
                // Selected detail lines from the main list come first, followed by those from the
                // supplier reservation list.
                var lstProdCommander = lstProduitACommander.FindAll(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail);
                if (lstAReserveChezFourn != null)
                    lstProdCommander.AddRange(lstAReserveChezFourn.FindAll(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail));

                // Lines grouped by supplier name. With two or more distinct suppliers the user
                // must confirm with Yes, otherwise nothing is created.
                var gr = lstProdCommander.GroupBy(p => p.Fournisseur);
                if (gr.Count() > 1)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Not all selected products have the same supplier. Would you like to continue?";
                    else
                        msg = "Les produits sélectionnés n'ont pas tous le même fournisseur. Désirez-vous continuer?";

                    if (MessageBox.Show(
                        msg,
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                }

                // Lines grouped by transaction reference. The boolean given to
                // `frmMsgProduitACommander` is false when several references are mixed and true
                // when there is a single reference. The groups themselves are passed along, not a
                // flat list.
                var rf = lstProdCommander.GroupBy(p => p.Reference);
                if (rf.Count() > 1)
                {
                    frmMsgProduitACommander frm = new frmMsgProduitACommander(rf, MdiParent, false);
                    frm.ShowDialog();
                }
                else
                {
                    frmMsgProduitACommander frm = new frmMsgProduitACommander(rf, MdiParent, true);
                    frm.ShowDialog();
                }

                //Recharger le tableau
                qitmRafrachir_MenuItemActivated(null, null);
            }
            else if (mode == Mode.ATransferer)
            {               
                // Transfer mode works only on `lstProduitATransferer` and on lines of type
                // `priorite`; detail lines are never selected here.
                if (dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                if (lstProduitATransferer.Count(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite) <= 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select at least one product to transfer";
                    else
                        msg = "Vous devez sélectionner au moins un produit à transférer";

                    MessageBox.Show(msg,
                        "Attention");
                    return;
                }

                // Lines flagged `IgnorerReserve` are skipped by both branch checks below, so they
                // may belong to any branches.
                var lstProdATransf = lstProduitATransferer.FindAll(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite);
                // 0 marks "not set yet". The first line that is not ignored fixes the expected
                // branch; for example, departures 3, 3, 5 stop at the third line with a message.
                int succDepart = 0, succDest = 0;
                foreach (var item in lstProdATransf)
                {
                    if (item.IgnorerReserve)
                        continue;

                    // A line whose branch id is itself 0 leaves the value unset, so the next line
                    // then fixes it.
                    if (succDepart == 0)
                        succDepart = item.IdSuccursaleDepart;
                    else if (item.IdSuccursaleDepart != succDepart)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "The selected products must all have the same branch of departure (actual branch)";
                        else
                            msg = "Les produits sélectionnés doivent tous posséder la même succursale de départ (succursale actuelle)";

                        MessageBox.Show(msg,
                        "Attention");
                        return;
                    }
                }

                // The same check as above, now for the target branch: every line that is not
                // ignored must share one `IdSuccursaleCible`.
                foreach (var item in lstProdATransf)
                {
                    if (item.IgnorerReserve)
                        continue;

                    if (succDest == 0)
                        succDest = item.IdSuccursaleCible;
                    else if (item.IdSuccursaleCible != succDest)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "The selected products must all have the same target branch (desired branch)";
                        else
                            msg = "Les produits sélectionnés doivent tous posséder la même succursale cible (succursale désirée)";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }

                // When several transaction references are selected, only the reference dialog is
                // shown. The delivery form is opened only when all lines come from one reference.
                var gr = lstProdATransf.GroupBy(p => p.Reference);
                if (gr.Count() > 1)
                {
                    // This call uses the overload without the boolean, unlike the ordering branch.
                    frmMsgProduitACommander frm = new frmMsgProduitACommander(gr, MdiParent);
                    frm.ShowDialog();
                }
                else
                {
                    // One transfer row is built for each selected line. The sold quantity comes
                    // from the stored transaction detail, and the quantity to transfer comes from
                    // the selected line.
                    var lstTransfert = new List<VirtualMode.VmTransfert>();
                    foreach (var p in lstProdATransf)
                    {
                        // The detail is loaded again by `IdLigneTransaction` to get its line
                        // number, unit, sold quantity and parent transaction.
                        var dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(p.IdLigneTransaction);

                        // A missing unit id is looked up as 0. When no measure matches, the unit
                        // code is left empty.
                        var mes = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));
                        VirtualMode.VmTransfert t = new VirtualMode.VmTransfert(0, dtlTransac.IdLigneTransaction, dtlTransac.Ligne,
                            p.Produit, p.Description, p.SuccursalePriorite, p.SuccursaleCible, dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0,
                            p.IdSuccursaleDepart, p.IdSuccursaleCible, 0, mes != null ? mes.Code : string.Empty, Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(dtlTransac.IdTransaction),
                            VirtualMode.VmTransfert.TypeLigne.entete);
                        // `QteATransferer` is set after construction, because the constructor
                        // receives 0 in that position.
                        t.QteATransferer = p.Quantite;
                        lstTransfert.Add(t);
                    }

                    // Transaction is taken from the first selected line and branches from the
                    // checks above, which make them shared by all lines except the ignored ones.
                    // Lines are sorted by transaction line number.
                    frmLivraison2 frmLiv = new frmLivraison2(lstProdATransf[0].IdTransaction, lstTransfert.OrderBy(t => t.Ligne).ToList(), frmLivraison2.AppelePar.transfertBv,
                        null, succDepart != 0 ? succDepart : lstProdATransf[0].IdSuccursaleDepart, succDest != 0 ? succDest : lstProdATransf[0].IdSuccursaleCible);
                    frmLiv.ShowDialog();
                }
                
                //Recharger le tableau
                qitmRafrachir_MenuItemActivated(null, null);
            }
            else if (mode == Mode.importerDansTransfert)
            {               
                // Import mode validates in the same way as transfer mode, but it hands the
                // selection back through a field instead of opening the delivery form.
                if (dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                if (lstProduitATransferer.Count(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite) <= 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select at least one product to transfer";
                    else
                        msg = "Vous devez sélectionner au moins un produit à transférer";

                    MessageBox.Show(msg,
                        "Attention");
                    return;
                }

                // No branch or reference consistency checks are made in this mode.
                var lstProdATransf = lstProduitATransferer.FindAll(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite);
                // Selected lines are grouped by transaction line, so each transaction line gives
                // exactly one transfer row.
                var groupDetail = lstProdATransf.GroupBy(p => p.IdLigneTransaction);

                // A new list replaces any earlier selection stored in `lstTransfertSelectionne`.
                lstTransfertSelectionne = new List<VirtualMode.VmTransfert>();
                foreach (var dtl in groupDetail)
                {
                    var dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.Key);                    

                    var mes = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));
                    // Product, description and branch values are taken from the first selected
                    // line of the group.
                    VirtualMode.VmTransfert t = new VirtualMode.VmTransfert(0, dtlTransac.IdLigneTransaction, dtlTransac.Ligne,
                        dtl.ElementAt(0).Produit, dtl.ElementAt(0).Description, dtl.ElementAt(0).SuccursalePriorite, dtl.ElementAt(0).SuccursaleCible, dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0,
                        dtl.ElementAt(0).IdSuccursaleDepart, dtl.ElementAt(0).IdSuccursaleCible, 0, mes != null ? mes.Code : string.Empty, Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(dtlTransac.IdTransaction),
                        VirtualMode.VmTransfert.TypeLigne.entete);
                    // The quantity to transfer is the total over all selected priority lines of
                    // this transaction line. For example, two selected lines with quantities 2 and
                    // 3 give 5.
                    t.QteATransferer = lstProdATransf.FindAll(p => p.IdLigneTransaction == dtl.ElementAt(0).IdLigneTransaction && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite).Sum(p => p.Quantite);
                    lstTransfertSelectionne.Add(t);
                }
                // The form closes with `lstTransfertSelectionne` filled, and no reload is done.
                Close();
            }
        }

        /// <summary>
        /// Prints or previews the current list through `ImpRapport`, with a title chosen from the
        /// mode and the interface language.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // An empty list for the current mode stops the handler before any dialog is shown.
            if (mode == Mode.ACommander && lstProduitACommander.Count <= 0)
                return;

            if (mode == Mode.ATransferer && lstProduitATransferer.Count <= 0)
                return;

            frmImpressionDialog frmP = null;
            if (mode == Mode.ACommander)
            {
                // Both modes use the `produitACommander` dialog type; only the title changes.
                if (Langue.IsAnglais())
                    frmP = new frmImpressionDialog(frmImpressionDialog.quelRapport.produitACommander, "Products to order", false);
                else
                    frmP = new frmImpressionDialog(frmImpressionDialog.quelRapport.produitACommander, "Produits à commander", false);
            }
            else if (mode == Mode.ATransferer)
            {
                if (Langue.IsAnglais())
                    frmP = new frmImpressionDialog(frmImpressionDialog.quelRapport.produitACommander, "Products to transfer", false);
                else
                    frmP = new frmImpressionDialog(frmImpressionDialog.quelRapport.produitACommander, "Produits à transférer", false);
            }
            
            frmP.ShowDialog();
            // Cancel stops the handler here. Any other choice builds the report.
            if (frmP.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                return;

            // Printer settings are created only for printer output, using the chosen printer and
            // copy count. For screen output `ps` stays null.
            System.Drawing.Printing.PrinterSettings ps = null;
            if (frmP.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                ps = new System.Drawing.Printing.PrinterSettings();
                ps.PrinterName = frmP.ImprimanteChoisie;
                ps.Copies = frmP.NbrCopies;
            }

            Cursor = Cursors.Default;
            ImpRapport imp = null;
            if (mode == Mode.ACommander)
            {
                // In ordering mode the report uses whichever list matches the tab: the main list
                // on `qTabACommander`, otherwise the supplier reservations.
                if (qTabControl1.SelectedTab == qTabACommander)
                    imp = new ImpRapport(ps, ImpRapport.Rapport.produitACommander, lstProduitACommander);
                else
                    imp = new ImpRapport(ps, ImpRapport.Rapport.produitACommander, lstAReserveChezFourn);
            }
            else if (mode == Mode.ATransferer)
                imp = new ImpRapport(ps, ImpRapport.Rapport.aTransferer, lstProduitATransferer);
            
            // Printer output prints directly, without showing a preview.
            if (frmP.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                imp.Imprimer();

            if (frmP.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                // The preview opens as a maximized MDI child and is shown modelessly. Because
                // `imp` is assigned to `Document`, it must be a `PrintDocument`.
                PrintPreviewDialog ppd = new PrintPreviewDialog();
                ppd.MdiParent = MdiParent;
                ppd.PrintPreviewControl.AutoZoom = false;
                // With `AutoZoom` off and `Zoom` set to 1, the page is shown at 100% instead of
                // fitted to the window.
                ppd.PrintPreviewControl.Zoom = 1;
                ppd.WindowState = FormWindowState.Maximized;
                ppd.Document = imp;
                ppd.Show();
            }
        }

        /// <summary>
        /// Handles lines marked as unavailable. It asks for a refusal reason, or, for urgent
        /// orders, marks the matching notifications as handled, then reloads the table for the
        /// mode.
        /// </summary>
        private void qitmItemNonDispo_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (mode == Mode.ACommander)
            {             
                if (dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                if (dgvFournisseur.IsCurrentCellDirty)
                    dgvFournisseur.EndEdit();

                // The same selection rule as order creation: at least one selected detail line in
                // either list. Here a null reservation list counts as having no selection.
                if (lstProduitACommander.Count(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail) <= 0
                    && (lstAReserveChezFourn == null || !(lstAReserveChezFourn.Count(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail) > 0)))
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select at least one product to order";
                    else
                        msg = "Vous devez sélectionner au moins un produit à commander";

                    MessageBox.Show(msg,
                        "Attention");
                    return;
                }

                var lstProduitRaison = lstProduitACommander.FindAll(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail);
                if (lstAReserveChezFourn != null)
                    lstProduitRaison.AddRange(lstAReserveChezFourn.FindAll(p => p.Selectionne && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail));

                // When `commandeUrgente` is false, the lines go to `frmRaisonRefus` to record a
                // reason. When it is true, their notifications are closed after a Yes
                // confirmation.
                if (!commandeUrgente)
                {
                    frmRaisonRefus frmUrg = new frmRaisonRefus(lstProduitRaison);
                    frmUrg.ShowDialog();
                }
                else
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Do you want to remove the selected notifications?";
                    else
                        msg = "Désirez-vous supprimer les notifications sélectionnées?";

                    if (MessageBox.Show(
                        msg,
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    // Each line's notification is loaded by `IdNotification`, stamped with the
                    // current time and user, and saved through `NotificationTraite`.
                    foreach (var p in lstProduitRaison)
                    {
                        var notif = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetNotificationParId(p.IdNotification);
                        notif.Traite = true;
                        notif.DateTraite = DateTime.Now;
                        notif.TraitePar = Auth.Usager.Id;
                        notif.NotificationTraite();
                    }
                }
                //Recharger le tableau
                ChargerTblCommande(true);
            }
            else if (mode == Mode.ATransferer)
            {              
                // Transfer lines always go through `frmRaisonRefus`; the urgent-order path does
                // not apply to transfers.
                if (dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                if (lstProduitATransferer.Count(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite) <= 0)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must select at least one product to transfer";
                    else
                        msg = "Vous devez sélectionner au moins un produit à transférer";

                    MessageBox.Show(msg,
                        "Attention");
                    return;
                }

                var lstProduitTransf = lstProduitATransferer.FindAll(p => p.Selectionner && p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite);
                frmRaisonRefus frmUrg = new frmRaisonRefus(lstProduitTransf);
                frmUrg.ShowDialog();

                //Recharger le tableau
                ChargerTblTransfert(true);
            }
        }

        /// <summary>
        /// Virtual-mode value provider: row `e.RowIndex` maps directly to the same index in
        /// `lstAReserveChezFourn`, and the column name selects the field.
        /// </summary>
        private void dgvFournisseur_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check skips the header row (-1) and any row beyond the list, such as the
            // grid's new-row placeholder.
            if (e.RowIndex > -1 && e.RowIndex < lstAReserveChezFourn.Count)
            {
                var item = lstAReserveChezFourn[e.RowIndex];
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    // Reference, seller and required date appear only on header lines; quantity
                    // appears only on detail lines. The other columns show on both line types.
                    case "ColReferenceFourn":
                        if (item.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                            e.Value = item.Reference;
                        break;
                    case "ColVendeurFourn":
                        if (item.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                            e.Value = item.Vendeur;
                        break;
                    case "ColCommentaireFourn":
                        e.Value = item.Commentaire;
                        break;
                    case "ColProduitFourn":
                        e.Value = item.Produit;
                        break;
                    case "ColDescriptionFourn":
                        e.Value = item.Description;
                        break;
                    // Quantity is shown as the formatted number followed by the unit code.
                    case "ColQteFourn":
                        if (item.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(item.Qte), item.UM);
                        break;
                    case "ColDateRequiseFourn":
                        if (item.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                            e.Value = item.DateRequise.ToShortDateString();
                        break;
                    case "ColFournisseurFourn":
                        e.Value = item.Fournisseur;
                        break;
                    // Rows whose selection cell is not a checkbox cell cannot be selected. Reading
                    // such a row also clears its `Selectionne`, so it never joins a selection.
                    case "ColSelectionnerFourn":
                        if (dgvFournisseur.Rows[e.RowIndex].Cells["ColSelectionnerFourn"].GetType() == typeof(DataGridViewCheckBoxCell))
                            e.Value = item.Selectionne;
                        else
                            item.Selectionne = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Handling the event with an empty body keeps the grid from showing its default error
        /// dialog for cell data errors.
        /// </summary>
        private void dgvFournisseur_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { }

        /// <summary>
        /// A reference click opens the matching transaction. A checkbox click commits at once, so
        /// `CellValuePushed` runs without waiting for the cell to lose focus.
        /// </summary>
        private void dgvFournisseur_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstAReserveChezFourn.Count)
            {
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case "ColReferenceFourn":
                        // `Reference` is converted to an int to find the transaction id; the
                        // transaction form opens as a modeless MDI child.
                        frmTransaction2 frm = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(lstAReserveChezFourn[e.RowIndex].Reference)));
                        frm.MdiParent = MdiParent;
                        frm.Show();
                        break;
                    case "ColSelectionnerFourn":
                        dgvFournisseur.EndEdit();
                        break;
                }
            }
        }

        /// <summary>
        /// Writes checkbox changes back to the list item for that row and keeps header and detail
        /// selections consistent within one `IdDemande`.
        /// </summary>
        private void dgvFournisseur_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {                       
            if (e.RowIndex > -1 && e.RowIndex < lstAReserveChezFourn.Count)
            {
                var prod = lstAReserveChezFourn[e.RowIndex];
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionnerFourn":
                        prod.Selectionne = (bool)e.Value;
                        // Checking or unchecking a header applies the same state to all of its
                        // detail lines. Unchecking a detail also unchecks its header, but checking
                        // a detail leaves the header unchanged.
                        if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                            lstAReserveChezFourn.FindAll(p => p.IdDemande == prod.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail).ForEach(p => p.Selectionne = prod.Selectionne);
                        else if (prod.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && !prod.Selectionne)
                            lstAReserveChezFourn.Find(p => p.IdDemande == prod.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete).Selectionne = false;

                        // The refresh repaints the grid, so `CellValueNeeded` reads the changed
                        // states of the related rows back from the list.
                        dgvFournisseur.Refresh();
                        break;
                }
            }
        }
    }
}
