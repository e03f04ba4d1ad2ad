/*
 * Runs the minimum/maximum grid of the inventory report. The grid asks for each cell through
 * CellValueNeeded, which reads the rows of lstMin, and sends edits back through CellValuePushed.
 * CellClick opens input boxes or dialogs to change a row's minimum, maximum or quantity to order,
 * or opens related windows. lstMin holds the rows shown, and lstMinTotal is a second list. Each
 * change to a row is copied onto the lstMinTotal entry with the same product, branch and stock
 * ids, so the two lists stay in step. The quantity to order is worked out from the maximum minus
 * the on-hand or available quantity, depending on which radio button is checked.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
 

using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRapportInventaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region "Maximum/Minimum"
        /// <summary>
        /// Handles clicks by column name. The row range check skips header clicks (RowIndex -1) and
        /// any row index that lstMin does not hold, so every branch below can index
        /// lstMin[e.RowIndex] directly.
        /// </summary>
        private void dgvProduitMin_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColProduitMin")
                {
                    // Opens the product's inventory sheet in adjustment mode when the user has the
                    // Ajustement permission, and in consultation mode otherwise. It is shown
                    // non-modally under the same MDI parent as this report.
                    frmFicheInventaire frm = new frmFicheInventaire((Auth.Usager.Permissions.Ajustement) ? frmFicheInventaire.Mode.ajustement : frmFicheInventaire.Mode.consultation, true);
                    frm.StockSelectionne = "0";
                    frm.ProduitSelectionne = lstMin[e.RowIndex].Produit;
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                }
                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColMin")
                {
                    // Index 0 of the branch combo is treated as no branch chosen. A new min/max
                    // record needs a branch id, so the edit stops here before any input box
                    // appears.
                    if (cmbSuccursale.SelectedIndex == 0)
                    {
                        string msg = "Vous devez sélectionner une succursale";
                        if (Langue.IsAnglais()) msg = "You must select a branch";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    int idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    string msgVolatile;
                    string msgPerm;
                    if (Langue.IsAnglais())
                    {
                        msgVolatile = "Modify the minimum quantity in inventory";
                        msgPerm = "Please select a quantity";
                    }
                    else
                    {
                        msgVolatile = "Modifier la quantité en inventaire minimum";
                        msgPerm = "Veuillez saisir une quantité";
                    }
                    // The input box starts with the row's current minimum. The VisualBasic
                    // InputBox returns an empty string when the user cancels, so cancelling and
                    // blank input both end at the next check.
                    string saisie = Microsoft.VisualBasic.Interaction.InputBox(msgPerm, msgVolatile, Methodes.DecimalToString(lstMin[e.RowIndex].Minimum), -1, -1);

                    if ((string.IsNullOrWhiteSpace(saisie))) return;

                    // The text is parsed to a decimal, and negative values are dropped without a
                    // message.
                    decimal temp = Methodes.champDecimal(saisie);
                    if (temp < 0) return;

                    // The product, its latest stock and its category are loaded so that
                    // AjusterQuantite can change temp by reference. All later checks and saves use
                    // the adjusted value, not the raw input.
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lstMin[e.RowIndex].IdProduit);
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);

                    Methodes.AjusterQuantite(prod, stock, cat, ref temp);

                    // A minimum above the maximum is refused only when both are nonzero. For
                    // example, with a maximum of 10, an entry of 12 is refused. With a maximum of
                    // 0, any minimum passes this check.
                    if (temp != 0 && lstMin[e.RowIndex].Maximum != 0 && lstMin[e.RowIndex].Maximum < temp)
                    {
                        string msg = "La quantité maximum doit être supérieure ou égale à la quantité minimum";
                        if (Langue.IsAnglais()) msg = "The maximum quantity must be greater or equal than the minimum quantity";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    QteMinimale min = lstMin[e.RowIndex];
                    // When both levels are 0, the row has no min/max record yet. A new
                    // SuccursaleProduit is inserted with the minimum and maximum both set to the
                    // entered value. For example, entering 5 gives min 5 and max 5.
                    if (min.Minimum == 0 && min.Maximum == 0)
                    {
                        // Entering 0 on a row that has no levels changes nothing and saves
                        // nothing.
                        if (temp == 0)
                            return;

                        SuccursaleProduit succPdt = new SuccursaleProduit(idSuccursale, min.IdProduit);
                        succPdt.Minimum = Convert.ToDouble(temp);
                        succPdt.Maximum = Convert.ToDouble(temp);
                        // If the insert throws, a message is shown and the method returns before
                        // either list is changed, so the grid keeps its old values.
                        try { succPdt.Insert(); }
                        catch (Exception)
                        {
                            string msgErr = "Erreur lors de l'enregistrement des quantités minimum/maximum";
                            if (Langue.IsAnglais()) msgErr = "Error while saving the minimum/maximum quantities";
                            MessageBox.Show(msgErr, "Attention");
                            return;
                        }
                        lstMin[e.RowIndex].Minimum = temp;
                        lstMin[e.RowIndex].Maximum = temp;
                        // The quantity to order is the maximum minus on-hand when the on-hand
                        // radio is checked, and the maximum minus available otherwise. With max 5
                        // and on-hand 2 it is 3. With on-hand 8 it is -3, which the next check
                        // raises to 0.
                        if (rdQteEnMain.Checked)
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                        else
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;

                        if (lstMin[e.RowIndex].Maximum == 0 || lstMin[e.RowIndex].ACommander < 0)
                            lstMin[e.RowIndex].ACommander = 0;

                        // The matching entry in lstMinTotal is found by product, branch and stock
                        // id. If there is no match, only lstMin is updated.
                        QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == min.IdProduit && c.IdSuccursale == min.IdSuccursale && c.IdStock == min.IdStock);
                        if (qtemintotal != null)
                        {
                            qtemintotal.Minimum = temp;
                            qtemintotal.Maximum = temp;
                            qtemintotal.ACommander = lstMin[e.RowIndex].ACommander;
                        }
                    }
                    else if(temp == 0)
                    {
                        // Entering 0 for a row that already has levels is taken as a request to
                        // remove it, and the user must confirm with Yes first.
                        string msg = "Ce produit sera retiré du rapport des minimum/maximum. Désirez-vous continuer?";
                        if (Langue.IsAnglais()) msg = "This product will be removed from the minimum / maximum report. Would you like to continue?";

                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            
                            // DeleteMin is called on the row. When "show all products" is
                            // unchecked, the row is removed from lstMin and its matches from
                            // lstMinTotal, which moves later rows up one index. Otherwise the row
                            // stays with both levels set to 0.
                            lstMin[e.RowIndex].DeleteMin();
                            if (!chkAffTousLesProduits.Checked)
                            {
                                lstMin.RemoveAt(e.RowIndex);
                                lstMinTotal.RemoveAll(c => c.IdProduit == min.IdProduit && c.IdSuccursale == min.IdSuccursale && c.IdStock == min.IdStock);
                            }
                            else
                            {
                                lstMin[e.RowIndex].Minimum = lstMin[e.RowIndex].Maximum = 0;
                                QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == min.IdProduit && c.IdSuccursale == min.IdSuccursale && c.IdStock == min.IdStock);
                                if (qtemintotal != null)
                                    qtemintotal.Minimum = qtemintotal.Maximum = 0;
                            }
                            // Refresh redraws the grid so CellValueNeeded reads the changed or
                            // shifted rows again.
                            dgvProduitMin.Refresh();
                        }
                    }
                    else
                    {
                        // A nonzero minimum on a row that already has levels changes only the
                        // minimum. The quantity to order is not recomputed because it depends only
                        // on the maximum.
                        lstMin[e.RowIndex].Minimum = temp;
                        QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == min.IdProduit && c.IdSuccursale == min.IdSuccursale && c.IdStock == min.IdStock);
                        if (qtemintotal != null)
                            qtemintotal.Minimum = temp;

                        // The update uses the row's own IdSuccursale, not the combo value read
                        // above.
                        SuccursaleProduit.UpdateMinimum(lstMin[e.RowIndex].IdProduit, lstMin[e.RowIndex].IdSuccursale, Convert.ToDouble(lstMin[e.RowIndex].Minimum));
                        //Refresh du datagridview pour s'assurer que le changement visuelle est apporté
                        this.Refresh();
                    }
                }
                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColMax")
                {

                    // The same branch requirement as for the minimum applies before the maximum
                    // can be changed.
                    if (cmbSuccursale.SelectedIndex == 0)
                    {
                        string msg = "Vous devez sélectionner une succursale";
                        if (Langue.IsAnglais()) msg = "You must select a branch";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    int idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                    string msgVolatile;
                    string msgPerm;
                    if (Langue.IsAnglais())
                    {
                        msgVolatile = "Modify the maximum quantity in inventory";
                        msgPerm = "Please select a quantity";
                    }
                    else
                    {
                        msgVolatile = "Modifier la quantité en inventaire maximum";
                        msgPerm = "Veuillez saisir une quantité";
                    }
                    // The input box starts with the current maximum. Cancel or blank input
                    // returns, and negative values are dropped, as for the minimum.
                    string saisie = Microsoft.VisualBasic.Interaction.InputBox(msgPerm, msgVolatile, Methodes.DecimalToString(lstMin[e.RowIndex].Maximum), -1, -1);

                    if ((string.IsNullOrWhiteSpace(saisie))) return;

                    decimal temp = Methodes.champDecimal(saisie);
                    if (temp < 0) return;

                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lstMin[e.RowIndex].IdProduit);
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);

                    // The maximum is adjusted through AjusterQuantite with the same product, stock
                    // and category lookups before it is checked against the minimum.
                    Methodes.AjusterQuantite(prod, stock, cat, ref temp);

                    // A maximum below the minimum is refused unless it is 0. With min 4, an entry
                    // of 3 is refused and an entry of 0 passes.
                    if (temp != 0 && temp < lstMin[e.RowIndex].Minimum)
                    {
                        string msg = "La quantité maximum doit être supérieure ou égale à la quantité minimum";
                        if (Langue.IsAnglais()) msg = "The maximum quantity must be greater or equal than the minimum quantity";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    QteMinimale max = lstMin[e.RowIndex];
                    // A row with no levels gets a new record with both levels equal to the entry,
                    // exactly as in the minimum column.
                    if (max.Minimum == 0 && max.Maximum == 0)
                    {
                        if (temp == 0)
                            return;

                        SuccursaleProduit succPdt = new SuccursaleProduit(idSuccursale, max.IdProduit);
                        succPdt.Minimum = Convert.ToDouble(temp);
                        succPdt.Maximum = Convert.ToDouble(temp);
                        try { succPdt.Insert(); }
                        catch (Exception)
                        {
                            string msgErr = "Erreur lors de l'enregistrement des quantités minimum/maximum";
                            if (Langue.IsAnglais()) msgErr = "Error while saving the minimum/maximum quantities";
                            MessageBox.Show(msgErr, "Attention");
                            return;
                        }
                        lstMin[e.RowIndex].Minimum = temp;
                        lstMin[e.RowIndex].Maximum = temp;
                        if (rdQteEnMain.Checked)
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                        else
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;

                        if (lstMin[e.RowIndex].Maximum == 0 || lstMin[e.RowIndex].ACommander < 0)
                            lstMin[e.RowIndex].ACommander = 0;

                        QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == max.IdProduit && c.IdSuccursale == max.IdSuccursale && c.IdStock == max.IdStock);
                        if (qtemintotal != null)
                        {
                            qtemintotal.Minimum = temp;
                            qtemintotal.Maximum = temp;
                            qtemintotal.ACommander = lstMin[e.RowIndex].ACommander;
                        }
                    }
                    else
                    {
                        // For an existing record, the new maximum is stored in the row and saved,
                        // and then the quantity to order is recomputed from it. An entry of 0 is
                        // saved as a maximum of 0, which forces the quantity to order to 0. No
                        // removal prompt appears, unlike in the minimum column.
                        lstMin[e.RowIndex].Maximum = temp;

                        SuccursaleProduit.UpdateMaximum(lstMin[e.RowIndex].IdProduit, lstMin[e.RowIndex].IdSuccursale, Convert.ToDouble(lstMin[e.RowIndex].Maximum));

                        if (rdQteEnMain.Checked)
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                        else
                            lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;

                        if (lstMin[e.RowIndex].Maximum == 0 || lstMin[e.RowIndex].ACommander < 0)
                            lstMin[e.RowIndex].ACommander = 0;


                        // Only the maximum and the quantity to order are copied onto the matching
                        // lstMinTotal entry.
                        QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == max.IdProduit && c.IdSuccursale == max.IdSuccursale && c.IdStock == max.IdStock);
                        if (qtemintotal != null)
                        {
                            qtemintotal.Maximum = temp;
                            qtemintotal.ACommander = lstMin[e.RowIndex].ACommander;
                        }
                        //Refresh du datagridview pour s'assurer que le changement visuelle est apporté
                        this.Refresh();
                    }
                }
                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColBvConnexeMin")
                {
                    // Builds the optional date range for the related-documents window. A date
                    // field that is blank, or whose date equals DateTime.MinValue, gives null,
                    // meaning no bound on that side.
                    DateTime? dateMin = null;
                    DateTime? dateMax = null;
                    if (!string.IsNullOrWhiteSpace(dtpDateRequiseMinMax.txtDate.Text))
                        if (dtpDateRequiseMinMax.Date.Date != new DateTime(1, 1, 1).Date)
                            dateMin = dtpDateRequiseMinMax.Date;

                    if (!string.IsNullOrWhiteSpace(dtpDateRequiseMinAu.txtDate.Text))
                        if (dtpDateRequiseMinAu.Date.Date != new DateTime(1, 1, 1).Date)
                            dateMax = dtpDateRequiseMinAu.Date;

                    // The list is opened modally for the row's stock id and the branch chosen in
                    // the combo.
                    frmLstBVConnexeBO frm = new frmLstBVConnexeBO(lstMin[e.RowIndex].IdStock, Convert.ToInt32(cmbSuccursale.SelectedValue), false, dateMin, dateMax);
                    frm.ShowDialog();
                }

                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColACommMin")
                {
                    // The dialog starts from the row's current quantity to order.
                    decimal temp = Methodes.champDecimal(lstMin[e.RowIndex].ACommander);
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lstMin[e.RowIndex].IdProduit);
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);

                    // The quantity dialog opens only when the stock and the category exist and the
                    // product has a container total, uses the pmp conversion, or has a unit of
                    // measure that converts by pmp. Otherwise, clicking this column does nothing
                    // here.
                    if (stock != null && cat != null)
                        if ((stock.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp) || Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                        {
                            string msg = "Veuillez saisir la quantité à commander";
                            if (Langue.IsAnglais()) msg = "Please enter the quantity to order";

                            frmChoixBoiteQuantite frm = new frmChoixBoiteQuantite(msg, prod, stock, cat, temp);
                            frm.ShowDialog();


                            // Cancelling, or a negative quantity, clears the selection and leaves
                            // the row unchanged.
                            if (frm.Cancel)
                            {
                                dgvProduitMin.ClearSelection();
                                return;
                            }



                            temp = frm.QteSaisie;
                            if (temp < 0)
                            {
                                dgvProduitMin.ClearSelection();
                                return;
                            }

                            // Entering 0 while a maximum exists resets the quantity to the
                            // computed value instead of zero. As for the level edits, the result
                            // is floored at 0.
                            if (temp == 0 && lstMin[e.RowIndex].Maximum > 0)
                            {
                                // If neither radio button is checked, the current quantity to
                                // order is kept.
                                if (rdQteEnMain.Checked)
                                    lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                                else if (rdQteDispo.Checked)
                                    lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;
                                if (lstMin[e.RowIndex].ACommander < 0)
                                    lstMin[e.RowIndex].ACommander = 0;
                            }
                            else
                                lstMin[e.RowIndex].ACommander = temp;

                            // Any quantity accepted here also ticks the row's selection box, and
                            // both the tick and the quantity are copied onto the lstMinTotal
                            // entry.
                            lstMin[e.RowIndex].Selectionner = true;
                            QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == lstMin[e.RowIndex].IdProduit && c.IdSuccursale == lstMin[e.RowIndex].IdSuccursale && c.IdStock == lstMin[e.RowIndex].IdStock);
                            if (qtemintotal != null)
                            {
                                qtemintotal.Selectionner = true;
                                qtemintotal.ACommander = lstMin[e.RowIndex].ACommander;
                            }

                            // The grid is redrawn so the new values are read again, and the
                            // selection is cleared so the edited cell is not left highlighted.
                            dgvProduitMin.Refresh();
                            dgvProduitMin.ClearSelection();
                        }
                }
            }
        }

        /// <summary>
        /// Shows the reserve cell in dark red for rows whose IgnorerReserve flag is set. Rows
        /// outside lstMin keep the default style.
        /// </summary>
        private void dgvProduitMin_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColResMin")
                    if (lstMin[e.RowIndex].IgnorerReserve)
                        e.CellStyle.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Supplies each cell's value from the lstMin row on demand. Quantity columns show the
        /// formatted decimal, a space and the row's unit. A column name not listed leaves e.Value
        /// unset.
        /// </summary>
        private void dgvProduitMin_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                QteMinimale min = lstMin[e.RowIndex];

                switch (dgvProduitMin.Columns[e.ColumnIndex].Name)
                {

                    case "ColProduitMin": e.Value = min.Produit; break;

                    case "ColDescriptionMin":
                        // The description follows the interface language: English text when
                        // Langue.IsAnglais() is true, French otherwise.
                        if (Langue.IsAnglais())
                            e.Value = min.ProdDescriptionAn;
                        else
                            e.Value = min.ProdDescriptionFr; 
                        break;

                    case "ColMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.Minimum), min.UM); break;

                    case "ColMax": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.Maximum), min.UM); break;

                    case "ColEnMainMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.EnMain), min.UM); break;

                    case "ColResMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.Reserve), min.UM); break;

                    case "ColEnCommMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.Commande), min.UM); break;

                    case "ColDispoMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.Disponible), min.UM); break;

                    case "ColACommMin": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(min.ACommander), min.UM); break;

                    case "ColFournisseurMin": e.Value = min.Fournisseur; break;

                    case "ColCategorieMin": e.Value = min.DescriptionCategorie; break;

                    case "ColSuccursaleMin": e.Value = min.Succursale; break;

                    case "ColSelectionnerMin": e.Value = min.Selectionner; break;

                }
            }
        }

        /// <summary>
        /// Writes edits made in the grid back to the lists. Only the selection checkbox and the
        /// quantity to order are handled, and edits to other columns are ignored.
        /// </summary>
        private void dgvProduitMin_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                switch (dgvProduitMin.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionnerMin":
                        // The value is cast straight to bool. The same flag is copied onto the
                        // matching lstMinTotal entry.
                        lstMin[e.RowIndex].Selectionner = (bool)e.Value;
                        QteMinimale qtemintotal = lstMinTotal.Find(c => c.IdProduit == lstMin[e.RowIndex].IdProduit && c.IdSuccursale == lstMin[e.RowIndex].IdSuccursale && c.IdStock == lstMin[e.RowIndex].IdStock);
                        if (qtemintotal != null)
                            qtemintotal.Selectionner = (bool)e.Value;
                        break;



                    case "ColACommMin":

                        // The typed value is parsed, adjusted through AjusterQuantite with the
                        // product's latest stock and category, and dropped if negative. Zero, when
                        // the row has a maximum, is replaced by the maximum minus on-hand or
                        // available, depending on the radio button.
                        decimal temp = Methodes.champDecimal(e.Value);
                        Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(lstMin[e.RowIndex].IdProduit);
                        Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                        Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(prod.categorie);

                        Methodes.AjusterQuantite(prod, stock, cat, ref temp);
                        if (temp < 0)
                            return;

                        if (temp == 0 && lstMin[e.RowIndex].Maximum > 0)
                        {
                            if (rdQteEnMain.Checked)
                                lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                            else if (rdQteDispo.Checked)
                                lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;
                        }
                        else
                            lstMin[e.RowIndex].ACommander = temp;

                        // As in the click path, an accepted quantity marks the row as selected and
                        // copies the flag and the quantity onto lstMinTotal, and then the grid is
                        // redrawn.
                        lstMin[e.RowIndex].Selectionner = true;
                        QteMinimale qtemintotal1 = lstMinTotal.Find(c => c.IdProduit == lstMin[e.RowIndex].IdProduit && c.IdSuccursale == lstMin[e.RowIndex].IdSuccursale && c.IdStock == lstMin[e.RowIndex].IdStock);
                        if (qtemintotal1 != null)
                        {
                            qtemintotal1.Selectionner = true;
                            qtemintotal1.ACommander = lstMin[e.RowIndex].ACommander;
                        }
                        dgvProduitMin.Refresh();
                        break;
                }
            }
        }

        #endregion
    }
}
