/*
 * Handles the events of two grids in the order report form and of the filter fields for the
 * products-on-order search. In the min/max grid, the user edits a product's minimum or maximum
 * quantity for the selected branch. Each edit is checked against the other bound, saved through
 * SuccursaleProduit, and used to recompute the quantity to order. The product and supplier boxes
 * turn a typed code into a description or name when validated, and their search buttons fill the
 * box and then call that validation handler directly. The products-on-order grid reads every cell
 * on demand from lstProduitEnCommande, which RemplirTblProdEnComm fills, while the min/max grid
 * works from lstMin.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.BO;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using Produit = RENSATIX.Entites.Produit;

namespace RENSATIX
{
    public partial class frmRapportCommande2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Handles three clickable columns of the min/max grid. The row check skips the header row
        /// (-1) and any grid row that has no matching entry in lstMin.
        /// </summary>
        private void dgvProduitMin_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColMin")
                {
                    string strCaption;
                    string strMessage;
                    // Index 0 of the branch combo counts as no branch chosen, so the edit is
                    // refused before any input box appears.
                    if (cmbSuccursale.SelectedIndex == 0)
                    {
                        if (Langue.IsAnglais())
                        {
                            strMessage = "You must select a branch";
                        }
                        else
                        {
                            strMessage = "Vous devez sélectionner une succursale";
                        }
                         MessageBox.Show(strMessage, "Attention");                       
                    }
                    else
                    {
                        int idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);

                        if (Langue.IsAnglais())
                        {
                            strCaption = "Modify the minimum quantity in inventory";
                            strMessage = "Please select a quantity";
                        }
                        else
                        {
                            strCaption = "Modifier la quantité en inventaire minimum";
                            strMessage = "Veuillez saisir une quantité";
                        }


                        // The input box starts with the current minimum. The Visual Basic InputBox
                        // returns an empty string on Cancel, so the blank check below also ends a
                        // cancelled edit without changes.
                        string strMin = Microsoft.VisualBasic.Interaction.InputBox(strMessage, strCaption, Methodes.DecimalToString(lstMin[e.RowIndex].Minimum));

                        if (!string.IsNullOrWhiteSpace(strMin))
                        {
                            // Only results of zero or more go on; a negative quantity is dropped
                            // with no message.
                            var decMin = Methodes.champDecimal(strMin);

                            if (decMin >= 0)
                            {
                                // A maximum of zero means no upper bound, so the minimum is only
                                // checked against a non-zero maximum. Example: maximum 10 and new
                                // minimum 12 is refused, while maximum 0 and new minimum 12 is
                                // accepted.
                                if (decMin != 0 && lstMin[e.RowIndex].Maximum != 0 && lstMin[e.RowIndex].Maximum < decMin)
                                {
                                    if (Langue.IsAnglais())
                                    {
                                        strMessage = "The maximum quantity must be greater or equal than the minimum quantity";
                                    }
                                    else
                                    {
                                        strMessage = "La quantité maximum doit être supérieure ou égale à la quantité minimum";
                                    }
                                    MessageBox.Show(strMessage, "Attention");
                                }
                                else
                                {
                                    // A minimum of zero takes the product out of the report
                                    // instead of storing zero, and only after the user confirms
                                    // with Yes.
                                    if (decMin == 0)
                                    {
                                        if (Langue.IsAnglais())
                                        {
                                            strMessage = "This product will be removed from the minimum / maximum report." +
                                                " Would you like to continue?";
                                        }
                                        else
                                        {
                                            strMessage = "Ce produit sera retiré du rapport des minimum/maximum. Désirez-vous continuer?";
                                        }
                                        if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                        {
                                            // DeleteMin runs on the entry before RemoveAt, because
                                            // the row index stops pointing at this product once it
                                            // is removed from lstMin.
                                            lstMin[e.RowIndex].DeleteMin();
                                            lstMin.RemoveAt(e.RowIndex);
                                            dgvProduitMin.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        // The in-memory row is updated first, and then the same
                                        // value is converted to double and saved for the row's own
                                        // product and branch ids.
                                        lstMin[e.RowIndex].Minimum = decMin;


                                        SuccursaleProduit.UpdateMinimum(lstMin[e.RowIndex].IdProduit, lstMin[e.RowIndex].IdSuccursale, System.Convert.ToDouble(lstMin[e.RowIndex].Minimum));

                                        this.Refresh();
                                    }
                                }
                            }
                        }

                    }
                }
                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColMax")
                {
                    string strCaption;
                    string strMessage;
                    // Same branch guard as the minimum column.
                    if (cmbSuccursale.SelectedIndex == 0)
                    {
                        if (Langue.IsAnglais())
                        {
                            strMessage = "You must select a branch";
                        }
                        else
                        {
                            strMessage = "Vous devez sélectionner une succursale";
                        }
                        MessageBox.Show(strMessage, "Attention");                        
                    }
                    else
                    {
                        int idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                        if (Langue.IsAnglais())
                        {
                            strCaption = "Modify the maximum quantity in inventory";
                            strMessage = "Please select a quantity";
                        }
                        else
                        {
                            strCaption = "Modifier la quantité en inventaire maximum";
                            strMessage = "Veuillez saisir une quantité";
                        }
                        // Same input-box flow as the minimum: prefilled with the current maximum,
                        // and Cancel or blank input changes nothing.
                        string strMax = Microsoft.VisualBasic.Interaction.InputBox(strMessage, strCaption, Methodes.DecimalToString(lstMin[e.RowIndex].Maximum));
                        if (!string.IsNullOrWhiteSpace(strMax))
                        {

                            var decMax = Methodes.champDecimal(strMax);

                            if (decMax >= 0)
                            {
                                // Zero is always accepted as a maximum, whatever the minimum.
                                // Example: minimum 5 and new maximum 3 is refused, while new
                                // maximum 0 is stored.
                                if (decMax != 0 && decMax < lstMin[e.RowIndex].Minimum)
                                {
                                    if (Langue.IsAnglais())
                                    {
                                        strMessage = "The maximum quantity must be greater or equal than the minimum quantity";
                                    }
                                    else
                                    {
                                        strMessage = "La quantité maximum doit être supérieure ou égale à la quantité minimum";
                                    }

                                    MessageBox.Show(strMessage, "Attention");
                                }
                                else
                                {

                                    // The row is changed before the save call, which reads the
                                    // value back from the row.
                                    lstMin[e.RowIndex].Maximum = decMax;


                                    SuccursaleProduit.UpdateMaximum(lstMin[e.RowIndex].IdProduit, lstMin[e.RowIndex].IdSuccursale, System.Convert.ToDouble(lstMin[e.RowIndex].Maximum));



                                    // The quantity to order is the maximum minus either the
                                    // on-hand or the available quantity, chosen by the radio
                                    // button. Example: maximum 20 and on-hand 8 gives 12. The
                                    // result is not clamped, so stock above the maximum gives a
                                    // negative value.
                                    if (rdQteEnMain.Checked)
                                        lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].EnMain;
                                    else
                                        lstMin[e.RowIndex].ACommander = lstMin[e.RowIndex].Maximum - lstMin[e.RowIndex].Disponible;

                                    // With no maximum set, nothing is to be ordered, whatever the
                                    // subtraction above gave.
                                    if (lstMin[e.RowIndex].Maximum == 0)
                                        lstMin[e.RowIndex].ACommander = 0;

                                    this.Refresh();
                                }
                            }
                        }
                    }
                }
                else if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColBvConnexeMin")
                {
                    // Opens the related-items dialog modally for the row's stock id and the branch
                    // chosen in the combo. This column has no branch guard, so it also runs when
                    // index 0 is selected.
                    frmLstBVConnexeBO _frm = new frmLstBVConnexeBO(lstMin[e.RowIndex].IdStock, Convert.ToInt32(cmbSuccursale.SelectedValue), false, null, null);
                    _frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Uses CellContentClick rather than CellClick, so the product card opens only when the
        /// cell's content itself is clicked.
        /// </summary>
        private void dgvProduitMin_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstMin.Count)
            {
                if (dgvProduitMin.Columns[e.ColumnIndex].Name == "ColProduitMin")
                {
                    frmFicheInventaire frm;
                    // The inventory card opens in adjustment mode only for users with the
                    // Ajustement permission, and in view mode otherwise. It is a non-modal MDI
                    // child of this form's parent.
                    if (Auth.Usager.Permissions.Ajustement)
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                    else
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                    frm.StockSelectionne = "0";
                    frm.ProduitSelectionne = lstMin[e.RowIndex].Produit;
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                }

            }
        }

        /// <summary>
        /// Resolves the typed text to a product and shows its description in the current language.
        /// The text is first tried as a product number. If that fails and it is a whole number
        /// above 1, it is tried as a stock number, and that stock's product is used. Example:
        /// "1234" with no product of that number is looked up as stock 1234. The handler never
        /// reads or cancels e, so focus is never held and it can be called with null arguments.
        /// </summary>
        private void txtProduitEnCommande_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtProduitEnCommande.Text.Trim()))
            {
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitEnCommande.Text.Trim(), null, null, true);

                if (prod == null)
                {
                    int stock = 0;
                    // A parse failure or overflow leaves stock at 0, which skips the stock lookup.
                    try
                    {
                        stock = System.Convert.ToInt32(txtProduitEnCommande.Text.Trim());
                    }
                    catch (System.FormatException)
                    {
                    }
                    catch (System.OverflowException)
                    {
                    }

                    if (stock > 1)
                    {
                        Stock _stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero(stock, null, null);
                        if (_stock != null)
                            prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(_stock.id, null, null, 0, null, null);
                    }
                }

                // The label is cleared when nothing matches, so an outdated description never
                // stays next to a new code.
                if (prod != null)
                {
                    if (Langue.IsAnglais())
                        lblDescriptionEnCommande.Text = prod.descriptionAn;
                    else
                        lblDescriptionEnCommande.Text = prod.descriptionFr;                   
                }
                else
                    lblDescriptionEnCommande.ResetText();
            }
            else
                lblDescriptionEnCommande.ResetText();

        }

        /// <summary>
        /// The search dialog is modal. After a selection, its code is put in the box and the
        /// validation handler is called directly, because setting Text does not raise Validating.
        /// </summary>
        private void btnRechercherProduitEnComm_Click(object sender, System.EventArgs e)
        {

            frmRechercheInv3 frm = new frmRechercheInv3(null, false, false, false);
            frm.ShowDialog();
            if (frm.ProduitSelectionne != null)
            {
                txtProduitEnCommande.Text = frm.ProduitSelectionne.CodeProduit;
                txtProduitEnCommande_Validating(null, null);
            }
        }

        /// <summary>
        /// Unlike the product box, an unknown supplier number leaves the previous name in the
        /// label. The box is highlighted with the error color, and focus returns to it with the
        /// text selected so the user can retype. e is not cancelled, and it is never read, so null
        /// arguments work here too.
        /// </summary>
        private void txtFournEnCommande_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtFournEnCommande.Text))
            {
                Comptabilite.Fournisseur frns = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournEnCommande.Text.Trim(), null, null, 0, null, null);
                if (frns != null)
                    lblFournEnCommande.Text = frns.Nom;
                else
                {
                    txtFournEnCommande.BackColor = Util.GetCouleurTextbox;
                    txtFournEnCommande.Focus();
                    txtFournEnCommande.SelectAll();
                }
            }
            else
                lblFournEnCommande.ResetText();
        }

        /// <summary>
        /// Any typing clears the error color that an unknown supplier number set in the validation
        /// handler.
        /// </summary>
        private void txtFournEnCommande_TextChanged(object sender, System.EventArgs e)
        {
            txtFournEnCommande.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Mirrors the product search: the selected supplier's number is written to the box, and
        /// validation is run again to fill the name label.
        /// </summary>
        private void cmdRechercherFournEnCommande_Click(object sender, System.EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur frm = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournEnCommande.Text = frm.FournisseurSelectionne.Numero;
                txtFournEnCommande_Validating(null, null);
            }
        }

        /// <summary>
        /// The products-on-order list and grid are filled entirely by RemplirTblProdEnComm.
        /// </summary>
        private void btnGenererProduitEnCommande_Click(object sender, System.EventArgs e)
        {
            RemplirTblProdEnComm();
        }
        private void dgvProdEnComm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same bounds check as the min/max grid, here against lstProduitEnCommande.
            if (e.RowIndex > -1 && e.RowIndex < lstProduitEnCommande.Count)
            {
                if (dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColNoCommande2")
                {
                    // Loads the purchase order by its number and opens it as a history view. The
                    // last argument is true when the user lacks the CommandeDirecte permission.
                    frmBonDeCommande frm = new frmBonDeCommande(Entites.CommandeFournisseur.GetCommandeParNumero(lstProduitEnCommande[e.RowIndex].Numero), frmBonDeCommande.Provenance.historique, Auth.Usager.Permissions.CommandeDirecte == false);
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                }
                else if (dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColCode")
                {
                    // Same permission-based choice of inventory card mode as in the min/max grid,
                    // using the row's product code.
                    frmFicheInventaire frm;
                    if (Auth.Usager.Permissions.Ajustement)
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                    else
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                    frm.StockSelectionne = "0";
                    frm.ProduitSelectionne = lstProduitEnCommande[e.RowIndex].CodeProd;
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Supplies each visible cell's value on demand from lstProduitEnCommande, so the grid
        /// keeps no copy of the data. Rows outside the list get no value.
        /// </summary>
        private void dgvProdEnComm_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitEnCommande.Count)
            {
                EnCommande comm = lstProduitEnCommande[e.RowIndex];
                switch (dgvProdEnComm.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoCommande2":
                        e.Value = comm.Numero;
                        break;
                    case "ColCode":
                        // A stock number above 1 is shown instead of the product code. This is the
                        // same threshold the product box uses to treat input as a stock number.
                        if (comm.Stock > 1)
                            e.Value = comm.Stock;
                        else
                            e.Value = comm.CodeProd;
                        break;
                    case "ColDescription":
                        if (Langue.IsAnglais())
                            e.Value = comm.DescriptionAn;
                        else
                            e.Value = comm.Description;
                        break;
                    case "ColFournisseur2":
                        e.Value = comm.Fournisseur;
                        break;
                    case "ColStatut":
                        // The status text comes from StatutToString on the entry rather than from
                        // a stored column.
                        e.Value = comm.StatutToString();
                        break;
                    case "ColRefFourn":
                        e.Value = comm.ReferenceFourn;
                        break;
                    case "ColPrevueLe":
                        e.Value = comm.PrevuLe;
                        break;
                    case "ColCommande":
                        // The ordered, received and to-receive quantities are converted to decimal
                        // for formatting and then shown with their unit of measure. Example: 12
                        // ordered in unit "CS" gives "12 CS", using DecimalToString's own
                        // formatting of the number.
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(System.Convert.ToDecimal(comm.Commande)), comm.UM);
                        break;
                    case "ColRecue":
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(System.Convert.ToDecimal(comm.Recu)), comm.UM);
                        break;
                    case "ColArecevoir":
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(System.Convert.ToDecimal(comm.ARecevoir)), comm.UM);
                        break;
                    case "ColDateCommande":
                        e.Value = comm.DateDeCommande;
                        break;
                    case "ColModeLiv":
                        // The delivery mode id is matched against the cached list. When nothing
                        // matches, e.Value is not set and the cell stays blank.
                        Entites.ModeLivraison modeLiv = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == comm.ModeLivraison);
                        if (modeLiv != null)
                        {
                            if (Langue.IsAnglais())
                                e.Value = modeLiv.Anglais;
                            else
                                e.Value = modeLiv.Francais;
                        }                            
                        break;
                    // Any column not named above gets no value and shows blank.
                    default:
                        break;
                }
            }
        }
    }
}
