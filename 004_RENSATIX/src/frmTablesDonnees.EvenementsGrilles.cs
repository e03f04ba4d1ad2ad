/*
 * Event handlers for the grids of a data-tables form. Most grids hold no data of their own: their
 * CellValueNeeded handlers read from in-memory lists (lstDivisions, lstCategoriesHoraire,
 * lstTauxHoraire, lstDelaiLivraison, lstcaracteristiquesFiltres, lstBannieres) by row index, so
 * each list's order must match the grid's row order. The SelectionChanged handlers copy the
 * selected item into shared edit fields, mostly txtFrancais and txtAnglais, which several tabs
 * reuse. The CellClick handlers act on a delete or action column: they confirm with the user,
 * delete or deactivate the item depending on whether it is in use, and then rebuild the grid. The
 * delivery-mode grid is the exception: it is filled cell by cell from
 * ModeLivraison.GetLstModeLivraison and rebuilt after each change.
 */
using Interfaces;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySharp;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.TabRenderer;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTablesDonnees : QRibbonForm
    {
        /// <summary>
        /// Saves a delivery mode as the default. With a selected row, the mode is reloaded from its
        /// id in column 0. With no selection, a new ModeLivraison(0) is created, but only if at
        /// least one of the two text boxes holds non-blank text; otherwise the handler returns and
        /// changes nothing.
        /// </summary>
        private void btnModeLivParDefault_Click(object sender, EventArgs e)
        {
            ModeLivraison modeLivraison;
            if (dgvModeLivraison.SelectedRows.Count > 0)
                modeLivraison = ModeLivraison.GetModeLivraison((int)dgvModeLivraison.SelectedRows[0].Cells[0].Value);
            else
            {
                if (string.IsNullOrWhiteSpace(txtFrancais.Text) && string.IsNullOrWhiteSpace(txtAnglais.Text))
                    return;
                else
                    modeLivraison = new ModeLivraison(0);
            }
            // AucunDefault runs before this mode is written with Defaut = true. Whatever it does
            // to the other modes therefore happens before this one is saved.
            ModeLivraison.AucunDefault();
            // The names come from the shared text boxes, not from the grid row, so a selected mode
            // is overwritten with the trimmed contents of the boxes.
            modeLivraison.Francais = txtFrancais.Text.Trim();
            modeLivraison.Anglais = txtAnglais.Text.Trim();
            modeLivraison.Defaut = true;
            // ToHtml yields a colour name for known colours and "#RRGGBB" otherwise. FromHtml
            // reads that string back when the grid is rebuilt below.
            modeLivraison.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
            // Only the object built with id 0 above reaches Insert. A mode reloaded from the grid
            // has a stored id greater than 0 and is updated instead.
            if (modeLivraison.IdModeLivraison > 0)
                modeLivraison.Update();
            else
                modeLivraison.Insert();
            // The grid is refilled directly from storage. This block is repeated in
            // dgvModeLivraison_CellClick, so the two must be changed together. Column 0 carries
            // the id that the click handlers cast back to int. Column 5 shows the colour only as
            // its background.
            this.dgvModeLivraison.Rows.Clear();
            foreach (ModeLivraison mode in ModeLivraison.GetLstModeLivraison())
            {
                var i = dgvModeLivraison.Rows.Add();
                dgvModeLivraison.Rows[i].Cells[0].Value = mode.IdModeLivraison;
                dgvModeLivraison.Rows[i].Cells[1].Value = mode.Francais;
                dgvModeLivraison.Rows[i].Cells[2].Value = mode.Anglais;
                dgvModeLivraison.Rows[i].Cells[3].Value = mode.Defaut;
                dgvModeLivraison.Rows[i].Cells[5].Style.BackColor = ColorTranslator.FromHtml(mode.Couleur);
                // The icon in column 6 shows the action the next click will take: supprimer for an
                // active mode (remove or deactivate) and tick_shield for an inactive one
                // (reactivate).
                if (mode.Actif)
                    dgvModeLivraison.Rows[i].Cells[6].Value = Properties.Resources.supprimer;
                else
                    dgvModeLivraison.Rows[i].Cells[6].Value = Properties.Resources.tick_shield;
            }
            // Clearing the selection means the next click on the default button, without picking a
            // row, takes the new-mode path.
            dgvModeLivraison.ClearSelection();
            videur();
        }

        /// <summary>
        /// The delete column is matched by position (index 4), not by name. The mode id is read
        /// from the first selected row rather than from e.RowIndex.
        /// </summary>
        private void dgvModePaiement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 4)
            {
                string texteMessage;
                // A positive count of payments for this mode that are not yet transferred blocks
                // the deletion entirely. No confirmation is offered in that case.
                if (Paiement.GetPaiementNonTransfereParMode((int)dgvModePaiement.SelectedRows[0].Cells[0].Value) > 0)
                {
                    if (Langue.IsAnglais())
                        texteMessage = "You can not delete this payment mode since some payments associated with this mode are not transferred to AcombaX";
                    else
                        texteMessage = "Vous ne pouvez pas supprimer ce mode de paiement puisque certains paiements associés à ce mode ne sont pas transférés vers AcombaX";
                    MessageBox.Show(texteMessage, "Attention");
                }
                else
                {
                    if (Langue.IsAnglais())
                        texteMessage = "Do you want to delete this payment mode?";
                    else
                        texteMessage = "Désirez-vous supprimer ce mode de paiement?";
                    // Only Yes and No are offered, so any answer other than No goes on to delete.
                    if (MessageBox.Show(texteMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    Paiement.Delete((int)dgvModePaiement.SelectedRows[0].Cells[0].Value);
                    videur();
                }
            }
        }

        /// <summary>
        /// The upper bound check keeps the grid from asking for a row the list does not have.
        /// Columns are matched by their designer Name, so a renamed column would silently show
        /// empty cells.
        /// </summary>
        private void dgvDivisions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDivisions.Count)
            {
                var division = lstDivisions[e.RowIndex];
                switch (dgvDivisions.Columns[e.ColumnIndex].Name)
                {
                    case "ColFrancaisDivision":
                        e.Value = division.DescriptionFr;
                        break;
                    case "ColAnglaisDivision":
                        e.Value = division.DescriptionAn;
                        break;
                }
            }
        }

        /// <summary>
        /// The selected row's Index is used directly as a list index, which relies on lstDivisions
        /// staying in the grid's row order.
        /// </summary>
        private void dgvDivisions_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvDivisions.SelectedRows.Count > 0)
            {
                var division = lstDivisions[dgvDivisions.SelectedRows[0].Index];
                txtFrancais.Text = division.DescriptionFr;
                txtAnglais.Text = division.DescriptionAn;
            }
        }

        private void dgvCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCategoriesHoraire.Count)
            {
                var horaireCategorie = lstCategoriesHoraire[e.RowIndex];
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCategorieFr":
                        e.Value = horaireCategorie.DescriptionFr;
                        break;
                    case "ColCategorieAn":
                        e.Value = horaireCategorie.DescriptionAn;
                        break;
                }
            }
        }

        /// <summary>
        /// Both the normal and the selection background get the category's colour, so the colour
        /// stays visible while the row is selected. Couleur is parsed with FromHtml on every paint
        /// of that cell.
        /// </summary>
        private void dgvCategories_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCategoriesHoraire.Count)
            {
                var horaireCategorie = lstCategoriesHoraire[e.RowIndex];
                if (dgvCategories.Columns[e.ColumnIndex].Name == ColCategorieCouleur.Name)
                {
                    e.CellStyle.BackColor = ColorTranslator.FromHtml(horaireCategorie.Couleur);
                    e.CellStyle.SelectionBackColor = ColorTranslator.FromHtml(horaireCategorie.Couleur);
                }
            }
        }

        /// <summary>
        /// Clicking the delete column of a category branches on EstUtilise. A category in use
        /// cannot be deleted: if it is already inactive, only a message is shown; otherwise the
        /// user may set it inactive. An unused category is deleted after confirmation.
        /// RemplirCategories then reloads the grid after either change.
        /// </summary>
        private void dgvCategories_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCategoriesHoraire.Count)
            {
                var horaireCategorie = lstCategoriesHoraire[e.RowIndex];
                if (dgvCategories.Columns[e.ColumnIndex].Name == ColCategorieDelete.Name)
                {
                    string message = string.Empty;
                    // The same null argument is passed to EstUtilise, Update and Delete in this
                    // handler.
                    if (horaireCategorie.EstUtilise(null))
                    {
                        if (!horaireCategorie.Actif)
                        {
                            message = Langue.IsAnglais() ? "This category is used in the schedule and is already inactive"
                                                         : "Cette catégorie est utilisée dans l'horaire et est déjà inactive";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        message = Langue.IsAnglais() ? "This category is used in the schedule, would you like to set it to inactive?"
                                                     : "Cette catégorie est utilisé dans l'horaire, désirez-vous la rendre inactive?";

                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        horaireCategorie.Actif = false;
                        horaireCategorie.Update(null);
                    }
                    else
                    {
                        message = Langue.IsAnglais() ? "Would you like to delete this schedule category?"
                                                     : "Désirez-vous vraiment supprimer cette catégorie horaire?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        horaireCategorie.Delete(null);
                    }
                    RemplirCategories();
                }
            }
        }

        /// <summary>
        /// Reformats the rate only when the user has edited the box. Modified is reset first, so a
        /// later validation without further edits skips this. A blank box is left as it is.
        /// </summary>
        private void txtTauxHoraire_Validating(object sender, CancelEventArgs e)
        {
            if (txtTauxHoraire.Modified)
            {
                txtTauxHoraire.Modified = false;
                if (!string.IsNullOrWhiteSpace(txtTauxHoraire.Text))
                {
                    // Negative values are clamped to zero before formatting. For example, "-12.5"
                    // parses to -12.5, becomes 0, and is then shown as zero in the current
                    // culture's currency format.
                    var taux = Methodes.champDecimal(txtTauxHoraire.Text);
                    if (taux < 0)
                        taux = 0;
                    txtTauxHoraire.Text = taux.ToString("C");
                }
            }
        }

        private void dgvTauxHoraire_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTauxHoraire.Count)
            {
                var tauxHoraire = lstTauxHoraire[e.RowIndex];
                switch (dgvTauxHoraire.Columns[e.ColumnIndex].Name)
                {
                    case "ColDescriptionTauxHoraire":
                        e.Value = tauxHoraire.Description;
                        break;
                    case "ColTauxHoraire":
                        // The rate is displayed in the current culture's currency format, the same
                        // format used by txtTauxHoraire.
                        e.Value = tauxHoraire.Taux.ToString("C");
                        break;
                }
            }
        }

        /// <summary>
        /// Sorting is done by hand on lstTauxHoraire. A header whose glyph is not Ascending (None
        /// or Descending) sorts ascending, and a header already Ascending sorts descending. For
        /// example, the first click on ColTauxHoraire sorts by Taux from low to high and the second
        /// from high to low.
        /// </summary>
        private void dgvTauxHoraire_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvTauxHoraire.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool montant = false;
                if (dgvTauxHoraire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    montant = true;
                    dgvTauxHoraire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTauxHoraire.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Glyphs on every other column are cleared, so only the clicked column shows a
                // sort arrow and the next click on another column starts ascending.
                foreach (DataGridViewColumn item in dgvTauxHoraire.Columns)
                {
                    if (item.Index != e.ColumnIndex)
                        item.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // A sortable column whose name is not in this switch still toggles its glyph, but
                // the list is not reordered.
                switch (dgvTauxHoraire.Columns[e.ColumnIndex].Name)
                {
                    case "ColDescriptionTauxHoraire":
                        if (montant)
                            lstTauxHoraire = lstTauxHoraire.OrderBy(r => r.Description).ToList();
                        else
                            lstTauxHoraire = lstTauxHoraire.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColTauxHoraire":
                        if (montant)
                            lstTauxHoraire = lstTauxHoraire.OrderBy(r => r.Taux).ToList();
                        else
                            lstTauxHoraire = lstTauxHoraire.OrderByDescending(r => r.Taux).ToList();
                        break;
                }
                // The list has been replaced by a newly sorted list, and the grid is redrawn with
                // false. The delete and update paths pass true instead.
                RemplirTblTauxHoraire(false);
            }
        }

        private void dgvTauxHoraire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTauxHoraire.Count)
            {
                string message;
                var tauxHoraire = lstTauxHoraire[e.RowIndex];
                // Two action columns are handled here. ColSupprimerTauxHoraire deletes the rate
                // after confirmation. ColUpdateTauxHoraire asks for a new value and pushes it to
                // employees as well as to the rate itself.
                switch (dgvTauxHoraire.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimerTauxHoraire":
                        message = Langue.IsAnglais() ? "Do you want to delete this hourly rate?" : "Désirez-vous supprimer ce taux horaire ?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                        tauxHoraire.Delete();
                        RemplirTblTauxHoraire(true);
                        break;
                    case "ColUpdateTauxHoraire":
                        message = Langue.IsAnglais() ? "Do you want to update the hourly rate for all your employees " + tauxHoraire.Description + " ?"
                                                     : "Désirez-vous mettre à jour le taux horaire pour tous vos employés " + tauxHoraire.Description + " ?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        string header, txtInput;
                        if (Langue.IsAnglais())
                        {
                            header = "Hourly rate";
                            txtInput = "Please enter the new hourly rate";
                        }
                        else
                        {
                            header = "Taux horaire";
                            txtInput = "Veuillez saisir le nouveau taux horaire";
                        }
                        // The input box is pre-filled with the current rate. An Answer without a
                        // value means no new rate was given, and nothing is changed.
                        var input = new frmInputBox(header, txtInput, "$", tauxHoraire.Taux);
                        input.ShowDialog();
                        if (!input.Answer.HasValue)
                            return;

                        // Employee rates are updated by matching the rate's Description text, and
                        // this happens before the rate row itself is updated. Renaming a rate's
                        // description changes which employees a later update reaches.
                        Entites.Singleton.GetInstance.GetDatabase.GetTauxHoraire.UpdateTauxHoraireEmploye(tauxHoraire.Description, input.Answer.Value);
                        tauxHoraire.Taux = input.Answer.Value;
                        tauxHoraire.Update();
                        RemplirTblTauxHoraire(true);
                        message = Langue.IsAnglais() ? "Hourly rate up to date" : "Taux horaire à jour";
                        MessageBox.Show(message, "Attention");
                        break;
                }
            }
        }

        private void dgvTauxHoraire_SelectionChanged(object sender, EventArgs e)
        {
            // Requires exactly one selected row, so a multi-row selection leaves the edit fields
            // unchanged.
            if (dgvTauxHoraire.SelectedRows.Count == 1)
            {
                var tauxHoraire = lstTauxHoraire[dgvTauxHoraire.SelectedRows[0].Index];
                txtDescriptionTauxHoraire.Text = tauxHoraire.Description;
                // The rate uses the same currency format that txtTauxHoraire_Validating produces,
                // so reselecting a row does not change how the box looks.
                txtTauxHoraire.Text = tauxHoraire.Taux.ToString("C");
            }
        }

        private void dgvDelaiLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row indexes map to lstDelaiLivraison in its current order, with the same bounds and
            // column-name matching as the other grids.
            if (e.RowIndex > -1 && e.RowIndex < lstDelaiLivraison.Count)
            {
                var delaiLivraison = lstDelaiLivraison[e.RowIndex];
                switch (dgvDelaiLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColFrancaisDelaiLivraison":
                        e.Value = delaiLivraison.DescriptionFr;
                        break;
                    case "ColAnglaisDelaiLivraison":
                        e.Value = delaiLivraison.DescriptionAn;
                        break;
                }
            }
        }

        private void dgvDelaiLivraison_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvDelaiLivraison.SelectedRows.Count > 0)
            {
                // The delivery-delay tab fills the same shared txtFrancais and txtAnglais boxes as
                // the division and banner tabs.
                var delaiLivraison = lstDelaiLivraison[dgvDelaiLivraison.SelectedRows[0].Index];
                txtFrancais.Text = delaiLivraison.DescriptionFr;
                txtAnglais.Text = delaiLivraison.DescriptionAn;
            }
        }

        private void dgvCaracteristiques_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row indexes refer to the filtered list lstcaracteristiquesFiltres. The filter must
            // be applied to that list, not only to the grid, or the indexes would point to the
            // wrong items.
            if (e.RowIndex > -1 && e.RowIndex < lstcaracteristiquesFiltres.Count)
            {
                var caracteristique = lstcaracteristiquesFiltres[e.RowIndex];
                switch (dgvCaracteristiques.Columns[e.ColumnIndex].Name)
                {
                    case "ColCaracteristique":
                        e.Value = caracteristique.NomFrancais;
                        break;
                    case "ColCaracteristiqueAn":
                        e.Value = caracteristique.NomAnglais;
                        break;
                    case "ColFiltre":
                        // ColFiltre receives the bool Filtre value as it is.
                        e.Value = caracteristique.Filtre;
                        break;
                }
            }
        }

        private void dgvCaracteristiques_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvCaracteristiques.SelectedRows.Count == 1)
            {
                var caracteristique = lstcaracteristiquesFiltres[dgvCaracteristiques.SelectedRows[0].Index];
                // Characteristics linked to Rensatix (a non-zero CaracteristiqueDeRensatix) keep
                // their names locked. Only their filter flag can be changed from this form.
                if (caracteristique.CaracteristiqueDeRensatix != 0)
                {
                    txtFrancais.Enabled = false;
                    txtAnglais.Enabled = false;
                }
                else
                {
                    txtFrancais.Enabled = true;
                    txtAnglais.Enabled = true;
                }
                // The names are filled even when the boxes are disabled, so locked characteristics
                // still show their names.
                txtFrancais.Text = caracteristique.NomFrancais;
                txtAnglais.Text = caracteristique.NomAnglais;
                chkFiltreShopify.Checked = caracteristique.Filtre;
            }
        }

        private void dgvCaracteristiques_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the ColSupprimerFiltre column triggers a deletion. Clicks on other columns fall
            // through to selection only.
            if (e.RowIndex > -1 && e.RowIndex < lstcaracteristiquesFiltres.Count && dgvCaracteristiques.Columns[e.ColumnIndex].Name == "ColSupprimerFiltre")
            {
                string message;
                var caracteristique = lstcaracteristiquesFiltres[e.RowIndex];
                // The same non-zero CaracteristiqueDeRensatix test that locks the names in
                // SelectionChanged blocks deletion here.
                if (caracteristique.CaracteristiqueDeRensatix != 0)
                {
                    if (Langue.IsAnglais())
                        message = "You cannot remove this characteristic because it is used by Rensatix";
                    else
                        message = "Vous ne pouvez pas supprimer cette caractéristique car elle est utilisée par Rensatix";

                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    // The English prompt shows NomAnglais and the French prompt shows NomFrancais.
                    message = Langue.IsAnglais() ? string.Format("Do you ant to delete {0} ?", caracteristique.NomAnglais)
                                                 : string.Format("Désirez-vous supprimer {0} ?", caracteristique.NomFrancais);
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    caracteristique.Delete();
                    // The filtered list is rebuilt after the delete, which keeps row indexes
                    // aligned with the remaining items.
                    RemplirTblCaracteristiqueFiltre();
                }
            }
        }

        private void dgvBannieres_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Uses != -1 where the other grids use > -1. For the header index -1 and for valid
            // rows, both tests agree.
            if (e.RowIndex != -1 && e.RowIndex < lstBannieres.Count)
            {
                var banniere = lstBannieres[e.RowIndex];
                switch (dgvBannieres.Columns[e.ColumnIndex].Name)
                {
                    case "ColBanniereFr":
                        e.Value = banniere.DescriptionFr;
                        break;
                    case "ColBanniereEn":
                        e.Value = banniere.DescriptionAn;
                        break;
                }
            }
        }

        private void dgvBannieres_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvBannieres.SelectedRows.Count == 1)
            {
                var banniere = lstBannieres[dgvBannieres.SelectedRows[0].Index];
                txtFrancais.Text = banniere.DescriptionFr;
                txtAnglais.Text = banniere.DescriptionAn;
            }
        }

        private void dgvModeLivraison_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The id is read from the clicked row's own cell 0, not from the selection. Rows
            // without an id in that cell are ignored.
            if (e.RowIndex > -1 && dgvModeLivraison.Rows[e.RowIndex].Cells[0].Value != null)
            {
                // The mode is reloaded from storage, and a null result ends the handler without
                // changes.
                var modeLivraison = ModeLivraison.GetModeLivraison((int)dgvModeLivraison.Rows[e.RowIndex].Cells[0].Value);
                if (modeLivraison == null)
                    return;

                string texteMessage;
                switch (dgvModeLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimerModeLivraison":
                        // An active mode that is in use is only deactivated through UpdateActif,
                        // an active mode not in use is deleted, and an inactive mode can be
                        // reactivated. This matches the icon set in column 6.
                        if (modeLivraison.Actif)
                        {
                            if (modeLivraison.EstUtilise())
                            {
                                if (Langue.IsAnglais())
                                    texteMessage = "Do you want to deactivate this delivery mode?";
                                else
                                    texteMessage = "Désirez-vous désactiver ce mode de livraison?";

                                if (MessageBox.Show(texteMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    return;

                                modeLivraison.Actif = false;
                                modeLivraison.UpdateActif();
                            }
                            else
                            {
                                if (Langue.IsAnglais())
                                    texteMessage = "Do you want to delete this delivery mode?";
                                else
                                    texteMessage = "Désirez-vous supprimer ce mode de livraison?";

                                if (MessageBox.Show(texteMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    return;

                                modeLivraison.Delete();
                            }
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                texteMessage = "Do you want to activate this delivery mode?";
                            else
                                texteMessage = "Désirez-vous activer ce mode de livraison?";

                            if (MessageBox.Show(texteMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            modeLivraison.Actif = true;
                            modeLivraison.UpdateActif();
                        }

                        // The grid is rebuilt with the same code as in btnModeLivParDefault_Click.
                        // Unlike that handler, videur is not called here.
                        this.dgvModeLivraison.Rows.Clear();
                        foreach (ModeLivraison mode in ModeLivraison.GetLstModeLivraison())
                        {
                            var i = dgvModeLivraison.Rows.Add();
                            dgvModeLivraison.Rows[i].Cells[0].Value = mode.IdModeLivraison;
                            dgvModeLivraison.Rows[i].Cells[1].Value = mode.Francais;
                            dgvModeLivraison.Rows[i].Cells[2].Value = mode.Anglais;
                            dgvModeLivraison.Rows[i].Cells[3].Value = mode.Defaut;
                            dgvModeLivraison.Rows[i].Cells[5].Style.BackColor = ColorTranslator.FromHtml(mode.Couleur);
                            if (mode.Actif)
                                dgvModeLivraison.Rows[i].Cells[6].Value = Properties.Resources.supprimer;
                            else
                                dgvModeLivraison.Rows[i].Cells[6].Value = Properties.Resources.tick_shield;
                        }
                        dgvModeLivraison.ClearSelection();
                        break;
                }
            }
        }

        /// <summary>
        /// Blocks switching tabs while ongletDefaut is uniteMesure, vehicule or
        /// typeFournisseurService, which keeps the form on that tab. Any other value lets the
        /// change proceed.
        /// </summary>
        private void tabControlAdv1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            if (ongletDefaut == Onglet.uniteMesure)
            {
                args.Cancel = true;
            }
            else if (ongletDefaut == Onglet.vehicule)
            {
                args.Cancel = true;
            }
            else if (ongletDefaut == Onglet.typeFournisseurService)
            {
                args.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Standard form disposal: the components container is disposed only when disposing is
        /// true, and the base form's Dispose is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
