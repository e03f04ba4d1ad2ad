/*
 * Runs the requisition form's product grid and its toolbar events. A user can pick a product into
 * a row, edit its quantity and cost, delete lines, deduct checked lines from stock locations,
 * print, and move between requisitions. The grid columns hold ids (product in column 0, stock in
 * 1, requisition detail in 2) next to the displayed values, and the handlers read those ids back
 * to load entities through the shared Singleton database. Most edits set isModify and enable Save
 * and Print, so clearing or closing the form offers to save through Enregistrer first. Deduction
 * saves the requisition before it touches stock, then records one DetailDeduit per location so
 * that deleting the line can give back exactly what was taken.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Requisitions;
using static RENSATIX.Entites.Transaction;
using RENSATIX.PDF;

namespace RENSATIX
{
    public partial class frmRequisition2 : QRibbonForm
    {
        /// <summary>
        /// Clicking column 3 (product number) opens the inventory search to choose or replace a
        /// row's product. Clicking column 12 deletes the row and first gives back any stock it
        /// deducted. Header clicks (RowIndex -1) and every other column are ignored.
        /// </summary>
        private void dgvProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || (e.ColumnIndex != 3 && e.ColumnIndex != 12)) return;
            if (e.ColumnIndex == 3)
            {
                // A saved line whose detail is already deducted cannot change product, because
                // stock has already been taken for the current one. In that case the click does
                // nothing.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value != null)
                {
                    RequisitionDetail dtl = Singleton.GetInstance.GetDatabase.GetRequisition.GetDtlParId(
                        (int)dgvProduit.Rows[e.RowIndex].Cells[2].Value);
                    if (dtl != null && dtl.Deduit) return;
                }
                // The search opens with the row's current product number as its starting text.
                // ShowDialog blocks until the user picks a product or closes the dialog.
                frmRechercheInv3 frm = new frmRechercheInv3(
                    (string)dgvProduit.Rows[e.RowIndex].Cells[3].Value, false, false, false);
                frm.ShowDialog();
                // If the dialog is closed without both a product and a stock lot, the grid is left
                // untouched and the modified flag stays as it was.
                if (frm.ProduitSelectionne == null || frm.StockSelectionne == null) return;

                // The product and stock are reloaded by id from the database. The flags and costs
                // used below then come from stored data and not from the search results.
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(frm.ProduitSelectionne.IdProduit);
                Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(frm.StockSelectionne.IdStock);
                if (!prod.actif)
                {
                    string message = Langue.IsAnglais() ? "This product is inactive" : "Ce produit est inactif";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                // A row with no detail id and no description is the grid's blank entry row.
                // Instead of filling that row, a new row is appended and filled, so the blank
                // entry row stays available.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value == null &&
                    dgvProduit.Rows[e.RowIndex].Cells[5].Value == null)
                {
                    int index = dgvProduit.Rows.Add();
                    dgvProduit.Rows[index].Cells[5].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[index].Cells[6].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[index].Cells[5].ReadOnly = true;
                    dgvProduit.Rows[index].Cells[6].ReadOnly = true;
                    dgvProduit.Rows[index].Cells[6] = new DataGridViewTextBoxCell();
                    // Column 11 becomes a checkbox cell and is set to false further down.
                    // btnDeduire_Click casts this value straight to bool for every row that has
                    // stock and detail ids.
                    dgvProduit.Rows[index].Cells[11] = new DataGridViewCheckBoxCell();
                    dgvProduit.Rows[index].Cells[0].Value = prod.id;
                    dgvProduit.Rows[index].Cells[1].Value = stock.id;
                    // A detail id of 0 marks a line that has not been saved yet. The delete branch
                    // only looks up a detail when this id is greater than 0.
                    dgvProduit.Rows[index].Cells[2].Value = 0;
                    dgvProduit.Rows[index].Cells[3].Value = prod.numero;

                    // The stock lot number is shown only when it is above 1. For lot 1 the column
                    // stays blank.
                    if (stock.numero > 1) dgvProduit.Rows[index].Cells[4].Value = stock.numero;

                    if (Langue.IsAnglais())
                        dgvProduit.Rows[index].Cells[5].Value = prod.descriptionAn;
                    else
                        dgvProduit.Rows[index].Cells[5].Value = prod.descriptionFr;

                    Mesure m = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prod.uniteMesure);
                    dgvProduit.Rows[index].Cells[6].Value = m.Code;

                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // The cost comes from the category's reservation mode. For genereStock it is
                    // the purchase cost of the chosen stock lot; for any other mode it is the
                    // product's average cost. Both are formatted as currency in the current
                    // culture.
                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                        dgvProduit.Rows[index].Cells[8].Value = stock.coutAchat.ToString("C");
                    else
                        dgvProduit.Rows[index].Cells[8].Value = prod.coutMoyen.ToString("C");

                    // ajout du numéro de la succursale du produit
                    dgvProduit.Rows[index].Cells[10].Value = frm.SuccursaleSelectionne.numero;

                    // A decocher pour chaque produit
                    dgvProduit.Rows[index].Cells[11].Value = false;
                }
                else
                {
                    // Replacing the product on an existing row keeps its detail id in column 2, so
                    // saving updates that line rather than creating a new one. Columns 7, 8 and 9
                    // (quantity, cost, line total) keep their earlier values here.
                    dgvProduit.Rows[e.RowIndex].Cells[6] = new DataGridViewTextBoxCell();
                    dgvProduit.Rows[e.RowIndex].Cells[11] = new DataGridViewCheckBoxCell();

                    dgvProduit.Rows[e.RowIndex].Cells[5].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[e.RowIndex].Cells[6].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[e.RowIndex].Cells[5].ReadOnly = true;
                    dgvProduit.Rows[e.RowIndex].Cells[6].ReadOnly = true;

                    // The deduct checkbox is made editable again because the row's cell was just
                    // replaced.
                    dgvProduit.Rows[e.RowIndex].Cells[11].ReadOnly = false;

                    dgvProduit.Rows[e.RowIndex].Cells[0].Value = prod.id;
                    dgvProduit.Rows[e.RowIndex].Cells[1].Value = stock.id;
                    dgvProduit.Rows[e.RowIndex].Cells[3].Value = prod.numero;

                    if (stock.numero > 1) dgvProduit.Rows[e.RowIndex].Cells[4].Value = stock.numero;

                    if (Langue.IsAnglais())
                        dgvProduit.Rows[e.RowIndex].Cells[5].Value = prod.descriptionAn;
                    else
                        dgvProduit.Rows[e.RowIndex].Cells[5].Value = prod.descriptionFr;

                    Mesure m = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prod.uniteMesure);
                    dgvProduit.Rows[e.RowIndex].Cells[6].Value = m.Code;

                    //ajout du numero de succursale du produit
                    dgvProduit.Rows[e.RowIndex].Cells[10].Value = frm.SuccursaleSelectionne.numero;
                }
                dgvProduit.ClearSelection();
            }
            else if (e.ColumnIndex == 12)
            {
                // Only saved lines (detail id greater than 0) are loaded. An unsaved row is
                // removed after a simple confirmation and does not touch inventory.
                RequisitionDetail dtl = null;
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value != null &&
                    (int)dgvProduit.Rows[e.RowIndex].Cells[2].Value > 0)
                    dtl = Singleton.GetInstance.GetDatabase.GetRequisition.GetDtlParId(
                        (int)dgvProduit.Rows[e.RowIndex].Cells[2].Value);
                // For a deducted line, the user must confirm that the stock will go back to its
                // locations before anything is changed.
                if (dtl != null && dtl.Deduit)
                {
                    string message = Langue.IsAnglais()
                        ? "This product has been deducted from the inventory. If you delete it, the deducted quantity will be returned in the original inventory locations. Do you want to continue?"
                        : "Ce produit a été déduit de l'inventaire. Si vous le supprimer, la quantité déduite sera remise en inventaire dans les localisations d'origine. Désirez-vous continuer?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo)
                        .Equals(DialogResult.No)) return;
                    // retourne les produits dans l'inventaire
                    List<DetailDeduit> lstDd = Singleton.GetInstance.GetDatabase.GetRequisition
                        .GetLstDetailDeduit(dtl.IdRequisitionDetail);
                    // When DetailDeduit records exist, each location gets back exactly what was
                    // taken from it. For example, 3 taken from location A and 2 from location B
                    // puts back 3 in A and 2 in B.
                    if (lstDd.Count > 0)
                    {
                        foreach (DetailDeduit dd in lstDd)
                        {
                            LocalisationStock ls =
                                LocalisationStock.GetLocalisationStockParLocalisationetStock(dd.IdLocalisation,
                                    dtl.IdStock.Value);
                            // If the location no longer has a record for this stock lot, a new one
                            // is created holding the returned quantity. Its branch is read from
                            // the location.
                            if (ls == null)
                            {
                                ls = new LocalisationStock(dtl.IdStock.Value, dd.IdLocalisation,
                                    Convert.ToDecimal(dd.Quantite));
                                ls.idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation
                                    .GetLocalisation(ls.idLocalisation).IdSuccursale;
                            }
                            else ls.quantite += Convert.ToDecimal(dd.Quantite);

                            LocalisationStock.Enregistrer(ls, ls.idSuccursale);

                            // Each return is logged as a MouvementInv with action detruire, a
                            // positive quantity, the requisition number and the location it went
                            // back to.
                            MouvementInv m = new MouvementInv(
                                Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(dtl.IdStock.Value),
                                dtl.IdStock.Value, txtNumero.Text, string.Empty, Convert.ToDouble(dd.Quantite),
                                MouvementInv.Provenance.requisition, MouvementInv.ActionPosee.detruire, dtl.Succursale,
                                dd.IdLocalisation);

                            // supprimer le déduit
                            dd.Delete();
                        }
                    }
                    else
                    {
                        // remettre le produit dans la localisation par defaut
                        LocalisationStock ls =
                            LocalisationStock.GetLocalisationStockParLocalisationetStock(
                                Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(
                                    dtl.Succursale), dtl.IdStock.Value);
                        // With no per-location records, the whole detail quantity goes back to the
                        // branch's default location. A missing record there is created with the
                        // default location, stock and branch before the addition below.
                        if (ls == null)
                        {
                            ls = new LocalisationStock();
                            ls.idLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation
                                .GetLocalisationParDefault(dtl.Succursale);
                            ls.idStock = dtl.IdStock.Value;
                            ls.idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation
                                .GetLocalisation(ls.idLocalisation).IdSuccursale;
                        }
                        // The full detail quantity is added whether the record was found or just
                        // created. It is then saved under the location's branch and logged as a
                        // detruire movement.
                        ls.quantite += Convert.ToDecimal(dtl.Quantite);
                        LocalisationStock.Enregistrer(ls, ls.idSuccursale);
                        MouvementInv m = new MouvementInv(
                            Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(dtl.IdStock.Value),
                            dtl.IdStock.Value, txtNumero.Text, string.Empty, Convert.ToDouble(dtl.Quantite), MouvementInv.Provenance.requisition,
                            MouvementInv.ActionPosee.detruire, dtl.Succursale, ls.idLocalisation);
                    }
                }
                else
                {
                    // Lines that are unsaved or not deducted only need a plain confirmation before
                    // removal.
                    string message = Langue.IsAnglais()
                        ? "This product will be deleted. Do you want to continue?"
                        : "Ce produit sera supprimé. Désirez-vous continuer?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                }

                // The stored detail is deleted only after its stock has been returned. Unsaved
                // rows have no detail, so they skip this step.
                if (dtl != null) dtl.Supprimer();
                // DataGridView throws InvalidOperationException for rows it cannot remove, such as
                // the uncommitted new row. That exception is swallowed and the totals are still
                // recalculated.
                try
                {
                    dgvProduit.Rows.RemoveAt(e.RowIndex);
                }
                catch (InvalidOperationException)
                {
                }

                CalculerTotal();
            }

            // These lines run only when a click made a change. Every early return above leaves the
            // Save and Print items and the modified flag as they were.
            qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// After a quantity (column 7) or cost (column 8) edit, the value is normalised and the
        /// line total in column 9 is recomputed. The handler runs for any column, so column 9 is
        /// refreshed on every edit that ends.
        /// </summary>
        private void dgvProduit_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 7)
            {
                // The text is parsed with champDecimal. A negative quantity is clamped to 0 before
                // any adjustment.
                decimal qte = Methodes.champDecimal((string)dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (qte < 0) qte = 0;
                // Only rows with a product id go through AjusterQuantite. It receives the quantity
                // by ref together with the product, stock lot and category, so it can change the
                // value that gets written back.
                if (dgvProduit.Rows[e.RowIndex].Cells[0].Value != null)
                {
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dgvProduit.Rows[e.RowIndex].Cells[0].Value);
                    Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dgvProduit.Rows[e.RowIndex].Cells[1].Value);
                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    Methodes.AjusterQuantite(prod, s, cat, ref qte);
                }

                // The quantity is stored back as text through DecimalToString. The string casts in
                // this handler and in btnDeduire_Click read it as text.
                dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(qte);
            }
            else if (e.ColumnIndex == 8)
                dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                    Methodes.champDecimal((string)dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToString("C");

            // The line total is quantity times cost, and the currency text in column 8 is parsed
            // again with champDecimal. For example, quantity 2.5 at cost 4 gives 10, shown as
            // currency.
            dgvProduit.Rows[e.RowIndex].Cells[9].Value =
                (Methodes.champDecimal((string)dgvProduit.Rows[e.RowIndex].Cells[7].Value)
                 * Methodes.champDecimal((string)dgvProduit.Rows[e.RowIndex].Cells[8].Value)).ToString("C");
            // The requisition totals are recalculated after every edit to a cell.
            CalculerTotal();

            qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// The TPS tax checkbox only changes totals. It marks the form modified but does not enable
        /// the Save or Print items.
        /// </summary>
        private void cbTPS_CheckedChanged(object sender, EventArgs e)
        {
            CalculerTotal();
            isModify = true;
        }

        /// <summary>
        /// Same as TPS, for the TVP tax checkbox.
        /// </summary>
        private void cbTVP_CheckedChanged(object sender, EventArgs e)
        {
            CalculerTotal();
            isModify = true;
        }

        /// <summary>
        /// Before the fields are cleared, unsaved changes can be saved. If the save fails, clearing
        /// stops; answering No discards the changes.
        /// </summary>
        private void qitmViderChamp_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message = Langue.IsAnglais()
                    ? "Some changes were made to the current requisition order. Do you want to register?"
                    : "Certaines modifications ont été apporté au bon de réquisition en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo)
                    .Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }

            // An empty number resets the form for a new requisition.
            ViderChamps(string.Empty);
        }

        /// <summary>
        /// Typing in the number field removes any highlight colour from its background.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Deduction runs in this order: validate every checked line, confirm, save, then deduct
        /// each checked, saved and not-yet-deducted line. Each line succeeds or fails on its own,
        /// and a failure message does not stop the lines after it.
        /// </summary>
        private void btnDeduire_Click(object sender, EventArgs e)
        {
            // Committing an edit still in progress makes the checkbox and quantity values read
            // below current.
            if (dgvProduit.IsCurrentCellDirty)
                dgvProduit.EndEdit();

            string message;

            int i = 0;
            // The first pass only validates. Any checked row with a quantity of 0 or less stops
            // everything before saving. Rows without a stock id or detail id are skipped.
            while (i < dgvProduit.RowCount)
            {
                if (dgvProduit.Rows[i].Cells[1].Value == null || dgvProduit.Rows[i].Cells[2].Value == null)
                {
                }
                else if ((bool)dgvProduit.Rows[i].Cells[11].Value &&
                         Methodes.champDecimal(dgvProduit.Rows[i].Cells[7].Value) <= 0)
                {
                    message = Langue.IsAnglais()
                        ? "You must enter the quantity to be deducted in the field for this purpose for each of the desired products"
                        : "Vous devez inscrire la quantité à déduire dans le champ à cet effet pour chacun des produits désirés";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                i++;
            }

            message = Langue.IsAnglais()
                ? "Do you want to deduct the selected products of the inventory?"
                : "Voulez-vous déduire les produits sélectionnés de l'inventaire?";
            // Answering No leaves the requisition unsaved and nothing deducted.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // enregistrer avant de déduire de l'inventaire
            if (!Enregistrer())
                return;

            // An id of 0 after saving means no requisition was stored, so there are no details to
            // deduct.
            if (idRequisition == 0)
                return;

            for (i = 0; i < dgvProduit.RowCount; i++)
            {
                // A row is skipped if it has no stock id, has no detail id, or is unchecked.
                if (dgvProduit.Rows[i].Cells[1].Value == null || dgvProduit.Rows[i].Cells[2].Value == null ||
                    !(bool)dgvProduit.Rows[i].Cells[11].Value) continue;

                RequisitionDetail dtl =
                    Singleton.GetInstance.GetDatabase.GetRequisition.GetDtlParId(
                        (int)dgvProduit.Rows[i].Cells[2].Value);
                // A line that is already deducted is skipped, so pressing the button again does
                // not take stock twice.
                if (dtl.Deduit) continue;

                // These are the locations holding this stock lot in the line's branch. Locations
                // with zero or negative quantity are dropped before the checks.
                List<LocalisationStock>
                    lstLstk =
                        Singleton.GetInstance.GetDatabase.GetLocalisationStock
                            .GetLstLocalisationStockParIdStckEtSuccursaleSansType(
                                dtl.IdStock.Value, dtl.Succursale, false); // où se trouve le produit
                lstLstk.RemoveAll(ls => ls.quantite <= 0);
                Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock.Value);

                if (lstLstk.Count > 0)
                {
                    // These are reservations (Priorite) made against inventory for this stock lot
                    // and branch. Their total is held back from what can be deducted.
                    List<Priorite> lstProi = Singleton.GetInstance.GetDatabase.GetPriorite
                        .GetPrioriteParStckEtSucc(dtl.IdStock.Value, dtl.Succursale, Priorite.ReserveSur.inventaire);

                    // Two checks run in order: on hand below requested, then on hand minus
                    // reserved below requested. For example, with 10 on hand, 4 reserved and 7
                    // requested, the first check passes (10 ≥ 7) but the second fails (6 < 7).
                    decimal qteReserve = Convert.ToDecimal(lstLstk.Sum(l => l.quantite));
                    if (qteReserve < Convert.ToDecimal(dtl.Quantite))
                    {
                        message = Langue.IsAnglais()
                            ? $"The quantity on hand of {dgvProduit.Rows[i].Cells[3].Value} is less than the quantity you wish to deduct. You must adjust your quantity on hand or your quantity to deduct and then try again."
                            : $"La quantité en main de {dgvProduit.Rows[i].Cells[3].Value} est inférieure à la quantité que vous désirez déduire. Vous devez ajuster votre quantité en main ou votre quantité à déduire et puis essayez de nouveau.";
                        MessageBox.Show(message, "Attention");
                    }
                    else if (qteReserve - lstProi.Sum(p => p.Quantite) < Convert.ToDecimal(dtl.Quantite))
                    {
                        message = Langue.IsAnglais()
                            ? $"You can not deduct the quantity of {dgvProduit.Rows[i].Cells[3].Value} since it is reserved in the inventory"
                            : $"Vous ne pouvez pas déduire la quantité de {dgvProduit.Rows[i].Cells[3].Value} puisqu'elle est réservé dans l'inventaire";
                        MessageBox.Show(message, "Attention");
                    }
                    else if (lstLstk.Count == 1)
                    {
                        // Both sides are rounded to 4 decimals, with midpoints away from zero,
                        // before comparing. This way 1.99996 on hand covers a request of 2.0000.
                        if (Math.Round(lstLstk[0].quantite, 4, MidpointRounding.AwayFromZero)
                            >= Math.Round(Convert.ToDecimal(dtl.Quantite), 4, MidpointRounding.AwayFromZero))
                        {
                            // The quantity is subtracted and saved, then logged as a negative
                            // modifier movement for that location.
                            lstLstk[0].quantite -= Convert.ToDecimal(dtl.Quantite);
                            LocalisationStock.Enregistrer(lstLstk[0], dtl.Succursale);

                            MouvementInv m = new MouvementInv(s.idProduit, s.id, txtNumero.Text, string.Empty,
                                Convert.ToDouble(dtl.Quantite * -1), MouvementInv.Provenance.requisition,
                                MouvementInv.ActionPosee.modifier, dtl.Succursale, lstLstk[0].idLocalisation);

                            // The detail is marked deducted, and a DetailDeduit records the
                            // location and quantity so that deleting the line can return them.
                            dtl.Deduire();

                            DetailDeduit dd = new DetailDeduit(dtl.IdRequisitionDetail, lstLstk[0].idLocalisation,
                                dtl.Quantite);
                            dd.Insert();
                        }
                        else
                        {
                            message = Langue.IsAnglais()
                                ? "It is impossible to deduce the quantity demanded of this product : " +
                                  dgvProduit.Rows[i].Cells[3].Value +
                                  ", since the amount in hand is not equal to or greater than the amount requested"
                                : "Il est impossible de déduire la quantité demandée de ce produit : " +
                                  dgvProduit.Rows[i].Cells[3].Value +
                                  ", puisque la quantité en main n'est pas égale ou supérieure à la quantité demandée";
                            MessageBox.Show(message, "Attention");
                        }
                    }
                    else
                    {
                        // With several locations, the same rounded comparison is made against
                        // their total before the user chooses where to take the stock.
                        decimal qte = lstLstk.Sum(ls => ls.quantite);
                        if (Math.Round(qte, 4, MidpointRounding.AwayFromZero) >= Math.Round(Convert.ToDecimal(dtl.Quantite), 4, MidpointRounding.AwayFromZero))
                        {
                            // The selection dialog gets the stock lot, the requested quantity and
                            // the branch. It returns how much to take from each location.
                            frmSelectionnerLocalisation f = new frmSelectionnerLocalisation(s,
                                Convert.ToDecimal(dtl.Quantite), dtl.Succursale, 0, 0,
                                frmSelectionnerLocalisation.AppelerPar.requisition);
                            f.ShowDialog();
                            // If the dialog returns no selection, the line stays undeducted and no
                            // message is shown.
                            if (f.LstSelectionne != null && f.LstSelectionne.Count > 0)
                            {
                                foreach (frmSelectionnerLocalisation.Selection ls in f.LstSelectionne)
                                {
                                    // Each selection is subtracted from its location, saved under
                                    // that location's branch, logged as a negative movement and
                                    // recorded as a DetailDeduit.
                                    LocalisationStock lstk =
                                        LocalisationStock.GetLocalisationStockParLocalisationetStock(ls.IdLocalisation,
                                            dtl.IdStock.Value);
                                    lstk.quantite -= ls.Quantite;
                                    LocalisationStock.Enregistrer(lstk, lstk.idSuccursale);

                                    MouvementInv m = new MouvementInv(s.idProduit, s.id, txtNumero.Text, string.Empty,
                                        Convert.ToDouble(ls.Quantite) * -1, MouvementInv.Provenance.requisition,
                                        MouvementInv.ActionPosee.modifier, dtl.Succursale, lstk.idLocalisation);

                                    DetailDeduit dd = new DetailDeduit(dtl.IdRequisitionDetail, lstk.idLocalisation,
                                        ls.Quantite);
                                    dd.Insert();
                                }
                                // The line is marked deducted only after every selected location
                                // has been processed.
                                dtl.Deduire();
                            }
                        }
                        else
                        {
                            message = Langue.IsAnglais()
                                ? "It is impossible to deduce the quantity demanded of this product : " +
                                  dgvProduit.Rows[i].Cells[3].Value +
                                  ", since the amount in hand is not equal to or greater than the amount requested"
                                : "Il est impossible de déduire la quantité demandée de ce produit : " +
                                  dgvProduit.Rows[i].Cells[3].Value +
                                  ", puisque la quantité en main n'est pas égale ou supérieure à la quantité demandée";
                            MessageBox.Show(message, "Attention");
                        }
                    }
                }
                else
                {
                    // This branch is reached when no location has a positive quantity for the
                    // stock lot in this branch.
                    message = Langue.IsAnglais()
                        ? "It is impossible to deduce the quantity demanded of this product : " +
                          dgvProduit.Rows[i].Cells[3].Value +
                          ", since there is no amount in hand"
                        : "Il est impossible de déduire la quantité demandée de ce produit : " +
                          dgvProduit.Rows[i].Cells[3].Value + " puisqu'il n'y a aucune quantité en main";
                    MessageBox.Show(message, "Attention");
                }
            }

            // The grid is reloaded so that it shows the new deducted state of each line.
            AfficherProduit();
        }

        /// <summary>
        /// When the form closes with unsaved changes, answering Yes saves them. A failed save
        /// cancels the close; answering No closes without saving.
        /// </summary>
        private void frmRequisition2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message = Langue.IsAnglais()
                    ? "Some changes were made to the current requisition order. Do you want to register?"
                    : "Certaines modifications ont été apporté au bon de réquisition en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo)
                    .Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        e.Cancel = true;
            }
        }

        /// <summary>
        /// The requisition is saved before printing, so the report reflects the grid. Nothing
        /// prints if the save fails or no id was stored.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!Enregistrer()) return;

            if (idRequisition == 0) return;

            frmImpressionDialog f = null;
            // The report title passed to the dialog follows the interface language.
            if (Langue.IsAnglais())
                f = new frmImpressionDialog(frmImpressionDialog.quelRapport.requisition, "Merchandise return");
            else
                f = new frmImpressionDialog(frmImpressionDialog.quelRapport.requisition, "Bon de retour");

            f.ShowDialog();
            if (f.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;

            // The printer name and number of copies from the dialog are used by the printer and
            // screen outputs. The PDF output builds its document separately through ImpTransac.
            System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
            printerSettings.PrinterName = f.ImprimanteChoisie;
            printerSettings.Copies = f.NbrCopies;

            ImpressionAutre print = new ImpressionAutre(ObjetImprime.Requisition, printerSettings, idRequisition, 0, "");
            if (f.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                print.Print();
            else if (f.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog preview = new PrintPreviewDialog();
                // The first toolbar button (Print) is disabled, whichever toolbar type the preview
                // uses, so the preview can only be viewed.
                foreach (Control c in preview.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                // The preview opens non-modal in the same MDI parent, maximised at 100% zoom.
                preview.MdiParent = MdiParent;
                preview.PrintPreviewControl.AutoZoom = false;
                preview.PrintPreviewControl.Zoom = 1.0;
                preview.WindowState = FormWindowState.Maximized;
                preview.Document = print;
                preview.Show();
            }
            else if (f.SortieSelectionnee == frmImpressionDialog.Sortie.pdf)
            {
                // The PDF is generated only after a file name is chosen. Cancelling the save
                // dialog ends the handler.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "PDF files (*.pdf)|*.pdf";

                if (dlg.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                Cursor = Cursors.AppStarting;
                ImpTransac pdf = new ImpTransac(ImpTransac.AppelePar.requisition);
                PdfDocument document = pdf.ImprimerRequisition(idRequisition);

                // If the save fails, the error message is shown. The wait cursor is reset to
                // default on both paths.
                try
                {
                    System.IO.FileStream fileStream = new System.IO.FileStream(dlg.FileName, System.IO.FileMode.Create,
                        System.IO.FileAccess.Write);
                    document.Save(fileStream);
                    fileStream.Close();

                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// A blank purchase order number is accepted. An unknown one turns the field to the warning
        /// colour and refocuses and selects it, while e.Cancel stays false.
        /// </summary>
        private void txtBonDeCommande_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBonDeCommande.Text)) return;

            CommandeFournisseur cmd = CommandeFournisseur.GetCommandeParNumero(txtBonDeCommande.Text.Trim());
            if (cmd == null)
            {
                txtBonDeCommande.BackColor = Util.GetCouleurTextbox;
                txtBonDeCommande.Focus();
                txtBonDeCommande.SelectAll();
            }
        }

        /// <summary>
        /// Jumps to the last requisition. Modified is set to true as if the number had been typed,
        /// then txtNumero_Validating is called directly with null arguments.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Requisitions r = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionDernier();

            if (r != null)
            {
                txtNumero.Text = r.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Moving to the previous requisition needs one to be loaded first. An id of 0 or below
            // means none is loaded, so nothing happens.
            if (idRequisition <= 0) return;

            Requisitions r = null;
            r = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionPrecedent(idRequisition);

            if (r != null)
            {
                txtNumero.Text = r.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Jumps to the first requisition, using the same text-and-validate sequence as the other
        /// navigation items.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Requisitions r = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionPremier();

            if (r != null)
            {
                txtNumero.Text = r.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// If a note row is selected, its stored attachment is opened. Otherwise the label's text
        /// is opened as a path.
        /// </summary>
        private void lblNomFichier_Click(object sender, EventArgs e)
        {
            if (lblNomFichier.Text != "")
            {
                // Any failure while reading or opening the file is caught and ignored, with no
                // message.
                try
                {
                    if (dgNotes.CurrentRow != null)
                    {
                        // The note id is read from column 1 of the notes grid, and the note is
                        // looked up together with the current requisition id.
                        int idNote = Convert.ToInt32(dgNotes.CurrentRow.Cells[1].Value);
                        Note_PJ note = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(idRequisition, idNote);
                        if (note != null && note.PieceJointe != null)
                        {
                            // Creation du fichier temporaire
                            string tempDir = System.IO.Path.GetTempPath();
                            // Verifier s'il y a le nom du fichier dans le suffixe
                            // Si le fichier n'a pas de nom, c'est qu'on a entré un répertoire sans le nom du fichier
                            // voir frmNouveauNote frmNote2
                            string nomFichierFinal = string.Empty;
                            // If the stored path already contains the title, its file name is
                            // used. Otherwise the path is a folder and the title is added to it;
                            // for example, folder "docs" and title "plan.pdf" give "plan.pdf".
                            if (note.path.Contains(note.titre))
                                nomFichierFinal = System.IO.Path.GetFileName(note.path);
                            else
                            {
                                string nomFichier = note.path;
                                // assurons que le dernier caractère est un '\'
                                if (nomFichier.Substring(nomFichier.Length - 1) != @"\")
                                    nomFichier += @"\";
                                nomFichier += note.titre;

                                // renvoi le nom du fichier sans le path
                                nomFichierFinal = System.IO.Path.GetFileName(nomFichier);
                            }

                            // Create the file.
                            System.IO.File.WriteAllBytes($"{tempDir}\\{nomFichierFinal}", note.PieceJointe);
                            // The attachment bytes are written to the temp folder under that file
                            // name, replacing any file with the same name. The shell then opens it
                            // with the program associated with its extension.
                            System.Diagnostics.Process.Start($"{tempDir}\\{nomFichierFinal}");
                        }
                    }
                    else
                    {
                        // With no note row selected, the label text is passed to the shell as it
                        // is.
                        System.Diagnostics.Process.Start(lblNomFichier.Text);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
