/*
 * Event handlers for an inventory report form with three areas. The first is a grid of products on
 * order: its selection can be toggled all at once and turned into a pickup report shown in a print
 * form. The second lists unconfirmed supplier orders, filtered by supplier or looked up by order
 * number. The third is a movement view with user and product entry boxes and a grid filled on
 * demand from lstAffMouvement. Every entry box follows one pattern. Validating acts only when
 * Modified is set, clears the flag, then looks up the entry and either normalizes the text or
 * colors the box and puts focus back on it. TextChanged restores the normal background. Search
 * buttons set Text and Modified, then call the Validating handler directly with null arguments.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

#endregion

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        /// <summary>
        /// Double-clicking the header of the selection column toggles the selection of every
        /// product row at once.
        /// </summary>
        private void dgvProdEnComm_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left-button double click counts, so a single click on the header is not
            // treated as a toggle.
            if (e.Button != MouseButtons.Left ||
                e.Clicks != 2)
                return;

            // Other headers are ignored, and so is an empty or null list, so the loops below never
            // index a grid with no rows.
            if (dgvProdEnComm.Columns[e.ColumnIndex].Name == "ColSelectionnerProdEnComm" &&
                lstProduitEnCommande != null && lstProduitEnCommande.Count > 0)
            {
                // Stays false if no row holds a checkbox cell, but the second loop then changes
                // nothing.
                var flag = false;

                // Grid rows are reached through the product's position in lstProduitEnCommande, so
                // row order must match list order. The new state is the inverse of the first row
                // that has a checkbox cell. For example, if that row is checked, every row is
                // cleared; if it is unchecked, every row is checked.
                foreach (var bo in lstProduitEnCommande)
                {
                    if (dgvProdEnComm.Rows[lstProduitEnCommande.IndexOf(bo)].Cells["ColSelectionnerProdEnComm"].GetType()
                        == typeof(DataGridViewCheckBoxCell))
                    {
                        flag = !bo.Selectionner;
                        break;
                    }
                }

                // Only rows whose selection cell is a checkbox are changed; rows with another cell
                // type keep their current Selectionner value.
                foreach (var bo in lstProduitEnCommande)
                {
                    if (dgvProdEnComm.Rows[lstProduitEnCommande.IndexOf(bo)].Cells["ColSelectionnerProdEnComm"].GetType()
                        == typeof(DataGridViewCheckBoxCell))
                        bo.Selectionner = flag;
                }

                // Both Generate menu items, the ribbon one and the context-menu one, are enabled
                // only while at least one product is selected.
                qitmGenererRamassage.Enabled = lstProduitEnCommande.Exists(p => p.Selectionner);
                qitmGenererRamassage2.Enabled = lstProduitEnCommande.Exists(p => p.Selectionner);

                // Repaints the grid so the changed Selectionner values appear in the checkboxes.
                dgvProdEnComm.Refresh();
            }
        }

        /// <summary>
        /// Click sur le bouton Générer dans le ruban
        /// </summary>
        private void qitmGenererRamassage_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The ribbon button and the context-menu item both end in the same report routine.
            GenererRamassage();
        }

        /// <summary>
        /// Click sur le bouton Générer dans le menu contextuel
        /// </summary>
        private void qitmGenererRamassage2_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            GenererRamassage();
        }

        /// <summary>
        /// Générer un rapport de produits à ramasser
        /// </summary>
        private void GenererRamassage()
        {
            // With no product list loaded, the command does nothing and shows no message.
            if (lstProduitEnCommande == null)
                return;

            // The warning text is chosen in English or French according to Langue.IsAnglais().
            if (lstProduitEnCommande.Count(p => p.Selectionner) <= 0)
            {
                MessageBox.Show(Langue.IsAnglais() ? "You must select at least one product on order" : "Vous devez sélectionner au minimum un produit en commande", "Attention");
            }
            else
            {
                // The busy cursor covers building the report document and is set back to Default
                // once the print form is open.
                Cursor = Cursors.AppStarting;

                // Company information supplies the name printed in the report header.
                var infocompagnie = new RENSATIX.Entites.Parametre.InfoCompagnie(null, null, true);
                var reportHeader = new RENSATIX.Rapports.ReportHeader();
                // The title is the pickup report type name, upper-cased.
                reportHeader.Title = Rapport.RapportToString(Rapport.Type.produitsARammasser).ToUpper();
                reportHeader.Company = infocompagnie.Nom;

                // Only selected products go into the report, sorted by supplier and then by
                // product description within each supplier.
                var data =
                    lstProduitEnCommande.FindAll(c => c.Selectionner).OrderBy(p => p.Fournisseur).ThenBy(p => p.DescriptionProduit).ToList();

                var xtraRapportInventaire = new RENSATIX.Rapports.Commande.XtraRamassage(reportHeader, data);
                // The document is built here, before the preview form receives the report.
                xtraRapportInventaire.CreateDocument();
                var frmdoc = new frmPrint(xtraRapportInventaire);
                // Show is not modal, so the cursor is restored right away and this form stays
                // usable.
                frmdoc.Show();

                Cursor = Cursors.Default;
            }
        }

        #region Flux Navigation

        #region Commande Non confirmé

        /// <summary>
        /// Resolves a supplier number typed in the unconfirmed-orders filter box.
        /// </summary>
        private void txtNCFournisseur_Validating(object sender, CancelEventArgs e)
        {
            // The Modified guard skips the lookup when focus leaves without an edit. Clearing the
            // flag first means a failed entry is not looked up again until the user changes it.
            if (!txtNCFournisseur.Modified) return;
            txtNCFournisseur.Modified = false;
            // A blank box clears the supplier name label and counts as no filter.
            if (string.IsNullOrWhiteSpace(txtNCFournisseur.Text))
            {
                lblNCFournisseur.ResetText();
                return;
            }
            var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNCFournisseur.Text.Trim());
            if (f != null)
            {
                // On success the box is rewritten with the stored supplier number and the label
                // shows the supplier's name.
                txtNCFournisseur.Text = f.Numero;
                lblNCFournisseur.Text = f.Nom;
            }
            else
            {
                lblNCFournisseur.ResetText();
                // An unknown supplier gets the error background; TextChanged resets it on the next
                // edit.
                txtNCFournisseur.BackColor = Util.GetCouleurTextbox;
                txtNCFournisseur.Focus();
                txtNCFournisseur.SelectAll();
            }
        }

        private void txtNCFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtNCFournisseur.BackColor = SystemColors.Window;
        }

        private void btnNCRechercherFournisseur_Click(object sender, EventArgs e)
        {
            // Opens the supplier search modally; a cancelled search leaves the box untouched.
            var frmRechFrs = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frmRechFrs.ShowDialog();
            if (frmRechFrs.FournisseurSelectionne == null) return;
            txtNCFournisseur.Text = frmRechFrs.FournisseurSelectionne.Numero;
            // Assigning Text in code does not mark the box as user-modified, so the flag is set by
            // hand to get past the guard in the Validating handler.
            txtNCFournisseur.Modified = true;
            // The handler reads neither sender nor e, so null arguments are enough here.
            txtNCFournisseur_Validating(null, null);
        }

        /// <summary>
        /// Loads a single unconfirmed order into the grid from its order number.
        /// </summary>
        private void txtNCNoCommande_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNCNoCommande.Modified) return;
            txtNCNoCommande.Modified = false;
            if (string.IsNullOrWhiteSpace(txtNCNoCommande.Text)) return;
            var c = RENSATIX.Entites.CommandeFournisseur.GetCommandeParNumeroPourCommNC(txtNCNoCommande.Text.Trim());
            if (c != null)
            {
                // Confirmed orders are rejected with a message in the current language, and the
                // number box is cleared.
                if (c.Confirme)
                {
                    var msg = "Cette commande est confirmée";
                    if (Langue.IsAnglais())
                        msg = "This order is confirmed";
                    MessageBox.Show(msg);
                    txtNCNoCommande.ResetText();
                    return;
                }
                var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(c.Fournisseur);
                // The supplier filter is cleared because the grid now shows this one order rather
                // than a supplier's list.
                txtNCFournisseur.ResetText();
                lblNCFournisseur.ResetText();
                // The grid is replaced by exactly one row. Cells 0 to 7 hold the id, order number,
                // date, expected receipt date, supplier name, user name, branch name and comment.
                dgvCommandeNonConfirme.Rows.Clear();
                dgvCommandeNonConfirme.Rows.Add();
                dgvCommandeNonConfirme.Rows[0].Cells[0].Value = c.Id;
                dgvCommandeNonConfirme.Rows[0].Cells[1].Value = c.NoCommande;
                dgvCommandeNonConfirme.Rows[0].Cells[2].Value = c.Date.ToShortDateString();
                dgvCommandeNonConfirme.Rows[0].Cells[3].Value = c.DateReceptionPrevue.ToShortDateString();
                dgvCommandeNonConfirme.Rows[0].Cells[4].Value = f.Nom;
                dgvCommandeNonConfirme.Rows[0].Cells[5].Value = RENSATIX.Entites.Usager.GetNomUsagerParId(c.Usager);
                dgvCommandeNonConfirme.Rows[0].Cells[6].Value =
                    Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(c.IdSuccursale);
                dgvCommandeNonConfirme.Rows[0].Cells[7].Value = c.Commentaire;
                dgvCommandeNonConfirme.ClearSelection();
            }
            else
            {
                // An unknown order number only puts focus back on the box; unlike the other boxes,
                // its background is not colored.
                txtNCNoCommande.Focus();
                txtNCNoCommande.SelectAll();
            }
        }

        private void btnNCRechercherCommande_Click(object sender, EventArgs e)
        {
            // Opens the order search modally, then runs the same path as typing the number.
            var frmRechCom = new frmRechercheCommande2();
            frmRechCom.ShowDialog();
            if (frmRechCom.CommandeSelectionnee == null) return;
            txtNCNoCommande.Text = frmRechCom.CommandeSelectionnee.NoCommande;
            txtNCNoCommande.Modified = true;
            txtNCNoCommande_Validating(null, null);
        }

        private void btnGenererCommandeNonConfirme_Click(object sender, EventArgs e)
        {
            // Listing orders clears the order number box, so the grid always reflects the supplier
            // filter, which is passed trimmed.
            txtNCNoCommande.ResetText();
            dgvCommandeNonConfirme.Rows.Clear();
            foreach (
                var cf in
                    Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstCommandesNonConfirmees(
                        txtNCFournisseur.Text.Trim()))
            {
                var num = dgvCommandeNonConfirme.Rows.Add();
                dgvCommandeNonConfirme.Rows[num].Cells[0].Value = cf.Id;
                dgvCommandeNonConfirme.Rows[num].Cells[1].Value = cf.NoCommande;
                dgvCommandeNonConfirme.Rows[num].Cells[2].Value = cf.Date.ToShortDateString();
                // A date in year 1 (DateTime's minimum) is treated as no expected receipt date,
                // and the cell is left empty.
                if (cf.DateReceptionPrevue.Date != new DateTime(1, 1, 1).Date)
                    dgvCommandeNonConfirme.Rows[num].Cells[3].Value = cf.DateReceptionPrevue.ToShortDateString();
                dgvCommandeNonConfirme.Rows[num].Cells[4].Value = cf.Fournisseur;
                dgvCommandeNonConfirme.Rows[num].Cells[5].Value = cf.StrUsager;
                dgvCommandeNonConfirme.Rows[num].Cells[6].Value = cf.StrSuccursale;
                dgvCommandeNonConfirme.Rows[num].Cells[7].Value = cf.Commentaire;
            }
            dgvCommandeNonConfirme.ClearSelection();
        }

        /// <summary>
        /// Clicking an order number opens that purchase order as a child of this form's MDI parent.
        /// </summary>
        private void dgvCommandeNonConfirme_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) are ignored.
            if (e.RowIndex <= -1) return;

            // Only column 1, the order number, reacts; the number is read back from that cell as a
            // string.
            if (e.ColumnIndex != 1) return;
            var frmBon = new frmBonDeCommande(
                RENSATIX.Entites.CommandeFournisseur.GetCommandeParNumero((string)dgvCommandeNonConfirme.Rows[e.RowIndex].Cells[1].Value),
                frmBonDeCommande.Provenance.historique, false);
            frmBon.MdiParent = MdiParent;
            frmBon.Show();
        }

        #endregion

        #region Mouvement

        /// <summary>
        /// Resolves the user entry, which the lookup matches from the trimmed text, and replaces it
        /// with the user's name.
        /// </summary>
        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            if (!txtUsager.Modified) return;
            txtUsager.Modified = false;
            if (string.IsNullOrWhiteSpace(txtUsager.Text)) return;
            var u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());
            if ((u != null))
                txtUsager.Text = u.NomUsager;
            else
            {
                txtUsager.BackColor = Util.GetCouleurTextbox;
                txtUsager.Focus();
                txtUsager.SelectAll();
            }
        }

        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            txtUsager.BackColor = SystemColors.Window;
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            var frmRech = new frmRechercheUsagers();
            frmRech.ShowDialog();
            if (frmRech.usagerSelectionne == null) return;
            // The search fills in the salesperson number; the Validating call below then swaps it
            // for the user name.
            txtUsager.Text = frmRech.usagerSelectionne.NoVendeur;
            txtUsager.Modified = true;
            txtUsager_Validating(null, null);
        }

        /// <summary>
        /// The product box accepts either a product code or a stock number, and the entry is valid
        /// if either lookup succeeds.
        /// </summary>
        private void txtProduit_Validating(object sender, CancelEventArgs e)
        {
            if (!txtProduit.Modified) return;
            txtProduit.Modified = false;
            if (string.IsNullOrWhiteSpace(txtProduit.Text)) return;
            // A result of zero or less means no product has this code.
            var p = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(txtProduit.Text.Trim());
            var numStock = 0;
            try
            {
                // A non-numeric entry leaves numStock at 0, so only the product code lookup
                // counts. An overflowing number also leaves numStock at 0.
                numStock = Convert.ToInt32(txtProduit.Text);
            }
            catch (FormatException) { }
            catch (OverflowException) { }

            var s = 0;
            // Only numbers above 1 are looked up as stock numbers. For example, "42" is tried both
            // as a code and as stock 42, while "1" and "ABC" are tried only as product codes.
            if (numStock > 1)
                s = Entites.Stock.GetStockIdParNumero(numStock);

            // The error background and refocus apply only when both the product and the stock
            // lookups fail.
            if (p <= 0 && s <= 0)
            {
                txtProduit.BackColor = Util.GetCouleurTextbox;
                txtProduit.Focus();
                txtProduit.SelectAll();
            }
        }

        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            txtProduit.BackColor = SystemColors.Window;
        }

        private void btnRechercheProduit_Click(object sender, EventArgs e)
        {
            var frmRP = new frmRechercheInv3(null, false, false, false);
            frmRP.ShowDialog();
            if (frmRP.ProduitSelectionne == null) return;
            // A chosen stock numbered above 1 is entered by its stock number; otherwise the
            // product code is used. This matches the rule the Validating handler applies.
            if (frmRP.StockSelectionne != null)
            {
                var stck = frmRP.StockSelectionne.NumeroStock;
                if (stck > 1)
                    txtProduit.Text = stck.ToString();
                else
                    txtProduit.Text = frmRP.ProduitSelectionne.CodeProduit;
            }
            else
            {
                txtProduit.Text = frmRP.ProduitSelectionne.CodeProduit;
            }
            txtProduit.Modified = true;
            txtProduit_Validating(null, null);
        }

        /// <summary>
        /// Supplies movement grid cells on demand from lstAffMouvement, matched by row index and
        /// column name.
        /// </summary>
        private void dgvMouvement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows outside the list, and the header row (-1), get no value, so the grid can have
            // more rows than the list without failing.
            if (e.RowIndex >= lstAffMouvement.Count || e.RowIndex == -1) return;
            switch (dgvMouvement.Columns[e.ColumnIndex].Name)
            {
                case "ColIdMouvement":
                    e.Value = lstAffMouvement[e.RowIndex].IdMouvement;
                    break;
                case "ColProduit":
                    e.Value = lstAffMouvement[e.RowIndex].Produit;
                    break;
                case "ColStock":
                    // Stock numbers of 1 or less are not shown, leaving the cell empty, in line
                    // with the product entry rule.
                    if (lstAffMouvement[e.RowIndex].NumStck > 1)
                        e.Value = lstAffMouvement[e.RowIndex].NumStck;
                    break;
                case "ColDescrip":
                    e.Value = lstAffMouvement[e.RowIndex].Description;
                    break;
                case "ColUsagerMouvement":
                    e.Value = Methodes.ToLowerFirstLetterCapitalize(lstAffMouvement[e.RowIndex].Usager);
                    break;
                case "ColSucc":
                    e.Value = lstAffMouvement[e.RowIndex].NumSuccursale;
                    break;
                case "ColDateMouvement":
                    // The movement date is shown using the default ToString format, so both date
                    // and time appear.
                    e.Value = lstAffMouvement[e.RowIndex].DateMouvement.ToString();
                    break;
                case "ColTransation":
                    e.Value = lstAffMouvement[e.RowIndex].NoTransaction;
                    break;
                case "ColCommentaireMouvement":
                    e.Value = lstAffMouvement[e.RowIndex].Commentaire;
                    break;
                case "ColModifie":
                    // Quantities are converted to decimal, then formatted through
                    // Methodes.DecimalToString.
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].ValeurModifie));
                    break;
                case "ColProvenance":
                    e.Value = lstAffMouvement[e.RowIndex].ProvenanceToString();
                    break;
                case "ColAction":
                    e.Value = lstAffMouvement[e.RowIndex].ActionPoseToString();
                    break;
                case "ColEnMain":
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteEnMain));
                    break;
                case "ColReserve":
                    // The reserved quantity is first rounded to two decimals through the N2
                    // format, then parsed back. For example, 3.456 becomes 3.46 before formatting.
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteRes.ToString("N2")));
                    break;
                case "ColEnCommandeMouvement":
                    e.Value = Methodes.DecimalToString(Convert.ToDecimal(lstAffMouvement[e.RowIndex].QteComm));
                    break;
                case "ColCout":
                    // Cost is shown in the current culture's currency format.
                    e.Value = lstAffMouvement[e.RowIndex].Cout.ToString("C");
                    break;
                // Columns without a case here get no value and stay empty.
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
}
