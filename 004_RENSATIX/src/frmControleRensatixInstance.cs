/*
 * Moves a client to another database instance. The constructor loads the client's control record
 * from pelvinia and, through the web API, the companies of the client and of every client linked
 * by its sharing key, then fills the combo box with the other instances. Picking a target instance
 * compares the company database names with the databases found on that instance's server, and
 * saving is enabled only when none is missing. Saving writes the new instance id to pelvinia, then
 * creates or grants each SQL user on the new instance, removes newly created users from the old
 * instance, logs failures to Log Cloud.txt and exposes the new instance name through
 * NouvelleInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using Newtonsoft.Json;
using System.Net.Http;
using MySqlConnector;
using System.Linq;
// para migracao 
using System.IO;
using System.Diagnostics;

namespace RENSATIX
{
    public partial class frmControleRensatixInstance : QRibbonForm
    {
        /// <summary>
        /// Backing list of the virtual grid: item i is shown in grid row i, so the row count must
        /// be reset through RemplirTbl whenever this list changes.
        /// </summary>
        List<Company> lstCompagnies = new List<Company>();
        /// <summary>
        /// Every instance read from pelvinia, the current one included, used to resolve names and
        /// IP addresses by id.
        /// </summary>
        List<RENSATIX.Comptabilite.Client.ControleRensatix.Instance> lstInstances;
        /// <summary>
        /// Control record of the client being moved; its IdInstance is overwritten with the target
        /// id when saving.
        /// </summary>
        RENSATIX.Comptabilite.Client.ControleRensatix ctrlEnCours;
        /// <summary>
        /// Holds the new instance's name only after a save; it stays null if the form is closed
        /// without saving.
        /// </summary>
        public string NouvelleInstance;

        /// <summary>
        /// Loading runs inside the constructor, so a database or API failure surfaces while the
        /// form is being created.
        /// </summary>
        public frmControleRensatixInstance(string numeroClient)
        {
            InitializeComponent();
            Chargement(numeroClient);
        }

        /// <summary>
        /// Vérifier si le fichier Log Cloud.txt existe et ecrire la description 
        /// </summary>
        /// <param name="description">la description</param>
        void VerifierFichierLog(string description)
        {
            // Both branches write the same separator line headed by the description; the params
            // folder under the application base directory must already exist, since neither write
            // creates folders.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt"))
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", "--------------------------------------------- " + description + " -----------------------------------------------" + Environment.NewLine);
            }
            else
            {
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", "--------------------------------------------- " + description + " -----------------------------------------------" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Ecrire le message pour le fichier logs
        /// </summary>
        /// <param name="msg">le message</param>
        void WriteToLog(string msg)
        {
            // Lines appended here fall under the last heading written by VerifierFichierLog, which
            // the save writes before any of its log entries.
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", msg + Environment.NewLine);
        }

        private void Chargement(string numeroclient)
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { cmbNouvelleInstance });

            Connexion connection = new Connexion(true);
            connection.MySqlCommande.Connection.Open();

            RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(connection.MySqlCommande, numeroclient);

            // The client is read on the connection's initial database. The control record and the
            // instance list are then read from pelvinia.
            connection.MySqlCommande.Connection.ChangeDatabase("pelvinia");

            // aller chercher les infos du client puis de ses compagnies
            ctrlEnCours = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(connection.MySqlCommande, client.IdClient);
            // récupérer ses compagnies dans son infonuagique 
            HttpResponseMessage response = UserSql.GetAllCompagnieParClient(ctrlEnCours.IdClient);
            // A null or failed response leaves lstCompagnies empty; the grid then has no rows, and
            // since no company is unmigrated, saving becomes enabled as soon as an instance is
            // picked.
            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                    lstCompagnies = response.Content.ReadAsAsync<List<Company>>().Result;
            }
            // client lié 
            if (!string.IsNullOrWhiteSpace(ctrlEnCours.CleDePartage))
            {
                // Linked clients are sorted by company name; the current client is skipped in the
                // loop because its companies were already loaded above.
                List<UserSql.Client> lstClients = new List<UserSql.Client>();
                // aller chercher la liste des clients lié à la compagnie en cours 
                response = UserSql.GetLstClientParClePartage(ctrlEnCours.CleDePartage);
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                        lstClients = response.Content.ReadAsAsync<List<UserSql.Client>>().Result.OrderBy(co => co.NomCompagnie).ToList();
                }
                // pour chaque compagnie liée 
                foreach (UserSql.Client cl in lstClients)
                {
                    // skip la base de donnée en cours 
                    if (cl.IdClient == ctrlEnCours.IdClient) continue;

                    // aller chercher les compagnies 
                    response = UserSql.GetAllCompagnieParClient(cl.IdClient);
                    // Each linked client's companies are appended after the client's own, so the
                    // grid lists its own companies first, then those of each linked client in name
                    // order.
                    if (response != null)
                    {
                        if (response.IsSuccessStatusCode)
                            lstCompagnies.AddRange(response.Content.ReadAsAsync<List<Company>>().Result.OrderBy(co => co.NomCompagnie).ToList());
                    }
                }
            }

            // The grid is filled before any instance is chosen, while ColMigre is still hidden.
            RemplirTbl();

            // Two-column table bound to the combo box: ID is the value and Description the
            // displayed text.
            DataTable dtt = new DataTable();
            dtt.Columns.Add(@"ID");
            dtt.Columns.Add(@"Description");

            // obtenir liste instance 
            lstInstances = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLstInstances(connection.MySqlCommande);

            foreach (RENSATIX.Comptabilite.Client.ControleRensatix.Instance ins in lstInstances)
            {
                // The current instance is left out of the choices, so the target always differs
                // from the current instance.
                if (ins.Id == ctrlEnCours.IdInstance)
                    continue;
                dtt.Rows.Add(ins.Id, ins.Nom);
            }
            // The current instance's name is taken from the full list, which still contains it.
            lblInstance.Text = lstInstances.Find(i => i.Id == ctrlEnCours.IdInstance).Nom;

            // The handler is detached so that binding the data source and clearing the selection
            // do not start the database check; it is reattached afterwards so only user choices
            // run it.
            cmbNouvelleInstance.SelectedIndexChanged -= cmbNouvelleInstance_SelectedIndexChanged;

            cmbNouvelleInstance.ValueMember = @"ID";
            cmbNouvelleInstance.DisplayMember = @"Description";
            cmbNouvelleInstance.DataSource = dtt;
            cmbNouvelleInstance.SelectedIndex = -1;

            cmbNouvelleInstance.SelectedIndexChanged += cmbNouvelleInstance_SelectedIndexChanged;
            connection.MySqlCommande.Connection.Close();
            connection.Dispose();
        }

        /// <summary>
        /// In virtual mode the rows hold no data: adding Count empty rows makes the grid request
        /// each cell from dgvCompagnies_CellValueNeeded, so clearing and re-adding redraws the
        /// current Migre values. With 3 companies, rows 0 to 2 are created.
        /// </summary>
        void RemplirTbl()
        {
            dgvCompagnies.Rows.Clear();
            // Rows.Add with a count rejects values below one, hence the guard for an empty list.
            if (lstCompagnies.Count > 0)
            {
                dgvCompagnies.Rows.Add(lstCompagnies.Count);
                dgvCompagnies.ClearSelection();
            }
        }


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Reruns the migration check for the instance already selected; with nothing selected
            // the handler returns at its guard.
            cmbNouvelleInstance_SelectedIndexChanged(null, null);
        }

        // refreh l'affichage pour les compagnies qui doivent encore etre migré 
        private void cmbNouvelleInstance_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the selection is cleared, which also happens after a save sets
            // SelectedIndex to -1.
            if (cmbNouvelleInstance.SelectedValue == null || cmbNouvelleInstance.SelectedIndex == -1)
                return;
            
            // The chosen instance's IP address is passed to Util.GetDatabases, and the returned
            // names are compared with each company's Compagnie value.
            string ip = lstInstances.Find(i=> i.Id == Convert.ToInt32(cmbNouvelleInstance.SelectedValue)).IpAddress;
            List<string> db = Util.GetDatabases(null, ip);

            // Example: companies A and B with only A found on the server gives A.Migre true and
            // B.Migre false, so saving stays disabled.
            foreach(Company co in lstCompagnies)
            {
                if (db.Contains(co.Compagnie))
                    co.Migre = true;
                else
                    co.Migre = false;
            }
            // The status column is shown only once a check has run, since Migre is meaningless
            // before.
            ColMigre.Visible = true;
            if (lstCompagnies.Count(c=> !c.Migre) == 0)
                qitmEnregistrer.Enabled = true;
            else
                qitmEnregistrer.Enabled = false;
            
            RemplirTbl();

        }

        /// <summary>
        /// Saves the instance change first, then migrates SQL users; the pelvinia update is kept
        /// even if the user migration later reports errors.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msg = "Désirez-vous changer l'instance de ce client?";
            // Answering No leaves everything unchanged.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Writes the heading under which this save's errors are logged.
            VerifierFichierLog("Migration usager d'instance");

            // Pour mettre à jour la pelvinia
            Connexion connection = new Connexion("pelvinia", null, true, 0, null, null);
            connection.MySqlCommande.Connection.Open();
            // on récupère l'id de l'ancienne instance avant de changer
            int oldInstance = ctrlEnCours.IdInstance;
            // update ctrlrensatix id instance
            ctrlEnCours.IdInstance = Convert.ToInt32(cmbNouvelleInstance.SelectedValue);
            // The record's IdInstance is overwritten before UpdateInstance so the update writes
            // the target id; oldInstance keeps the previous id for the user lookup and removals.
            ctrlEnCours.UpdateInstance(connection.MySqlCommande);
            // update la cle de partage si elle existe 
            if (!string.IsNullOrWhiteSpace(ctrlEnCours.CleDePartage))
                RENSATIX.Comptabilite.Client.ControleRensatix.UpdateInstanceParClePartage(connection.MySqlCommande, Convert.ToInt32(cmbNouvelleInstance.SelectedValue),ctrlEnCours.CleDePartage);
            connection.MySqlCommande.Connection.Close();
            connection.Dispose();

            // Users are migrated only when the client has companies; otherwise only the instance
            // id changes.
            if (lstCompagnies.Count > 0)
            {
                bool error = false;
                List<UserSql.UsagerMigration> lstUsagers = new List<UserSql.UsagerMigration>();
                HttpResponseMessage response = null;

                // si client pas partage aller chercher seulement ceux du client 
                if (string.IsNullOrWhiteSpace(ctrlEnCours.CleDePartage))
                    response = UserSql.GetUsagerParClientPourMigration(ctrlEnCours.IdClient, oldInstance);
                else
                    response = UserSql.GetUsagerParClientPourMigrationAvecClePartage(ctrlEnCours.IdClient, oldInstance, ctrlEnCours.CleDePartage);

                // obtenir liste des usagers à traiter 
                // If the user list cannot be obtained, the loop below runs over an empty list and
                // only the error is reported.
                if (response != null && response.IsSuccessStatusCode)
                    lstUsagers = response.Content.ReadAsAsync<List<UserSql.UsagerMigration>>().Result;
                else
                {
                    error = true;
                    WriteToLog($"Impossible d'obtenir la liste des usagers à migrer");
                }

                // traiter les usagers 
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                // Per user: if it already exists, only privileges on its company are granted;
                // otherwise it is created, given its password and granted privileges. A user is
                // removed from the old instance only when it was created here and both later steps
                // succeeded.
                foreach (UserSql.UsagerMigration u in lstUsagers)
                {
                    bool delete = false;

                    // vérifier si l'usager existe déjà 
                    response = UserSql.UsagerSqlExistePourMigration(u.NomUsagerSql, ctrlEnCours.IdClient);                
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        error = true;
                        WriteToLog($"{u.NomUsagerSql} - (SKIP) Impossible de vérifier si l'usager existe");
                    }
                    else
                    {
                        // l'usager existe
                        int exist = Convert.ToInt16(response.Content.ReadAsStringAsync().Result);
                        if (Convert.ToBoolean(exist))
                        {
                            // grant privilege
                            if (!UserSql.GrantPrivilegeSurCompagnie(u.NomUsagerSql, u.Compagnie, ctrlEnCours.IdClient))
                            {
                                error = true;
                                // Users that already existed are never removed from the old
                                // instance.
                                delete = false;
                                WriteToLog($"{u.NomUsagerSql} - Impossible de grant privilege sur compagnie {u.Compagnie}");
                            }
                        }
                        //l'usager n'existe pas
                        else
                        {
                            // creer usager
                            if (UserSql.CreerUsagerSql(u.NomUsagerSql, ctrlEnCours.IdClient))
                            {
                                // pour supprimer apres l'exemple: un usager existe dans instance 2 pour l'usager X - 
                                delete = true;
                                // definit password
                                if (!UserSql.SetMotDePasseMigration(u.NomUsagerSql, u.Auth, ctrlEnCours.IdClient))
                                {
                                    // A password failure clears delete so the old instance's
                                    // account is kept.
                                    error = true;
                                    delete = false;
                                    WriteToLog($"{u.NomUsagerSql} - (URGENT) Impossible d'enregistrer le mot de passe");
                                }
                                // grant privilege
                                if (!UserSql.GrantPrivilegeSurCompagnie(u.NomUsagerSql, u.Compagnie, ctrlEnCours.IdClient))
                                {
                                    error = true;
                                    delete = false;
                                    WriteToLog($"{u.NomUsagerSql} - Impossible de grant privilege sur compagnie {u.Compagnie}");
                                }
                            }
                            else
                            {
                                error = true;
                                delete = false;
                                WriteToLog($"{u.NomUsagerSql} - (URGENT) Impossible de créer l'usager");
                            }
                        }

                        // supprimer dans autre instance si usager migré 
                        if (delete)
                        {
                            // détruire l'usager dans l'autre instance 
                            if (!UserSql.RemoveUsagerSql(u.NomUsagerSql, oldInstance))
                            {
                                error = true;
                                WriteToLog($"{u.NomUsagerSql} - Impossible de supprimer l'usager dans ancienne instance");
                            }
                        }
                    }
                }

                // The cursor is reset after the loop whether or not errors occurred.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                if (error)
                {
                    string msgerr = "Certaines erreurs sont survenues lors de la migration des usagers, le log d'erreur s'ouvrira";
                    MessageBox.Show(msgerr);
                    // Opens the log file with the application associated with .txt files so the
                    // errors can be read.
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt");
                }
            }

            // Runs even when user migration reported errors, since the instance id was already
            // saved.
            NouvelleInstance = lstInstances.Find(i => i.Id == Convert.ToInt32(cmbNouvelleInstance.SelectedValue)).Nom;
            // The combo box is disabled so a second move cannot be started from the same form;
            // clearing the selection runs the handler, which returns at its guard.
            cmbNouvelleInstance.Enabled = false;
            cmbNouvelleInstance.SelectedIndex = -1;
            lblInstance.Text = NouvelleInstance;
            qitmEnregistrer.Enabled = false;
        }

        private void dgvCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores requests for rows outside the list, such as while rows are being cleared and
            // re-added.
            if (e.RowIndex <= -1 || e.RowIndex >= lstCompagnies.Count) return;

            Company s = lstCompagnies[e.RowIndex];
            switch (dgvCompagnies.Columns[e.ColumnIndex].Name)
            {
                // Company names are shown in upper case; the database column shows Compagnie as
                // is.
                case @"ColCompagnie": e.Value = s.NomCompagnie.ToUpper(); break;
                case @"ColDatabase": e.Value = s.Compagnie; break;
                // Shows a check icon for a company found on the target server and a stop icon
                // otherwise.
                case @"ColMigre":
                    e.Value = s.Migre
                        ? RENSATIX.Properties.Resources.accept16x16
                        : RENSATIX.Properties.Resources.stop; break;
            }
        }

        /// <summary>
        /// Company entry read from the API's JSON; Migre is set locally by the migration check, not
        /// by the API.
        /// </summary>
        class Company
        {
            public string Compagnie { get; set; }
            public string NomCompagnie { get; set; }
            public bool Migre { get; set; }
            public bool ClientPartage { get; set; }
        }

    }
}
