using Qios.DevSuite.Components;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Properties;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX {
    public partial class frmProfitabilite : QRibbonForm {
        /// <summary>
        /// Re-prices every selected line from its cost with one mark-up, then clears the selection.
        /// Changes stay in memory until saved; the save and cancel buttons are enabled and the form
        /// is flagged as modified.
        /// </summary>
        private void btnModMajorationLigneSelectionne_Click(object sender, EventArgs e) {
            if (lstDetail.Count(d => d.Selectionner) <= 0) {
                string message;
                if (Langue.IsAnglais()) message = "You must select at least one product";
                else message = "Vous devez sélectionner au moins un produit";
                MessageBox.Show(message, "Attention");
                return;
            }
            string titre;
            string texte;
            if (Langue.IsAnglais()) {                
                texte = "Please enter the desired mark-up";
                titre = "Mark-up";
            } else {                
                texte = "Veuillez saisir la majoration désirée";
                titre = "Majoration";
            }
            var frm = new frmInputBox(titre, texte, "%");
            frm.ShowDialog();
            if (!frm.Answer.HasValue) return;

            var valeur = (decimal)frm.Answer!;
            // The percentage becomes a fraction rounded to two decimals, so 12.5 gives 0.125,
            // which rounds to 0.13, and the multiplier becomes 1.13. A mark-up under 0.5 % rounds
            // to zero and is rejected below.
            valeur = Math.Round(valeur/100,2,MidpointRounding.AwayFromZero);
            //Si la valeur est invalide, envoyer un message
            if (valeur <= 0) {                
                string message;
                if (Langue.IsAnglais()) message = "Invalid mark-up";
                else message = "Majoration invalide";
                MessageBox.Show(message, "Attention");
                return;
            }
            // From here on valeur is a multiplier: a 25 % mark-up gives 1.25, so a cost of 80.00
            // is priced at 100.00.
            valeur += 1;
            Cursor = Cursors.AppStarting;
            foreach (var dtl in lstDetail.FindAll(p => p.Selectionner)) {                
                //Si la ligne est facturée (ou est un extra), passer à la prochaine ligne
                if (!(dtl.IdFacture <= 0 && dtl.TypeLigne != Transaction.Detail.TypeDeLigne.extra) || dtl.QteVendue < 0)
                    continue;
                Categories? cat = null;
                if (dtl.IdCategorie > 0)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);
                //Appliquer la majoration sur le cout
                decimal prixModif;
                // When profit is computed on the provision, only the cost is marked up and the
                // provision is added unchanged. With cost 80, provision 10 and 1.25, that gives
                // 110.00; otherwise the provision is marked up too, giving 112.50.
                if (!qitmProfitSurProv.Checked)
                    prixModif = Math.Round((dtl.Cout + dtl.Provision) * valeur, 2, MidpointRounding.AwayFromZero);
                else
                    prixModif = Math.Round(dtl.Cout * valeur, 2,MidpointRounding.AwayFromZero) + dtl.Provision;
                //Valider le prix selon la catégorie entré 
                Methodes.ValiderPrixSansAuthorization(dtl.Cout, ref prixModif, dtl.Escompte, cat, dtl.PrixModifiable, dtl.Provision,dtl);
                //Modifier le prix
                dtl.PrixModifiable = prixModif;
                dtl.Modifie = true;
            }
            //Déselectionner les produits
            this.lstDetail.ForEach(d => d.Selectionner = false);            
            dgvProduit.Refresh();
            CalculerEntete();
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
            isModify = true;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds the yield summary from the values currently displayed in the header. Unsaved
        /// re-pricing is therefore included, and the figures are only as precise as the text shown
        /// in the labels.
        /// </summary>
        private void qitmRendement_MenuItemActivated(object? sender, QMenuEventArgs e) {
            var profitabilite=new StructProfitabilite();
            profitabilite.CoutantMateriaux = Methodes.champDecimal(lblCoutMateriaux.Text);
            profitabilite.CoutantInstallation = Methodes.champDecimal(lblCoutInstallations.Text);
            profitabilite.CoutantTotal = Methodes.champDecimal(lblCoutTotal.Text);
            profitabilite.VendantMateriaux = Methodes.champDecimal(txtTotalMateriaux.Text);
            profitabilite.VendantInstallation = Methodes.champDecimal(txtTotalInstallations.Text);
            profitabilite.VendantTotal = Methodes.champDecimal(txtTotal.Text);
            profitabilite.ProfitMateriaux = Methodes.champDecimal(lblProfitMateriaux.Text);
            profitabilite.ProfitInstallation = Methodes.champDecimal(lblProfitInstallation.Text);
            profitabilite.ProfitTotal = Methodes.champDecimal(lblProfitTotal.Text);
            profitabilite.MarginMateriaux = Methodes.champDecimal(lblMajorationMateriaux.Text);
            profitabilite.MarginInstallation = Methodes.champDecimal(lblMajorationInstallation.Text);
            profitabilite.MarginTotal = Methodes.champDecimal(lblMajorationTotal.Text);
            profitabilite.GrossMateriaux = Methodes.champDecimal(lblMargeBruteMateriaux.Text);
            profitabilite.GrossInstallation = Methodes.champDecimal(lblMargeBruteInstallation.Text);
            profitabilite.GrossTotal = Methodes.champDecimal(lblMargeBruteTotal.Text);
            var frm = new frmRendement(transactionEnCours.IdTransaction, qitmProfitSurProv.Checked, profitabilite);
            frm.ShowDialog();
        }
        private void qitmImprimer_MenuItemActivated(object? sender, QMenuEventArgs e) {
            if (isModify) {
                string message;
                if (Langue.IsAnglais()) message = "Do you want to save the changes in progress?";
                else message = "Désirez-vous enregistrer les modifications en cours?";
                // The print continues whether or not the user saves. On "No", the in-memory
                // lstDetail with unsaved prices is still handed to the print form.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            var frm = new frmProfitabiliteImpression(frmProfitabiliteImpression.Action.impression, transactionEnCours,
                lstDetail, this, qitmProfitSurProv.Checked);
            frm.ShowDialog();
            // The print form shares this form's instance and may change column visibility. The
            // grid's column state is refreshed after it closes.
            ColumnsVisibleState();
        }
        private void dgvProduit_CellPainting(object? sender, DataGridViewCellPaintingEventArgs e) {
            // Only the header cell of the selection column is custom painted. Every other cell
            // keeps the default painting because Handled stays false.
            if (e.RowIndex != -1 || dgvProduit.Columns[e.ColumnIndex].Name != "ColSelectionner") return;
            e.PaintBackground(e.ClipBounds, false);
            var p = e.CellBounds.Location;
            int dx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
            p.X += dx;
            // The icon is centred horizontally. Vertically it is placed 4 pixels above the
            // header's midpoint.
            p.Y += dgvProduit.Columns["ColSelectionner"]!.HeaderCell.Size.Height / 2 - 4;
            imgColumnHeader.Draw(e.Graphics, p, 0);
            e.Handled = true;
        }
        private void dgvProduit_CellMouseClick(object? sender, DataGridViewCellMouseEventArgs e) {
            // The context menu applies only to detail and note rows. Header clicks, which have row
            // index -1, and other line types are ignored. The && conditions bind tighter than ||,
            // so the type test applies only after the row and button checks pass.
            if (e.RowIndex <= -1 || e.Button != MouseButtons.Right ||
                lstDetail[e.RowIndex].TypeLigne != Transaction.Detail.TypeDeLigne.detail &&
                lstDetail[e.RowIndex].TypeLigne != Transaction.Detail.TypeDeLigne.note) return;
            dgvProduit.ClearSelection();
            // Selecting exactly one cell here is what lets mnuCommentaire_Click find the row
            // again, since it requires a single selected cell.
            dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
            var dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetail[e.RowIndex].IdLigneTransaction);
            if (dtl == null) return;
            if (!string.IsNullOrWhiteSpace(dtl.CommentaireProfitabilite)) {
                mnuCommentaire.Image = Resources.pencil;
                mnuCommentaire.Text = Langue.IsAnglais() ? "Edit comment" : "Modifier ce commentaire";
            }
            else {
                mnuCommentaire.Image = Resources.add;
                mnuCommentaire.Text = Langue.IsAnglais() ? "Add comment" : "Ajouter un commentaire";
            }
            contextMenuStrip1.Show(Cursor.Position);
        }
        private void mnuCommentaire_Click(object? sender, EventArgs e) {
            if (dgvProduit.SelectedCells.Count != 1) return;
            var frm = new frmCommentaireAjustement(frmCommentaireAjustement.AppelePar.profitabilite,
                Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetail[dgvProduit.SelectedCells[0].RowIndex].IdLigneTransaction));
            frm.ShowDialog();

            // The grid is reloaded from the database so the saved comment appears.
            RemplirTblProfitabilite(true);
        }
        private void qitmConfirmerBudget_MenuItemActivated(object? sender, QMenuEventArgs e) {
            //Dtermine si au moins un des détails ont déjà un prix de base.
            var lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(this.transactionEnCours.IdTransaction);
            string message;
            // Asks before overwriting only when some line already has a non-zero budget. Null and
            // 0 both count as having no budget.
            if (lstDetail.Count(d=>d.Budget is not null and not 0)>0) {
                if (Langue.IsAnglais()) message = "* Warning, by proceeding with this function, the current budget costs will be overwritten. Do you want to confirm the budget for this purchase agreement?";
                else message = "* Attention, en procédant avec cette fonction, les coûts budget actuels seront écrasés. Désirez-vous confirmer le budget pour ce bon de vente ?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            }
            else {
                if (Langue.IsAnglais()) message = "For each retail lines, the current cost will be saved for reference. Do you want to confirm the budget for this purchase agreement?";
                else message = "Pour chacune des lignes de détail, le coût actuel sera enregistré à titre de référence. Désirez-vous confirmer le budget pour ce bon de vente ?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            }

            Cursor = Cursors.AppStarting;
            foreach (var dtl in lstDetail) {
                // Missing quantity, cost or provision counts as 0, so such a line gets a budget of
                // 0 instead of failing. Example: quantity 3, cost 10.00 and provision 1.50 give
                // 34.50.
                decimal qty = dtl.QteVendue ?? 0;
                decimal cost = dtl.Cout ?? 0;
                decimal prov = dtl.ProvisionTransport ?? 0;
                dtl.UpdateBudget(Math.Round(qty * (cost + prov), 2, MidpointRounding.AwayFromZero));
                //Vrifier si le budget de l'installation doit être enregistré.
                if ((dtl.IdStock??0) <= 0) continue;
                var prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit??0);
                var category = Singleton.GetInstance.LstCategories2.Find(ca => ca.IdCategorie == prod.categorie);
                if (category.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation) continue;
                var lstInstDtl = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(dtl.IdLigneTransaction, false);
                foreach (var instDetail in lstInstDtl) {
                    instDetail.UpdateBudget(Math.Round(instDetail.Quantite * instDetail.Cout, 2, MidpointRounding.AwayFromZero));
                }
            }

            // The budget is written directly through the detail objects, so the grid is reloaded
            // to show it.
            RemplirTblProfitabilite(true);
            Cursor = Cursors.Default;
            if (Langue.IsAnglais()) message = "Saved budget";
            else message = "Budget enregistré";
            MessageBox.Show(message, "Attention");
        }
        private void qitmColonnes_MenuItemActivated(object? sender, QMenuEventArgs e) {
            var frm = new frmProfitabiliteImpression(frmProfitabiliteImpression.Action.afficherMasquerColonnes,
                transactionEnCours, lstDetail, this, qitmProfitSurProv.Checked);
            frm.ShowDialog();
            ColumnsVisibleState();
        }

        private void qitmAjouterDepense_MenuItemActivated(object? sender, QMenuEventArgs e) {
            var frm = new frmTransaction2AjouterDepense(transactionEnCours, null);
            frm.ShowDialog();
            RemplirTblProfitabilite(true);
            CalculerEntete();
            // The expense form saves on its own and the grid is reloaded from the database. Any
            // unsaved in-memory re-pricing is discarded, so save and cancel are disabled.
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }
        private void dgvProduit_CellDoubleClick(object? sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex <= -1 || e.RowIndex >= lstDetail.Count || !lstDetail[e.RowIndex].EstUneDepense) return;
            var dep = Singleton.GetInstance.GetDatabase.GetFacturation.GetDepenseParIdLigneTransaction(lstDetail[e.RowIndex].IdLigneTransaction);
            // Editing an expense recorded by another user requires administrator authorization.
            if (dep.IdUsager != Auth.Usager.Id)
                if (!frmAutorisation.Autoriser("administrator")) return;
            var frm = new frmTransaction2AjouterDepense(transactionEnCours,
                Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetail[e.RowIndex].IdLigneTransaction));
            frm.ShowDialog();
            RemplirTblProfitabilite(true);
            CalculerEntete();
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

#if false // déjà déclaré dans frmProfitabilite.Designer.cs
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}
