/*
 * Runs the multi-step sign-in window: the user enters an email and password, then picks a company
 * database, then a branch, and the form moves through these steps by calling btnOK again with the
 * current step held in etapeEnCours. Each successful check fills shared Util and Auth state (MySQL
 * user and password, database name, client and user ids, branch, current user), which the rest of
 * the application reads after the form closes. The company and branch combo handlers also call
 * btnOK, so the code detaches them whenever it fills or preselects a combo, which keeps a step
 * from running by accident. AfficherCacherParEtape lays out the panels for the current step and
 * clears the shared state on a return to login. ApplicationExit tells the caller to quit when a
 * version, beta or trial check refuses access.
 */
using Microsoft.IdentityModel.Tokens;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;


namespace RENSATIX
{
    public partial class frmAuthentification : QRibbonForm
    {
        /// <summary>
        /// Set to true when the credential lookup returns client id 0. In that case the company
        /// search button appears, the license-limit check and Util.Connecter are skipped, the user
        /// is asked before database update scripts run, and the final step may fall back to the
        /// supervisor account. It is reset to false on every return to the login step.
        /// </summary>
        private bool allowsearch = false;
        /// <summary>
        /// Set only by Traduction, and never reset. It picks the English variant of the messages
        /// this form writes itself; the final step uses Langue.IsAnglais instead.
        /// </summary>
        private bool isAnglais = false;

        #region - Constructeur -

        public frmAuthentification()
        {
            // Must run first: every later line in the constructor touches controls that
            // InitializeComponent creates.
            InitializeComponent();     
            etapeEnCours = Etape.login;

            // Clears the MySQL credentials, so nothing left from an earlier sign-in in this
            // process is used before this login succeeds.
            Util.MysqlUser = string.Empty;
            Util.MysqlAuthentication = string.Empty;

            EvenementControle ec = new EvenementControle(this);
            // The email box, the password box and both combos are handed to
            // EvenementControle.ActiverEntree together with this form.
            ec.ActiverEntree(new Control[] { txtCourriel, txtMotDePasse, cmbCompagnies, cmbSuccursale });
            // Runs after InitializeComponent because it overwrites the designer texts with English
            // ones.
            Traduction();
        }

        #endregion

        #region - Méthodes privées -

        /// <summary>
        /// Saves the user's choices once the branch step is reached. The email and the company name
        /// go into text files named after the Windows user under local application data;
        /// frmAuthentification_Shown and ConnexionCompagnie read them back on the next start. The
        /// chosen branch is then written to the usager row. File errors are swallowed, but a
        /// database error here propagates to the catch block in btnOK and sends the user back to
        /// login.
        /// </summary>
        private void enregistrerFichierUsager()
        {
            try
            {
                string dirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                dirPath += @"\Rensatix\";
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                // The file name is the Windows account name plus .txt, so each account on the
                // machine remembers its own last email.
                File.WriteAllText(dirPath + System.Environment.UserName + ".txt", txtCourriel.Text.Trim());
            }
            catch { }
            try
            {
                string dirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                dirPath += @"\Rensatix\";
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                // Util.DatabaseLoggedOn was set during the company step. ConnexionCompagnie later
                // compares this saved value with the ValueMember ("ID") of the company list.
                File.WriteAllText(dirPath + System.Environment.UserName + "_company.txt", Util.DatabaseLoggedOn);
            }
            catch { }

            #region - Sauvegarde du choix de la succursale de l'usager (en mode silencieux) -

            // This block sits outside any try, unlike the file writes above, so a failed update
            // stops the sign-in.
            using (Connexion c = new Connexion())
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@user", MySqlDbType.VarChar).Value = txtCourriel.Text.Trim();
                // Convert.ToInt32 turns a null SelectedValue into 0, so the column is set to 0
                // when no branch is selected.
                cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);
                cmd.CommandText = "update usager set idsuccursale = @idSucc where courriel like @user;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            #endregion
        }

        /// <summary>
        /// Gives the current Windows identity full control of dirPath, inherited by its subfolders
        /// and files. It then removes any Deny entries for the listed read and write rights, and
        /// only after that writes the modified descriptor back to disk.
        /// </summary>
        private void setPermissions(string dirPath)
        {
            DirectoryInfo dInfo = new DirectoryInfo(dirPath);
            System.Security.Principal.WindowsIdentity securityIdentifier = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.AccessControl.DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // The ContainerInherit | ObjectInherit flags with PropagationFlags.None make the Allow
            // rule apply to the folder itself and to everything created beneath it.
            dSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(securityIdentifier.Name, System.Security.AccessControl.FileSystemRights.FullControl,
                                                                              System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                                                              System.Security.AccessControl.PropagationFlags.None,
                                                                              System.Security.AccessControl.AccessControlType.Allow));

            //Remove modify right since there seem to have some problem with the acl starting with windows 10.
            dSecurity.RemoveAccessRule(new System.Security.AccessControl.FileSystemAccessRule(securityIdentifier.Name,
                                        System.Security.AccessControl.FileSystemRights.Read |
                                        System.Security.AccessControl.FileSystemRights.Write |
                                        System.Security.AccessControl.FileSystemRights.AppendData |
                                        System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes |
                                        System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes |
                                        System.Security.AccessControl.FileSystemRights.ReadAttributes |
                                        System.Security.AccessControl.FileSystemRights.WriteAttributes |
                                        System.Security.AccessControl.FileSystemRights.ReadPermissions,
                                        System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                        System.Security.AccessControl.PropagationFlags.None,
                                        System.Security.AccessControl.AccessControlType.Deny));
            // The AddAccessRule and RemoveAccessRule changes above only edit the in-memory copy;
            // nothing changes on disk until this call.
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// Opens frmSynchronisation modally and returns only after the user closes it.
        /// </summary>
        private void Updater()
        {
            frmSynchronisation f = new frmSynchronisation();
            f.ShowDialog();
        }

        /// <summary>
        /// Any default thread culture other than fr-CA or fr-FR switches the fixed texts to English
        /// and sets isAnglais. The texts that btnOK and AfficherCacherParEtape set later are chosen
        /// through isAnglais, so this flag must be set before they run.
        /// </summary>
        private void Traduction()
        {
            if (System.Globalization.CultureInfo.DefaultThreadCurrentCulture.Name != System.Globalization.CultureInfo.GetCultureInfo("fr-CA").Name &&
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture.Name != System.Globalization.CultureInfo.GetCultureInfo("fr-FR").Name)
            {
                Text = "Login";
                lblCourriel.Text = "Email";
                label1.Text = "Password";
                label.Text = "Branches";
                label2.Text = "Companies";
                btnSeConnecter.Text = "Login";
                pnlSuccursales.Text = "Select a branch";
                lblSecuriteConnexion.Text = "Securing the current connection ...";
                btnRensatix8.Text = "Open and install Rensatix 8.0";
                lblVersionWeb.Text = "Access the web version";
                isAnglais = true;
            }
        }

        /// <summary>
        /// Returns an empty string when the user may connect, or a localized refusal message
        /// otherwise. The whole check is skipped for search users (allowsearch) and when no client
        /// id is known. Lite users count against NbreLicenceLite; all other licences count against
        /// NbreLicenceComplete plus NbreLicenceProprietaire. Example: 3 complete plus 1 owner
        /// licence gives 4 seats, so 4 open connections of that licence type means refusal.
        /// </summary>
        private string LimiteAtteinte(Usager usager)
        {
            // btnOK sets the AppStarting cursor before calling here, and every return path here
            // leaves the default cursor in place.
            this.Cursor = Cursors.Default;

            if (!allowsearch && Util.IdClientRensatix > 0)
            {
                UserSql.Client client = UserSql.GetInformationClient(Util.IdClientRensatix);
                if (null != client)
                {
                    int nbLicense = 0;
                    if (usager.Licence == Usager.License.lite)
                        nbLicense = client.NbreLicenceLite;
                    else
                        nbLicense = client.NbreLicenceComplete + client.NbreLicenceProprietaire;

                    List<UserSql.Licence> list = new List<UserSql.Licence>();
                    Process currentProcess = Process.GetCurrentProcess();
                    // The service receives the client id, the user id, the licence type as an int
                    // and this process id. A null or failed response leaves the list empty, so the
                    // seat count is 0 and the limit cannot be hit.
                    System.Net.Http.HttpResponseMessage response = Entites.UserSql.GetAllConnexionParIdClientEtTypeLicence(
                                                                                            Util.IdClientRensatix,
                                                                                            Util.IdUsagerRensatix,
                                                                                            (int)usager.Licence, currentProcess.Id);
                    if (response != null)
                    {
                        if (response.IsSuccessStatusCode)
                            list = response.Content.ReadAsAsync<List<UserSql.Licence>>().Result;
                    }

                    // Uses <=, so the limit is reached when the seats are exactly filled. Example:
                    // nbLicense 4 with 4 listed connections is refused, while 3 connections
                    // passes.
                    if (nbLicense <= list.Count)
                        return Langue.IsAnglais() ? "The user limit is exceeded. You can not connect." : "La limite d'usager est atteinte. Vous ne pouvez pas vous connecter.";

                    // Counts this user's other sessions on the same company (compared
                    // case-insensitively). Connections with this process id are left out, so the
                    // current instance never counts against itself.
                    int countBackground = list.Count(c => c.Compagnie.ToLower() == Util.DatabaseLoggedOn.ToLower() &&
                                                                c.IdUsagerRensatix == Util.IdUsagerRensatix &&
                                                                c.Pid != currentProcess.Id);
                    // Example: with NbreInstance 1, one other session on the same company is
                    // refused; with NbreInstance 2, one other session is allowed and two are
                    // refused.
                    if (usager.NbreInstance <= countBackground)
                        return Langue.IsAnglais() ? "You already have an instance of Rensatix in the background / open on another computer." : "Vous avez déjà une instance de Rensatix en arrière-plan / ouvert sur un autre poste.";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Packs the newest row of version_rensatix into one integer by joining the digits of major
        /// and minor with the build padded to three digits. Example: major 8, minor 2, build 15
        /// gives "8" + "2" + "015", which is 82015. Returns 0 when the table is empty. btnOK
        /// compares the result with frmMiseAJour.GetLatestSystemVersion to decide whether to run
        /// update scripts.
        /// </summary>
        private Int32 GetLatestClientVersion()
        {
            using (Connexion c = new Connexion())
            {
                MySqlCommand cmd = c.MySqlCommande;
                // The descending sort on all three parts plus limit 1 returns only the highest
                // version, so a single Read is enough.
                cmd.CommandText = "select major, minor, build from version_rensatix order by major desc, minor desc, build desc limit 1;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                Int32 version = 0;
                if (dr.Read())
                {
                    String major = dr.GetInt16(0).ToString();
                    String minor = dr.GetInt16(1).ToString();
                    String build = dr.GetInt32(2).ToString();
                    version = Convert.ToInt32(major + minor + build.PadLeft(3, '0'));
                }
                cmd.Connection.Close();
                return version;
            }
        }

        #region - Gestion des actions -

        /// <summary>
        /// Connects straight to the selected company database with the host credentials and reads
        /// the user's stored branch together with the change-branch permission. It preselects that
        /// branch and disables the combo when the permission value is 0. If no row matches the
        /// email, the combo keeps its state. It must run after the branch list is bound, otherwise
        /// the stored branch id has nothing to match.
        /// </summary>
        private void PermissionChangementSuccursale()
        {
            if (cmbCompagnies.SelectedValue == null)
                return;

            Host host = Util.GetHost();
            using (MySqlConnection mySqlConnection = new MySqlConnection("Server=" + host.IPAddress +
                                                                  ";Port=" + host.Port.Value.ToString() +
                                                                  ";Database=" + (String)cmbCompagnies.SelectedValue +
                                                                  ";Uid=" + host.MysqlUser +
                                                                  ";Pwd=" + host.Password + ";Pooling=False;"))
            {
                MySqlCommand prc = new MySqlCommand();
                prc.Connection = mySqlConnection;
                prc.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = txtCourriel.Text.Trim();
                prc.CommandText = "select u.idsuccursale, p.changementsuccursale from usager as u join permission as p on p.idusager = u.id where u.Courriel = @courriel;";
                prc.Connection.Open();
                MySqlDataReader dr = prc.ExecuteReader();
                if (dr.Read())
                {
                    // Detached because the handler calls btnOK, which would finish the sign-in as
                    // soon as the value changes.
                    cmbSuccursale.SelectedIndexChanged -= new EventHandler(cmbSuccursale_SelectedIndexChanged);
                    cmbSuccursale.SelectedValue = dr.GetInt32(0);
                    cmbSuccursale.SelectedIndexChanged += new EventHandler(cmbSuccursale_SelectedIndexChanged);

                    // A disabled combo makes ConnexionSuccursale complete the sign-in at once with
                    // the stored branch, without asking the user.
                    if (!Convert.ToBoolean(dr.GetInt16(1)))
                        cmbSuccursale.Enabled = false;
                    else
                        cmbSuccursale.Enabled = true;
                }
                prc.Connection.Close();
                prc.Parameters.Clear();
            }
        }

        /// <summary>
        /// Fills the company list. The supervisor account gets the supervisor database list; any
        /// other email gets only the databases linked to it. With no rows it returns to the login
        /// step with an error. With one row it selects that row and calls btnOK, which runs the
        /// company step at once. With several rows it preselects the company saved by
        /// enregistrerFichierUsager. It returns true on every path.
        /// </summary>
        private bool ConnexionCompagnie()
        {
            Host host = Util.GetHost();
            DataTable dataTable = new DataTable();

            if (txtCourriel.Text.Trim().ToLower() == "supervisor")
            {
                dataTable = Util.GetDatabasesPourUsagerSupervisor();
            }
            else
            {
                List<string> databases = Util.GetDatabases();
                dataTable = Util.GetDatabasesPourUsagerSeulement(databases, txtCourriel.Text.Trim());
            }            

            // Detached because binding a DataSource selects its first row, and the handler would
            // otherwise run the company step before the user has chosen.
            cmbCompagnies.SelectedIndexChanged -= new EventHandler(cmbCompagnies_SelectedIndexChanged);
            // Clearing the DataSource first unbinds the previous table, so ValueMember and
            // DisplayMember can be set before the new table is bound.
            cmbCompagnies.DataSource = null;
            cmbCompagnies.ValueMember = "ID";
            cmbCompagnies.DisplayMember = "Description";
            cmbCompagnies.DataSource = dataTable;
            cmbCompagnies.SelectedIndexChanged += new EventHandler(cmbCompagnies_SelectedIndexChanged);
            // Turns the inputs back on, since TesterConnexionBaseDonnees may have disabled them
            // when the window was shown.
            EnableFields(true);

            etapeEnCours = Etape.compagnie;
            if (dataTable.Rows.Count == 0)
            {
                // The step goes back to login. Because the caller runs AfficherCacherParEtape
                // right after this method, the login step also clears the Util credentials stored
                // moments earlier, so the user has to sign in again.
                etapeEnCours = Etape.login;
                if (isAnglais)
                    lblConnexionMessage.Text = "There is no company associated with this email address. Please ensure that your user is active.";
                else
                    lblConnexionMessage.Text = "Il n'existe aucune compagnie associée à cette adresse courriel, assurez-vous que votre usager est actif.";
                picErreur.Visible = true;
            }
            else if (dataTable.Rows.Count == 1)
            {
                cmbCompagnies.SelectedIndex = 0;
                // This nested btnOK call runs the company step, and possibly the branch step and
                // the form's closing, before control returns here. The caller's
                // AfficherCacherParEtape then lays out whatever step the nested calls left.
                btnOK(null, null);
            }
            else
            {
                try
                {
                    string dirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                    dirPath += @"\Rensatix\";
                    if (!Directory.Exists(dirPath))
                        Directory.CreateDirectory(dirPath);

                    if (File.Exists(dirPath + System.Environment.UserName + "_company.txt"))
                    {
                        string text = File.ReadAllText(dirPath + System.Environment.UserName + "_company.txt");
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            cmbCompagnies.SelectedIndexChanged -= new EventHandler(cmbCompagnies_SelectedIndexChanged);
                            // The saved value is a database name matched against the "ID" column.
                            // The handler is detached, so the preselection only highlights the
                            // entry and the user still confirms it with the button. Any read error
                            // is ignored.
                            cmbCompagnies.SelectedValue = text;
                            cmbCompagnies.SelectedIndexChanged += new EventHandler(cmbCompagnies_SelectedIndexChanged);
                        }
                    }
                }
                catch { }
            }

            return true;
        }

        /// <summary>
        /// Starts the branch step. It stores the chosen company in Util.DatabaseLoggedOn and loads
        /// the active branches (statut = 1) of that database as numero/nom rows. It then applies
        /// the user's permission and either completes the sign-in through btnOK (combo disabled, or
        /// only one branch) or shows the branch panel. It returns false only when no company is
        /// selected, and in that case the step is already set to succursale with an empty list.
        /// </summary>
        private bool ConnexionSuccursale()
        {
            etapeEnCours = Etape.succursale;
            // Clearing the old list is done with the handler detached, so the branch step cannot
            // fire on an emptied combo.
            cmbSuccursale.SelectedIndexChanged -= new EventHandler(cmbSuccursale_SelectedIndexChanged);
            cmbSuccursale.DataSource = null;
            cmbSuccursale.SelectedIndexChanged += new EventHandler(cmbSuccursale_SelectedIndexChanged);

            if (cmbCompagnies.SelectedValue == null)
                return false;

            Util.DatabaseLoggedOn = (String)cmbCompagnies.SelectedValue;

            Host host = Util.GetHost();
            DataTable dataTable = new DataTable();
            // ID is typed int, so SelectedValue is an int, which matches the GetInt32 preselection
            // in PermissionChangementSuccursale and the Convert.ToInt32 in btnOK.
            dataTable.Columns.Add("ID", typeof(int));
            dataTable.Columns.Add("Description");

            using (MySqlConnection mySqlConnection = new MySqlConnection("Server=" + host.IPAddress +
                                                                          ";Port=" + host.Port.Value.ToString() +
                                                                          ";Database=" + (String)cmbCompagnies.SelectedValue +
                                                                          ";Uid=" + host.MysqlUser +
                                                                          ";Pwd=" + host.Password +
                                                                          ";Pooling=False;"))
            {
                MySqlCommand prc = new MySqlCommand();
                prc.Connection = mySqlConnection;
                prc.CommandText = "select numero, nom from succursale where statut = 1;";
                mySqlConnection.Open();
                MySqlDataReader dr = prc.ExecuteReader();
                while (dr.Read())
                    dataTable.Rows.Add(new Object[] { dr.GetInt32(0), dr.GetString(1) });
                mySqlConnection.Close();
            }

            cmbSuccursale.SelectedIndexChanged -= new EventHandler(cmbSuccursale_SelectedIndexChanged);
            cmbSuccursale.ValueMember = "ID";
            cmbSuccursale.DisplayMember = "Description";
            cmbSuccursale.DataSource = dataTable;
            cmbSuccursale.SelectedIndexChanged += new EventHandler(cmbSuccursale_SelectedIndexChanged);

            // With a blank email the permission lookup is skipped, the combo stays enabled and the
            // user picks the branch by hand.
            if (!string.IsNullOrWhiteSpace(txtCourriel.Text))
                PermissionChangementSuccursale();

            // Reads the state PermissionChangementSuccursale left; EnableFields(true) in
            // ConnexionCompagnie had enabled the combo before.
            if (!cmbSuccursale.Enabled)
            {
                // The nested btnOK runs the final step with the preselected stored branch, so the
                // form may already be closed when this returns.
                btnOK(null, null);
            }
            else if (dataTable.Rows.Count == 1)
            {
                cmbSuccursale.SelectedIndex = 0;
                btnOK(null, null);
            }
            else
            {
                // Two or more branches, with changing allowed: the branch panel is shown and the
                // list opens for the user.
                AfficherCacherParEtape();
            }

            return true;
        }

        /// <summary>
        /// Returns false when the host configuration has no port. In that case it empties both
        /// combos and disables every input, so nothing can be submitted until a port is configured.
        /// The Shown handler and btnConfiguration_Click call it.
        /// </summary>
        private bool TesterConnexionBaseDonnees()
        {
            if (!Util.GetHost().Port.HasValue)
            {
                cmbSuccursale.DataSource = null;
                cmbCompagnies.DataSource = null;
                EnableFields(false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Switches the two text boxes, both combos and the login button together. The back arrow
        /// and the search button are left as they are.
        /// </summary>
        private void EnableFields(bool enabled)
        {
            txtCourriel.Enabled = enabled;
            txtMotDePasse.Enabled = enabled;
            cmbSuccursale.Enabled = enabled;
            cmbCompagnies.Enabled = enabled;
            btnSeConnecter.Enabled = enabled;
        }

        #endregion

        /// <summary>
        /// True when the process token belongs to the built-in Administrators role;
        /// btnConfiguration_Click checks it before opening the configuration dialog.
        /// </summary>
        public bool IsElevated
        {
            get
            {
                return new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Shortcut de bypass
        /// </summary>

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Shift+F12 connects to a MySQL server on localhost port 3306, using the email
            // and password boxes as the MySQL user name and password. It lists the databases, lets
            // the user pick one in frmRechercheCompagnie, loads usager row id 1 and fills Util and
            // Auth directly. The credential service, the license checks and the branch step are
            // all skipped on this path.
            if (keyData == (Keys.F12 | Keys.Control | Keys.Shift))
            {
                string nomUsager = txtCourriel.Text.Trim();
                string motDePasse = txtMotDePasse.Text.Trim();
                List<UserSql.CompagnieConnexion> list = new List<UserSql.CompagnieConnexion>();

                using (MySqlConnection connect = new MySqlConnection("Server=localhost;Port=3306;Uid=" + nomUsager + ";Pwd=" + motDePasse + ";AllowUserVariables = true;ConvertZeroDatetime = True;"))
                {
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = connect;
                    cmd.CommandText = "show databases;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                        list.Add(new UserSql.CompagnieConnexion(reader.GetString(0), reader.GetString(0)));
                    cmd.Connection.Close();
                }

                // With no databases, or a cancelled choice below, the key is still passed to the
                // base handler and the form stays open.
                if (!(list.Count > 0))
                {
                    MessageBox.Show("Aucune compagnies détectées");
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                frmRechercheCompagnie frmSearch = new frmRechercheCompagnie(list);
                frmSearch.ShowDialog();
                if (String.IsNullOrWhiteSpace(frmSearch.CompagnieSelectionne))
                    return base.ProcessCmdKey(ref msg, keyData);

                Usager usager = null;
                string compagnieSelec = frmSearch.CompagnieSelectionne;

                using (MySqlConnection connect = new MySqlConnection("Server=localhost;Port=3306;Database=" + compagnieSelec + ";Uid=" + nomUsager + ";Pwd=" + motDePasse + ";AllowUserVariables = true;ConvertZeroDatetime = True;"))
                {
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = connect;
                    // select * ties the ordinal reads below to the column order of the usager
                    // table. Column 25 is not read.
                    cmd.CommandText = "select * from usager where id = 1;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        Int32 id = dr.GetInt32(0);
                        string nomUtil = dr.GetString(1);
                        int idSucc = dr.GetInt32(2);
                        string prenom = dr.GetString(3);
                        string nom = dr.GetString(4);
                        Boolean usagerComptoir = Convert.ToBoolean(dr.GetInt16(5));
                        Boolean statut = Convert.ToBoolean(dr.GetInt16(6));
                        string motPasse = dr.GetString(7);
                        double decompte = dr.GetDouble(8);
                        Usager.DefaultMenu defaultMenu = (Usager.DefaultMenu)dr.GetInt32(9);
                        string adresse = dr.GetString(10);
                        string courriel = dr.GetString(11);
                        string rapport = dr.GetString(12);
                        Boolean premier = dr.GetBoolean(13);
                        Int32 idTitreEmploi = dr.GetInt32(14);
                        Boolean actifUsagerCourriel = dr.GetBoolean(15);
                        Boolean securedConnection = Convert.ToBoolean(dr.GetInt16(16));
                        Boolean guideDebuter = Convert.ToBoolean(dr.GetInt16(17));
                        Int32 idImprimante = dr.GetInt32(18);
                        Boolean changerMdp = Convert.ToBoolean(dr.GetInt16(19));
                        string emailSignature = dr.GetString(20);
                        Int32 langue = dr.GetInt32(21);
                        string proxyName = dr.GetString(22);
                        short proxyPort = dr.GetInt16(23);
                        String proxyPassword = dr.GetString(24);

                        String camionNumber = dr.GetString(26);
                        Usager.PlatformeCourriel platformeCourriel = (Usager.PlatformeCourriel)dr.GetInt16(27);
                        String workingFolder = dr.GetString(28);
                        Usager.Visibilite visibilite = (Usager.Visibilite)dr.GetInt16(29);
                        Usager.License license = (Usager.License)dr.GetInt16(30);
                        Usager.TypeEmploye typeEmploye = (Usager.TypeEmploye)dr.GetInt16(31);
                        // These time columns may be NULL and map to null TimeSpan values instead
                        // of throwing.
                        TimeSpan? matinDebut = dr.IsDBNull(32) ? (TimeSpan?)null : dr.GetTimeSpan(32);
                        TimeSpan? matinFin = dr.IsDBNull(33) ? (TimeSpan?)null : dr.GetTimeSpan(33);
                        TimeSpan? apresDebut = dr.IsDBNull(34) ? (TimeSpan?)null : dr.GetTimeSpan(34);
                        String etats = dr.GetString(35);
                        Boolean actif = Convert.ToBoolean(dr.GetInt16(36));

                        usager = new Usager(id, nomUtil, idSucc, prenom, nom, usagerComptoir, statut, motPasse, decompte, (Usager.DefaultMenu)defaultMenu, adresse, courriel,
                                        rapport, premier, idTitreEmploi, actifUsagerCourriel, securedConnection, guideDebuter, idImprimante, changerMdp, emailSignature, langue,
                                            proxyName, proxyPort, proxyPassword, camionNumber, platformeCourriel,
                                            workingFolder, visibilite, license, typeEmploye, matinDebut, matinFin, apresDebut, etats, actif);

                        // Map additional fields
                        Usager.MapAdditionalFields(usager, dr);
                    }
                    cmd.Connection.Close();
                }

                Util.MysqlAuthentication = txtMotDePasse.Text.Trim();
                Util.MysqlUser = txtCourriel.Text.Trim();
                Util.IdUsagerRensatix = usager.Id;
                Util.DatabaseLoggedOn = compagnieSelec;
                // The client id is set to a fixed value on this path instead of being read from
                // the credential service.
                Util.IdClientRensatix = 172;
                // The branch is fixed to 1 instead of being chosen in the branch step.
                Auth.IdSuccursale = 1;
                Auth.langue = usager.Langue;

                if (usager.UsagerComptoir)
                    Auth.UsagerComptoir = usager;
                else
                    Auth.Usager = usager;

                // Runs after Auth.langue is set, so the language switch uses this user's language.
                Langue.changerLangue();
                // Closes with ApplicationExit still false, so the caller continues as after a
                // normal sign-in.
                Close();
            }
            // Every key, including the shortcut, is also passed to the base handler.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Lays out the panels for etapeEnCours. The login step also clears the shared Util state
        /// and allowsearch, for the reason given in the comment below. The company step moves the
        /// company panel onto the login panel's spot. The branch step stacks the company panel with
        /// the branch panel 51 px below it. Example: pnlConnexion at (43,142) puts pnlCompagnies at
        /// (43,142) and pnlSuccursales at (43,193).
        /// </summary>
        private void AfficherCacherParEtape()
        {
            if (etapeEnCours == Etape.login)
            {
                //si je reviens en arriere sur les etapes, tout etait conservé dans les variables et creait des erreurs
                Util.MysqlAuthentication = string.Empty;
                Util.MysqlUser = string.Empty;
                Util.DatabaseLoggedOn = string.Empty;
                Util.IdClientRensatix = 0;
                Util.IdUsagerRensatix = 0;
                allowsearch = false;

                pnlCompagnies.Visible = pnlSuccursales.Visible = false;
                pnlConnexion.Visible = true;
                if (isAnglais)
                    btnSeConnecter.Text = "Login";
                else
                    btnSeConnecter.Text = "Connexion";
                // Closes any drop-down that a later step left open, so no list hangs over the
                // login panel.
                cmbCompagnies.DroppedDown = false;
                cmbSuccursale.DroppedDown = false;
                pcRetourLogin.Visible = false;
            }
            else if (etapeEnCours == Etape.compagnie)
            {
                pnlConnexion.Visible = pnlSuccursales.Visible = false;
                pnlCompagnies.Visible = true;
                pnlCompagnies.Location = new Point(pnlConnexion.Location.X, pnlConnexion.Location.Y);
                if (isAnglais)
                    btnSeConnecter.Text = "Next";
                else
                    btnSeConnecter.Text = "Suivant";

                // The company list opens on its own only for regular users; search users get the
                // magnifier button instead.
                if (!allowsearch)
                    cmbCompagnies.DroppedDown = true;

                pcRetourLogin.Visible = true;

                if (allowsearch)
                {
                    btnRechercherCompagnies.Visible = true;
                }
                else
                {
                    btnRechercherCompagnies.Visible = false;
                }
            }
            else if (etapeEnCours == Etape.succursale)
            {
                pnlConnexion.Visible = false;
                pnlCompagnies.Visible = pnlSuccursales.Visible = true;
                pnlCompagnies.Location = new Point(pnlConnexion.Location.X, pnlConnexion.Location.Y);
                pnlSuccursales.Location = new Point(pnlConnexion.Location.X, pnlCompagnies.Location.Y + 51);
                if (isAnglais)
                    btnSeConnecter.Text = "Next";
                else
                    btnSeConnecter.Text = "Suivant";
                cmbSuccursale.DroppedDown = true;

                pcRetourLogin.Visible = true;
            }
        }

        /// <summary>
        /// The steps in the order btnOK moves through them; AfficherCacherParEtape lays out one
        /// panel arrangement for each.
        /// </summary>
        private enum Etape { login, compagnie, succursale }

        #region - Event -

        /// <summary>
        /// Shows the lock icon and the "securing" label. The explicit Refresh calls are needed
        /// because the credential call that follows blocks the UI thread, so no paint message would
        /// be handled until it returns.
        /// </summary>
        private void LoginStart()
        {
            // Démarre l'animation
            pcLock.Visible = true;
            lblSecuriteConnexion.Visible = true;

            // Permet le rendu avant le début du retraitement
            pcLock.Refresh();
            lblSecuriteConnexion.Refresh();
        }

        /// <summary>
        /// Hides the lock indicator once the credential call returns, repainting at once for the
        /// same reason as LoginStart.
        /// </summary>
        private void LoginDone()
        {
            // Arrête l'animation
            pcLock.Visible = false;
            lblSecuriteConnexion.Visible = false;

            // Permet le rendu avant le début du retraitement
            pcLock.Refresh();
            lblSecuriteConnexion.Refresh();

        }

        /// <summary>
        /// The step machine for the whole form, called by the button, by both combo handlers and by
        /// nested calls. Login step: check both boxes, verify the credentials, store them, process
        /// the connection-kill file, then load the companies. Company step: run version, beta,
        /// connection, update and trial checks, then load the branches. Branch step: save the
        /// choices, load the user, check the licence type and the limits, set Auth, and close.
        /// </summary>
        private void btnOK(object sender, EventArgs e)
        {
            // Clears the previous error on every call, including the nested calls from combo
            // changes.
            lblConnexionMessage.Text = "";
            picErreur.Visible = false;
            if (etapeEnCours == Etape.login)
            {
                if (string.IsNullOrWhiteSpace(txtCourriel.Text))
                {
                    // Highlights the empty box; the TextChanged handlers put the normal window
                    // color back on the next edit.
                    txtCourriel.BackColor = Util.GetCouleurTextbox;
                    txtCourriel.Focus();
                }
                else if (string.IsNullOrWhiteSpace(txtMotDePasse.Text))
                {
                    txtMotDePasse.BackColor = Util.GetCouleurTextbox;
                    txtMotDePasse.Focus();
                }
                else
                {
                    this.Cursor = Cursors.AppStarting;
                    LoginStart();

                    UserSql.RootUsager ru = Entites.UserSql.LoginCredential(txtCourriel.Text.Trim(), txtMotDePasse.Text);

                    LoginDone();
                    this.Cursor = Cursors.Default;

                    // A null result or a blank user name is treated as rejected credentials.
                    if (ru == null || string.IsNullOrWhiteSpace(ru.NomUsager))
                    {
                        if (isAnglais)
                            lblConnexionMessage.Text = "The password or the email address is invalid.";
                        else
                            lblConnexionMessage.Text = "Le mot de passe ou le courriel saisi est erroné.";

                        picErreur.Visible = true;
                        txtMotDePasse.Focus();
                    }
                    else
                    {
                        Util.MysqlAuthentication = txtMotDePasse.Text.Trim();
                        Util.MysqlUser = ru.NomUsager;
                        Util.IdUsagerRensatix = ru.IdUsagerRensatix;
                        Util.IPMobile = ru.AdresseConnexion;
                        // A client id of 0 from the credential service turns on search mode for
                        // the rest of this sign-in.
                        if (ru.IdClientRensatix == 0)
                            allowsearch = true;
                        else
                            allowsearch = false;

                        string dirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                        dirPath += @"\Rensatix\";
                        string connexionTokill = dirPath + "connexiontokill.txt";
                        if (File.Exists(connexionTokill))
                        {
                            string text = File.ReadLines(connexionTokill).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(text))
                            {
                                string[] result = text.Split(' ');
                                if (result.Length == 3)
                                {
                                    try
                                    {
                                        string email = result[0];
                                        string adresseIp = result[1];
                                        int idClient = Convert.ToInt32(result[2]);
                                        string nomUsager = UserSql.GetNomUsagerParCourriel(email);
                                        if (!string.IsNullOrWhiteSpace(nomUsager))
                                        {
                                            string query = UserSql.GetQueryToKillConnections(idClient, nomUsager, adresseIp);
                                            if (!string.IsNullOrWhiteSpace(query))
                                            {
                                                // The kill text can hold several statements; each
                                                // piece between semicolons is sent in its own call.
                                                string[] listQueries = query.Split(';');
                                                for (int i = 0; i < listQueries.Length; ++i)
                                                {
                                                    UserSql.KillConnectionIds(listQueries[i]);
                                                }
                                            }
                                        }
                                        File.WriteAllText(connexionTokill, "");
                                    }
                                    catch 
                                    {
                                        File.WriteAllText(connexionTokill, "");
                                    }
                                }
                            }
                        }

                        // ConnexionCompagnie may run the next steps through nested btnOK calls;
                        // the layout call that follows reflects wherever those left etapeEnCours.
                        ConnexionCompagnie();
                        AfficherCacherParEtape();
                    }
                }                
            }
            else if (etapeEnCours == Etape.compagnie)
            {
                // SelectedValue is null when the list is empty or nothing is selected.
                if (cmbCompagnies.SelectedValue == null)
                {
                    MessageBox.Show(isAnglais ? "You must select a company" : "Vous devez sélectionner une compagnie", "Attention");
                    cmbCompagnies.Focus();
                    cmbCompagnies.DroppedDown = true;
                }
                else
                {
                    // Stored first because GetInfoConnexionParDB, the beta checks and the later
                    // connection all read this database name.
                    Util.DatabaseLoggedOn = (String)cmbCompagnies.SelectedValue;
                    UserSql.RootUsager ru = Entites.UserSql.GetInfoConnexionParDB(Util.DatabaseLoggedOn);
                    Util.IdClientRensatix = ru.IdClient;
                    Util.IPMobile = ru.AdresseConnexion;
                    Util.IdInstance = ru.IdInstance;
                    ModuleRensatix ms = Entites.UserSql.GetModuleClient(Util.IdClientRensatix);

                    // Version gate from the application config. A beta build refuses non-beta
                    // clients and one named database. A dev build refuses non-beta clients and any
                    // database outside a fixed list of three. A normal build refuses beta clients
                    // except for three named databases. Every refusal sets ApplicationExit and
                    // closes the form. When ms is null, only the database-name conditions can
                    // refuse.
                    Configuration config = Util.GetConfiguration();
                    if (config != null && config.AppSettings.Settings["VersionBeta"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionBeta"].Value))
                    {
                        if ((ms != null && ms.ClientBeta == false) || Util.DatabaseLoggedOn == "desktoplite")
                        {
                            MessageBox.Show(isAnglais ? "You cannot connect to this version of the application because you are not a Beta customer. Please download the correct version of the application by logging into our customer area: https://clientportal.example/en/login/" :
                                            "Vous ne pouvez pas vous connecter sur cette version de l'application car vous n'êtes pas un client Beta. Veuillez télécharger la bonne version de l'application en vous connectant sur notre espace client: https://clientportal.example/login/", "Attention");
                            ApplicationExit = true;
                            Close();
                            return;
                        }
                    }
                    else if (config != null && config.AppSettings.Settings["VersionDev"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionDev"].Value))
                    {
                        if ((ms != null && ms.ClientBeta == false) || 
                            (Util.DatabaseLoggedOn != "demo_melvabex" && Util.DatabaseLoggedOn != "web_transac" && Util.DatabaseLoggedOn != "melvabex"))
                        {
                            MessageBox.Show(isAnglais ? "You cannot connect to this version of the application because you are not a Beta customer. Please download the correct version of the application by logging into our customer area: https://clientportal.example/en/login/" :
                                            "Vous ne pouvez pas vous connecter sur cette version de l'application car vous n'êtes pas un client Beta. Veuillez télécharger la bonne version de l'application en vous connectant sur notre espace client: https://clientportal.example/login/", "Attention");
                            ApplicationExit = true;
                            Close();
                            return;
                        }
                    }
                    else
                    {
                        if (ms != null && ms.ClientBeta == true && 
                            Util.DatabaseLoggedOn != "desktoplite" && Util.DatabaseLoggedOn != "demo_rensatix_fr" && Util.DatabaseLoggedOn != "demo_rensatix_en")
                        {
                            MessageBox.Show(isAnglais ? "You cannot connect to this version of the application because you are a Beta customer. Make sure you install the correct version of the application to connect" :
                                            "Vous ne pouvez pas vous connecter sur cette version de l'application car vous êtes un client Beta. Assurez-vous d'installer la bonne version de l'application afin de vous connecter", "Attention");
                            ApplicationExit = true;
                            Close();
                            return;
                        }
                    }

                    // The AppStarting cursor is reset on the early-return paths and at the end of
                    // this branch.
                    this.Cursor = Cursors.AppStarting;

                    // When the config has an IpAddress setting, the whole connect, update and
                    // trial block is skipped and the flow goes straight to loading branches.
                    if (config == null || config.AppSettings.Settings["IpAddress"] == null)
                    {
                        try
                        {
                            string message = string.Empty;
                            // Only regular users go through Util.Connecter; an empty message means
                            // success, and any other text is shown as the error. Search users keep
                            // the empty message and go straight on.
                            if (!allowsearch)
                            {
                                message = Util.Connecter(txtCourriel.Text.Trim());
                            }

                            if (message == "")
                            {
                                string filename = System.AppDomain.CurrentDomain.BaseDirectory + @"params\lock.surf";
                                // lock.surf is held with FileShare.None only while the versions
                                // are compared and updates run. A second instance that reaches
                                // this point at the same time gets an exception, and the catch
                                // below shows its message and returns to login.
                                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None)) //throw here if already open
                                {
                                    Int32 clientDBVersion = GetLatestClientVersion();
                                    Int32 systemVersion = frmMiseAJour.GetLatestSystemVersion();

                                    // Example: a client database at 82015 with the system at 82020
                                    // opens frmMiseAJour; equal versions skip the update.
                                    if (systemVersion > clientDBVersion)
                                    {
                                        // Search users must confirm before scripts run on a
                                        // client's database. Answering No resets the cursor and
                                        // returns with the step still at compagnie.
                                        if (allowsearch)
                                        {
                                            var message1 = String.Format("Attention, des nouveaux scripts ({0} à {1}) mettront à jour la base de donnée de ce client. Désirez-vous continuer?",
                                                                                    clientDBVersion.ToString(), systemVersion.ToString());
                                            if (MessageBox.Show(message1, "*** Attention ***", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                            {
                                                frmMiseAJour miseAJour = new frmMiseAJour((String)cmbCompagnies.SelectedValue, clientDBVersion, cmbCompagnies.Text);
                                                miseAJour.ShowDialog();
                                            }
                                            else
                                            {
                                                this.Cursor = Cursors.Default;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            frmMiseAJour miseAJour = new frmMiseAJour((String)cmbCompagnies.SelectedValue, clientDBVersion, cmbCompagnies.Text);
                                            miseAJour.ShowDialog();
                                        }
                                    }
                                }
                                // Whenever InfoCompagnie has a trial end, the trial popup is shown
                                // on every sign-in. Access ends only once today's date is after
                                // the end date, so sign-in still works on the end date itself and
                                // stops the day after.
                                Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
                                if (info.TrialEnd != null)
                                {
                                    frmPeriodeEssaiPopUp periodeEssai = new frmPeriodeEssaiPopUp((DateTime)info.TrialEnd);
                                    periodeEssai.ShowDialog();
                                    if (DateTime.Now.Date > ((DateTime)info.TrialEnd).Date)
                                    {
                                        ApplicationExit = true;
                                        Close();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                lblConnexionMessage.Text = message;
                                picErreur.Visible = true;
                                etapeEnCours = Etape.login;
                                AfficherCacherParEtape();
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Closes the shared Usager connection when one exists, then shows the
                            // exception text and returns to login, which also clears the stored
                            // credentials.
                            if (Usager.connexion != null)
                            {
                                Usager.connexion.Fermer();
                                picErreur.Visible = true;
                                lblConnexionMessage.Text = ex.Message;
                            }
                            else
                                lblConnexionMessage.Text = ex.Message;
                            picErreur.Visible = true;
                            etapeEnCours = Etape.login;
                            AfficherCacherParEtape();
                            return;
                        }
                    }

                    // ConnexionSuccursale may finish the sign-in and close the form through a
                    // nested btnOK before the layout call below runs.
                    ConnexionSuccursale();
                    this.Cursor = Cursors.Default;
                    AfficherCacherParEtape();
                }
            }
            else
            {
                // Only the three steps exist, so this branch always runs the final step; a missing
                // branch choice stops here with the list opened.
                if (etapeEnCours == Etape.succursale)
                {
                    if (cmbSuccursale.SelectedValue == null)
                    {
                        MessageBox.Show(isAnglais ? "You must select a branch" : "Vous devez sélectionner une succursale", "Attention");
                        cmbSuccursale.Focus();
                        cmbSuccursale.DroppedDown = true;
                        return;
                    }
                    // The branch must be stored before enregistrerFichierUsager and before the
                    // rest of the application reads Auth.IdSuccursale.
                    Auth.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                }

                this.Cursor = Cursors.AppStarting;

                try
                {
                    //Sauvegarde des préférences.
                    enregistrerFichierUsager();

                    GetDatabase gbd = new GetDatabase();


                    Usager usager = null;
                    // Regular users are looked up by email. Search users are looked up by email
                    // unless they typed "supervisor", and fall back to the supervisor account when
                    // no user matches.
                    if (!allowsearch)
                        usager = gbd.GetUsager.GetUsagerParCourrielPourAuthentification(txtCourriel.Text.Trim(), null, null);
                    else
                    {
                        if (txtCourriel.Text.ToLower() != "supervisor")
                            usager = gbd.GetUsager.GetUsagerParCourrielPourAuthentification(txtCourriel.Text.Trim(), null, null);
                        if (usager == null)
                            usager = gbd.GetUsager.GetUsagerParNomUsager("supervisor", null, null);
                    }
                    
                    // Set before the licence checks, although those checks choose their message
                    // through Langue.IsAnglais.
                    Auth.langue = usager.Langue;

                    // Nomad, subcontractor and manufacturing licences cannot use this desktop
                    // application. Each refusal shows its message and returns to the login step,
                    // which also clears the shared credentials.
                    if (usager.Licence == Usager.License.nomade)
                    {
                        string fr = "Vous ne pouvez pas vous connecter à l'application car votre usager est attribué à une licence nomade web";
                        if (Langue.IsAnglais())
                            fr = "You cannot connect to the application because your user is assigned a nomad web license";
                        lblConnexionMessage.Text = fr;
                        picErreur.Visible = true;
                        etapeEnCours = Etape.login;
                        AfficherCacherParEtape();
                        return;
                    }

                    if (usager.Licence == Usager.License.soustraitant)
                    {
                        string fr = "Vous ne pouvez pas vous connecter à l'application car votre usager est attribué à une licence sous-traitant";
                        if (Langue.IsAnglais())
                            fr = "You cannot connect to the application because your user is assigned a subcontractor license";
                        lblConnexionMessage.Text = fr;
                        picErreur.Visible = true;
                        etapeEnCours = Etape.login;
                        AfficherCacherParEtape();
                        return;
                    }

                    if (usager.Licence == Usager.License.fabrication)
                    {
                        string fr = "Vous ne pouvez pas vous connecter à l'application car votre usager est attribué à une licence de fabrication";
                        if (Langue.IsAnglais())
                            fr = "You cannot connect to the application because your user is assigned a manufacturing license";
                        lblConnexionMessage.Text = fr;
                        picErreur.Visible = true;
                        etapeEnCours = Etape.login;
                        AfficherCacherParEtape();
                        return;
                    }

                    // The seat and instance limits are checked only after the licence type has
                    // passed.
                    string message = LimiteAtteinte(usager);
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        lblConnexionMessage.Text = message;
                        picErreur.Visible = true;
                        etapeEnCours = Etape.login;
                        AfficherCacherParEtape();
                        return;
                    }
                    // Counter users go to Auth.UsagerComptoir and all others to Auth.Usager; only
                    // the Auth.Usager path can trigger the agreement check below.
                    if (usager.UsagerComptoir)
                        Auth.UsagerComptoir = usager;
                    else
                        Auth.Usager = usager;

                    Langue.changerLangue();
                    this.Cursor = Cursors.Default;

                    // Administrators other than user id 1 must have a recorded service agreement.
                    // When none exists the agreement dialog is shown, and refusing it sets
                    // ApplicationExit, although the form still closes normally.
                    if (Auth.Usager != null && Auth.Usager.Permissions.Administrator && Auth.Usager.Id != 1)
                    {
                        Usager.EntenteService es = gbd.GetUsager.GetEntenteService(Auth.Usager.Id, Usager.EntenteService.Type.rensatix);
                        if (es == null)
                        {
                            frmEntenteServiceRensatix f = new frmEntenteServiceRensatix();
                            f.ShowDialog();

                            if (!f.Accepter)
                                ApplicationExit = true;
                        }
                    }

                    Close();
                }
                catch (Exception ex)
                {
                    // Any exception from saving, user loading or the checks above is shown as
                    // text, and the form goes back to the login step.
                    lblConnexionMessage.Text = ex.Message;
                    picErreur.Visible = true;
                    etapeEnCours = Etape.login;
                    AfficherCacherParEtape();
                }

                // Reached after Close or after an error, so the cursor never stays in the busy
                // state.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// When the email box loses focus after a user edit, the alias "svw_" becomes "supervisor".
        /// The Modified flag limits this to user edits, and it is cleared so the next validation
        /// without an edit does nothing.
        /// </summary>
        private void txtNomUtilisateur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCourriel.Modified)
                return;

            if (txtCourriel.Text == "svw_")
            {
                txtCourriel.Text = "supervisor";
            }

            txtCourriel.Modified = false;
        }

        /// <summary>
        /// Refresh paints the form before the synchronous checks. TesterConnexionBaseDonnees
        /// disables the inputs when no port is configured. A remembered email is restored, and
        /// focus moves to the password box when one was found. File errors are ignored.
        /// </summary>
        private void frmAuthentification_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            TesterConnexionBaseDonnees();

            txtCourriel.Focus();
            try
            {
                string dirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                dirPath += @"\Rensatix\";
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                if (File.Exists(dirPath + System.Environment.UserName + ".txt"))
                {
                    txtCourriel.Text = File.ReadAllText(dirPath + System.Environment.UserName + ".txt");
                    if (!string.IsNullOrWhiteSpace(txtCourriel.Text))
                        txtMotDePasse.Focus();
                }
            }
            catch{ }
        }

        /// <summary>
        /// Changing the company while on the branch step sets the step back to compagnie, so btnOK
        /// reruns the company checks and reloads the branches for the new database.
        /// </summary>
        private void cmbCompagnies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (etapeEnCours == Etape.succursale)
                etapeEnCours = Etape.compagnie;
            btnOK(null, null);
        }

        /// <summary>
        /// Requires the process to run as administrator. After the configuration dialog closes, the
        /// connection is tested again, which may disable the inputs.
        /// </summary>
        private void btnConfiguration_Click(object sender, EventArgs e)
        {
            if (!IsElevated)
            {
                MessageBox.Show(isAnglais ? "You must run Rensatix as administrator in order to access the configurations of the application" :
                                          "Vous devez executer Rensatix en tant qu'administrateur afin d'accéder aux configurations de l'application", "Error");
                return;
            }

            frmAuthentificationConfiguration form = new frmAuthentificationConfiguration();
            form.ShowDialog();
            TesterConnexionBaseDonnees();
        }

		/// <summary>
		/// Clears the empty-field highlight that btnOK set on the password box.
		/// </summary>
		private void txtMotDePasse_TextChanged(object sender, EventArgs e)
		{
			txtMotDePasse.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// Clears the empty-field highlight that btnOK set on the email box.
		/// </summary>
		private void txtCourriel_TextChanged(object sender, EventArgs e)
		{
			txtCourriel.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// Picking a branch completes the sign-in at once through the branch step of btnOK; the
		/// code detaches this handler whenever it fills or preselects the list.
		/// </summary>
		private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK(null, null);
		}

		/// <summary>
		/// The back arrow returns to login; AfficherCacherParEtape then clears the stored
		/// credentials and database, so the user must sign in again.
		/// </summary>
		private void pcRetourLogin_Click(object sender, EventArgs e)
		{
			etapeEnCours = Etape.login;
			AfficherCacherParEtape();
		}

		/// <summary>
		/// Loads every company from the supervisor service, blocking on Result, and falls back to
		/// an empty list when the call fails. A choice is assigned with the handler attached, so it
		/// runs the company step right away.
		/// </summary>
		private void btnRechercherCompagnies_Click(object sender, EventArgs e)
		{
            this.Cursor = Cursors.AppStarting;
            List<UserSql.CompagnieConnexion> companies = new List<UserSql.CompagnieConnexion>();
            System.Net.Http.HttpResponseMessage response = UserSql.GetAllCompagniePourSupervisor();
            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                    companies = response.Content.ReadAsAsync<List<UserSql.CompagnieConnexion>>().Result;
            }
            this.Cursor = Cursors.Default;

            frmRechercheCompagnie frmSearch = new frmRechercheCompagnie(companies);
			frmSearch.ShowDialog();

			if (String.IsNullOrWhiteSpace(frmSearch.CompagnieSelectionne))
				return;

			cmbCompagnies.SelectedValue = frmSearch.CompagnieSelectionne;
		}

		#endregion

		/// <summary>
		/// Flips the password masking each time it is called.
		/// </summary>
		private void btnAfficherMotDePasse_Click(object sender, EventArgs e) 
        {
            txtMotDePasse.UseSystemPasswordChar = !txtMotDePasse.UseSystemPasswordChar;
        }

        /// <summary>
        /// Press-and-hold reveal: holding the left button shows the password, and other buttons are
        /// ignored.
        /// </summary>
        private void btnAfficherMotDePasse_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            txtMotDePasse.UseSystemPasswordChar = false;
        }

        /// <summary>
        /// Any button release masks the password again, so it is visible only while the button is
        /// held.
        /// </summary>
        private void btnAfficherMotDePasse_MouseUp(object sender, MouseEventArgs e)
        {
            txtMotDePasse.UseSystemPasswordChar = true;
        }

        private void btnRensatix8_Click(object sender, EventArgs e)
        {
            // The web application address from Util is opened through the shell with an https
            // prefix, which hands it to the default browser.
            Process.Start("https://" + Util.GetWebAppAddress());
        }
        #endregion
    }
}
