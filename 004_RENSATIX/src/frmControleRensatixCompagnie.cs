/*
 * Lists and edits the companies of one client, kept in the "surfinc" database, each with a
 * database name, a company name and two catalogue flags of which at most one can be set from this
 * form. The constructor looks up the client by number, reads its control record and fills the
 * grid. The grid runs in virtual mode, so it stores no values: it reads and writes lstCompagnies
 * through CellValueNeeded, CellValuePushed and CellContentClick. Each add, delete, rename or flag
 * change opens its own "surfinc" connection, writes, then closes it, and add and delete reload the
 * list through RemplirTbl. After an edit a "saved" label shows for about three seconds.
 */
using MySqlConnector;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Compagnie = RENSATIX.Comptabilite.Client.ControleRensatix.Compagnie;

namespace RENSATIX
{
    public partial class frmControleRensatixCompagnie : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region VARIABLE
        /// <summary>
        /// Backing store for the virtual grid: row i shows lstCompagnies[i], so the list and the
        /// grid's row count must always be replaced together, as RemplirTbl does.
        /// </summary>
        private List<Compagnie> lstCompagnies;
        /// <summary>
        /// Client id from the control record, set in Chargement; used to filter the list and as
        /// owner of new companies.
        /// </summary>
        private int idClientEnCours;
        #endregion
        #region CONSTRUCTEUR/DERUCTEUR
        /// <summary>
        /// Chargement uses the grid and text boxes, so it must run after InitializeComponent.
        /// </summary>
        public frmControleRensatixCompagnie(string numeroClient)
        {
            InitializeComponent();
            Chargement(numeroClient);
        }

        #endregion
        #region LES METHODES
        /// <summary>
        /// The client is looked up by number on the connection's starting database, then the same
        /// connection switches to "surfinc" to read the control record. idClientEnCours must be set
        /// before RemplirTbl, which filters by it.
        /// </summary>
        private void Chargement(string numeroclient)
        {
            EvenementControle evCtrl = new EvenementControle(this);
            evCtrl.ActiverEntree(this.txtBaseDonnee, this.txtNomCompagnie);

            Connexion c = new Connexion(true);
            c.MySqlCommande.Connection.Open();
            Comptabilite.Client client = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(c.MySqlCommande, numeroclient);
            // Must come after the client lookup, which relies on the database the connection
            // opened with.
            c.MySqlCommande.Connection.ChangeDatabase("surfinc");
            Comptabilite.Client.ControleRensatix controleRensatix = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(c.MySqlCommande, client.IdClient);
            // The id kept is the one on the control record, not client.IdClient directly.
            idClientEnCours = controleRensatix.IdClient;

            RemplirTbl(c.MySqlCommande);
            c.MySqlCommande.Connection.Close();
            c.Dispose();

            // Reuses the clear handler to empty both fields and put focus in txtBaseDonnee.
            qitmViderEcran_MenuItemActivated(null, null);
        }
        /// <summary>
        /// Expects an open command on "surfinc". Rows are cleared first so Rows.Add(count) does not
        /// append to old rows; the grid then asks CellValueNeeded for each cell of the new rows. An
        /// empty list leaves the grid empty.
        /// </summary>
        private void RemplirTbl(MySqlCommand commande)
        {
            dgvCompagnies.Rows.Clear();
            lstCompagnies = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLstCompagnieParClient(commande, idClientEnCours);
            if (lstCompagnies.Count > 0)
            {
                dgvCompagnies.Rows.Add(lstCompagnies.Count);
                // Leaves no cell selected after a reload.
                dgvCompagnies.ClearSelection();
            }
        }

        #endregion
        #region EVENEMENTS
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.txtBaseDonnee.ResetText();
            this.txtNomCompagnie.ResetText();
            this.txtBaseDonnee.Focus();
        }
        private void txtBaseDonnee_TextChanged(object sender, EventArgs e)
        {
            txtBaseDonnee.BackColor = System.Drawing.SystemColors.Window;
        }
        private void txtNomCompagnie_TextChanged(object sender, EventArgs e)
        {
            txtNomCompagnie.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Adds a company. The first empty field found gets the highlight colour and stops the add;
        /// the TextChanged handlers restore the normal colour once the user types.
        /// </summary>
        private void btnModifierCredit_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBaseDonnee.Text))
            {
                txtBaseDonnee.BackColor = Util.GetCouleurTextbox;
                return;
            }
            if (string.IsNullOrWhiteSpace(txtNomCompagnie.Text))
            {
                txtNomCompagnie.BackColor = Util.GetCouleurTextbox;
                return;
            }
            Connexion c = new Connexion("surfinc");
            c.MySqlCommande.Connection.Open();
            // Refuses the add if either the trimmed name or the trimmed database is already used.
            if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.CompagnieExisteParNomOuBaseDonnee(c.MySqlCommande, txtNomCompagnie.Text.Trim(), txtBaseDonnee.Text.Trim()))
            {
                string statusErreur = "Le nom ou la base de donnée saisie existe déjà";
                MessageBox.Show(statusErreur, "Attention");
                c.MySqlCommande.Connection.Close();
                c.Dispose();
                return;
            }
            else
            {
                // The database is stored lower case and the name upper case, matching the
                // CharacterCasing of the text boxes; the new company starts with all three flags
                // false.
                Compagnie compagnie = new Compagnie(idClientEnCours, txtBaseDonnee.Text.Trim().ToLower(), txtNomCompagnie.Text.Trim().ToUpper(), false, false, false);
                compagnie.Insert(c.MySqlCommande);
                RemplirTbl(c.MySqlCommande);
                c.MySqlCommande.Connection.Close();
                c.Dispose();
                qitmViderEcran_MenuItemActivated(null, null);
            }
        }

        /// <summary>
        /// The range check skips requests for rows outside the current list. ColSupprime has no
        /// case here, so it shows the column's fixed image. Names are shown upper case whatever
        /// case is stored.
        /// </summary>
        private void dgvCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCompagnies.Count)
            {
                Compagnie compagnie = lstCompagnies[e.RowIndex];
                switch (dgvCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompagnie":
                        e.Value = compagnie.NomCompagnie.ToUpper();
                        break;
                    case "ColDatabase":
                        e.Value = compagnie.BaseDonnee;
                        break;
                    case "ColFourniCatalogue":
                        e.Value = compagnie.FourniCatalogueProduit;
                        break;
                    case "ColFourniCatalogueEtSynchro":
                        e.Value = compagnie.FourniCatalogueProduitEtSynchro;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the delete column acts. The prompt is in English or French according to
        /// Langue.IsAnglais; answering No leaves the row. After the delete the list is reloaded so
        /// row indexes match the list again.
        /// </summary>
        private void dgvCompagnies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCompagnies.Count)
            {
                if (dgvCompagnies.Columns[e.ColumnIndex].Name == ColSupprime.Name)
                {
                    string text = "Voulez vous supprimer cette compagnie?";
                    if (Langue.IsAnglais())
                        text = "Would you like to delete this company?";
                    if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    Connexion c = new Connexion("surfinc");
                    c.MySqlCommande.Connection.Open();
                    lstCompagnies[e.RowIndex].Delete(c.MySqlCommande);
                    RemplirTbl(c.MySqlCommande);
                    c.MySqlCommande.Connection.Close();
                    c.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles edits to the two text columns only. A blank value writes nothing, and the list
        /// is left unchanged, so the cell shows the old value when the grid next reads it.
        /// </summary>
        private void dgvCompagnies_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCompagnies.Count &&
                (dgvCompagnies.Columns[e.ColumnIndex].Name == ColDatabase.Name ||
                dgvCompagnies.Columns[e.ColumnIndex].Name == ColCompagnie.Name))
            {
                Connexion c = new Connexion("surfinc");
                c.MySqlCommande.Connection.Open();

                if (dgvCompagnies.Columns[e.ColumnIndex].Name == ColDatabase.Name)
                {
                    string datbase = Convert.ToString(e.Value);
                    if (string.IsNullOrWhiteSpace(datbase))
                    {
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }
                    // Passing string.Empty for the name limits the check to the database.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.CompagnieExisteParNomOuBaseDonnee(c.MySqlCommande, string.Empty, datbase.Trim()))
                    {
                        string statusErreur = "La base de donnée saisie existe déjà";
                        MessageBox.Show(statusErreur, "Attention");
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }

                    // Case-insensitive: typing " ABC " for a stored "abc" trims and lowers to
                    // "abc", so nothing is written.
                    if (lstCompagnies[e.RowIndex].BaseDonnee.ToLower() == datbase.Trim().ToLower())
                    {
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }
                    // The database is written through UpdateBaseDonnee and then copied into the
                    // list so the grid shows it.
                    lstCompagnies[e.RowIndex].UpdateBaseDonnee(c.MySqlCommande, datbase.Trim().ToLower());
                    lstCompagnies[e.RowIndex].BaseDonnee = datbase.Trim().ToLower();

                }
                else if (dgvCompagnies.Columns[e.ColumnIndex].Name == ColCompagnie.Name)
                {
                    string compagnie = Convert.ToString(e.Value);
                    if (string.IsNullOrWhiteSpace(compagnie))
                    {
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }
                    // Passing string.Empty for the database limits the check to the name.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.CompagnieExisteParNomOuBaseDonnee(c.MySqlCommande, compagnie.Trim(), string.Empty))
                    {
                        string statusErreur = "Le nom de la compagnie saisie existe déjà";
                        MessageBox.Show(statusErreur, "Attention");
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }
                    if (lstCompagnies[e.RowIndex].NomCompagnie.ToLower() == compagnie.Trim().ToLower())
                    {
                        c.MySqlCommande.Connection.Close();
                        c.Dispose();
                        return;
                    }
                    // Here the list entry is changed first and Update then saves the whole object.
                    lstCompagnies[e.RowIndex].NomCompagnie = compagnie.Trim().ToUpper();
                    lstCompagnies[e.RowIndex].Update(c.MySqlCommande);
                }

                // Refresh paints the label at once while the handler still holds the UI thread.
                // The background task waits 3000 ms, then hides it through BeginInvoke on the UI
                // thread, and does nothing if the handle no longer exists.
                this.lblEnregistre.Visible = true;
                this.lblEnregistre.Refresh();
                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    if (lblEnregistre.IsHandleCreated)
                    {
                        lblEnregistre.BeginInvoke(new Action(() =>
                        {
                            this.lblEnregistre.Visible = false;
                            this.lblEnregistre.Refresh();
                        }));
                    }
                });

                c.MySqlCommande.Connection.Close();
                c.Dispose();
            }
        }

        /// <summary>
        /// Toggles one catalogue flag. Setting one clears the other: with Catalogue true and
        /// Synchro false, a click on Synchro gives Synchro true and Catalogue false. Clearing a
        /// flag leaves the other as it is.
        /// </summary>
        private void dgvCompagnies_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCompagnies.Count &&
                (dgvCompagnies.Columns[e.ColumnIndex].Name == ColFourniCatalogue.Name ||
                dgvCompagnies.Columns[e.ColumnIndex].Name == ColFourniCatalogueEtSynchro.Name))
            {
                Connexion c = new Connexion("surfinc");
                c.MySqlCommande.Connection.Open();

                var compagnie = lstCompagnies[e.RowIndex];
                if (dgvCompagnies.Columns[e.ColumnIndex].Name == ColFourniCatalogue.Name)
                {
                    if (compagnie.FourniCatalogueProduit)
                        compagnie.FourniCatalogueProduit = false;
                    else
                    {
                        compagnie.FourniCatalogueProduit = true;
                        compagnie.FourniCatalogueProduitEtSynchro = false;
                    }

                    compagnie.Update(c.MySqlCommande);
                }
                else if (dgvCompagnies.Columns[e.ColumnIndex].Name == ColFourniCatalogueEtSynchro.Name)
                {
                    if (compagnie.FourniCatalogueProduitEtSynchro)
                        compagnie.FourniCatalogueProduitEtSynchro = false;
                    else
                    {
                        compagnie.FourniCatalogueProduitEtSynchro = true;
                        compagnie.FourniCatalogueProduit = false;
                    }

                    compagnie.Update(c.MySqlCommande);
                }
                // Ends the checkbox edit and repaints so the cells are read back from the list
                // through CellValueNeeded.
                this.dgvCompagnies.EndEdit();
                this.dgvCompagnies.Refresh();

                this.lblEnregistre.Visible = true;
                this.lblEnregistre.Refresh();
                Task.Run(() =>
                {
                    Thread.Sleep(3000);
                    if (lblEnregistre.IsHandleCreated)
                    {
                        lblEnregistre.BeginInvoke(new Action(() =>
                        {
                            this.lblEnregistre.Visible = false;
                            this.lblEnregistre.Refresh();
                        }));
                    }
                });

                // The task started above does not use this connection, so it can be closed now.
                c.MySqlCommande.Connection.Close();
                c.Dispose();
            }
        }

        #endregion
    }
}
