/*
 * Handles user actions on the agreement form's customer, product and category grids: header
 * sorting, checkbox and cell edits, and menu commands that remove rows or save discounts, price
 * levels and price changes in bulk. Each grid is backed by an in-memory list
 * (clientsEntenteEnCours, produitsEntenteEnCours, categoriesEntenteEnCours), and handlers map a
 * grid row index straight to the list item at that index. The handlers read and write those lists,
 * not the cells. Every bulk command runs in the same order: ensure a current agreement, require at
 * least one ticked row, confirm or collect values through a dialog, then write each ticked row
 * over one Connexion and either refresh the grid or reload the list. A customer row carries either
 * discounts or one price level, and each edit path clears the other.
 */
using System;
using System.Drawing;
using System.Linq;
using RENSATIX.Entites;
using WELMEVEX;
using System.Windows;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.ServiceModel;
using System.Data.SqlClient;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    public partial class frmRabais2 : QRibbonForm
    {
        #region tabclients

        /// <summary>
        /// Sorts the customer grid when a column header is clicked, toggling between ascending and
        /// descending and rebuilding the grid from the reordered list.
        /// </summary>
        private void dgvClientsEntenteProduit_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right or middle clicks on a header do nothing, so the glyph and order change only on
            // a left click.
            if (e.Button == MouseButtons.Left)
            {
                // Columns marked NotSortable keep their glyph and the list order unchanged.
                if (dgvClientsEntenteProduit.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // With no customer list loaded, the click is ignored entirely, including the
                    // glyph change, so the header never shows a direction that the list does not
                    // have.
                    if (clientsEntenteEnCours != null)
                    {
                        // A click on a column not already ascending sorts ascending; a second
                        // click on an ascending column sorts descending.
                        bool isAscending = false;
                        // The current glyph is the only record of the sort state. Example: a
                        // column showing None or Descending becomes Ascending; one already showing
                        // Ascending becomes Descending.
                        if (dgvClientsEntenteProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                        {
                            isAscending = true;
                            dgvClientsEntenteProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                        }
                        else
                        {
                            dgvClientsEntenteProduit.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                        }

                        // Only one column shows a sort glyph at a time.
                        foreach (DataGridViewColumn c in dgvClientsEntenteProduit.Columns)
                        {
                            if (c.Index != e.ColumnIndex)
                                c.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                        }

                        // Only the customer name column has a sort key; other sortable columns
                        // change the glyph but keep the list order.
                        switch (dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name)
                        {
                            #region client
                            case "ColClientEntenteProduit":
                                if (isAscending)
                                    this.clientsEntenteEnCours = this.clientsEntenteEnCours.OrderBy(r => r.NomClient).ToList();
                                else
                                    this.clientsEntenteEnCours = this.clientsEntenteEnCours.OrderByDescending(r => r.NomClient).ToList();
                                break;
                            #endregion
                        }
                        // The grid is refilled from the sorted list; false is passed so the list
                        // is not reloaded from the database, which would undo the sort.
                        using (Connexion connexion = new Connexion(true))
                        {
                            // The connection is opened before the fill because RemplirTblClient
                            // receives only the command and uses it as it is.
                            connexion.MySqlCommande.Connection.Open();
                            this.RemplirTblClient(connexion.MySqlCommande, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes checkbox clicks in the customer grid take effect immediately instead of waiting
        /// for the edit to end.
        /// </summary>
        private void dgvClientsEntenteProduit_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is checked against the list because the grid may hold a new-row line
            // or be out of step with the list.
            if (e.RowIndex > -1 && e.RowIndex < this.clientsEntenteEnCours.Count)
            {
                // Clicks on any other column, text cells included, fall through with no action.
                switch (this.dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColPrix1Client":
                    case "ColPrix2Client":
                    case "ColPrix3Client":
                    case "ColSelectionnerClient":
                        // Checkbox columns commit their value at once so CellValuePushed runs
                        // without waiting for the cell to lose focus.
                        this.dgvClientsEntenteProduit.EndEdit();
                        // Repainting makes the grid re-query its values, so checkboxes changed in
                        // other rows by CellValuePushed show at once.
                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the ticked customers from the current agreement after a Yes/No confirmation,
        /// then reloads the customer list from the database.
        /// </summary>
        private void qitmRetirerClientsEntente_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            DialogResult result;
            // With no current agreement, an attempt is made to save one first; if that fails,
            // nothing can be removed and the user is told to pick an existing agreement.
            if (this.ententePrixClientEnCours == null)
            {
                // EnregistrerEntenteParProduit reports success as a boolean. Only a true result
                // lets the action continue with the agreement it set up.
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            // At least one ticked row is required; otherwise the action stops before asking for
            // confirmation.
            if (this.clientsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one customer from the table below";
                else
                    msg = "Vous devez sélectionner au moins un client du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            if (Langue.IsAnglais())
                result = System.Windows.Forms.MessageBox.Show("Do you wish to remove the selected customers from the agreement ?", "Attention", MessageBoxButtons.YesNo);
            else
                result = System.Windows.Forms.MessageBox.Show("Désirez-vous retirer de l'entente les clients sélectionnés ?", "Attention", MessageBoxButtons.YesNo);

            // The dialog offers only Yes and No, so any answer other than No goes on to the
            // deletion.
            if (result.Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                // One open connection is shared by all deletions and the reload that follows.
                connexion.MySqlCommande.Connection.Open();

                // FindAll builds a separate list of the ticked rows. Deleting while looping over
                // that copy therefore never changes the collection being enumerated.
                foreach (EntentePrixClient.Client client in this.clientsEntenteEnCours.FindAll(p => p.Selectionner))
                {
                    client.Delete(connexion.MySqlCommande);
                }

                // The table is reloaded from the database after the deletions so removed rows
                // disappear from the grid and from the list.
                this.RemplirTblClient(connexion.MySqlCommande, true);

                // The connection is closed explicitly once the reload has finished using the
                // shared command.
                connexion.MySqlCommande.Connection.Close();
            }

            // The busy cursor shown during the deletions is put back here, after the connection
            // block ends.
            this.Cursor = Cursors.Default;
            
        }

        /// <summary>
        /// Writes discount values from a dialog to every ticked customer. It uses the same
        /// agreement and selection checks as the removal command, and refreshes the grid instead of
        /// reloading it.
        /// </summary>
        private void qitmEnregistrerEscompte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            if (this.clientsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one customer from the table below";
                else
                    msg = "Vous devez sélectionner au moins un client du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            // The dialog title follows the interface language. The dialog only collects values,
            // and this method applies them afterwards.
            frmRabaisEscompte antr = new frmRabaisEscompte((Langue.IsAnglais() ? "Save a discount to selected customers" : "Enregistrer un escompte aux clients sélectionnés"));

            // ShowDialog is modal, so ActionPoser and the discount values are read only after the
            // user has closed the dialog.
            antr.ShowDialog();

            // Cancelling the dialog leaves every row and its selection untouched.
            if (antr.ActionPoser == frmRabaisEscompte.Action.annuler)
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                // The flag is raised under token_client because it is shared with other code that
                // reads it under the same lock.
                lock (token_client)
                {
                    enregistrement_client_encours = true;
                }

                foreach (EntentePrixClient.Client client in this.clientsEntenteEnCours.FindAll(c => c.Selectionner))
                {
                    // Only strictly positive dialog values overwrite a discount; zero keeps the
                    // customer's current value for that field.
                    if (antr.Escompte > 0)
                        client.Escompte = antr.Escompte;

                    if (antr.Escompte02 > 0)
                        client.Escompte02 = antr.Escompte02;

                    // Example: with a dialog entry of 0.10 for Escompte and 0 for the others, each
                    // ticked customer gets 0.10 as its first discount. Its second and third
                    // discounts keep their current values, including null.
                    if (antr.Escompte03 > 0)
                        client.Escompte03 = antr.Escompte03;

                    // Discounts and a price level are exclusive, so saving discounts resets the
                    // price type to na before the update.
                    client.TypePrix = EntentePrixClient.TypeDePrix.na;

                    // The row is unselected as it is saved, so a repeated action does not touch it
                    // again.
                    client.Selectionner = false;

                    // UpdateEscomptes writes the row's discount fields over the shared open
                    // command, one customer at a time.
                    client.UpdateEscomptes(connexion.MySqlCommande);
                }

                connexion.MySqlCommande.Connection.Close();
            }

            // The grid is virtual, so a refresh is needed to reread the changed values.
            this.dgvClientsEntenteProduit.Refresh();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets one price level on every ticked customer, chosen in a dialog. The same guards and
        /// cancel behaviour apply as for saving discounts.
        /// </summary>
        private void qitmEnregistrerTypePrix_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            if (this.clientsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one customer from the table below";
                else
                    msg = "Vous devez sélectionner au moins un client du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            frmRabaisTypePrix antr = new frmRabaisTypePrix((Langue.IsAnglais() ? "Save a price to selected customers" : "Enregistrer un prix aux clients sélectionnés"));

            antr.ShowDialog();

            // Cancelling leaves all customers, and their ticks, unchanged.
            if (antr.ActionPoser == frmRabaisTypePrix.Action.annuler)
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                lock (token_client)
                {
                    enregistrement_client_encours = true;
                }

                foreach (EntentePrixClient.Client client in this.clientsEntenteEnCours.FindAll(c => c.Selectionner))
                {
                    // Choosing a price level clears all three discounts, keeping the row on a
                    // single pricing method.
                    client.TypePrix = antr.TypePrixSelectionner;

                    // All three discounts are set to null, not to zero, so the row shows no
                    // discount rather than a discount of 0.
                    client.Escompte = null;
                    client.Escompte02 = null;
                    client.Escompte03 = null;

                    // Clearing the tick before saving means that, once the loop ends, no row from
                    // this action remains selected.
                    client.Selectionner = false;

                    // UpdateTypePrix writes the new level, and each customer is saved through the
                    // same open command.
                    client.UpdateTypePrix(connexion.MySqlCommande);
                }

                connexion.MySqlCommande.Connection.Close();
            }

            // Refresh only repaints the grid; the list in memory already holds the new values, so
            // nothing is reloaded.
            this.dgvClientsEntenteProduit.Refresh();

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region tabProduits

        /// <summary>
        /// Sets fixed prices on the ticked products of the agreement, using the price dialog in its
        /// plain price-entry mode.
        /// </summary>
        private void qitmEnregistrerPrixProduit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            // Product commands check ticks on the product list, independently of any customers
            // ticked on the other grid.
            if (this.produitsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one product from the table below";
                else
                    msg = "Vous devez sélectionner au moins un produit du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            // The same dialog class serves both product price commands; the mode passed here
            // determines how its Prix1 to Prix3 values are applied below.
            frmRabaisPrix antr = new frmRabaisPrix(frmRabaisPrix.Mode.enregistrementPrix);

            antr.ShowDialog();

            // Cancelling leaves prices and selections untouched, and no connection is opened.
            if (antr.ActionPoser == frmRabaisPrix.Action.annuler)
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                // Same flag pattern as for customers, guarded by token_produit.
                lock (token_produit)
                {
                    enregistrement_produit_encours = true;
                }

                foreach (EntentePrixClient.Produit produit in this.produitsEntenteEnCours.FindAll(c => c.Selectionner))
                {
                    // In this mode only strictly positive values overwrite a price, so leaving a
                    // field at zero keeps the product's existing price for that level.
                    if (antr.Prix1 > 0)
                        produit.Prix1 = antr.Prix1;

                    if (antr.Prix2 > 0)
                        produit.Prix2 = antr.Prix2;

                    if (antr.Prix3 > 0)
                        produit.Prix3 = antr.Prix3;

                    produit.Selectionner = false;

                    // UpdatePrix writes all three price fields of the product, each product
                    // through the same open command.
                    produit.UpdatePrix(connexion.MySqlCommande);
                }
                connexion.MySqlCommande.Connection.Close();
            }

            // Only the product grid is repainted; the customer grid is not involved in price
            // changes.
            this.dgvProduits.Refresh();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Raises or lowers the prices of the ticked products by a rate entered for each price
        /// level.
        /// </summary>
        private void qitmAugmenterDiminuerPrix_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            if (this.produitsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one product from the table below";
                else
                    msg = "Vous devez sélectionner au moins un produit du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            // In this mode, each dialog value is treated as a rate and multiplied by the existing
            // price, not used as a price itself.
            frmRabaisPrix antr = new frmRabaisPrix(frmRabaisPrix.Mode.augmentationDiminutionPrix);

            antr.ShowDialog();

            if (antr.ActionPoser == frmRabaisPrix.Action.annuler)
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                lock (token_produit)
                {
                    enregistrement_produit_encours = true;
                }

                foreach (EntentePrixClient.Produit produit in this.produitsEntenteEnCours.FindAll(c => c.Selectionner))
                {
                    // The test is != 0 rather than > 0, so negative rates lower prices. Example: a
                    // price of 10.00 at rate 0.05 becomes 10.00 + 0.50 = 10.50, and at rate -0.10
                    // it becomes 10.00 - 1.00 = 9.00.
                    if (antr.Prix1 != 0)
                        produit.Prix1 = produit.Prix1 + Math.Round((produit.Prix1 * antr.Prix1), 2, MidpointRounding.AwayFromZero);

                    if (antr.Prix2 != 0)
                        produit.Prix2 = produit.Prix2 + Math.Round((produit.Prix2 * antr.Prix2), 2, MidpointRounding.AwayFromZero);

                    if (antr.Prix3 != 0)
                        produit.Prix3 = produit.Prix3 + Math.Round((produit.Prix3 * antr.Prix3), 2, MidpointRounding.AwayFromZero);

                    // Unticking the product keeps a second run of the command from compounding the
                    // change on the same rows.
                    produit.Selectionner = false;

                    produit.UpdatePrix(connexion.MySqlCommande);
                }
                connexion.MySqlCommande.Connection.Close();
            }

            this.dgvProduits.Refresh();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Removes the ticked products from the current agreement after confirmation, following the
        /// same steps as removing customers.
        /// </summary>
        private void qitmRetirerProduitsEntente_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            DialogResult result;
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            if (this.produitsEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one product from the table below";
                else
                    msg = "Vous devez sélectionner au moins un produit du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }

            if(Langue.IsAnglais())
                result = System.Windows.Forms.MessageBox.Show("Do you wish to remove the selected products from the agreement ?", "Attention", MessageBoxButtons.YesNo);
            else
                result = System.Windows.Forms.MessageBox.Show("Désirez-vous retirer de l'entente les produits sélectionnés ?", "Attention", MessageBoxButtons.YesNo);
          
            // Only No stops the action; Yes deletes each ticked product.
            if (result.Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                // FindAll takes a copy of the ticked rows, so deletions never alter the list being
                // looped over.
                foreach (EntentePrixClient.Produit produit in this.produitsEntenteEnCours.FindAll(p => p.Selectionner))
                {
                    produit.Delete(connexion.MySqlCommande);
                }

                // Passing true reloads the product list from the database, so deleted products
                // leave both the list and the grid.
                this.RemplirTblProduit(connexion.MySqlCommande, true);

                connexion.MySqlCommande.Connection.Close();
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Receives edited values from the virtual-mode customer grid and stores them in the
        /// matching customer list entry. Discount and price-level edits are also saved to the
        /// database.
        /// </summary>
        private void dgvClientsEntenteProduit_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Declared once for the method because the three discount cases below all reuse it.
            decimal esc;

            // Values are pushed back into the list only for rows that exist in it.
            if (e.RowIndex > -1 && e.RowIndex < this.clientsEntenteEnCours.Count)
            {
                EntentePrixClient.Client client = this.clientsEntenteEnCours[e.RowIndex];

                switch (this.dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name)
                {
                    #region escomptes
                    case "ColEscompte":
                        // A negative discount entry becomes 0 before the percentage conversion, so
                        // no customer gets a negative rate.
                        esc = Methodes.champDecimal(e.Value);
                        if (esc < 0)
                            esc = 0;

                        // The entered value is applied to every customer row of the agreement, not
                        // only the edited one, yet only the edited row is written to the database
                        // below. The grid shows a percentage, so 15 is stored as 0.15; negative
                        // input is clamped to 0 first.
                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            // Setting a discount switches the price type to na, because a row
                            // carries either discounts or a price level, never both at once.
                            c.Escompte = (esc / 100);
                            c.TypePrix = EntentePrixClient.TypeDePrix.na;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            // UpdateEscompte saves only the first discount field, unlike
                            // UpdateEscomptes, which the bulk discount command uses.
                            client.UpdateEscompte(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        // The refresh makes every row re-read the discount that was just applied
                        // to the whole list.
                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    // Works like the first discount case, but on the second field. Example: an
                    // entry of 7.5 is stored as 0.075 on every customer row, and the edited row is
                    // saved with UpdateEscompte02.
                    case "ColEscompte02":
                        esc = Methodes.champDecimal(e.Value);
                        if (esc < 0)
                            esc = 0;

                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            c.Escompte02 = (esc / 100);
                            c.TypePrix = EntentePrixClient.TypeDePrix.na;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            client.UpdateEscompte02(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    // Works like the first discount case, but on the third field, and the edited
                    // row is saved with UpdateEscompte03.
                    case "ColEscompte03":
                        esc = Methodes.champDecimal(e.Value);
                        if (esc < 0)
                            esc = 0;

                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            c.Escompte03 = (esc / 100);
                            c.TypePrix = EntentePrixClient.TypeDePrix.na;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            client.UpdateEscompte03(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    #endregion

                    #region typeprix

                    case "ColPrix1Client":
                        // Ticking or unticking a price level column is applied to every customer
                        // row in memory; unticking falls back to na. Discounts are cleared in both
                        // cases so the row keeps one pricing method only.
                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            // e.Value is the pushed checkbox state. It is the same for every row,
                            // so all customers end up on the same level, or on na.
                            if (Convert.ToBoolean(e.Value))
                                c.TypePrix = EntentePrixClient.TypeDePrix.prix1;
                            else
                                c.TypePrix = EntentePrixClient.TypeDePrix.na;

                            c.Escompte = null;
                            c.Escompte02 = null;
                            c.Escompte03 = null;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            // Only the row that raised the event is saved, even though all rows
                            // were changed in memory above.
                            client.UpdateTypePrix(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    // Works like the first price level case, but with prix2. Since TypePrix holds
                    // a single value, ticking this level replaces any other level the rows held.
                    case "ColPrix2Client":
                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            // Unticking sets na whatever level the row held before, not only when
                            // it held prix2.
                            if (Convert.ToBoolean(e.Value))
                                c.TypePrix = EntentePrixClient.TypeDePrix.prix2;
                            else
                                c.TypePrix = EntentePrixClient.TypeDePrix.na;

                            c.Escompte = null;
                            c.Escompte02 = null;
                            c.Escompte03 = null;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            client.UpdateTypePrix(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    // Works like the first price level case, but with prix3.
                    case "ColPrix3Client":
                        this.clientsEntenteEnCours.ForEach(c =>
                        {
                            if (Convert.ToBoolean(e.Value))
                                c.TypePrix = EntentePrixClient.TypeDePrix.prix3;
                            else
                                c.TypePrix = EntentePrixClient.TypeDePrix.na;

                            c.Escompte = null;
                            c.Escompte02 = null;
                            c.Escompte03 = null;
                        });

                        lock (token_client)
                        {
                            enregistrement_client_encours = true;
                        }

                        using (Connexion connexion = new Connexion(true))
                        {
                            connexion.MySqlCommande.Connection.Open();

                            // As in the other level cases, only the edited row is written.
                            client.UpdateTypePrix(connexion.MySqlCommande);

                            connexion.MySqlCommande.Connection.Close();
                        }

                        this.dgvClientsEntenteProduit.Refresh();
                        break;
                    #endregion

                    #region selectionner
                    // The selection column feeds the Selectionner checks used by the bulk menu
                    // commands.
                    case "ColSelectionnerClient":
                        // Selection lives only in memory and is not saved.
                        client.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Shows or hides the customer grid's discount and price-level columns whenever the active
        /// tab changes.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Discount and price level columns are shown only on the per-product agreement tab.
            if (this.customTabCtrl1.SelectedTab == tabEntenteParProduit)
            {
                ColEscompte.Visible = true;
                ColEscompte02.Visible = true;
                ColEscompte03.Visible = true;
                ColPrix1Client.Visible = true;
                ColPrix2Client.Visible = true;
                ColPrix3Client.Visible = true;
            }
            else
            {
                // On any tab other than the per-product agreement tab, all six columns are hidden;
                // the name and selection columns stay visible.
                ColEscompte.Visible = false;
                ColEscompte02.Visible = false;
                ColEscompte03.Visible = false;
                ColPrix1Client.Visible = false;
                ColPrix2Client.Visible = false;
                ColPrix3Client.Visible = false;
            }
        }

        #endregion

        #region tabcategories

        /// <summary>
        /// Supplies display values for the virtual-mode category grid, computing each cell from the
        /// matching item of categoriesEntenteEnCours.
        /// </summary>
        private void dgvCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows outside the list get no value, so the grid leaves them blank.
            if (e.RowIndex > -1 && e.RowIndex < this.categoriesEntenteEnCours.Count)
            {
                EntentePrixClient.Categorie categorie = this.categoriesEntenteEnCours[e.RowIndex];

                switch (this.dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCodeCategorie":
                        e.Value = categorie.Numero;
                        break;
                    case "ColDescriptionCategorie":
                        // The description follows the interface language, so switching language
                        // changes the text shown without reloading.
                        e.Value = (Langue.IsAnglais() ? categorie.DescriptionAn : categorie.DescriptionFr);
                        break;
                    case "ColEscompteCategorie":
                        // An empty cell means no discount is set, which differs from a discount of
                        // zero.
                        e.Value = (categorie.Escompte.HasValue ? Methodes.PourcentageToString(categorie.Escompte.Value) : string.Empty);
                        break;
                    case "ColEscompte2Categorie":
                        e.Value = (categorie.Escompte2.HasValue ? Methodes.PourcentageToString(categorie.Escompte2.Value) : string.Empty);
                        break;
                    case "ColEscompte3Categorie":
                        e.Value = (categorie.Escompte3.HasValue ? Methodes.PourcentageToString(categorie.Escompte3.Value) : string.Empty);
                        break;
                    case "ColPrix1Categorie":
                        // The three price columns are all derived from one TypePrix value, so at
                        // most one of them shows ticked in a row.
                        e.Value = (categorie.TypePrix == EntentePrixClient.TypeDePrix.prix1);
                        break;
                    case "ColPrix2Categorie":
                        e.Value = (categorie.TypePrix == EntentePrixClient.TypeDePrix.prix2);
                        break;
                    case "ColPrix3Categorie":
                        e.Value = (categorie.TypePrix == EntentePrixClient.TypeDePrix.prix3);
                        break;
                    case "ColSelectionnerCategorie":
                        // The selection checkbox reflects the in-memory flag that the category
                        // removal command reads.
                        e.Value = categorie.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Paints a custom image in the header of the category selection column, and leaves every
        /// other cell to default painting.
        /// </summary>
        private void dgvCategories_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the header; the selection column header draws an image instead of
            // text.
            if (e.RowIndex == -1)
            {
                if (this.dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionnerCategorie")
                {
                    // The background is painted first, in its unselected look, so the image is
                    // drawn over a clean header cell.
                    e.PaintBackground(e.ClipBounds, false);
                    System.Drawing.Point p = e.CellBounds.Location;
                    // The image is centred horizontally; the vertical offset of 6 sits it in the
                    // middle of the header height.
                    int xoffset = (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;

                    p.X = p.X + xoffset;
                    // Example: a header 30 pixels high gives 15 - 6 = 9, so the image starts 9
                    // pixels below the top of the cell.
                    p.Y = p.Y + ((this.dgvCategories.Columns["ColSelectionnerCategorie"].HeaderCell.Size.Height / 2) - 6);

                    // Draws the first image of imgColumnHeader at the computed point.
                    this.imgColumnHeader.Draw(e.Graphics, p, 0);
                    // Marking the event handled stops the grid from painting the default header
                    // over the image.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Removes the ticked categories from the current agreement after confirmation. It uses the
        /// same agreement check as the customer and product commands.
        /// </summary>
        private void qitmRetirerEntenteCategorie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            DialogResult result;
            if (this.ententePrixClientEnCours == null)
            {
                if (!EnregistrerEntenteParProduit())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Please select an existing agreement";
                    else
                        msg = "Veuillez sélectionner une entente existante";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");

                    return;
                }
            }

            // The check counts ticks in the category list only; customers or products ticked on
            // other tabs do not count.
            if (this.categoriesEntenteEnCours.Count(p => p.Selectionner) < 1)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one category from the table below";
                else
                    msg = "Vous devez sélectionner au moins une catégorie du tableau ci-dessous";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");

                return;
            }

            if (Langue.IsAnglais())
                result = System.Windows.Forms.MessageBox.Show("Do you wish to remove the selected categories from the agreement ?", "Attention", MessageBoxButtons.YesNo);
            else
                result = System.Windows.Forms.MessageBox.Show("Désirez-vous retirer de l'entente les catégories sélectionnées ?", "Attention", MessageBoxButtons.YesNo);

            // Only No stops the action; Yes deletes each ticked category.
            if (result.Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                // FindAll yields a copy of the ticked categories, so each Delete runs without
                // altering the list being looped over.
                foreach (EntentePrixClient.Categorie client in this.categoriesEntenteEnCours.FindAll(p => p.Selectionner))
                {
                    client.Delete(connexion.MySqlCommande);
                }

                // Reloading after deletion keeps the category grid in step with the database.
                this.RemplirTblCategorie(connexion.MySqlCommande, true);

                connexion.MySqlCommande.Connection.Close();
            }

            // The default cursor comes back only after the deletions and the reload have finished.
            this.Cursor = Cursors.Default;
        }

        #endregion

    }
}
