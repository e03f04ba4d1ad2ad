/*
 * Edits the client price agreement's categories and writes each change to the database as it
 * happens, using the shared list categoriesEntenteEnCours (rows matched by index), the loaded
 * agreement ententePrixClientEnCours and the manufacturer chosen in cmbFabricant. A category
 * carries either up to three discounts or a price type: setting one always clears the other, both
 * in single-cell edits and in the bulk menu actions that apply to checked rows. Most menu actions
 * first call EnregistrerEntenteParProduit when no agreement is loaded and stop if it returns
 * false. Each database step opens its own Connexion, does its reads or writes on that one command,
 * then closes it.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit.Layout;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Logging;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.Remoting;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client.Contact;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX
{
    public partial class frmRabais2 : QRibbonForm
    {
        #region categories
        /// <summary>
        /// Receives each value the grid pushes back after an edit, so the grid's data lives in
        /// categoriesEntenteEnCours rather than in its cells. Discount and price-type columns are
        /// saved to the database at once, one category per call, while the selection checkbox only
        /// changes memory.
        /// </summary>
        private void dgvCategories_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Only rows that match an entry in categoriesEntenteEnCours are handled, which rules
            // out index -1 and any row index past the end of the list.
            if (e.RowIndex > -1 && e.RowIndex < categoriesEntenteEnCours.Count)
            {
                decimal escompte = new decimal();
                RENSATIX.Entites.EntentePrixClient.Categorie categorieEntente = categoriesEntenteEnCours[e.RowIndex];

                // The column name picks the action; the code and description columns are read-only
                // here and fall through with no effect.
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColCodeCategorie):
                        break;
                    case nameof(ColDescriptionCategorie):
                        break;
                    case nameof(ColEscompteCategorie):
                        // The cell holds a percentage and is stored as a fraction, with negative
                        // input raised to zero: typing 12.5 stores 0.125, and typing -3 stores 0.
                        escompte = Methodes.champDecimal(e.Value);
                        if (escompte < 0) escompte = 0;

                        categorieEntente.Escompte = escompte / 100;
                        // A discount and a price type are exclusive, so entering any discount sets
                        // the price type back to na.
                        categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;
                        // Sets the shared enregistrement_categorie_encours flag while holding
                        // token_categorie, the same lock every save in this file takes before
                        // writing.
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            // Only the first discount is written here, so the other two discounts
                            // keep whatever value they already hold in the database.
                            categorieEntente.UpdateEscompte(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        // Refresh redraws the row so the price-type checkboxes show as cleared now
                        // that TypePrix is na.
                        dgvCategories.Refresh();
                        break;

                    case nameof(ColEscompte2Categorie):
                        // Same handling as the first discount: the percentage is divided by 100
                        // and negative values become 0, then only Escompte2 is saved.
                        escompte = Methodes.champDecimal(e.Value);
                        if (escompte < 0) escompte = 0;

                        categorieEntente.Escompte2 = escompte / 100;
                        categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            categorieEntente.UpdateEscompte2(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        dgvCategories.Refresh();
                        break;

                    case nameof(ColEscompte3Categorie):
                        // Same handling again for the third discount, which is saved alone through
                        // UpdateEscompte3.
                        escompte = Methodes.champDecimal(e.Value);
                        if (escompte < 0) escompte = 0;

                        categorieEntente.Escompte3 = escompte / 100;
                        categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            categorieEntente.UpdateEscompte3(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        dgvCategories.Refresh();
                        break;

                    case nameof(ColPrix1Categorie):
                        // A checked box sets the category to price 1, and an unchecked box sets it
                        // to na. Because TypePrix holds a single value, checking price 1 replaces
                        // a price 2 or price 3 choice made earlier.
                        if (Convert.ToBoolean(e.Value) == true)
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.prix1;
                        else
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;

                        // Choosing a price type removes all three discounts, so the saved row
                        // never holds both a price type and a discount.
                        categorieEntente.Escompte = null;
                        categorieEntente.Escompte2 = null;
                        categorieEntente.Escompte3 = null;
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            // UpdateTypePrix is the save used for this path. There is no Refresh
                            // in this case: the grid is redrawn by dgvCategories_CellContentClick,
                            // which commits the checkbox edit.
                            categorieEntente.UpdateTypePrix(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        break;

                    case nameof(ColPrix2Categorie):
                        // Same handling as the price 1 column, using prix2.
                        if (Convert.ToBoolean(e.Value) == true)
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.prix2;
                        else
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;

                        categorieEntente.Escompte = null;
                        categorieEntente.Escompte2 = null;
                        categorieEntente.Escompte3 = null;
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            categorieEntente.UpdateTypePrix(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        break;

                    case nameof(ColPrix3Categorie):
                        // Same handling as the price 1 column, using prix3.
                        if (Convert.ToBoolean(e.Value) == true)
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.prix3;
                        else
                            categorieEntente.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;

                        categorieEntente.Escompte = null;
                        categorieEntente.Escompte2 = null;
                        categorieEntente.Escompte3 = null;
                        lock (token_categorie)
                        { enregistrement_categorie_encours = true; }

                        using (Connexion cn = new Connexion(true))
                        {
                            cn.MySqlCommande.Connection.Open();
                            categorieEntente.UpdateTypePrix(cn.MySqlCommande);
                            cn.MySqlCommande.Connection.Close();
                        }
                        break;

                    case nameof(ColSelectionnerCategorie):
                        // Selection stays in memory only. It marks the rows that the bulk discount
                        // and price-type menu actions will act on, and those actions clear it
                        // again.
                        categorieEntente.Selectionner = Convert.ToBoolean(e.Value);

                        break;

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// A checkbox cell keeps its new value in edit mode until the edit is committed. Calling
        /// EndEdit on a click pushes the value right away through dgvCategories_CellValuePushed,
        /// and Refresh then redraws the sibling price checkboxes that the push may have changed.
        /// </summary>
        private void dgvCategories_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the same row bounds check as the value-push handler, so clicks on a header or
            // on a row past the list are ignored.
            if (e.RowIndex > -1 && e.RowIndex < categoriesEntenteEnCours.Count)
            {
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColPrix1Categorie):
                    case nameof(ColPrix2Categorie):
                    case nameof(ColPrix3Categorie):
                    case nameof(ColSelectionnerCategorie):
                        dgvCategories.EndEdit();
                        dgvCategories.Refresh();
                        break;

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Applies discounts chosen in a dialog to every checked category, in one pass over a
        /// single connection.
        /// </summary>
        private void qitmEnregistrerEscompteCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no agreement loaded, EnregistrerEntenteParProduit is tried first; only when it
            // returns false does the user get the warning and the action stop.
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;
                    //Veuillez sélectionner une entente
                    if (Langue.IsAnglais()) message = "Please select an existing agreement";
                    else message = "Veuillez sélectionner une entente existante";

                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // At least one category must be checked, because the loop below only acts on checked
            // rows.
            if (categoriesEntenteEnCours.Where(p => p.Selectionner == true).Count() == 0)
            {
                string message;

                if (Langue.IsAnglais()) message = "You must select at least one category from the table below";
                else message = "Vous devez sélectionner au moins une catégorie du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }


            frmRabaisEscompte frmRabais = new frmRabaisEscompte(Langue.IsAnglais() ? "Save a discount to selected categories" : "Enregistrer un escompte aux catégories sélectionnées");
            frmRabais.ShowDialog();
            // Any result other than annuler goes on to the save.
            if (frmRabais.ActionPoser == frmRabaisEscompte.Action.annuler)
                return;

            Cursor = Cursors.AppStarting;

            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                lock (token_categorie)
                { enregistrement_categorie_encours = true; }

                // FindAll returns a snapshot of the checked rows, so clearing Selectionner inside
                // the loop does not change which rows get processed.
                foreach (RENSATIX.Entites.EntentePrixClient.Categorie categorie in categoriesEntenteEnCours.FindAll(c => c.Selectionner == true))
                {
                    // Only a discount above zero overwrites the stored one, so leaving a field at
                    // zero keeps that level as it was. Example: if the dialog gives Escompte 0.10
                    // and Escompte02 0, each row gets 0.10 as its first discount and keeps its
                    // current second discount. These values are assigned without the division by
                    // 100 that cell edits use.
                    if (frmRabais.Escompte > 0)
                        categorie.Escompte = frmRabais.Escompte;

                    if (frmRabais.Escompte02 > 0)
                        categorie.Escompte2 = frmRabais.Escompte02;

                    if (frmRabais.Escompte03 > 0)
                        categorie.Escompte3 = frmRabais.Escompte03;

                    // Discounts and a price type are exclusive, so the price type goes back to na.
                    // The row is then unchecked and all three discounts are saved together through
                    // UpdateEscomptes.
                    categorie.TypePrix = RENSATIX.Entites.EntentePrixClient.TypeDePrix.na;
                    categorie.Selectionner = false;
                    categorie.UpdateEscomptes(cn.MySqlCommande);
                }
                cn.MySqlCommande.Connection.Close();
            }

            dgvCategories.Refresh();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Applies the price type chosen in a dialog to every checked category, and clears their
        /// discounts.
        /// </summary>
        private void qitmEnregistrerTypePrixCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;
                    //Veuillez sélectionner une entente
                    if (Langue.IsAnglais()) message = "Please select an existing agreement";
                    else message = "Veuillez sélectionner une entente existante";

                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // Requires at least one checked category, for the same reason as the bulk discount
            // action.
            if (categoriesEntenteEnCours.Where(p => p.Selectionner == true).Count() == 0)
            {
                string message;

                if (Langue.IsAnglais()) message = "You must select at least one category from the table below";
                else message = "Vous devez sélectionner au moins une catégorie du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            frmRabaisTypePrix frmRabais = new frmRabaisTypePrix(Langue.IsAnglais() ? "Save a price to selected categories" : "Enregistrer un prix aux catégories sélectionnées");
            frmRabais.ShowDialog();
            if (frmRabais.ActionPoser == frmRabaisTypePrix.Action.annuler)
                return;

            Cursor = Cursors.AppStarting;
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();

                lock (token_categorie)
                { enregistrement_categorie_encours = true; }

                foreach (RENSATIX.Entites.EntentePrixClient.Categorie categorie in categoriesEntenteEnCours.FindAll(c => c.Selectionner == true))
                {
                    // Each checked row gets the chosen price type and loses all three discounts.
                    // It is then unchecked and saved through UpdateTypePrix on the shared
                    // connection.
                    categorie.TypePrix = frmRabais.TypePrixSelectionner;
                    categorie.Escompte = null;
                    categorie.Escompte2 = null;
                    categorie.Escompte3 = null;

                    categorie.Selectionner = false;
                    categorie.UpdateTypePrix(cn.MySqlCommande);
                }
                cn.MySqlCommande.Connection.Close();
            }
            dgvCategories.Refresh();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Copies into the loaded agreement the products of another agreement chosen in a search
        /// dialog. Only products whose IdProduit is not already present are copied, so running it
        /// twice adds nothing new the second time.
        /// </summary>
        private void qitmImporterProduit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;
                    //Veuillez sélectionner une entente
                    if (Langue.IsAnglais()) message = "Please select an existing agreement";
                    else message = "Veuillez sélectionner une entente existante";

                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }

            }

            frmRechercheEntentePrixClient frm = new frmRechercheEntentePrixClient(ententePrixClientEnCours);
            frm.ShowDialog();
            // A null EntenteSelectionner means the search dialog was closed without a choice.
            if (frm.EntenteSelectionner == null)
                return;

            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();

                // The first list holds the products of the chosen source agreement, and the second
                // holds those of the loaded agreement. Both are read on the same open command
                // before any insert.
                List<RENSATIX.Entites.EntentePrixClient.Produit> produitsElretra = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntente(cn.MySqlCommande, frm.EntenteSelectionner.IdEntente);
                List<RENSATIX.Entites.EntentePrixClient.Produit> produitsNordanor = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntente(cn.MySqlCommande, ententePrixClientEnCours.IdEntente);

                foreach (RENSATIX.Entites.EntentePrixClient.Produit produit in produitsElretra)
                {
                    // Skips products already in the loaded agreement. For example, if the source
                    // has 1, 2 and 5 and the loaded agreement has 2, only 1 and 5 are inserted.
                    if (produitsNordanor.Exists(c => c.IdProduit == produit.IdProduit))
                        continue;

                    RENSATIX.Entites.EntentePrixClient.Produit prod = new RENSATIX.Entites.EntentePrixClient.Produit(ententePrixClientEnCours.IdEntente, produit.IdProduit);
                    prod.Insert(cn.MySqlCommande);
                }
                // Reloads the product table from the database on the same connection, so the new
                // rows appear.
                RemplirTblProduit(cn.MySqlCommande, true);
                cn.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Copies into the loaded agreement the categories of another agreement. The categories are
        /// merged across all of the source's manufacturers and inserted under the manufacturer now
        /// selected in cmbFabricant.
        /// </summary>
        private void qitmImporterCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;
                    //Veuillez sélectionner une entente
                    if (Langue.IsAnglais()) message = "Please select an existing agreement";
                    else message = "Veuillez sélectionner une entente existante";

                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            frmRechercheEntentePrixClient frm = new frmRechercheEntentePrixClient(ententePrixClientEnCours);
            frm.ShowDialog();
            if (frm.EntenteSelectionner == null)
                return;

            using (Connexion cn = new Connexion(true))
            {

                cn.MySqlCommande.Connection.Open();

                List<RENSATIX.Entites.EntentePrixClient.Categorie> categoriesFenvanex = new List<RENSATIX.Entites.EntentePrixClient.Categorie>();

                // Categories are read for each manufacturer of the source agreement, and only the
                // first copy of each IdCategorie is kept. For example, manufacturer A with {1,2}
                // and B with {2,3} give {1,2,3}.
                var fabricants = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetFabricantsParEntente(cn.MySqlCommande, frm.EntenteSelectionner.IdEntente);
                foreach (string fabricant in fabricants)
                {
                    foreach (RENSATIX.Entites.EntentePrixClient.Categorie cat in Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesParEntente(cn.MySqlCommande, frm.EntenteSelectionner.IdEntente, fabricant))
                    {
                        if (!categoriesFenvanex.Exists(c => c.IdCategorie == cat.IdCategorie))
                            categoriesFenvanex.Add(cat);
                    }
                }

                // The loaded agreement's existing categories are read for the selected
                // manufacturer only, so duplicates are checked within that manufacturer. If that
                // manufacturer already has {2}, then 1 and 3 are inserted in the example above.
                List<RENSATIX.Entites.EntentePrixClient.Categorie> categoriesNordanor = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesParEntente(cn.MySqlCommande, ententePrixClientEnCours.IdEntente, (string)cmbFabricant.SelectedItem);

                foreach (RENSATIX.Entites.EntentePrixClient.Categorie cat in categoriesFenvanex)
                {
                    if (categoriesNordanor.Exists(c => c.IdCategorie == cat.IdCategorie))
                        continue;

                    RENSATIX.Entites.EntentePrixClient.Categorie cate = new RENSATIX.Entites.EntentePrixClient.Categorie(ententePrixClientEnCours.IdEntente, cat.IdCategorie, (string)cmbFabricant.SelectedItem);
                    cate.Insert(cn.MySqlCommande);
                }
                // Reloads the category grid so the inserted rows appear.
                RemplirTblCategorie(cn.MySqlCommande, true);
                cn.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Loads the clients that have an agreement, sets the email address to use for each company
        /// client, and opens the automatic email dialog with the price agreement as the attachment
        /// type.
        /// </summary>
        private void qitmEnvoieListeDePrix_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            List<Client> clientsAvecEntente;
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                clientsAvecEntente = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstClientAvecEntente(cn.MySqlCommande, false);
                foreach (Client client in clientsAvecEntente)
                {
                    // Only company clients get their address replaced; other client types keep the
                    // Courriel they were loaded with.
                    if (client.TypeDeClient == Client.TypeClient.compagnie)
                    {
                        List<Client.Contact> contacts = Singleton.GetInstance.GetDatabase2.GetClient.GetLstContactsParClientEtDepartement(cn.MySqlCommande, client.IdClient, TypeContact.achats);
                        // Uses the first purchasing contact with a non-blank email. If no such
                        // contact exists, the address is set to an empty string, so a company's
                        // own stored address is never used.
                        if (contacts.Count(c => !string.IsNullOrWhiteSpace(c.Courriel)) > 0)
                            client.Courriel = contacts.First(c => !string.IsNullOrWhiteSpace(c.Courriel)).Courriel;
                        else
                            client.Courriel = "";
                    }
                }
                cn.MySqlCommande.Connection.Close();
            }
            frmEnvoyerCourrielAutomatique frm = new frmEnvoyerCourrielAutomatique(clientsAvecEntente, frmEnvoyerCourrielAutomatique.Entities.client, frmEnvoyerCourrielAutomatique.PieceJointe.ententeDePrixClient);
            frm.ShowDialog();
        }
        /// <summary>
        /// Deletes the loaded agreement after a yes/no confirmation, and does nothing when no
        /// agreement is loaded.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            if (ententePrixClientEnCours == null)
                return;

            string message;
            if (Langue.IsAnglais()) message = "Do you want to delete the agreement " + ententePrixClientEnCours.Nom + " ?";
            else message = "Désirez-vous supprimer l'entente " + ententePrixClientEnCours.Nom + " ?";

            // The box only offers Yes and No, so anything other than No goes on to the delete.
            if (System.Windows.Forms.MessageBox.Show(message, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                return;

            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                ententePrixClientEnCours.Delete(cn.MySqlCommande);
                cn.MySqlCommande.Connection.Close();
            }
            // Runs after the connection is disposed, once the delete has gone through.
            ViderEntentePrixProduit();
        }
        /// <summary>
        /// Sorts categoriesEntenteEnCours itself and redraws the grid from it, so the row indices
        /// used by the cell handlers follow the new order.
        /// </summary>
        private void dgvCategories_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on sortable columns are handled, and only once the category list
            // exists.
            if (e.Button == MouseButtons.Left && dgvCategories.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable
                && categoriesEntenteEnCours != null)
            {
                bool ascending = false;
                // Any glyph other than Ascending, including None on a column's first click, leads
                // to an ascending sort. A second click on the same column flips it to descending.
                if (!(dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending))
                {
                    ascending = true;
                    dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column so that only one column shows a sort
                // direction.
                foreach (DataGridViewColumn column in dgvCategories.Columns)
                {
                    if (column.Index == e.ColumnIndex) { continue; }
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Only the code and description columns reorder the list; other sortable columns
                // change their glyph but leave the order as it was.
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColCodeCategorie):
                        if (ascending == true)
                            categoriesEntenteEnCours = categoriesEntenteEnCours.OrderBy(r => r.Numero).ToList();
                        else
                            categoriesEntenteEnCours = categoriesEntenteEnCours.OrderByDescending(r => r.Numero).ToList();

                        break;
                    case nameof(ColDescriptionCategorie):
                        if (ascending == true)
                            categoriesEntenteEnCours = categoriesEntenteEnCours.OrderBy(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();
                        else
                            categoriesEntenteEnCours = categoriesEntenteEnCours.OrderByDescending(r => Langue.IsAnglais() ? r.DescriptionAn : r.DescriptionFr).ToList();

                        break;

                    default:
                        break;
                }
                using (Connexion cn = new Connexion(true))
                {
                    // Redraws from the list that was just reordered; the false argument is used
                    // here, while the other reloads in this file pass true.
                    RemplirTblCategorie(cn.MySqlCommande, false);
                }
            }
        }
        /// <summary>
        /// Adds categories picked in a search dialog to the loaded agreement, under the
        /// manufacturer selected in cmbFabricant.
        /// </summary>
        private void qitmAjouterCategorie2_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;

                    if (Langue.IsAnglais()) message = "Please select an existing agreement or complete the missing fields";
                    else message = "Veuillez sélectionner une entente existante ou compléter les champs manquants";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            frmRechercheCategories frm = new frmRechercheCategories(true, false);
            frm.ShowDialog();
            if (frm.CategoriesSelectionner == null)
                return;


            Cursor = Cursors.AppStarting;
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();

                // Existing categories are read for the selected manufacturer only, and picked
                // categories already there are skipped. The same category can still exist under
                // other manufacturers.
                List<RENSATIX.Entites.EntentePrixClient.Categorie> categoriesNordanor = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesParEntente(cn.MySqlCommande, ententePrixClientEnCours.IdEntente, (string)cmbFabricant.SelectedItem);

                foreach (Categories cat in frm.CategoriesSelectionner)
                {
                    if (categoriesNordanor.Exists(c => c.IdCategorie == cat.IdCategorie))
                        continue;

                    RENSATIX.Entites.EntentePrixClient.Categorie cate = new RENSATIX.Entites.EntentePrixClient.Categorie(ententePrixClientEnCours.IdEntente, cat.IdCategorie, (string)cmbFabricant.SelectedItem);
                    cate.Insert(cn.MySqlCommande);
                }

                // Reloads the grid on the same connection before it closes, so the new categories
                // show at once.
                RemplirTblCategorie(cn.MySqlCommande, true);
                cn.MySqlCommande.Connection.Close();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Adds a manufacturer to the loaded agreement by giving it a set of categories, because a
        /// manufacturer is recorded only through its category rows.
        /// </summary>
        private void qitmAjouterFabricant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string message;

                    if (Langue.IsAnglais()) message = "Please select an existing agreement or complete the missing fields";
                    else message = "Veuillez sélectionner une entente existante ou compléter les champs manquants";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }

            frmRechercheFabricant frm = new frmRechercheFabricant();
            frm.ShowDialog();
            // A blank or whitespace FabricantSelectionner means the dialog was dismissed, and
            // nothing happens.
            if (string.IsNullOrWhiteSpace(frm.FabricantSelectionner))
                return;

            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();

                List<string> fabricants = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetFabricantsParEntente(cn.MySqlCommande, ententePrixClientEnCours.IdEntente);

                // A manufacturer already in the agreement is refused. The connection is closed by
                // hand before the early return.
                if (fabricants.Contains(frm.FabricantSelectionner))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This manufacturer is already part of this agreement";
                    else message = "Ce fabricant fait déjà parti de cette entente";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    cn.MySqlCommande.Connection.Close();
                    return;
                }

                List<RENSATIX.Entites.EntentePrixClient.Categorie> categorie = new List<RENSATIX.Entites.EntentePrixClient.Categorie>();
                // Uses the category list of the first existing manufacturer that has any as a
                // template. For example, with X having none and Y having {4,7}, the new
                // manufacturer gets 4 and 7.
                foreach (string fabri in fabricants)
                {
                    categorie = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesParEntente(cn.MySqlCommande, ententePrixClientEnCours.IdEntente, fabri);
                    if (categorie.Count > 0)
                    {
                        break;
                    }
                }

                // With no template found, the user must pick categories; if the picker is
                // cancelled, the action stops and nothing is inserted.
                if (!(categorie.Count > 0))
                {
                    string message;

                    if (Langue.IsAnglais()) message = "Please select at least one category first";
                    else message = "Veuillez d'abord sélectionner au minimum une catégorie";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");


                    frmRechercheCategories frmCategorie = new frmRechercheCategories(true, false);
                    frmCategorie.ShowDialog();
                    if (frmCategorie.CategoriesSelectionner == null)
                    {
                        cn.MySqlCommande.Connection.Close();

                        if (Langue.IsAnglais()) message = "Operation canceled";
                        else message = "Opération annulée";

                        System.Windows.Forms.MessageBox.Show(message, "Attention");
                        return;
                    }
                    foreach (Categories c in frmCategorie.CategoriesSelectionner)
                    {
                        // These objects only carry IdCategorie. The entente id 0 and the empty
                        // manufacturer are never saved, because each row is rebuilt with the real
                        // agreement and manufacturer below.
                        categorie.Add(new RENSATIX.Entites.EntentePrixClient.Categorie(0, c.IdCategorie, string.Empty));
                    }
                }


                foreach (RENSATIX.Entites.EntentePrixClient.Categorie cat in categorie)
                {
                    // Inserts each template category again under the new manufacturer. Discounts
                    // and price types are not copied, since only IdCategorie is read from the
                    // template.
                    RENSATIX.Entites.EntentePrixClient.Categorie cate = new RENSATIX.Entites.EntentePrixClient.Categorie(ententePrixClientEnCours.IdEntente, cat.IdCategorie, frm.FabricantSelectionner);
                    cate.Insert(cn.MySqlCommande);
                }
                // Refills the manufacturer list and then selects the new entry. Changing the
                // selection raises SelectedIndexChanged, which reloads the grid for that
                // manufacturer on a separate connection.
                RemplirCmbFabricant(cn.MySqlCommande);
                cmbFabricant.SelectedItem = frm.FabricantSelectionner;

                cn.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Reloads the category grid from the database whenever the manufacturer selection changes,
        /// including when it is set from code after a manufacturer is added.
        /// </summary>
        private void cmbFabricant_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                RemplirTblCategorie(cn.MySqlCommande, true);
                cn.MySqlCommande.Connection.Close();
            }
        }
        #endregion
    }
}
