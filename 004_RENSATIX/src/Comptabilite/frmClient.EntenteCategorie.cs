/*
 * Manages a client's referral agreements by category and by product: the category grid, the menu
 * commands for both agreement lists, and the rebate display toggle. The category grid runs in
 * virtual mode, so each row reads its values from lstEntenteCategories by index and writes edits
 * back to it. Any re-sort or reload of that list changes what each row shows. Each menu handler
 * first makes sure a client exists or can be saved. It then opens a short-lived Connexion to
 * insert, delete or update agreement rows and refreshes the grid. Rates are typed as whole
 * percentages and stored as fractions, and each rate save raises the category or product save flag
 * under its lock object first.
 */
using Interfaces;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Virtual-mode value provider: the grid asks for each visible cell, and the value comes
        /// from the agreement at the same index in lstEntenteCategories, chosen by the column's
        /// name.
        /// </summary>
        private void dgvEntenteCategorie_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for rows past the end of the list, for example while the list is
            // being replaced after a sort or reload; such cells are left without a value.
            if ((e.RowIndex > -1 && e.RowIndex < lstEntenteCategories.Count))
            {
                Client.EntenteReferencement.EntenteCategorie ec = lstEntenteCategories[e.RowIndex];
                switch (dgvEntenteCategorie.Columns[e.ColumnIndex].Name)
                {
                    case ("ColCodeCategorie"):
                        e.Value = ec.Numero;
                        break;
                    case ("ColDescriptionCategorie"):
                        // The description follows the current UI language, so switching language
                        // changes both the displayed text and the key used by the description
                        // sort.
                        e.Value = ((Langue.IsAnglais()) ? ec.DescriptionAn : ec.DescriptionFr);
                        break;
                    case ("ColReferencementCategorie"):
                        // Rates are stored as fractions, e.g. 0.15, and formatted by
                        // PourcentageToString; a zero rate shows as an empty cell, so "not set"
                        // and 0 % look the same.
                        e.Value = ((ec.Referencement > 0) ? Methodes.PourcentageToString(ec.Referencement) : string.Empty);
                        break;
                    case ("ColRistourneCategorie"):
                        e.Value = ((ec.Ristourne > 0) ? Methodes.PourcentageToString(ec.Ristourne) : string.Empty);
                        break;
                    case ("ColSelectionnerCategorie"):
                        e.Value = ec.Selectionner;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Commits a click on the selection checkbox at once, rather than when the cell loses
        /// focus.
        /// </summary>
        private void dgvEntenteCategorie_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex > -1 && e.RowIndex < lstEntenteCategories.Count))
            {
                switch (dgvEntenteCategorie.Columns[e.ColumnIndex].Name)
                {
                    case ("ColSelectionnerCategorie"):
                        // A checkbox click only changes the editing value; EndEdit commits it,
                        // which raises CellValuePushed so Selectionner is updated before the row
                        // is repainted.
                        dgvEntenteCategorie.EndEdit();
                        dgvEntenteCategorie.Refresh();
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Virtual-mode write-back: an edited cell value is stored on the agreement at the same row
        /// index, and rate edits are saved at once.
        /// </summary>
        private void dgvEntenteCategorie_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex > -1 && e.RowIndex < lstEntenteCategories.Count))
            {
                Client.EntenteReferencement.EntenteCategorie ec = lstEntenteCategories[e.RowIndex];
                switch (dgvEntenteCategorie.Columns[e.ColumnIndex].Name)
                {
                    case ("ColReferencementCategorie"):
                        {
                            // The typed value is a whole percentage, and negatives are clamped:
                            // typing 25 stores 0.25, and typing -3 stores 0.
                            decimal val = Methodes.champDecimal(e.Value);
                            if (val < 0) val = 0;
                            ec.Referencement = val / 100;
                            // The category save flag is set under token_categorie before the
                            // update, the same way the batch rate commands below do it.
                            lock (token_categorie)
                            {
                                enregistrement_categorie_encours = true;
                            }
                            // Saves just this row through the parameterless Update; the menu
                            // handlers pass their own open command instead.
                            ec.Update();
                            dgvEntenteCategorie.Refresh();
                            break;
                        }
                    case ("ColRistourneCategorie"):
                        {
                            decimal val = Methodes.champDecimal(e.Value);
                            if (val < 0) val = 0;
                            ec.Ristourne = val / 100;
                            lock (token_categorie)
                            {
                                enregistrement_categorie_encours = true;
                            }
                            ec.Update();
                            dgvEntenteCategorie.Refresh();
                            break;
                        }
                    case ("ColSelectionnerCategorie"):
                        // Selection is kept in memory only and is never saved; the remove and
                        // batch rate commands read it.
                        ec.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Replaces the default header of the selection column with image 0 of imgColumnHeader.
        /// </summary>
        private void dgvEntenteCategorie_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvEntenteCategorie.Columns[e.ColumnIndex].Name == "ColSelectionnerCategorie")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;
                // Centers the image horizontally: a 40 px wide header with a 16 px image gives an
                // offset of (40 - 16) / 2 = 12 px.
                int picWidth = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += picWidth;
                // Vertically, the image starts 6 px above the middle of the header cell.
                pt.Y += dgvEntenteCategorie.Columns["ColSelectionnerCategorie"].HeaderCell.Size.Height / 2 - 6;
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                // Marks the paint as done so the grid does not draw the header text over the
                // image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sorts the category list on a left click of a sortable header, alternating ascending and
        /// descending, then rebuilds the grid.
        /// </summary>
        private void dgvEntenteCategorie_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button == System.Windows.Forms.MouseButtons.Left) && (dgvEntenteCategorie.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable) && (lstEntenteCategories != null))
            {
                // A header showing no glyph or a descending glyph becomes ascending; only an
                // ascending header switches to descending.
                bool asc = false;
                if (dgvEntenteCategorie.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvEntenteCategorie.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEntenteCategorie.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the glyph on every other column, so only the clicked column shows a sort
                // direction.
                foreach (DataGridViewColumn col in dgvEntenteCategorie.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Only the code and description columns reorder the list; other sortable columns
                // only update their glyph before the grid is refilled.
                switch (dgvEntenteCategorie.Columns[e.ColumnIndex].Name)
                {
                    case "ColCodeCategorie":
                        // ToList produces a new list that replaces the field, so virtual-mode row
                        // indices map to the new order from then on.
                        if (asc) lstEntenteCategories = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(lstEntenteCategories, r => r.Numero));
                        else lstEntenteCategories = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(lstEntenteCategories, r => r.Numero));
                        break;
                    case "ColDescriptionCategorie":
                        if (asc) lstEntenteCategories = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(lstEntenteCategories, r => ((Langue.IsAnglais()) ? r.DescriptionAn : r.DescriptionFr)));
                        else lstEntenteCategories = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(lstEntenteCategories, r => ((Langue.IsAnglais()) ? r.DescriptionAn : r.DescriptionFr)));
                        break;
                }

                // Refills the table through RemplirTblEntenteCategorie with false, unlike the true
                // passed after inserts and deletes.
                using (Connexion Cnn = new Connexion())
                {
                    Cnn.MySqlCommande.Connection.Open();
                    RemplirTblEntenteCategorie(Cnn.MySqlCommande, false);
                    Cnn.MySqlCommande.Connection.Close();
                }
            }
        }

        /// <summary>
        /// A double click on the selection header toggles every checkbox row at once.
        /// </summary>
        private void dgvEntenteCategorie_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvEntenteCategorie.Columns[e.ColumnIndex].Name == "ColSelectionnerCategorie" && lstEntenteCategories != null && lstEntenteCategories.Count > 0)
                {
                    bool value = false;
                    // The first row whose selection cell is a real checkbox decides the new value,
                    // which is the opposite of its state. If that row is selected, all become
                    // unselected.
                    foreach (Client.EntenteReferencement.EntenteCategorie ip in lstEntenteCategories)
                    {
                        if (dgvEntenteCategorie.Rows[lstEntenteCategories.IndexOf(ip)].Cells["ColSelectionnerCategorie"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            value = !ip.Selectionner;
                            break;
                        }
                    }
                    // Rows are matched to items through IndexOf, and rows whose selection cell is
                    // not a checkbox cell keep their current state.
                    foreach (Client.EntenteReferencement.EntenteCategorie ip in lstEntenteCategories)
                    {
                        if (dgvEntenteCategorie.Rows[lstEntenteCategories.IndexOf(ip)].Cells["ColSelectionnerCategorie"].GetType() == typeof(DataGridViewCheckBoxCell))
                            ip.Selectionner = value;
                    }
                    dgvEntenteCategorie.Refresh();
                }
            }
        }
        /// <summary>
        /// Shows a category's description in red when at least one product agreement for this
        /// client belongs to that category.
        /// </summary>
        private void dgvEntenteCategorie_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((e.RowIndex > -1 && e.RowIndex < lstEntenteCategories.Count))
            {
                if (dgvEntenteCategorie.Columns[e.ColumnIndex].Name == ColDescriptionCategorie.Name)
                {
                    // The match compares the product's CodeCategorie with the category Numero
                    // after lowercasing both, so "ab1" and "AB1" count as the same category.
                    if (lstEntenteProduits != null && System.Linq.Enumerable.Count(lstEntenteProduits, ep => ep.CodeCategorie.ToLower() == lstEntenteCategories[e.RowIndex].Numero.ToLower()) > 0)
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        #region Evènements

        /// <summary>
        /// Adds agreements for the categories picked in the search dialog, skipping categories that
        /// already have one for this client.
        /// </summary>
        private void qitmAjouterCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no current client, an attempt is made to save the form as a new client; only if
            // that also fails does the command stop.
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer or complete the missing fields" : "Veuillez sélectionner un client existant ou compléter les champs manquants"), "Attention");
                return;
            }

            frmRechercheCategories f = new frmRechercheCategories(true);

            f.ShowDialog();

            // A null selection means the dialog was closed without choosing anything.
            if (f.CategoriesSelectionner == null)
                return;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                // This local list shadows the field of the same name, so the duplicate check uses
                // what the database holds now, not the grid's possibly sorted copy.
                System.Collections.Generic.List<Client.EntenteReferencement.EntenteCategorie> lstEntenteCategories = 
                    Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstCategoriesPourEntenteReferencement(Cnn.MySqlCommande, clientEnCours.IdClient);
                foreach (Entites.Categories cat in f.CategoriesSelectionner)
                {
                    // Duplicates are detected by IdCategorie, so choosing a category that is
                    // already in the agreement inserts nothing.
                    if (lstEntenteCategories.Exists(c => c.IdCategorie == cat.IdCategorie))
                        continue; //l'entente existe déjà

                    // New agreements start with a referral rate of 0 and a rebate of 0, which the
                    // grid shows as empty cells.
                    Client.EntenteReferencement.EntenteCategorie ListeCategorie = 
                        new Client.EntenteReferencement.EntenteCategorie(clientEnCours.IdClient, cat.IdCategorie, 0, 0);
                    ListeCategorie.Insert(Cnn.MySqlCommande);
                }
                // Reloads the grid on the same open connection after all inserts.
                RemplirTblEntenteCategorie(Cnn.MySqlCommande, true);
                Cnn.MySqlCommande.Connection.Close();
            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Same flow as adding categories, for products: existing agreements are reloaded with the
        /// program's Parametre, and duplicates are skipped by produit.id.
        /// </summary>
        private void qitmAjouterProduit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer or complete the missing fields" : "Veuillez sélectionner un client existant ou compléter les champs manquants"), "Attention");
                return;
            }

            frmRechercheProduit f = new frmRechercheProduit();

            f.ShowDialog();

            if (f.ProduitsSelectionner == null)
                return;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                System.Collections.Generic.List<Client.EntenteReferencement.EntenteProduit> lstEntenteProduits = 
                    Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstProduitsPourEntenteReferencement(Cnn.MySqlCommande, clientEnCours.IdClient, 
                    RENSATIX.Entites.Singleton.GetInstance.Parametre);
                foreach (Entites.Produit produit in f.ProduitsSelectionner)
                {
                    if (lstEntenteProduits.Exists(c => c.IdProduit == produit.id))
                        continue; //l'entente existe déjà

                    Client.EntenteReferencement.EntenteProduit liste = new Client.EntenteReferencement.EntenteProduit(clientEnCours.IdClient, produit.id, 0, 0);
                    liste.Insert(Cnn.MySqlCommande);
                }
                RemplirTblEntenteProduit(Cnn.MySqlCommande, true);
                Cnn.MySqlCommande.Connection.Close();
            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Deletes the checked category agreements after confirmation, then reloads the grid.
        /// </summary>
        private void qitmRetirerEntenteCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            // Nothing is removed unless at least one row is checked.
            if (System.Linq.Enumerable.Count(lstEntenteCategories, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ? 
                    "You must select at least one category from the table below" : "Vous devez sélectionner au moins une catégorie du tableau ci-dessous"),
                    "Attention");
                return;
            }

            string message;
            message = (Langue.IsAnglais() ? 
                "Do you wish to remove the selected categories from the agreement ?" : "Désirez-vous retirer de l'entente les catégories sélectionnées ?");

            // Answering No leaves every agreement untouched.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();

                // FindAll takes its own list of the checked items before any delete runs.
                foreach (Client.EntenteReferencement.EntenteCategorie ec in lstEntenteCategories.FindAll(p => p.Selectionner))
                {
                    ec.Delete(Cnn.MySqlCommande);
                }
                // Reloads the grid from the database after the deletes.
                RemplirTblEntenteCategorie(Cnn.MySqlCommande, true);
                Cnn.MySqlCommande.Connection.Close();
            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Same flow as removing categories, applied to the checked product agreements and the
        /// product grid.
        /// </summary>
        private void qitmRetirerProduitsEntente_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            if (System.Linq.Enumerable.Count(lstEntenteProduits, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ? 
                    "You must select at least one product from the table below" : "Vous devez sélectionner au moins un produit du tableau ci-dessous"),
                    "Attention");
                return;
            }

            string message;
            message = (Langue.IsAnglais() ? 
                "Do you wish to remove the selected products from the agreement ?" : "Désirez-vous retirer de l'entente les produits sélectionnés ?");

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();

                foreach (Client.EntenteReferencement.EntenteProduit ep in lstEntenteProduits.FindAll(p => p.Selectionner))
                {
                    ep.Delete(Cnn.MySqlCommande);
                }
                RemplirTblEntenteProduit(Cnn.MySqlCommande, true);
                Cnn.MySqlCommande.Connection.Close();
            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Applies one client rebate, typed once in an input box, to every checked category
        /// agreement.
        /// </summary>
        private void qitmEnregistrerRistourneCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            if (System.Linq.Enumerable.Count(lstEntenteCategories, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ? 
                    "You must select at least one category from the table below" : "Vous devez sélectionner au moins une catégorie du tableau ci-dessous"),
                    "Attention");
                return;
            }

            frmInputBox f = new frmInputBox((Langue.IsAnglais() ? "Rebate to the customer" : "Ristourne au client"),
                (Langue.IsAnglais() ? "Please enter a rebate" : "Veuillez saisir une ristourne"), "%", 0);
            f.ShowDialog();
            // A null Answer means the input box was cancelled, so nothing is changed.
            if (!f.Answer.HasValue)
                return;
            // The typed percentage becomes a fraction: 12.5 becomes 0.125.
            decimal ristourne = Convert.ToDecimal(f.Answer.Value) / 100;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                // The category save flag is raised once under token_categorie before the batch of
                // updates.
                lock (token_categorie)
                {
                    enregistrement_categorie_encours = true;
                }
                foreach (Client.EntenteReferencement.EntenteCategorie ep in lstEntenteCategories.FindAll(c => c.Selectionner))
                {
                    ep.Ristourne = ristourne;
                    // Each updated row is unchecked, so the next batch starts with no selection.
                    ep.Selectionner = false;
                    ep.Update(Cnn.MySqlCommande);
                }
                Cnn.MySqlCommande.Connection.Close();
            }
            // Only repaints the grid from the in-memory list, which already holds the new values;
            // the list is not reloaded.
            dgvEntenteCategorie.Refresh();

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Same as the category rebate command, for checked product agreements, using the product
        /// flag and token_produit.
        /// </summary>
        private void qitmEnregistrerRistourneProduit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            if (System.Linq.Enumerable.Count(lstEntenteProduits, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ?
                    "You must select at least one product from the table below" : "Vous devez sélectionner au moins un produit du tableau ci-dessous"),
                    "Attention");
                return;
            }

            frmInputBox f = new frmInputBox((Langue.IsAnglais() ? "Rebate to the customer" : "Ristourne au client"),
                (Langue.IsAnglais() ? "Please enter a rebate" : "Veuillez saisir une ristourne"), "%", 0);
            f.ShowDialog();
            if (!f.Answer.HasValue)
                return;
            decimal ristourne = Convert.ToDecimal(f.Answer.Value) / 100;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                lock (token_produit)
                {
                    enregistrement_produit_encours = true;
                }
                foreach (Client.EntenteReferencement.EntenteProduit ep in lstEntenteProduits.FindAll(c => c.Selectionner))
                {
                    ep.Ristourne = ristourne;
                    ep.Selectionner = false;
                    ep.Update(Cnn.MySqlCommande);
                }
                Cnn.MySqlCommande.Connection.Close();
            }
            dgvEntenteProduits.Refresh();

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Same as the category rebate command, but writes the typed fraction to Referencement, the
        /// referrer's share, instead of Ristourne.
        /// </summary>
        private void qitmEnregistrerReferencementCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            if (System.Linq.Enumerable.Count(lstEntenteCategories, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ? 
                    "You must select at least one category from the table below" : "Vous devez sélectionner au moins une catégorie du tableau ci-dessous"),
                    "Attention");
                return;
            }

            frmInputBox f = new frmInputBox((Langue.IsAnglais() ? "Rebate to the referrer" : "Ristourne au référent"),
                (Langue.IsAnglais() ? "Please enter a rebate" : "Veuillez saisir une ristourne"), "%", 0);
            f.ShowDialog();
            if (!f.Answer.HasValue)
                return;
            decimal ristourne = Convert.ToDecimal(f.Answer.Value) / 100;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                lock (token_categorie)
                {
                    enregistrement_categorie_encours = true;
                }
                foreach (Client.EntenteReferencement.EntenteCategorie ep in lstEntenteCategories.FindAll(c => c.Selectionner))
                {
                    ep.Referencement = ristourne;
                    ep.Selectionner = false;
                    ep.Update(Cnn.MySqlCommande);
                }
                Cnn.MySqlCommande.Connection.Close();
            }
            dgvEntenteCategorie.Refresh();

            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Writes the typed fraction to Referencement on each checked product agreement, raising
        /// the product save flag first.
        /// </summary>
        private void qitmEnregistrerReferencementProduit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (clientEnCours == null && !EnregistrerClient())
            {
                MessageBox.Show((Langue.IsAnglais() ? "Please select an existing customer" : "Veuillez sélectionner un client existant"), "Attention");
                return;
            }
            if (System.Linq.Enumerable.Count(lstEntenteProduits, p => p.Selectionner) <= 0)
            {
                MessageBox.Show((Langue.IsAnglais() ? 
                    "You must select at least one product from the table below" : "Vous devez sélectionner au moins un produit du tableau ci-dessous"),
                    "Attention");
                return;
            }

            frmInputBox f = new frmInputBox((Langue.IsAnglais() ? "Rebate to the referrer" : "Ristourne au référent"),
                (Langue.IsAnglais() ? "Please enter a rebate" : "Veuillez saisir une ristourne"), "%", 0);
            f.ShowDialog();
            if (!f.Answer.HasValue)
                return;
            decimal ristourne = Convert.ToDecimal(f.Answer.Value) / 100;

            Cursor = System.Windows.Forms.Cursors.AppStarting;

            using (Connexion Cnn = new Connexion())
            {
                Cnn.MySqlCommande.Connection.Open();
                lock (token_produit)
                {
                    enregistrement_produit_encours = true;
                }
                foreach (Client.EntenteReferencement.EntenteProduit ep in lstEntenteProduits.FindAll(c => c.Selectionner))
                {
                    ep.Referencement = ristourne;
                    ep.Selectionner = false;
                    ep.Update(Cnn.MySqlCommande);
                }
                Cnn.MySqlCommande.Connection.Close();
            }
            dgvEntenteProduits.Refresh();

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Shows or hides every rebate column, menu item and panel together, and moves the
        /// agreement tab control to make room.
        /// </summary>
        private void chkRistourneFacture_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (chkRistourneFacture.Checked)
            {
                ColRistourne.Visible = ColRistourneCategorie.Visible = qitmEnregistrerRistourneCategorie.Visible = 
                    qitmEnregistrerRistourneProduit.Visible = customPanel5.Visible = true;
                // With rebates shown, the tab control starts at y = 124 and is 382 px tall;
                // hidden, it starts at y = 84 and is 429 px tall. In both cases it is 28 px
                // narrower than the tab page.
                customTabCtrl2.Location = new System.Drawing.Point(17, 124);
                customTabCtrl2.Size = new System.Drawing.Size((tabEntenteReferencement.Size.Width - 28), 382);
                chkRistourneFacture.ForeColor = System.Drawing.Color.DarkRed;
                label93.ForeColor = System.Drawing.Color.DarkRed;
            }
            else
            {
                ColRistourne.Visible = ColRistourneCategorie.Visible = qitmEnregistrerRistourneCategorie.Visible =
                    qitmEnregistrerRistourneProduit.Visible = customPanel5.Visible = false;
                customTabCtrl2.Location = new System.Drawing.Point(17, 84);
                customTabCtrl2.Size = new System.Drawing.Size((tabEntenteReferencement.Size.Width - 28), 429);
                chkRistourneFacture.ForeColor = System.Drawing.SystemColors.ControlText;
                label93.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
        /// <summary>
        /// Normalizes the typed percentage when leaving the box: blank text is left alone,
        /// negatives become 0, and the value is rewritten with DecimalToString. Validation is never
        /// cancelled.
        /// </summary>
        private void txtReferencementPrct_Validating(System.Object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtReferencementPrct.Text))
                return;

            decimal val = Methodes.champDecimal(txtReferencementPrct.Text);
            if (val < 0) val = 0;
            txtReferencementPrct.Text = Methodes.DecimalToString(val);
        }
        /// <summary>
        /// Same normalization for the rebate percentage box: -4 is rewritten as 0, and blank text
        /// stays blank.
        /// </summary>
        private void txtRistournePrct_Validating(System.Object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRistournePrct.Text))
                return;

            decimal val = Methodes.champDecimal(txtRistournePrct.Text);
            if (val < 0) val = 0;
            txtRistournePrct.Text = Methodes.DecimalToString(val);
        }

        #endregion
    }
}
