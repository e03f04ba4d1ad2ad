/*
 * Event handlers and helpers for the price-agreement form, covering the agreement, its products
 * and its clients. Filter text boxes restart a shared timer, so the filtering callback runs only
 * after the user stops typing. EnregistrerEntenteParProduit validates the header fields and
 * inserts or updates the agreement. The clear, close, add-product and add-client actions all call
 * it before they continue. The products and clients grids run in virtual mode over the in-memory
 * lists produitsEntenteEnCours and clientsEntenteEnCours. Price edits are written to the database
 * as soon as they are pushed, while checkbox selections stay in memory.
 */
using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Entites.EntentePrixClient;
using static RENSATIX.Entites.EntentePrixClient.TypeDePrix;
using Client = RENSATIX.Entites.EntentePrixClient.Client;
using Produit = RENSATIX.Entites.EntentePrixClient.Produit;


namespace RENSATIX
{
    public partial class frmRabais2 : QRibbonForm
    {
        #region Evénement
        /// <summary>
        /// Each time the client filter changes while it has focus, the previous timer is disposed
        /// and a new one starts. TimerElapsedClient therefore fires only after VALIDATION_DELAY
        /// milliseconds with no further change. The timer then repeats at that same period until it
        /// is disposed, and its callback runs on a thread-pool thread.
        /// </summary>
        private void FiltrerClientEvent(Object sender, EventArgs e)
        {
            var ctrl = sender as Control;
            // The focus check ignores changes made from code, for example when a field is filled
            // or cleared, so only user typing starts a filter.
            if (ctrl.ContainsFocus)
            {
                DisposeTimer();
                timer = new System.Threading.Timer(TimerElapsedClient, null, VALIDATION_DELAY, VALIDATION_DELAY);
            }
        }
        /// <summary>
        /// This works like the client filter, but on a pause in typing it runs TimerElapsedProduit
        /// instead.
        /// </summary>
        private void FiltrerProduitEvent(Object sender, EventArgs e)
        {
            var ctrl = sender as Control;
            if (ctrl.ContainsFocus)
            {
                DisposeTimer();
                timer = new System.Threading.Timer(TimerElapsedProduit, null, VALIDATION_DELAY, VALIDATION_DELAY);
            }
        }
        /// <summary>
        /// Validates and saves the agreement header, returning false when a required field is
        /// missing or the name is already taken. Callers rely on this result to decide whether to
        /// continue, clear the screen or cancel closing. On success it resets the form through
        /// NouvelleEntente and clears the modified state.
        /// </summary>
        private bool EnregistrerEntenteParProduit()
        {
            //1)
            if (String.IsNullOrWhiteSpace(txtNomEntente.Text))
            {
                // The empty field is coloured and given focus so the user sees which value blocks
                // the save.
                txtNomEntente.BackColor = Util.GetCouleurTextbox;
                txtNomEntente.Focus();
                return false;
            }
            // A date equal to 1 January of year 1 is the picker's empty value, so it fails just
            // like blank text.
            if (String.IsNullOrWhiteSpace(dtpDateEntente.txtDate.Text) ||
                dtpDateEntente.Date.Date == new System.DateTime(1, 1, 1).Date)
            {
                dtpDateEntente.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDateEntente.txtDate.Focus();
                return false;
            }
            // The valid-until date is optional. When it is blank or holds the year-1 value, the
            // agreement is saved with a null expiry.
            DateTime? dt_Valide = dtpValideJusquau.Date;
            if (String.IsNullOrWhiteSpace(dtpValideJusquau.txtDate.Text) ||
                dtpValideJusquau.Date.Date == new System.DateTime(1, 1, 1).Date)
                dt_Valide = null;

            //2)
            if (ententePrixClientEnCours == null)
                ententePrixClientEnCours = new EntentePrixClient(0);//Nouveau
            // The form values are copied onto the agreement before the duplicate-name check,
            // because Exist tests the object as it is now.
            ententePrixClientEnCours.Nom = txtNomEntente.Text.Trim();
            ententePrixClientEnCours.Date = dtpDateEntente.Date;
            ententePrixClientEnCours.ValideJusquau = dt_Valide;
            ententePrixClientEnCours.EntenteExpire = chkEntenteExpire.Checked;
            ententePrixClientEnCours.Defaut = chkDefaut.Checked;
            using (Connexion dbconn = new Connexion(true))
            {
                MySqlCommand commande = dbconn.MySqlCommande;
                // A single open connection serves the name check, the insert or update, and the
                // default assignment, in that order.
                commande.Connection.Open();
                //1)
                if (ententePrixClientEnCours.Exist(commande))
                {
                    // The connection is closed here because the early return skips the Close call
                    // at the end of the block.
                    commande.Connection.Close();
                    string message = (Langue.IsAnglais() ? "An agreement with the same name already exists. Please modify the name of the current agreement." :
                        "Une entente avec le même nom existe déjà. Veuillez modifier le nom de l'entente en cours.");
                    MessageBox.Show(message, "Attention");
                    // A new, unsaved agreement is set to null on a duplicate name. Callers that test
                    // for null, such as the add-product and add-client actions, will see no
                    // agreement.
                    if (ententePrixClientEnCours.IdEntente == 0)
                        ententePrixClientEnCours = null;
                    return false;
                }

                //2)
                if (ententePrixClientEnCours.IdEntente > 0)
                    ententePrixClientEnCours.Update(commande);//Mise a jour
                else
                    ententePrixClientEnCours.Insert(commande);//Ajout
                // AppliquerParDefaut runs only after the insert or update, so a new agreement
                // already has its id when it becomes the default.
                if (ententePrixClientEnCours.Defaut)
                    ententePrixClientEnCours.AppliquerParDefaut(commande);//Si la nouvelle entente est celle par défaut.
                commande.Connection.Close();
            }
            NouvelleEntente();
            // Clearing isModify stops the clear-screen and closing handlers from offering to save
            // again.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            return true;
        }

        /// <summary>
        /// The expiry checkbox makes sense only when a valid-until date exists. It is shown with
        /// that date in its text, or it is unchecked and hidden.
        /// </summary>
        private void DateChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(dtpValideJusquau.txtDate.Text) &&
                dtpValideJusquau.Date.Date != new System.DateTime(1, 1, 1).Date)
            {
                chkEntenteExpire.Visible = true;
                chkEntenteExpire.Text = (Langue.IsAnglais() ? "This agreement expires after " : "L'entente expire après le ") +
                    dtpValideJusquau.Date.ToShortDateString();
            }
            else
            {
                // The checkbox is unchecked before it is hidden, so a later save cannot store
                // EntenteExpire as true for an agreement with no end date.
                chkEntenteExpire.Checked = false;
                chkEntenteExpire.Visible = false;
            }
        }
        #endregion

        #region Méthode
        /// <summary>
        /// Fills the manufacturer list with the manufacturers of the current agreement. Exactly one
        /// blank entry is placed first, which lets the user choose no manufacturer. This needs
        /// ententePrixClientEnCours to be non-null.
        /// </summary>
        private void RemplirCmbFabricant(MySqlCommand commande)
        {
            cmbFabricant.Items.Clear();
            List<string> lstFabricants = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.
                GetFabricantsParEntente(commande, ententePrixClientEnCours.IdEntente);
            // For example, ["", "A", "", "B"] becomes ["A", "B"] and then ["", "A", "B"]. Only
            // exact empty strings are removed.
            lstFabricants.RemoveAll(f => f == "");//On enlève les vides
            lstFabricants.Insert(0, "");//On le met au début
            cmbFabricant.Items.AddRange(lstFabricants.ToArray());
        }
        #endregion

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closing raises frmRabais2_FormClosing, which offers to save any pending changes.
            this.Close();
        }

        /// <summary>
        /// If there are unsaved changes, the user is asked whether to save. Answering Yes with a
        /// failed save leaves the screen as it is. Answering No clears it and the changes are lost.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message = (Langue.IsAnglais() ? "Some changes have been made to the current agreement. Do you want to save?" : "Certaines modifications ont été apporté à l'entente en cours. Désirez-vous enregistrer?");
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerEntenteParProduit())
                        return;
                }
            }
            ViderEntentePrixProduit();
        }

        /// <summary>
        /// When the user chooses to save and the save fails, the close is cancelled so the invalid
        /// entry can be fixed instead of lost.
        /// </summary>
        private void frmRabais2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message = (Langue.IsAnglais() ? "Some changes have been made to the current agreement. Do you want to save?" : "Certaines modifications ont été apporté à l'entente en cours. Désirez-vous enregistrer?");
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerEntenteParProduit())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// In virtual mode the grid asks for each cell value on demand. Row e.RowIndex maps
        /// directly to the same index in clientsEntenteEnCours, so the grid's row count must match
        /// that list.
        /// </summary>
        private void dgvClientsEntenteProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // A row index outside the list, such as a new row, leaves the cell with no value.
            if (e.RowIndex > -1 && e.RowIndex < clientsEntenteEnCours.Count)
            {
                var oClientEntente = clientsEntenteEnCours[e.RowIndex];
                switch (dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name)
                {
                    case "ColClientEntenteProduit":
                        e.Value = oClientEntente.NomClient;
                        break;
                    case "ColEscompte":
                        // A null discount is shown as an empty cell rather than as 0 %, so no
                        // value stays separate from a zero discount.
                        e.Value = (oClientEntente.Escompte != null ? Methodes.PourcentageToString(oClientEntente.Escompte.Value) : string.Empty);
                        break;
                    case "ColEscompte02":
                        e.Value = (oClientEntente.Escompte02 != null ? Methodes.PourcentageToString(oClientEntente.Escompte02.Value) : string.Empty);
                        break;
                    case "ColEscompte03":
                        e.Value = (oClientEntente.Escompte03 != null ? Methodes.PourcentageToString(oClientEntente.Escompte03.Value) : string.Empty);
                        break;
                    // The three price columns are checkboxes driven by the single TypePrix value,
                    // so at most one of them shows as checked for a client.
                    case "ColPrix1Client":
                        e.Value = (oClientEntente.TypePrix == TypeDePrix.prix1);
                        break;
                    case "ColPrix2Client":
                        e.Value = (oClientEntente.TypePrix == TypeDePrix.prix2);
                        break;
                    case "ColPrix3Client":
                        e.Value = (oClientEntente.TypePrix == TypeDePrix.prix3);
                        break;
                    case "ColSelectionnerClient":
                        e.Value = oClientEntente.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// This supplies the products grid cells from produitsEntenteEnCours by row index, with a
        /// name for each column. Amounts are formatted with the "C" currency format of the current
        /// culture.
        /// </summary>
        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < produitsEntenteEnCours.Count)
            {
                var oProduit = produitsEntenteEnCours[e.RowIndex];
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        e.Value = oProduit.Numero;
                        break;
                    case "ColDescriptionProduit":
                        // The description follows the interface language, matching the field used
                        // when sorting on this column.
                        e.Value = (Langue.IsAnglais() ? oProduit.DescriptionAn : oProduit.DescriptionFr);
                        break;
                    case "ColCategorieProduit":
                        e.Value = oProduit.CodeCategorie;
                        break;
                    case "ColCout":
                        e.Value = oProduit.Cout.ToString("C");
                        break;
                    case "ColPrixRegulier":
                        e.Value = oProduit.PrixRegulier.ToString("C");
                        break;
                    case "ColPrixSpecial":
                        e.Value = (oProduit.PrixSpecial != null ? oProduit.PrixSpecial.Value.ToString("C") : String.Empty);
                        break;
                    case "ColPrixProduit":
                        // A price of 0 is shown as empty. A price set to 0 after a negative entry
                        // was clamped therefore appears blank.
                        e.Value = (oProduit.Prix1 > 0 ? oProduit.Prix1.ToString("C") : String.Empty);
                        break;
                    case "ColPrix2":
                        e.Value = (oProduit.Prix2 > 0 ? oProduit.Prix2.ToString("C") : String.Empty);
                        break;
                    case "ColPrix3":
                        e.Value = (oProduit.Prix3 > 0 ? oProduit.Prix3.ToString("C") : String.Empty);
                        break;
                    case "ColSelectionner":
                        e.Value = oProduit.Selectionner;
                        break;
                }
            }
        }
        /// <summary>
        /// Replaces the header text of the selection column with the first image of
        /// imgColumnHeader. The image is centred horizontally: with a 60-pixel cell and a 16-pixel
        /// image, the offset is (60 - 16) / 2 = 22.
        /// </summary>
        private void dgvProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point p = e.CellBounds.Location;
                int img_X_Index = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width)
                   / 2;
                p.X += img_X_Index;
                p.Y += (dgvProduits.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 6;
                imgColumnHeader.Draw(e.Graphics, p, 0);
                // Setting Handled stops the grid from painting its default header over the image.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Receives the edited value for a cell and applies it to the matching product. Each price
        /// column parses the input with Methodes.champDecimal, clamps negatives to 0, and saves
        /// only that price through its own connection. For example, entering -5 in ColPrix2 stores
        /// 0, which the grid then shows as blank.
        /// </summary>
        private void dgvProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < produitsEntenteEnCours.Count)
            {
                Produit oProduit = produitsEntenteEnCours[e.RowIndex];
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColPrixSpecial":
                        decimal prixspecial = Methodes.champDecimal(e.Value);
                        if (prixspecial < 0)
                            prixspecial = 0;
                        oProduit.PrixSpecial = prixspecial;
                        // The saving flag is raised while holding token_produit, before the
                        // database write starts.
                        lock (token_produit)
                            enregistrement_produit_encours = true;
                        using (Connexion dbconn = new Connexion(true))
                        {
                            dbconn.MySqlCommande.Connection.Open();
                            oProduit.UpdatePrixSpecial(dbconn.MySqlCommande);
                            dbconn.MySqlCommande.Connection.Close();
                        }
                        // Refresh makes the grid ask for its values again, so the clamped,
                        // reformatted price is shown straight away.
                        dgvProduits.Refresh();
                        break;
                    case "ColPrixProduit":
                        decimal prix1 = Methodes.champDecimal(e.Value);
                        if (prix1 < 0)
                            prix1 = 0;
                        oProduit.Prix1 = prix1;
                        lock (token_produit)
                            enregistrement_produit_encours = true;
                        using (Connexion dbconn = new Connexion(true))
                        {
                            dbconn.MySqlCommande.Connection.Open();
                            oProduit.UpdatePrix1(dbconn.MySqlCommande);
                            dbconn.MySqlCommande.Connection.Close();
                        }
                        dgvProduits.Refresh();
                        break;
                    case "ColPrix2":
                        decimal prix2 = Methodes.champDecimal(e.Value);
                        if (prix2 < 0)
                            prix2 = 0;
                        oProduit.Prix2 = prix2;
                        lock (token_produit)
                            enregistrement_produit_encours = true;
                        using (Connexion dbconn = new Connexion(true))
                        {
                            dbconn.MySqlCommande.Connection.Open();
                            oProduit.UpdatePrix2(dbconn.MySqlCommande);
                            dbconn.MySqlCommande.Connection.Close();
                        }
                        dgvProduits.Refresh();
                        break;
                    case "ColPrix3":
                        decimal prix3 = Methodes.champDecimal(e.Value);
                        if (prix3 < 0)
                            prix3 = 0;
                        oProduit.Prix3 = prix3;
                        lock (token_produit)
                            enregistrement_produit_encours = true;
                        using (Connexion dbconn = new Connexion(true))
                        {
                            dbconn.MySqlCommande.Connection.Open();
                            oProduit.UpdatePrix3(dbconn.MySqlCommande);
                            dbconn.MySqlCommande.Connection.Close();
                        }
                        dgvProduits.Refresh();
                        break;
                    // Selection changes only the in-memory product, and nothing is written to the
                    // database.
                    case "ColSelectionner":
                        oProduit.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                }
            }
        }
        /// <summary>
        /// Ending the edit on a checkbox click pushes the new value at once through
        /// CellValuePushed. Without it, the change would wait until the cell lost focus.
        /// </summary>
        private void dgvProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < produitsEntenteEnCours.Count)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvProduits.EndEdit();
            }
        }
        /// <summary>
        /// Double-clicking the selection header toggles every row at once. The new state is the
        /// opposite of the first row whose cell is a checkbox. For example, if that row is checked,
        /// every row is unchecked.
        /// </summary>
        private void dgvProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner" && produitsEntenteEnCours != null && produitsEntenteEnCours.Count > 0)
                {
                    bool selection = false;
                    foreach (Produit produit in produitsEntenteEnCours)
                    {
                        // Rows whose selection cell has been changed to another cell type are
                        // skipped, both when choosing the state and when applying it.
                        if (dgvProduits.Rows[produitsEntenteEnCours.IndexOf(produit)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            selection = !produit.Selectionner;
                            break;
                        }
                    }
                    foreach (Produit produit in produitsEntenteEnCours)
                    {
                        if (dgvProduits.Rows[produitsEntenteEnCours.IndexOf(produit)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            produit.Selectionner = selection;
                    }
                    dgvProduits.Refresh();
                }
            }
        }
        /// <summary>
        /// Sorts the products list when a sortable header is left-clicked. The first click on a
        /// column sorts ascending and the next click reverses it. The grid is then rebuilt from the
        /// reordered list, because row indexes map straight into produitsEntenteEnCours.
        /// </summary>
        private void dgvProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvProduits.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable && produitsEntenteEnCours != null)//Left click
            {
                bool asc = false;
                // Any state other than Ascending, including None on a column clicked for the first
                // time, gives an ascending sort.
                if (dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Only the clicked column keeps a sort glyph.
                foreach (DataGridViewColumn col in dgvProduits.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Each case replaces the list with a new sorted copy. For a sortable column
                // without a case here, the glyph changes but the order stays the same.
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit":
                        if (asc)
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderBy(r => r.Numero).ToList();
                        else
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDescriptionProduit":
                        if (asc)
                            produitsEntenteEnCours = (Langue.IsAnglais() ?
                                produitsEntenteEnCours.OrderBy(r => r.DescriptionAn).ToList() :
                                produitsEntenteEnCours.OrderBy(r => r.DescriptionFr).ToList());
                        else
                            produitsEntenteEnCours = (Langue.IsAnglais() ?
                                produitsEntenteEnCours.OrderByDescending(r => r.DescriptionAn).ToList() :
                                produitsEntenteEnCours.OrderByDescending(r => r.DescriptionFr).ToList());
                        break;
                    case "ColCategorieProduit":
                        if (asc)
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderBy(r => r.CodeCategorie).ToList();
                        else
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderByDescending(r => r.CodeCategorie).ToList();
                        break;
                    case "ColPrixRegulier":
                        if (asc)
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderBy(r => r.PrixRegulier).ToList();
                        else
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderByDescending(r => r.PrixRegulier).ToList();
                        break;
                    case "ColCout":
                        if (asc)
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderBy(r => r.Cout).ToList();
                        else
                            produitsEntenteEnCours = produitsEntenteEnCours.OrderByDescending(r => r.Cout).ToList();
                        break;
                }
                using (Connexion dbconn = new Connexion(true))
                {
                    RemplirTblProduit(dbconn.MySqlCommande, false);
                }
            }
        }

        /// <summary>
        /// The condition short-circuits: the save is attempted only when there is no agreement yet.
        /// The warning appears only if that save fails.
        /// </summary>
        private void qitmAjouterProduit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null && !EnregistrerEntenteParProduit())
            {
                string message = (Langue.IsAnglais() ? "Please select an existing agreement or complete the missing fields" : "Veuillez sélectionner une entente existante ou compléter les champs manquants");
                MessageBox.Show(message, "Attention");
            }
            else
            {
                frmRechercheProduit frmRechercheProduit = new frmRechercheProduit();
                frmRechercheProduit.ShowDialog();
                // A cancelled search returns a null selection and nothing is changed.
                if (frmRechercheProduit.ProduitsSelectionner == null) return;
                Cursor = Cursors.AppStarting;
                using (Connexion dbconn = new Connexion(true))
                {
                    dbconn.MySqlCommande.Connection.Open();
                    // The existing products are read once, and any selected product already in the
                    // agreement, matched on IdProduit, is skipped rather than inserted twice.
                    List<Produit> lstProduitsEntenteEnCours = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntente(dbconn.MySqlCommande, ententePrixClientEnCours.IdEntente);
                    foreach (Entites.Produit produit in frmRechercheProduit.ProduitsSelectionner)
                    {
                        if (lstProduitsEntenteEnCours.Exists(c => c.IdProduit == produit.id))
                            continue;
                        Produit oProduit = new Produit(ententePrixClientEnCours.IdEntente, produit.id);
                        oProduit.Insert(dbconn.MySqlCommande);
                    }
                    // The table is refilled on the same open connection, before it is closed, so
                    // new rows appear straight away.
                    RemplirTblProduit(dbconn.MySqlCommande, true);
                    dbconn.MySqlCommande.Connection.Close();
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Works like adding products, with one difference. New clients copy the discounts and
        /// price type of the first client already in the agreement, so every client is given the
        /// same terms. When the agreement has no clients yet, each new client keeps the values from
        /// its constructor.
        /// </summary>
        private void qitmAjouterClients_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ententePrixClientEnCours == null && !EnregistrerEntenteParProduit())
            {
                string message = (Langue.IsAnglais() ? "Please select an existing agreement or complete the missing fields" : "Veuillez sélectionner une entente existante ou compléter les champs manquants");
                MessageBox.Show(message, "Attention");
            }
            else
            {
                frmRechercheClient frmRechercheClient = new frmRechercheClient(true, false);
                frmRechercheClient.ShowDialog();
                if (frmRechercheClient.ClientsSelectionner == null)
                    return;
                Cursor = Cursors.AppStarting;
                using (Connexion dbconn = new Connexion(true))
                {
                    dbconn.MySqlCommande.Connection.Open();
                    List<Client> lstClientsEnCour = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstClientsParEntente(dbconn.MySqlCommande, ententePrixClientEnCours.IdEntente);
                    Client oClientRef = null;
                    if (lstClientsEnCour.Count > 0)
                        oClientRef = lstClientsEnCour.First();
                    foreach (Comptabilite.Client client in frmRechercheClient.ClientsSelectionner)
                    {
                        // A selected client already linked to the agreement, matched on IdClient,
                        // is skipped and keeps its current terms.
                        if (lstClientsEnCour.Exists(c => c.IdClient == client.IdClient))
                            continue;
                        Client oClient = new Client(ententePrixClientEnCours.IdEntente, client.IdClient);
                        if (oClientRef != null)
                        {
                            oClient.Escompte = oClientRef.Escompte;
                            oClient.Escompte02 = oClientRef.Escompte02;
                            oClient.Escompte03 = oClientRef.Escompte03;
                            oClient.TypePrix = oClientRef.TypePrix;
                        }
                        oClient.Insert(dbconn.MySqlCommande);
                    }
                    RemplirTblClient(dbconn.MySqlCommande, true);
                    dbconn.MySqlCommande.Connection.Close();
                }
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// This matches the products header painting, but for the client selection column.
        /// </summary>
        private void dgvClientsEntenteProduit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name == "ColSelectionnerClient")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point p = e.CellBounds.Location;
                int img_X_Index = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width)
                   / 2;
                p.X += img_X_Index;
                p.Y += (dgvClientsEntenteProduit.Columns["ColSelectionnerClient"].HeaderCell.Size.Height / 2) - 6;
                imgColumnHeader.Draw(e.Graphics, p, 0);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Toggles all client selections together, using the same first-checkbox-row rule as the
        /// products grid. The change stays in memory and the grid is refreshed to show it.
        /// </summary>
        private void dgvClientsEntenteProduit_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvClientsEntenteProduit.Columns[e.ColumnIndex].Name == "ColSelectionnerClient" && clientsEntenteEnCours != null && clientsEntenteEnCours.Count > 0)
                {
                    bool selection = false;
                    foreach (Client client in clientsEntenteEnCours)
                    {
                        if (dgvClientsEntenteProduit.Rows[clientsEntenteEnCours.IndexOf(client)].Cells["ColSelectionnerClient"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            selection = !client.Selectionner;
                            break;
                        }
                    }
                    foreach (Client client in clientsEntenteEnCours)
                    {
                        if (dgvClientsEntenteProduit.Rows[clientsEntenteEnCours.IndexOf(client)].Cells["ColSelectionnerClient"].GetType() == typeof(DataGridViewCheckBoxCell))
                            client.Selectionner = selection;
                    }
                    dgvClientsEntenteProduit.Refresh();
                }
            }
        }
    }
}
