/*
 * Handles several controls of the transaction form. Clicking the price label turns the cost and an
 * entered markup into a selling price. The divisions drop-down attaches an item-check handler only
 * while its popup is open, and editing divisions enables saving. The details grid opens priority
 * editing for one row, and the associated-transactions grid opens or unlinks transactions.
 * Changing the invoice state writes through one database connection and then refreshes the form.
 * The handlers share the isModify flag, the save item, transactionEnCours and the lists behind the
 * grids.
 */
using ControlesRensatix;
using MySqlConnector;
using Regex = System.Text.RegularExpressions.Regex;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using System.Data.Common;
using DevExpress.XtraEditors.Controls;
using Microsoft.VisualBasic;
using Google.Cloud.Storage.V1;
using System.Linq.Expressions;
using Newtonsoft.Json.Linq;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Works only when the label shows a hand cursor and the price box is enabled. It asks for
        /// a markup percentage and writes cost × (1 + markup), rounded to cents, into the price
        /// box. For example, a cost of 80 with a markup of 25 gives 0.25, then 1.25, then 100.00.
        /// </summary>
        void lblPrix_Click(object sender, EventArgs e)
        {
            //Seulement si le label soit modifiable
            if (lblPrix.Cursor != Cursors.Hand)
                return;

            //Si les données sont modifiables?
            if (!txtPrix.Enabled)
                return;

            //Si le champs est vide
            if (Methodes.champDecimal(txtCout.Text) == 0)
            {
                // The message starts in French and is replaced when the interface language is
                // English.
                string msg = "Veuillez saisir un coût";
                if (Langue.IsAnglais()) msg = "Please enter a cost";

                MessageBox.Show(msg, "Attention");
                txtCout.Focus();
                return;
            }

            //Mettre la majoration
            frmInputBox input= new frmInputBox(Langue.IsAnglais() ? "Determine the selling price" : "Déterminer le prix de vente", Langue.IsAnglais() ? "Please enter the markup to calculate the selling price." : "Veuillez saisir la majoration pour calculer le prix de vente", "%", 0, false);
            // The dialog is modal, so Answer is read only after it closes; an Answer with no value
            // leaves the price unchanged.
            input.ShowDialog();

            //Si la réponse est nulle, ne pas calculer le prix de vente
            if (!input.Answer.HasValue)
                return;

            decimal cout = Methodes.champDecimal(txtCout.Text);
            // The percentage is divided by 100 without rounding, so 12.5 % becomes 0.125.
            decimal markup = Convert.ToDecimal(input.Answer.Value) / 100;
            //Si le markUp est en bas de 0, si on a pas de markup
            if (markup < 0) return;

            //Calculer le prix de vente, on ajoute 1 au markup pour faire l'addition des proportions
            markup++;
            // For example, a cost of 10.01 with a 15 % markup gives 11.5115, which rounds to
            // 11.51. AwayFromZero turns an exact midpoint such as 11.505 into 11.51 rather than
            // the even 11.50.
            decimal prixVente = Math.Round(cout * markup, 2, MidpointRounding.AwayFromZero);

            // The price is written as currency in the current culture, and the validation handler
            // is then called directly with a null sender and null arguments.
            txtPrix.Text = prixVente.ToString("C2");
            txtPrix_Validating(null, null);
        }

        /// <summary>
        /// Subscribes listBox_ItemCheck to the checked list inside the popup; nothing is attached
        /// if the active control is not a CheckedListBoxControl.
        /// </summary>
        void cmbDivisions_Popup(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.Popup.CheckedPopupContainerForm form = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.CheckedPopupContainerForm;
            DevExpress.XtraEditors.CheckedListBoxControl checkedListBox = form.ActiveControl as DevExpress.XtraEditors.CheckedListBoxControl;
            if (checkedListBox != null) checkedListBox.ItemCheck += listBox_ItemCheck;
        }

        /// <summary>
        /// Removes the subscription added in cmbDivisions_Popup, so the handler is attached only
        /// while the popup is open.
        /// </summary>
        void cmbDivisions_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            DevExpress.XtraEditors.Popup.CheckedPopupContainerForm form = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.CheckedPopupContainerForm;
            DevExpress.XtraEditors.CheckedListBoxControl checkedListBox = form.ActiveControl as DevExpress.XtraEditors.CheckedListBoxControl;
            if (checkedListBox != null) checkedListBox.ItemCheck -= listBox_ItemCheck;
        }

        void cmbDivisions_EditValueChanged(object sender, EventArgs e)
        {
            // Resets the background to the normal window color, marks the form as modified and
            // enables saving.
            cmbDivisions.BackColor = System.Drawing.SystemColors.Window;

            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Modifier la priorite I, II, III
        /// </summary>
        void mnuModifierPriorite_Click(object sender, EventArgs e)
        {
            // Needs exactly one selected cell; that cell's row index is used directly as an index
            // into lstDetail. The list is refreshed after the dialog closes, whatever the outcome.
            if (dgvDetail.SelectedCells.Count != 1)
                return;

            //Ouvrir la modification de priorite
            frmModifierPriorite frmModifierPrior = new frmModifierPriorite(lstDetail[dgvDetail.SelectedCells[0].RowIndex], transactionEnCours.IdUsagerVendeur, transactionEnCours);
            frmModifierPrior.ShowDialog();

            //Rafraichir la liste
            qitmRafraichir_MenuItemActivated(null, null);
        }

        void dgvTransacAssoc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row (index -1) and any row with no entry in lstTransacExtra.
            if (e.RowIndex <= -1 || e.RowIndex >= lstTransacExtra.Count)
                return;

            //Si on clique sur la reference
            if (dgvTransacAssoc.Columns[e.ColumnIndex].Name == "ColReferenceTA")
            {
                // Opens the associated transaction in a new form under the same MDI parent.
                frmTransaction2 frm = new frmTransaction2(lstTransacExtra[e.RowIndex].IdTransaction);
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }
            //Si on clique pour retirer leur association
            else if (dgvTransacAssoc.Columns[e.ColumnIndex].Name == "ColSupprimerTA")
            {
                //Aller chercher le bon extra à supprimer
                Transaction.Extra extra = Singleton.GetInstance.GetDatabase.GetFacturation.GetExtra(transactionEnCours.IdTransaction, lstTransacExtra[e.RowIndex].IdTransaction);

                //S'il est null
                if (extra == null)
                {
                    // The link may be stored with the two ids in either order, so the lookup is
                    // retried with them swapped; if neither order is found, nothing happens.
                    extra = Singleton.GetInstance.GetDatabase.GetFacturation.GetExtra(lstTransacExtra[e.RowIndex].IdTransaction, transactionEnCours.IdTransaction);
                    if (extra == null)
                        return;
                }

                //Confirmer la suppresion
                string msg;
                if (Langue.IsAnglais()) msg = "Would you like to delete this associated transaction?"; else msg = "Désirez-vous supprimer cette transaction associée?";
                DialogResult reponse = MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo);
                // Only a No answer cancels; the association is then deleted and the grid is
                // refilled.
                if (reponse.Equals(DialogResult.No)) { return; }

                //Supprimer l'association
                extra.Delete();

                //Rafraichir
                RemplirTblTransactionExtra();
            }
        }

        /// <summary>
        /// Runs the invoice state change on one opened connection, passing its command and a
        /// Parametre built on it. It then locks the form for cancelled transactions, clears the
        /// modified state, refreshes and refills the payments.
        /// </summary>
        void cmbFacture_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();
                Parametre parametre = new Parametre(conn.MySqlCommande, null, null, true);
                //**************** Si on change l'état de la facture ****************
                #region Gestion de la facture
                CmbFactureSelectedIndexChanged(conn.MySqlCommande, parametre);
                conn.MySqlCommande.Connection.Close();
            }

            // A cancelled transaction cannot be demoted, invoiced, redated, annotated or reversed,
            // and the remove-priority item is hidden.
            if (typeEnCours == Transaction.TypeDeTransaction.annule)
            {
                qitmRetrograder.Enabled = false;
                qitmFacturer.Enabled = false;
                dtpDateTransac.Enabled = false;
                txtNote.Enabled = false;
                qitmRenverserFacture.Enabled = false;
                qitmSupprimerPriorite.Visible = false;
            }

            // The modified flag and the save item are cleared before the refresh and the payment
            // table reload.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmRafraichir_MenuItemActivated(null, null);
            RemplirTblPaiement();
            #endregion
        }
    }
}
