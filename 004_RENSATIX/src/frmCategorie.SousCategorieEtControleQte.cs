/*
 * Drives the sub-category tab, the per-supplier sold-quantity control grid, the default
 * manufacturing-process grid and several selling-option checkboxes of the category form. The
 * loaded sub-category's id is kept in qToolBar5.Tag and the open category in categorieEnCours, and
 * most handlers return early when the one they need is null. Unsaved sub-category edits are
 * tracked by isModifySousCat together with the enabled state of qitmEnregistrerSousCat. Both grids
 * are virtual: they read their rows from lstControleQteVendue and lstProcedeFabricationDefaut in
 * CellValueNeeded, and each delete or insert is followed by the matching Remplir method so rows
 * and lists stay aligned. Changing a sub-category's backorder, quantity display or delivery-delay
 * setting can push the value to its online products and then saves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.IO;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;
using System.Linq;
using System.Diagnostics;
using System.Collections.Concurrent;
using ClosedXML.Excel;
using Image = RENSATIX.Entites.Image;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;



namespace RENSATIX
{
    public partial class frmCategorie : QRibbonForm
    {
        /// <summary>
        /// Opens the sub-category search for the current category and loads the chosen sub-category
        /// into the tab. Without a category it warns and opens the category search instead. With
        /// unsaved sub-category edits it offers to save first, and a failed save aborts so those
        /// edits are not replaced by the loaded data.
        /// </summary>
        private void qitmRechercherSousCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A sub-category search needs a parent category id, so the user is sent to the
            // category search instead.
            if (categorieEnCours == null)
            {
                string message = Langue.IsAnglais() ? "Please select a category first" : "Veuillez d'abord sélectionner une catégorie";
                MessageBox.Show(message, "Attention");
                btnRechercherCategorie_Click(null, null);
            }
            else
            {
                // isModifySousCat is set by the option handlers below when a product-wide update
                // is declined, and by the picture loader.
                if (isModifySousCat)
                {
                    string msg = Langue.IsAnglais() ? $"Some changes have been made to the current sub-category (# {(Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text)}). Do you want to save?" : $"Certaines modifications ont été apporté à la sous-catégorie en cours (# {(Langue.IsAnglais() ? txtDescriptionAnglaisSousCat.Text : txtDescriptionSousCat.Text)}). Désirez-vous enregistrer?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerSousCategorie())
                            return;
                    }
                }
                // The search dialog is modal, so SousCategorieSelectionnee is read only after it
                // closes; a null result leaves the tab as it was.
                frmRechercheSousCategories frm = new frmRechercheSousCategories(categorieEnCours.IdCategorie);
                frm.ShowDialog();

                if (frm.SousCategorieSelectionnee != null)
                {
                    ViderEcranSousCategorie();
                    SousCategorie sousCategorie = frm.SousCategorieSelectionnee;
                    txtDescriptionSousCat.Text = sousCategorie.DescriptionFr;
                    txtDescriptionAnglaisSousCat.Text = sousCategorie.DescriptionAn;
                    chkAffPageAccueilSousCat.Checked = sousCategorie.AfficherPageAccueil;
                    txtSEOTitleCatSousCat.Text = sousCategorie.SEOTitleFr;
                    txtSEOTitleAnglaisCatSousCat.Text = sousCategorie.SEOTitleAn;
                    txtSEODescripCatSousCat.Text = sousCategorie.SEODescriptionFr;
                    txtSEODescripAnglaisCatSousCat.Text = sousCategorie.SEODescriptionAn;
                    txtSEOTitleProdSousCat.Text = sousCategorie.SEOTitleFrProduit;
                    txtSEOTitleAnglaisProdSousCat.Text = sousCategorie.SEOTitleAnProduit;
                    txtSEODescripProdSousCat.Text = sousCategorie.SEODescriptionFrProduit;
                    txtSEODescripAnglaisProdSousCat.Text = sousCategorie.SEODescriptionAnProduit;
                    // The handler is detached while the stored value is loaded; otherwise setting
                    // Checked would run chkAutoriserBOSousCat_CheckedChanged, which can prompt to
                    // update every online product and save again.
                    chkAutoriserBOSousCat.CheckedChanged -= chkAutoriserBOSousCat_CheckedChanged;
                    chkAutoriserBOSousCat.Checked = sousCategorie.AutoriserBackorder;
                    chkAutoriserBOSousCat.CheckedChanged += chkAutoriserBOSousCat_CheckedChanged;
                    // Same detach-and-reattach guard, for the quantity-display handler.
                    chkAffQteDisponibleSousCat.CheckedChanged -= chkAffQteDisponibleSousCat_CheckedChanged;
                    chkAffQteDisponibleSousCat.Checked = sousCategorie.AfficherQuantite;
                    chkAffQteDisponibleSousCat.CheckedChanged += chkAffQteDisponibleSousCat_CheckedChanged;
                    // Assigning SelectedValue raises SelectedIndexChanged, so the delay handlers
                    // are detached here too.
                    cmbDetailLivSousCat.SelectedIndexChanged -= cmbDetailLivSousCat_SelectedIndexChanged;
                    // Only a stored delay id changes the selection; when IdDelaiLivraisonAvecQte
                    // is null the combo is left as it is.
                    if (sousCategorie.IdDelaiLivraisonAvecQte.HasValue)
                        cmbDetailLivSousCat.SelectedValue = sousCategorie.IdDelaiLivraisonAvecQte;
                    cmbDetailLivSousCat.SelectedIndexChanged += cmbDetailLivSousCat_SelectedIndexChanged;
                    cmbDelaiLivSansQteSousCat.SelectedIndexChanged -= cmbDelaiLivSansQteSousCat_SelectedIndexChanged;
                    if (sousCategorie.IdDelaiLivraisonSansQte.HasValue)
                        cmbDelaiLivSansQteSousCat.SelectedValue = sousCategorie.IdDelaiLivraisonSansQte;
                    cmbDelaiLivSansQteSousCat.SelectedIndexChanged += cmbDelaiLivSansQteSousCat_SelectedIndexChanged;
                    // Each online image is decoded from its bytes and appended to the image list.
                    // The new list view item points at it through Count - 1, and its Tag keeps the
                    // database IdImage.
                    foreach (Image image in Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigne(sousCategorie.IdSousCategories, Image.Entite.sousCategorie))
                    {
                        using (MemoryStream ms = new MemoryStream(image.ByteImage))
                        {
                            imgLstPhotoEnLigneSousCat.Images.Add(System.Drawing.Image.FromStream(ms));
                            ListViewItem lstViewItem = new ListViewItem(string.Empty, imgLstPhotoEnLigneSousCat.Images.Count - 1);
                            lstViewItem.Tag = image.IdImage;
                            lstViewImgEnLigneSousCat.Items.Add(lstViewItem);
                        }
                    }
                    label45.Text = Langue.IsAnglais() ? "Sub-category modification" : "Modification sous-catégorie";
                    // qToolBar5.Tag now holds the sub-category id, which the delete handler and
                    // the option handlers read to know which sub-category they act on.
                    qToolBar5.Tag = sousCategorie.IdSousCategories;
                    // Freshly loaded data counts as unmodified, so save is turned off and delete
                    // on.
                    qitmEnregistrerSousCat.Enabled = false;
                    isModifySousCat = false;
                    qitmSupprimerSousCat.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Deletes the sub-category whose id is in qToolBar5.Tag after reading it again from the
        /// database and asking for confirmation. Nothing happens when no sub-category is loaded or
        /// when the id no longer finds one.
        /// </summary>
        private void qitmSupprimerSousCat_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (qToolBar5.Tag == null)
                return;
            SousCategorie sousCategorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetSousCategorie(Convert.ToInt32(qToolBar5.Tag));
            if (sousCategorie == null)
                return;
            string msg = Langue.IsAnglais() ? "This sub-category will be deleted. Do you want to continue?" : "Cette sous-catégorie sera supprimée. Désirez-vous continuer ?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            // The tab is cleared only after Delete returns, so the id in qToolBar5.Tag is still
            // available during the delete.
            sousCategorie.Delete();
            ViderEcranSousCategorie();
        }

        /// <summary>
        /// When the backorder box is toggled on a loaded sub-category that has online products,
        /// this asks whether to apply the new value to all of them. Yes updates the products and
        /// saves the sub-category. No keeps the change on screen and marks it unsaved. Without
        /// online products the method returns before either step.
        /// </summary>
        private void chkAutoriserBOSousCat_CheckedChanged(object sender, EventArgs e)
        {
            if (qToolBar5.Tag == null)
                return;
            if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParSousCategorie(Convert.ToInt32(qToolBar5.Tag)))
                return;
            string message = "";
            if (chkAutoriserBOSousCat.Checked)
            {
                message = Langue.IsAnglais() ? "Do you want to allow backorder orders for all products sold online in this sub-category?" : "Désirez-vous autoriser les commandes backorder pour tous les produits vendus en ligne de cette sous-catégorie?";
            }
            else
            {
                message = Langue.IsAnglais() ? "Do you want to disable backorder orders for all products sold online in this sub-category?" : "Désirez-vous désactiver les commandes backorder pour tous les produits vendus en ligne de cette sous-catégorie?";
            }
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                // Declining the product-wide update still leaves the checkbox changed, so the
                // sub-category itself is marked for saving.
                qitmEnregistrerSousCat.Enabled = true;
                isModifySousCat = true;
                return;
            }
            // The products are updated first, then the sub-category is saved with the value now in
            // the checkbox.
            Singleton.GetInstance.GetDatabase.GetProduit.SetAutoriserBackorderParSousCategorie(Convert.ToInt32(qToolBar5.Tag), chkAutoriserBOSousCat.Checked);
            EnregistrerSousCategorie();
        }

        /// <summary>
        /// Same flow as the backorder handler, applied to showing the available quantity on the
        /// sub-category's online products.
        /// </summary>
        private void chkAffQteDisponibleSousCat_CheckedChanged(object sender, EventArgs e)
        {
            if (qToolBar5.Tag == null)
                return;
            if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParSousCategorie(Convert.ToInt32(qToolBar5.Tag)))
                return;
            string message = "";
            if (chkAffQteDisponibleSousCat.Checked)
            {
                message = Langue.IsAnglais() ? "Do you want to display the quantity available for all products sold online in this sub-category?" : "Désirez-vous afficher la quantité disponible pour tous les produits vendus en ligne de cette sous-catégorie?";
            }
            else
            {
                message = Langue.IsAnglais() ? "Do you want to hide the quantity available for all products sold online in this sub-category?" : "Désirez-vous masquer la quantité disponible pour tous les produits vendus en ligne de cette sous-catégorie?";
            }
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                qitmEnregistrerSousCat.Enabled = true;
                isModifySousCat = true;
                return;
            }
            Singleton.GetInstance.GetDatabase.GetProduit.SetAfficherQuantiteParSousCategorie(Convert.ToInt32(qToolBar5.Tag), chkAffQteDisponibleSousCat.Checked);
            EnregistrerSousCategorie();
        }

        /// <summary>
        /// Same confirm-then-apply flow for the delivery delay used when stock is available.
        /// SelectedValue goes through Convert.ToInt32, so the combo's values are expected to be
        /// numeric ids.
        /// </summary>
        private void cmbDetailLivSousCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (qToolBar5.Tag == null)
                return;
            if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParSousCategorie(Convert.ToInt32(qToolBar5.Tag)))
                return;
            string message = Langue.IsAnglais() ? "Would you like to change the shipping details with the one selected for all products sold online in this sub-category?" : "Désirez-vous modifier le détail de livraison avec celui sélectionné pour tous les produits vendus en ligne de cette sous-catégorie?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                qitmEnregistrerSousCat.Enabled = true;
                isModifySousCat = true;
                return;
            }
            Singleton.GetInstance.GetDatabase.GetProduit.SetDelaiLivraisonAvecQteParSousCategorie(Convert.ToInt32(qToolBar5.Tag), Convert.ToInt32(cmbDetailLivSousCat.SelectedValue));
            EnregistrerSousCategorie();
        }

        /// <summary>
        /// Counterpart for the delivery delay used when stock is missing; it uses the same prompt
        /// text as the with-stock handler.
        /// </summary>
        private void cmbDelaiLivSansQteSousCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (qToolBar5.Tag == null)
                return;
            if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParSousCategorie(Convert.ToInt32(qToolBar5.Tag)))
                return;
            string message = Langue.IsAnglais() ? "Would you like to change the shipping details with the one selected for all products sold online in this sub-category?" : "Désirez-vous modifier le détail de livraison avec celui sélectionné pour tous les produits vendus en ligne de cette sous-catégorie?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                qitmEnregistrerSousCat.Enabled = true;
                isModifySousCat = true;
                return;
            }
            Singleton.GetInstance.GetDatabase.GetProduit.SetDelaiLivraisonSansQteParSousCategorie(Convert.ToInt32(qToolBar5.Tag), Convert.ToInt32(cmbDelaiLivSansQteSousCat.SelectedValue));
            EnregistrerSousCategorie();
        }

        /// <summary>
        /// Category-level version of the delay handler. It works on categorieEnCours and the
        /// category's online products, and uses the category's own isModify flag and save button
        /// before saving through Enregistrer.
        /// </summary>
        private void cmbDelaiLivSansQte_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (categorieEnCours == null)
                return;
            if (!Singleton.GetInstance.GetDatabase.GetProduit.ProduitEnLigneExistParCategorie(categorieEnCours.IdCategorie))
                return;
            string message = Langue.IsAnglais() ? "Would you like to change the shipping details with the one selected for all products sold online in this category?" : "Désirez-vous modifier le détail de livraison avec celui sélectionné pour tous les produits vendus en ligne de cette catégorie?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                qitmEnregistrer.Enabled = true;
                isModify = true;
                return;
            }
            Singleton.GetInstance.GetDatabase.GetProduit.SetDelaiLivraisonSansQteParCategorie(categorieEnCours.IdCategorie, Convert.ToInt32(cmbDelaiLivSansQte.SelectedValue));
            Enregistrer();
        }

        /// <summary>
        /// Adds one local picture to the sub-category as a pending change. The file path is queued
        /// in lstPhotoEnLigneSousCat and a preview is shown; nothing is written to the database
        /// here.
        /// </summary>
        private void btnChargerPhotoSousCat_Click(object sender, EventArgs e)
        {
            // The storage-limit check comes first, so its message takes precedence over the
            // one-picture rule.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles photos";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new pictures";
                MessageBox.Show(message, "Attention");
            }
            else if (lstViewImgEnLigneSousCat.Items.Count > 0)
            {
                // A sub-category that already shows an image, whether loaded or newly added,
                // cannot take another.
                string message = Langue.IsAnglais() ? "You are entitled to only one picture per category" : "Vous avez droit à seulement une photo par catégorie";
                MessageBox.Show(message, "Attention");
                return;
            }
            else
            {
                OpenFileDialog dlgAttachement = new OpenFileDialog();
                dlgAttachement.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png";
                // With Multiselect off, the loop below runs once, for the single chosen file.
                dlgAttachement.Multiselect = false;
                if (dlgAttachement.ShowDialog().Equals(DialogResult.Cancel))
                    return;
                foreach (string attachement in dlgAttachement.FileNames)
                {
                    // The path list is created on first use.
                    if (lstPhotoEnLigneSousCat == null)
                        lstPhotoEnLigneSousCat = new List<string>();
                    lstPhotoEnLigneSousCat.Add(attachement);
                    // Image.FromFile loads the picture for the preview. Unlike items loaded from
                    // the database, this list view item gets no Tag, which tells a new picture
                    // apart from a stored one carrying IdImage.
                    imgLstPhotoEnLigneSousCat.Images.Add(System.Drawing.Image.FromFile(attachement));
                    lstViewImgEnLigneSousCat.Items.Add(new ListViewItem(string.Empty, imgLstPhotoEnLigneSousCat.Images.Count - 1));
                    qitmEnregistrerSousCat.Enabled = true;
                    isModifySousCat = true;
                }
            }
        }

        /// <summary>
        /// Supplies the cells of the virtual sold-quantity grid: row index e.RowIndex maps straight
        /// to lstControleQteVendue. The guard skips the header row (-1) and any index past the
        /// list. Columns are matched by name, and any other column, such as the delete column, gets
        /// no value here.
        /// </summary>
        private void dgvControleQteVendue_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstControleQteVendue != null && e.RowIndex < lstControleQteVendue.Count)
            {
                ControleQteVendueFournisseur controle = lstControleQteVendue[e.RowIndex];
                switch(dgvControleQteVendue.Columns[e.ColumnIndex].Name)
                {
                    case "ColFourn":
                        e.Value = controle.NomFournisseur;
                        break;
                    case "ColControleQteVendue":
                        e.Value = Produit.ControleDeLaQuantiteVendueToString(controle.ControleQteVendue);
                        break;
                }
            }
        }

        /// <summary>
        /// A click in the delete column removes that supplier's control after confirmation, then
        /// rebuilds the grid through RemplirTblControleQteVendue so rows match the list again.
        /// </summary>
        private void dgvControleQteVendue_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstControleQteVendue != null && e.RowIndex < lstControleQteVendue.Count)
            {
                if (dgvControleQteVendue.Columns[e.ColumnIndex].Name == ColDelete.Name)
                {
                    string message = Langue.IsAnglais() ? $"Do you want to delete the control of the quantity sold from {lstControleQteVendue[e.RowIndex].NomFournisseur}?"
                        : $"Désirez-vous supprimer le contrôle de la quantité vendue de {lstControleQteVendue[e.RowIndex].NomFournisseur}?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                    lstControleQteVendue[e.RowIndex].Delete();
                    RemplirTblControleQteVendue();
                }
            }
        }

        /// <summary>
        /// Double-clicking a data cell outside the delete column copies that control back into the
        /// edit fields. The supplier number is written with Modified set and validated the same way
        /// as typed input, then the checkbox matching the control type is set.
        /// </summary>
        private void dgvControleQteVendue_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvControleQteVendue.CurrentRow != null && dgvControleQteVendue.CurrentRow.Selected && e.RowIndex > -1 && lstControleQteVendue != null && e.RowIndex < lstControleQteVendue.Count)
            {
                if (dgvControleQteVendue.Columns[e.ColumnIndex].Name != ColDelete.Name)
                {
                    ControleQteVendueFournisseur controle = lstControleQteVendue[e.RowIndex];
                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(controle.IdFournisseur, false);
                    txtFournisseurControle.Text = fournisseur.Numero;
                    // Modified must be true; otherwise txtFournisseurControle_Validating skips its
                    // lookup and the supplier name label is not refreshed.
                    txtFournisseurControle.Modified = true;
                    txtFournisseurControle_Validating(null, null);
                    // Box-only and multiple-of are kept exclusive by their CheckedChanged
                    // handlers, so setting one clears the other; any other control type clears
                    // both.
                    if (controle.ControleQteVendue == Produit.ControleDeLaQuantite.seVendALaBoite)
                        chkBoiteComplete.Checked = true;
                    else if (controle.ControleQteVendue == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                        chkMultipleDe.Checked = true;
                    else
                        chkBoiteComplete.Checked = chkMultipleDe.Checked = false;
                }
            }
        }

        /// <summary>
        /// Adds default manufacturing processes to a saved category. The process search opens with
        /// the category id, each selected process not already listed gets one insert through a
        /// single shared connection, and then the grid is rebuilt.
        /// </summary>
        private void btnAjouterProcedeFabricationDefaut_Click(object sender, EventArgs e)
        {
            if (categorieEnCours == null)
            {
                string message = Langue.IsAnglais() ? "If you are in creation mode, you must save your category once. Otherwise, select an existing category." : "Si vous êtes en mode création, vous devez enregistrer votre catégorie une première fois. Autrement, sélectionnez une catégorie existante.";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                frmRechercheProcede frm = new frmRechercheProcede(true, categorieEnCours.IdCategorie);
                frm.ShowDialog();
                // A cancelled or empty selection inserts nothing and skips the reload.
                if(frm.lstProcedesSelectionnes != null && frm.lstProcedesSelectionnes.Count > 0)
                {
                    // One connection is opened for the whole batch, and each Insert receives its
                    // command object.
                    using (Connexion conn = new Connexion(true))
                    {
                        conn.MySqlCommande.Connection.Open();
                        foreach (ProcedeFabrication procede in frm.lstProcedesSelectionnes)
                        {
                            // Duplicates are checked by IdProcede against the list currently
                            // shown, so a process already in the grid is skipped. With a null
                            // list, every selected process is inserted.
                            if (lstProcedeFabricationDefaut != null && lstProcedeFabricationDefaut.Find(p => p.IdProcede == procede.IdProcede) != null)
                                continue;
                            ProcedeFabricationDefaut procedeFab = new ProcedeFabricationDefaut(categorieEnCours.IdCategorie, procede.IdProcede);
                            procedeFab.Insert(conn.MySqlCommande);
                        }
                        conn.MySqlCommande.Connection.Close();
                    }
                    // The reload shows the new rows and refreshes the list that the next duplicate
                    // check reads.
                    RemplirTblProcedeFabricationDefaut();
                }
            }
        }

        /// <summary>
        /// Supplies the cells of the virtual default-process grid, reading code and description
        /// from the row's entry in lstProcedeFabricationDefaut with the same bounds guard as the
        /// control grid.
        /// </summary>
        private void dgvProcedeFabricationDefaut_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstProcedeFabricationDefaut != null && e.RowIndex < lstProcedeFabricationDefaut.Count)
            {
                ProcedeFabricationDefaut procedeFab = lstProcedeFabricationDefaut[e.RowIndex];
                switch(dgvProcedeFabricationDefaut.Columns[e.ColumnIndex].Name)
                {
                    case "ColCodeProcedeDefaut":
                        e.Value = procedeFab.CodeProcede;
                        break;
                    case "ColDescriptionProcedeDefaut":
                        e.Value = procedeFab.DescriptionProcede;
                        break;
                }
            }
        }

        /// <summary>
        /// A click in the delete column removes that default process through its own connection
        /// after confirmation, then rebuilds the grid so row indexes keep matching the list.
        /// </summary>
        private void dgvProcedeFabricationDefaut_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstProcedeFabricationDefaut != null && e.RowIndex < lstProcedeFabricationDefaut.Count)
            {
                if(dgvProcedeFabricationDefaut.Columns[e.ColumnIndex].Name == "ColSupprimerProcedeDefaut")
                {
                    string message = Langue.IsAnglais() ? $"Do you want to delete the default manufacturing process {lstProcedeFabricationDefaut[e.RowIndex].DescriptionProcede}?"
                        : $"Désirez-vous supprimer le procédé de fabrication par défaut {lstProcedeFabricationDefaut[e.RowIndex].DescriptionProcede}?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                    using (Connexion conn = new Connexion(true))
                    {
                        conn.MySqlCommande.Connection.Open();
                        lstProcedeFabricationDefaut[e.RowIndex].Delete(conn.MySqlCommande);
                        conn.MySqlCommande.Connection.Close();
                    }
                    RemplirTblProcedeFabricationDefaut();
                }
            }
        }

        /// <summary>
        /// Typing restores the normal background, which removes the highlight that validation puts
        /// on an unknown supplier number.
        /// </summary>
        private void txtFournisseurControle_TextChanged(object sender, EventArgs e)
        {
            txtFournisseurControle.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Turns the typed supplier number into a supplier and shows its name. It runs only when
        /// Modified is set, which is why the double-click and search handlers set it before calling
        /// here with null arguments; e is never read, so those nulls cause no problem.
        /// </summary>
        private void txtFournisseurControle_Validating(object sender, CancelEventArgs e)
        {
            if (txtFournisseurControle.Modified)
            {
                // Blank text clears the name label and returns without resetting Modified.
                if (string.IsNullOrWhiteSpace(txtFournisseurControle.Text))
                {
                    lblFournisseurControle.ResetText();
                    return;
                }
                // Without a saved category the supplier control has nothing to attach to, so the
                // field is emptied and Modified cleared before the message is shown.
                if(categorieEnCours == null)
                {
                    string message = Langue.IsAnglais() ? "If you are in creation mode, you must save your category once. Otherwise, select an existing category." : "Si vous êtes en mode création, vous devez enregistrer votre catégorie une première fois. Autrement, sélectionnez une catégorie existante.";
                    txtFournisseurControle.ResetText();
                    txtFournisseurControle.Modified = false;
                    MessageBox.Show(message, "Attention");
                    return;
                }
                // The lookup uses the trimmed text, and on a match the box is rewritten with the
                // stored number: typed " 123 " becomes the supplier's Numero, for example "123".
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurControle.Text.Trim());
                if (fournisseur != null)
                {
                    txtFournisseurControle.Text = fournisseur.Numero;
                    lblFournisseurControle.Text = fournisseur.Nom;
                }
                else
                {
                    // An unknown number empties the box, colours it and puts the focus back.
                    // ResetText raises TextChanged before the colour is set, so the highlight
                    // stays until the user types again.
                    txtFournisseurControle.ResetText();
                    txtFournisseurControle.BackColor = Util.GetCouleurTextbox;
                    txtFournisseurControle.Focus();
                    txtFournisseurControle.SelectAll();
                }
                // Cleared after both outcomes so the same text is not looked up again on the next
                // validation.
                txtFournisseurControle.Modified = false;
            }
        }

        /// <summary>
        /// Picks a supplier in the search form and sends its number through the same validation as
        /// typed input; closing the search without a choice changes nothing.
        /// </summary>
        private void btnRechercheFournisseurControle_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmFournisseur = new frmRechercheFournisseur(false, false, false, false);
            frmFournisseur.ShowDialog();
            if (frmFournisseur.FournisseurSelectionne == null)
            {
                return;
            }
            txtFournisseurControle.Text = frmFournisseur.FournisseurSelectionne.Numero;
            txtFournisseurControle.Modified = true;
            txtFournisseurControle_Validating(null, null);
        }

        /// <summary>
        /// Keeps box-only and multiple-of selling exclusive; unchecking one does not check the
        /// other.
        /// </summary>
        private void chkBoiteComplete_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoiteComplete.Checked)
                chkMultipleDe.Checked = false;
        }

        /// <summary>
        /// Mirror of chkBoiteComplete_CheckedChanged. Clearing the other box runs its handler,
        /// which does nothing on uncheck, so the pair cannot bounce back and forth.
        /// </summary>
        private void chkMultipleDe_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultipleDe.Checked)
                chkBoiteComplete.Checked = false;
        }

        /// <summary>
        /// Writes the category's online image bytes to a file chosen by the user, then opens it
        /// with the program associated with its extension.
        /// </summary>
        private void btnEnregistrerImage_Click(object sender, EventArgs e)
        {
            if (categorieEnCours == null)
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // The bytes are written unchanged whichever filter is picked, so the chosen extension
            // only decides which program opens the file.
            saveFileDialog.Filter = "JPEG files (*.jpeg)|*.jpeg|PNG files (*.png)|*.png";
            if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // Each image is written to the same chosen path; with several images, each later write
            // replaces the earlier one.
            foreach(Image image in Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigne(categorieEnCours.IdCategorie, Image.Entite.categorie))
            {
                // Write the byte array to the file
                System.IO.File.WriteAllBytes(saveFileDialog.FileName, image.ByteImage);
            }
            
            // Process.Start on a file path goes through the shell association; a failure, such as
            // no associated program, is shown as the exception message.
            try
            {
                // Open the file with the default program
                System.Diagnostics.Process.Start(saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows bilingual help explaining what the image alt text is used for.
        /// </summary>
        private void btnAltTextHelp_Click(object sender, EventArgs e)
        {
            string txt;
            string title;
            if (Langue.IsAnglais())
            {
                txt = "Write a brief description of this image to improve search engine optimization (SEO) and accessibility for visually impaired customers.";
                title = "Alt Text";
            }
            else
            {
                txt = "Rédigez une brève description de cette image pour améliorer l'optimisation des moteurs de recherche (SEO) et l'accessibilité pour les clients malvoyants.";
                title = "Alt texte";
            }
            MessageBox.Show(txt, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Opens a PDF form, picked by interface language, from params/Formulaires under the
        /// application base directory: English uses the English file, any other language the French
        /// one.
        /// </summary>
        private void btnAltex_Click(object sender, EventArgs e)
        {
            string fileToLoad = AppDomain.CurrentDomain.BaseDirectory;
            if (Langue.IsAnglais())
                fileToLoad += @"/params/Formulaires/Altex/OF_Abso_Moto_Eng.pdf";
            else
                fileToLoad += @"/params/Formulaires/Altex/bc_abso_moto_fr.pdf";
            try
            {

                // A launch failure, such as a missing file, is reported in a message box instead
                // of propagating.
                System.Diagnostics.Process.Start(fileToLoad);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        /// <summary>
        /// Opens a single fixed PDF form from the same folder tree, with no language choice.
        /// </summary>
        private void btnSolR_Click(object sender, EventArgs e)
        {
            string fileToLoad = AppDomain.CurrentDomain.BaseDirectory;
            fileToLoad += @"/params/Formulaires/Autres/FORMULAIRE SOL-R.pdf";
            try
            {

                System.Diagnostics.Process.Start(fileToLoad);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Enables the square-foot and square-yard options only for roll products and clears both
        /// on every toggle, so turning roll off never leaves a hidden unit selected. Turning roll
        /// on clears piece adjustment, which chkAjusterMorceau_CheckedChanged enforces in the other
        /// direction.
        /// </summary>
        private void chkProduitEnRouleau_CheckedChanged(object sender, EventArgs e)
        {
            chkVenduAuPiedCarre.Enabled = chkProduitEnRouleau.Checked;
            chkVenduVergeCarre.Enabled = chkProduitEnRouleau.Checked;
            // Both units are cleared whether roll was turned on or off, so re-enabling roll always
            // starts with neither unit chosen.
            chkVenduAuPiedCarre.Checked = false; chkVenduVergeCarre.Checked = false;
            if(chkProduitEnRouleau.Checked)
                chkAjusterMorceau.Checked = false;
        }

        /// <summary>
        /// Square foot and square yard are exclusive; unchecking one leaves the other as it is.
        /// </summary>
        private void chkVenduAuPiedCarre_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVenduAuPiedCarre.Checked)
                chkVenduVergeCarre.Checked = false;
        }

        private void chkVenduVergeCarre_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVenduVergeCarre.Checked)
                chkVenduAuPiedCarre.Checked = false;
        }

        /// <summary>
        /// Piece adjustment and roll cannot both be on. Clearing roll here also runs
        /// chkProduitEnRouleau_CheckedChanged, which disables and clears both area units.
        /// </summary>
        private void chkAjusterMorceau_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAjusterMorceau.Checked)
                chkProduitEnRouleau.Checked = false;
        }

        /// <summary>
        /// Shows bilingual help for piece adjustment, which rounds the entered quantity to whole
        /// pieces using data from the product sheet.
        /// </summary>
        private void btnHelpAjusterAuMorceau_Click(object sender, EventArgs e)
        {
            string txt;
            string title;
            if (Langue.IsAnglais())
            {
                title = "Adjust to the piece";
                txt = "Rounds the quantity entered by the user to the piece. The total square foot and the number of units per package from the product sheet are two required pieces of information.";
            }
            else
            {
                title = "Ajuster au morceau";
                txt = "Arrondi la quantité saisie par l'usager au morceau plein. Le pied carré total et le nombre d'unité par emballage provenant de la fiche du produit sont deux informations requises.";
            }
            MessageBox.Show(txt, title);
        }

        /// <summary>
        /// Shows bilingual help for the roll option, which affects how quantities appear on
        /// delivery slips and in the shipping dashboard.
        /// </summary>
        private void btnHelpProduitRouleau_Click(object sender, EventArgs e)
        {
            string txt;
            string title;
            if (Langue.IsAnglais())
            {
                title = "Product in roll";
                txt = "When printing the delivery slip and in the shipping dashboard, display the quantity in linear feet. Useful for cutting purposes.";
            }
            else
            {
                title = "Produit en rouleau";
                txt = "À l'impression du bon de livraison et dans le tableau de bord des expéditions, afficher la quantité en pied linéaire. Utile aux fins de coupe.";
            }
            MessageBox.Show(txt, title);
        }

        /// <summary>
        /// Explains how a product that is not unpublished online behaves when backorders are not
        /// allowed.
        /// </summary>
        private void btnHelpNePasUnpublishedEnLigne_Click(object sender, EventArgs e)
        {
            string message = Langue.IsAnglais() ? "Even if the product still appears in the online catalog it will be impossible for the customer to buy it (only consultation) provided that the parameter \"Allow orders even if the stock is not in inventory\" is not checked." : "Même si le produit apparaît toujours dans le catalogue en ligne il sera impossible pour le client de l'acheter (seulement consultation) à condition que le paramètre « Autoriser les commandes même si le stock n'est pas en inventaire » n'est pas coché.";
            MessageBox.Show(message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Copies the chosen manufacturer name into txtFabricant; a blank or missing choice leaves
        /// the field unchanged.
        /// </summary>
        private void btnRechercherFabricant_Click(object sender, EventArgs e)
        {
            frmRechercheFabricant frmRech = new frmRechercheFabricant();
            frmRech.ShowDialog();
            if (string.IsNullOrWhiteSpace(frmRech.FabricantSelectionner))
                return;
            txtFabricant.Text = frmRech.FabricantSelectionner;
        }
    }
}
