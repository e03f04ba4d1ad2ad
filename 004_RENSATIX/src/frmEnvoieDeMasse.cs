/*
 * Builds and carries out a mass mailing to clients from three lists kept in memory and shown in
 * virtual-mode grids: contact types (departements), clients matched by the filters
 * (clientsInclus), and clients the user excludes by hand (clientsExclus). Ticking a contact type,
 * or changing the language or beta checkboxes, runs RemplirTblClientsInclus, which rebuilds the
 * SQL and reloads the included list. The grids hold no data of their own: they get only a row
 * count, and their CellValueNeeded handlers read each cell from the matching list by row index.
 * Opening the mail program and completing the send each run their own query with the same filters,
 * then remove excluded client ids. Completing the send can also write a follow-up note per client
 * to the CRM.
 */
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmEnvoieDeMasse : QRibbonForm
    {

        /// <summary>
        /// Contact types shown in dgvDepartements; list order is display order, because rows are
        /// looked up by index.
        /// </summary>
        private List<Departement> departements;
        /// <summary>
        /// Clients returned by the last RemplirTblClientsInclus; null until the first reload, which
        /// CompterClientsInclus checks for.
        /// </summary>
        private List<Client> clientsInclus;
        /// <summary>
        /// Clients excluded by the user. It stays null until the first exclusion, so every reader
        /// checks for null before use.
        /// </summary>
        private List<Client> clientsExclus;
        /// <summary>
        /// Made once in the constructor and reused by dgvClientsInclus_CellFormatting, so no Font
        /// is created for each formatted cell.
        /// </summary>
        private Font f_strike;
        private Font f_regular;

        /// <summary>
        /// Set by qitmSelectionner_MenuItemActivated to the ticked contact types just before the
        /// form closes.
        /// </summary>
        public List<Departement> DepartementsSelectionner;

        /// <summary>
        /// One row of the contact-type grid: an enum value, its display text and whether the user
        /// ticked it.
        /// </summary>
        public class Departement
        {
            public Entites.Parametre.TypeContact Id { get; set; }
            public string Description { get; set; }
            public bool Selectionner { get; set; }

            /// <summary>
            /// Selectionner starts false, so no contact type is ticked when the form opens.
            /// </summary>
            public Departement(TypeContact id, string descrip)
            {
                this.Id = id;
                this.Description = descrip;
            }
        }

        /// <summary>
        /// One (client id, e-mail) pair read by btnEnvoieCompleter_Click. A client with several
        /// contacts gives several pairs, which are later grouped by IdClient.
        /// </summary>
        public class Envoie
        {
            public int IdClient { get; set; }
            public string Courriel { get; set; }

            public Envoie(int idClient, string courriel)
            {
                this.IdClient = idClient;
                this.Courriel = courriel;
            }
        }

        /// <summary>
        /// The fonts are created before Chargement so that they exist by the time any grid cell is
        /// formatted.
        /// </summary>
        public frmEnvoieDeMasse()
        {
            InitializeComponent();

            this.f_strike = new Font("Microsoft Sans Serif", 9f, FontStyle.Strikeout);
            this.f_regular = new Font("Microsoft Sans Serif", 9f);

            this.Chargement();
        }

        /// <summary>
        /// Fills the contact-type list and sets up the grid rows. The included-clients list is not
        /// loaded here; it is first filled when a checkbox or contact type changes.
        /// </summary>
        private void Chargement()
        {
            this.departements = new List<Departement>();

            // Takes every TypeContact enum value and sorts it by the text TypeDeContactToString
            // gives, so the grid starts in alphabetical order of description.
            foreach (Entites.Parametre.TypeContact item in ((IEnumerable<Entites.Parametre.TypeContact>)Enum.GetValues(typeof(Entites.Parametre.TypeContact))).Cast<Entites.Parametre.TypeContact>().OrderBy(d => Entites.Parametre.TypeDeContactToString(d, null)).ToList())
            {
                this.departements.Add(new Departement(item, Entites.Parametre.TypeDeContactToString(item, null)));
            }

            // In virtual mode only the row count is given; dgvDepartements_CellValueNeeded
            // supplies each cell's text and check state from this.departements.
            this.dgvDepartements.Rows.Add(this.departements.Count);

            // These handlers are attached after InitializeComponent, so the checked states set by
            // the designer do not start a database load while the form is built.
            this.chkClientAnglais.CheckedChanged += new EventHandler(CheckedChangeEvent);
            this.chkClientFrancais.CheckedChanged += new EventHandler(CheckedChangeEvent);
            this.chkExclureBeta.CheckedChanged += new EventHandler(CheckedChangeEvent);
        }

        /// <summary>
        /// Rebuilds the included-clients list from the database using the language and beta
        /// checkboxes and the ticked contact types, then refreshes the counter and the grid.
        /// </summary>
        private void RemplirTblClientsInclus()
        {
            this.dgvClientsInclus.Rows.Clear();
            this.clientsInclus = new List<Client>();

            // Connexion is disposed at the end of the using block, and the command it provides is
            // reused for the whole query.
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;

                // Language filter: French only gives @langue = 0, English only gives 1. When both
                // are checked, no parameter is added and the langue condition below is skipped, so
                // both languages are returned.
                if (this.chkClientFrancais.Checked && !this.chkClientAnglais.Checked)
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 0;

                else if (!this.chkClientFrancais.Checked && this.chkClientAnglais.Checked)
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 1;

                // @type = 0 is used below as "type_client <> @type", which leaves out clients
                // whose type is 0.
                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                cmd.CommandText = "select c.idclient, c.numero, c.nom from pelvinia.surf_client as ctrl join client_s as c on c.idclient = ctrl.idclient ";

                if (!this.chkClientFrancais.Checked || !this.chkClientAnglais.Checked)
                    cmd.CommandText += "and c.langue = @langue ";

                cmd.CommandText += "join client_s_contact as cont on cont.idclient = ctrl.idclient and cont.courriel is not null ";

                // Adds an OR list of the ticked contact types to the contact join. For example,
                // ticked types with ids 2 and 5 give "and (cont.type = 2 or cont.type = 5) ". The
                // ids are enum integers added straight into the SQL text.
                if (this.departements.Count(d => d.Selectionner) > 0)
                {
                    cmd.CommandText += "and (";

                    // premier marks the first type so that only the types after it get an " or "
                    // prefix.
                    bool premier = true;
                    foreach (Departement departement in this.departements.FindAll(d => d.Selectionner))
                    {
                        if (premier)
                        {
                            cmd.CommandText += "cont.type = " + (int)departement.Id;
                            premier = false;
                        }
                        else
                            cmd.CommandText += " or cont.type = " + (int)departement.Id;
                    }

                    cmd.CommandText += ") ";
                }

                // Keeps only clients that have at least one owner, complete or lite licence and
                // whose ne_paie_plus_frais_service flag is 0.
                cmd.CommandText += "where (ctrl.licences_proprietaire > 0 or ctrl.licences_complete > 0 or ctrl.licences_lite > 0) and ctrl.ne_paie_plus_frais_service = 0 and ctrl.type_client <> @type ";

                if (this.chkExclureBeta.Checked)
                    cmd.CommandText += "and ctrl.client_beta = 0 ";

                // A client with several matching contacts would come back once per contact;
                // grouping by idclient makes each client appear once in the first part of the
                // query.
                cmd.CommandText += "group by c.idclient ";

                // 2024-07-17 : On vérifie si on doit également retourner les clients qui n'ont pas de contacts, mais seulement si tous les départements sont sélectionnés
                if (this.departements.Count == this.departements.Count(d => d.Selectionner))
                {
                    // The second part takes clients that have no contact with an e-mail
                    // (cont.idclient_contact is null after the left join) but whose own client
                    // e-mail is not empty, with the same licence, type, language and beta filters.
                    cmd.CommandText += "union all select c.idclient, c.numero, c.nom from pelvinia.surf_client as ctrl join client_s as c on c.idclient = ctrl.idclient and c.courriel <> '' ";

                    if (!this.chkClientFrancais.Checked || !this.chkClientAnglais.Checked)
                        cmd.CommandText += "and c.langue = @langue ";

                    cmd.CommandText += "left join client_s_contact as cont on cont.idclient = ctrl.idclient and cont.courriel is not null where (ctrl.licences_proprietaire > 0 or ctrl.licences_complete > 0 or ctrl.licences_lite > 0) and ctrl.ne_paie_plus_frais_service = 0 and ctrl.type_client <> @type and cont.idclient_contact is null ";

                    if (this.chkExclureBeta.Checked)
                        cmd.CommandText += "and ctrl.client_beta = 0 ";

                    cmd.CommandText += ";";
                }

                // The connection is opened only after CommandText and the parameters are complete.
                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position: 0 is idclient, 1 is numero (passed to the
                    // Client constructor) and 2 is nom.
                    Client client = new Client(reader.GetInt32(0), reader.GetString(1));
                    client.Nom = reader.GetString(2);

                    this.clientsInclus.Add(client);
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            if (this.departements.Count(d => d.Selectionner) <= 0)
                this.clientsInclus = new List<Client>(); // S'il n'y a pas de département de sélectionner, cela veut dire que aucun client ne doit être envoyé.

            // The count is taken before sorting; sorting does not change how many clients there
            // are.
            this.CompterClientsInclus();

            this.clientsInclus = this.clientsInclus.OrderBy(c => c.Nom).ToList();

            // Rows.Add(int) throws for a count below 1, so an empty list leaves the grid with no
            // rows.
            if (this.clientsInclus.Count > 0)
                this.dgvClientsInclus.Rows.Add(this.clientsInclus.Count);

            this.dgvClientsInclus.ClearSelection();
        }

        /// <summary>
        /// Shared by the French, English and beta checkboxes: any change reloads the included
        /// clients.
        /// </summary>
        private void CheckedChangeEvent(object sender, EventArgs e)
        {
            this.RemplirTblClientsInclus();
        }

        /// <summary>
        /// Shows how many included clients will really be sent to. Excluded clients count only if
        /// they are also in the included list. For example, 10 included and 3 excluded, 2 of them
        /// included, shows 8.
        /// </summary>
        private void CompterClientsInclus()
        {
            if (this.clientsInclus == null)
                return;

            int total = this.clientsInclus.Count;

            if (this.clientsExclus != null)
            {
                foreach (Client client in this.clientsExclus)
                {
                    if (this.clientsInclus.Exists(c => c.IdClient == client.IdClient))
                        total--;
                }
            }

            this.lblNbrClientsInclus.Text = total.ToString();
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Virtual-mode supplier: maps the grid row to this.departements[e.RowIndex]. The bounds
        /// check skips header rows and any row left over after the list shrinks.
        /// </summary>
        private void dgvDepartements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.departements.Count)
            {
                Departement departement = this.departements[e.RowIndex];

                switch (this.dgvDepartements.Columns[e.ColumnIndex].Name)
                {
                    case "ColDepartement": e.Value = departement.Description; break;
                    case "ColSelectionner": e.Value = departement.Selectionner; break;
                }
            }
        }

        /// <summary>
        /// Called when a checkbox edit is committed. It stores the new state in the Departement and
        /// reloads the included clients right away.
        /// </summary>
        private void dgvDepartements_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.departements.Count)
            {
                Departement departement = this.departements[e.RowIndex];

                switch (this.dgvDepartements.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        departement.Selectionner = Convert.ToBoolean(e.Value);
                        this.RemplirTblClientsInclus();
                        break;
                }
            }
        }

        /// <summary>
        /// A DataGridView checkbox keeps its new value in the editing cell until the edit ends.
        /// Calling EndEdit here commits it at once, so CellValuePushed runs on the click itself and
        /// not only when the user leaves the cell.
        /// </summary>
        private void dgvDepartements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvDepartements.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                this.dgvDepartements.EndEdit();
            }
        }

        /// <summary>
        /// Sorting is done by reordering the list itself. The header glyph flips between ascending
        /// and descending, and the other columns lose their glyph. Only ColDepartement reorders
        /// data. The rows are then rebuilt so that row indexes match the new list order.
        /// </summary>
        private void dgvDepartements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if ((this.dgvDepartements.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable))
                {
                    return;
                }

                // blnAsc is true when the column was not already ascending. A first click on the
                // column therefore sorts A to Z, and a second click sorts Z to A.
                bool blnAsc = false;

                if (this.dgvDepartements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    blnAsc = true;
                    this.dgvDepartements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    this.dgvDepartements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in this.dgvDepartements.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                    {
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    }
                }

                switch (this.dgvDepartements.Columns[e.ColumnIndex].Name)
                {
                    case "ColDepartement":
                        if (blnAsc)
                            this.departements = this.departements.OrderBy(r => r.Description).ToList();
                        else
                            this.departements = this.departements.OrderByDescending(r => r.Description).ToList();
                        break;
                }

                // Clearing and adding the same count makes the grid ask for every cell again
                // through CellValueNeeded.
                this.dgvDepartements.Rows.Clear();
                this.dgvDepartements.Rows.Add(this.departements.Count);
            }
        }

        /// <summary>
        /// Confirms that at least one contact type is ticked, publishes the ticked types in
        /// DepartementsSelectionner and closes the form.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.departements.Count(d => d.Selectionner) <= 0)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "You must select at least one department"; else msg = "Vous devez sélectionner au moins un département";
                MessageBox.Show(msg, "Attention");
                return;
            }

            this.DepartementsSelectionner = this.departements.FindAll(d => d.Selectionner);
            this.Close();
        }

        /// <summary>
        /// Replaces the empty header of the checkbox column with image 0 of imgColumnHeader. The
        /// image is centred horizontally and placed 5 pixels above the vertical middle of the
        /// header. For example, a cell 30 wide and an image 16 wide give an X offset of 7.
        /// </summary>
        private void dgvDepartements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && this.dgvDepartements.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);

                Point pt = e.CellBounds.Location;
                int iOffsetX = (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
                pt.X += iOffsetX;
                pt.Y += this.dgvDepartements.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 5;

                this.imgColumnHeader.Draw(e.Graphics, pt, 0);

                // Handled = true stops the grid from painting its own header content over the
                // image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double-clicking the checkbox header ticks or unticks every contact type at once.
        /// </summary>
        private void dgvDepartements_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (this.dgvDepartements.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    if (this.departements != null && this.departements.Count > 0)
                    {
                        // The new state is the opposite of the first row that holds a checkbox
                        // cell. If the first type is unticked, every type becomes ticked; if it is
                        // ticked, every type becomes unticked.
                        bool sel = false;

                        foreach (Departement d in this.departements)
                        {
                            if (this.dgvDepartements.Rows[this.departements.IndexOf(d)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            {
                                sel = !d.Selectionner;
                                break;
                            }
                        }

                        foreach (Departement d in this.departements)
                        {
                            if (this.dgvDepartements.Rows[this.departements.IndexOf(d)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                d.Selectionner = sel;
                        }

                        // Refresh repaints the grid so it reads the changed Selectionner values
                        // again through CellValueNeeded. The reload then runs once for the whole
                        // change, not once per row.
                        this.dgvDepartements.Refresh();

                        this.RemplirTblClientsInclus();
                    }
                }
            }
        }

        /// <summary>
        /// Collects the e-mail addresses for the current filters, removes excluded clients, checks
        /// the address format, and passes the list to the mail program only if every address is
        /// valid.
        /// </summary>
        private void btnOuvrirApplicationMessagerie_Click(object sender, EventArgs e)
        {
            if (this.departements.Count(d => d.Selectionner) <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one contact";
                else
                    msg = "Vous devez sélectionner au moins un contact";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // This check makes sure at least one language is ticked. When the langue condition is
            // added below, exactly one language is ticked and @langue has been set.
            if (!this.chkClientFrancais.Checked && !this.chkClientAnglais.Checked)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select the language of the sending";
                else
                    msg = "Vous devez sélectionner la langue de l'envoie";
                MessageBox.Show(msg, "Attention");
                return;
            }

            List<Client> clients = new List<Client>();

            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;

                if (this.chkClientFrancais.Checked && !this.chkClientAnglais.Checked)
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 0;

                else if (!this.chkClientFrancais.Checked && this.chkClientAnglais.Checked)
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 1;

                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                // Column 0 is the contact e-mail and column 1 is the client id. DISTINCT applies
                // to the pair, so one client can appear several times with different addresses.
                cmd.CommandText = "select distinct(cont.courriel), ctrl.idclient Courriel from pelvinia.surf_client as ctrl join client_s as c on c.idclient = ctrl.idclient ";

                if (!this.chkClientFrancais.Checked || !this.chkClientAnglais.Checked)
                    cmd.CommandText += "and c.langue = @langue ";

                cmd.CommandText += "join client_s_contact as cont on cont.idclient = ctrl.idclient and cont.courriel is not null ";

                if (this.departements.Count(d => d.Selectionner) > 0)
                {
                    cmd.CommandText += "and (";

                    bool premier = true;
                    foreach (Departement departement in this.departements.FindAll(d => d.Selectionner))
                    {
                        if (premier)
                        {
                            cmd.CommandText += "cont.type = " + (int)departement.Id;
                            premier = false;
                        }
                        else
                            cmd.CommandText += " or cont.type = " + (int)departement.Id;
                    }

                    cmd.CommandText += ") ";
                }

                cmd.CommandText += "where (ctrl.licences_proprietaire > 0 or ctrl.licences_complete > 0 or ctrl.licences_lite > 0) and ctrl.ne_paie_plus_frais_service = 0 and ctrl.type_client <> @type ";

                if (this.chkExclureBeta.Checked)
                    cmd.CommandText += "and ctrl.client_beta = 0 ";

                // 2024-07-17 : On vérifie si on doit également retourner les clients qui n'ont pas de contacts, mais seulement si tous les départements sont sélectionnés
                if (this.departements.Count == this.departements.Count(d => d.Selectionner))
                {
                    // When every contact type is ticked, clients with no contact that has an
                    // e-mail use their own client e-mail instead, as in RemplirTblClientsInclus.
                    cmd.CommandText += "union all select c.courriel, c.idclient Courriel from pelvinia.surf_client as ctrl join client_s as c on c.idclient = ctrl.idclient and c.courriel <> '' ";

                    if (!this.chkClientFrancais.Checked || !this.chkClientAnglais.Checked)
                        cmd.CommandText += "and c.langue = @langue ";

                    cmd.CommandText += "left join client_s_contact as cont on cont.idclient = ctrl.idclient and cont.courriel is not null where (ctrl.licences_proprietaire > 0 or ctrl.licences_complete > 0 or ctrl.licences_lite > 0) and ctrl.ne_paie_plus_frais_service = 0 and ctrl.type_client <> @type and cont.idclient_contact is null ";

                    if (this.chkExclureBeta.Checked)
                        cmd.CommandText += "and client_beta = 0;";
                }

                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // The client number is not needed here, so an empty string is passed. Only the
                    // id (for exclusions) and the e-mail are used.
                    Client client = new Client(reader.GetInt32(1), string.Empty);
                    client.Courriel = reader.GetString(0);

                    clients.Add(client);
                }

                cmd.Connection.Close();
            }

            /* S'il y a des clients dans la liste d'exclusion, on les exclus de la liste des clients à envoyer. */
            if (this.clientsExclus != null)
            {
                foreach (Client client in this.clientsExclus)
                {
                    // Removal is by IdClient, so every address of an excluded client is dropped.
                    clients.RemoveAll(c => c.IdClient == client.IdClient);
                }
            }

            // Each address is checked with Methodes.FormatCourriel. One bad address stops the
            // whole list from being sent to the mail program, and the bad addresses are shown
            // instead.
            List<Client> courriels_errones = new List<Client>();
            clients.ForEach(c => {

                if (!Methodes.FormatCourriel(c.Courriel))
                {
                    courriels_errones.Add(c);
                }

            });

            if (courriels_errones.Count > 0)
            {
                string msg = "Courriels erronées : ";
                courriels_errones.ForEach(c => {
                    msg = msg + " " + c.Courriel;
                });
                MessageBox.Show(msg);
            }
            else
                Methodes.OuvrirClientDeMessagerie(clients.Select(c => c.Courriel).ToList());
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the form after a completed send. When chkGenererSuivi is ticked, it first asks
        /// for confirmation and records one CRM note per client that has at least one address. When
        /// the box is unticked, the form simply closes.
        /// </summary>
        private void btnEnvoieCompleter_Click(object sender, EventArgs e)
        {
            if (this.departements.Count(d => d.Selectionner) <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must select at least one contact";
                else
                    msg = "Vous devez sélectionner au moins un contact";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (this.chkGenererSuivi.Checked)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Do you want to complete the mass mailing? A follow-up will be generated for each of the customers of the shipment.";
                else
                    msg = "Désirez-vous compléter l'envoie de masse ? Un suivi sera généré pour chacun des clients de l'envoie.";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                // The AppStarting cursor stays until the notes are written and is set back to
                // Default afterwards.
                this.Cursor = Cursors.AppStarting;

                List<Envoie> envoies = new List<Envoie>();

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    if (this.chkClientFrancais.Checked && !this.chkClientAnglais.Checked)
                        cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 0;

                    else if (!this.chkClientFrancais.Checked && this.chkClientAnglais.Checked)
                        cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = 1;

                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                    // Takes contact e-mails for the ticked types only. The closing parenthesis of
                    // the type list is added to the WHERE text below.
                    cmd.CommandText = "select distinct(cont.courriel), ctrl.idclient from pelvinia.surf_client as ctrl join client_s as c on c.idclient = ctrl.idclient ";

                    if (!this.chkClientFrancais.Checked || !this.chkClientAnglais.Checked)
                        cmd.CommandText += "and c.langue = @langue ";

                    cmd.CommandText += "join client_s_contact as cont on cont.idclient = ctrl.idclient and cont.courriel is not null and (";

                    bool premier = true;
                    foreach (Departement departement in this.departements.FindAll(d => d.Selectionner))
                    {
                        if (premier)
                        {
                            cmd.CommandText += "cont.type = " + (int)departement.Id;
                            premier = false;
                        }
                        else
                            cmd.CommandText += " or cont.type = " + (int)departement.Id;
                    }

                    cmd.CommandText += ") where (ctrl.licences_proprietaire > 0 or ctrl.licences_complete > 0 or ctrl.licences_lite > 0) and ctrl.ne_paie_plus_frais_service = 0 and ctrl.type_client <> @type;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                        envoies.Add(new Envoie(reader.GetInt32(1), reader.GetString(0)));
                    // The reader is disposed before the same command is reused for client lookups
                    // and inserts, because a MySQL connection allows only one open reader at a
                    // time.
                    reader.Dispose();

                    /* S'il y a des clients dans la liste d'exclusion, on les exclus de la liste des clients à envoyer. */
                    if (this.clientsExclus != null)
                    {
                        foreach (Client client in this.clientsExclus)
                        {
                            envoies.RemoveAll(c => c.IdClient == client.IdClient);
                        }
                    }

                    /* On groupe les envoies par client */
                    IEnumerable<IGrouping<int, Envoie>> clientGroup = envoies.GroupBy(c => c.IdClient);
                    foreach (IGrouping<int, Envoie> iGrouping in clientGroup)
                    {
                        int idclient = iGrouping.Key;

                        // The lookup goes through the same cmd, so it runs on the connection
                        // opened above.
                        Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(cmd, idclient);

                        string courriels = string.Empty;
                        premier = true;
                        // Joins the group's addresses with "; ". For example, addresses A and B
                        // give "A; B".
                        iGrouping.ToList().ForEach(c =>
                        {
                            if (premier)
                            {
                                premier = false;
                                courriels += c.Courriel;
                            }
                            else
                            {
                                courriels += "; " + c.Courriel;
                            }
                        });

                        if (string.IsNullOrWhiteSpace(courriels))
                            continue;

                        /* On génère le suivi */
                        string note = "Un courriel de masse a été envoyé à ces courriels: " + courriels;
                        if (Langue.IsAnglais())
                            note = "A mass email was sent to these emails: " + courriels;

                        // A note is written only when the CRM is active and the client has not
                        // turned follow-ups off. Otherwise the client is skipped.
                        if (Singleton.GetInstance.GetCrmActif && !client.DesactiverSuivis)
                        {
                            // Looks for an existing general follow-up activity for this client
                            // with contact 0. If one exists, the note is attached to it; if not,
                            // an activity is created first.
                            Activite ac_exist = Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(cmd, idclient, 0, (int)Activite.Category.suivi, (int)Activite.TypeActivite.activiteGenerales);
                            if (ac_exist != null)
                            {
                                // The note is stored in upper case, marked as a system note
                                // (nonusager) and completed, and is attached to the existing
                                // activity by IdActivite.
                                Note nt = new Note(0, Auth.Usager.Id, "", note.ToUpper(), DateTime.Now, Note.Type.note, false, ac_exist.IdActivite, DateTime.Now, Activite.Status.complete, ac_exist.Categorie);
                                nt.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nt.Statut = true;
                                nt.Insert2(cmd);
                            }
                            else
                            {
                                // Insert2 must run before the note is built, since the note needs
                                // the activity's IdActivite.
                                ac_exist = new Activite(0, 0, idclient, Activite.Category.suivi, Activite.Status.complete, Activite.TypeActivite.activiteGenerales, DateTime.Now, Auth.Usager.Id);
                                ac_exist.Details_note = note.ToUpper();
                                ac_exist.Insert2(cmd);

                                Note nt = new Note(0, Auth.Usager.Id, "", note.ToUpper(), DateTime.Now, Note.Type.note, false, ac_exist.IdActivite, DateTime.Now, Activite.Status.complete, ac_exist.Categorie);
                                nt.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nt.Statut = true;
                                nt.Insert2(cmd);

                                // After the note is inserted, its IdNote is written back to the
                                // activity and saved with Update2, linking the two records both
                                // ways.
                                ac_exist.IdNote = nt.IdNote;
                                ac_exist.Update2(cmd);
                            }
                        }
                    }

                    cmd.Connection.Close();
                }

                this.Cursor = Cursors.Default;
            }

            this.Close();
        }

        /// <summary>
        /// Virtual-mode supplier for the included grid: shows the name of the client at that index
        /// in clientsInclus.
        /// </summary>
        private void dgvClientsInclus_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.clientsInclus.Count)
            {
                Client client = this.clientsInclus[e.RowIndex];

                switch (this.dgvClientsInclus.Columns[e.ColumnIndex].Name)
                {
                    case "ColClientsInclus": e.Value = client.Nom; break;
                }
            }
        }

        /// <summary>
        /// Opens the client search dialog and adds the chosen clients to the exclusion list, then
        /// rebuilds the exclusion grid and the counter.
        /// </summary>
        private void btnExclureClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(true);
            frm.ShowDialog();

            // A null ClientsSelectionner means the dialog gave back no clients, so nothing
            // changes.
            if (frm.ClientsSelectionner == null)
                return;

            if (this.clientsExclus == null)
                this.clientsExclus = new List<Client>();

            frm.ClientsSelectionner.ForEach(c => {

                // Names are trimmed before being stored, so the sort by Nom below is not affected
                // by leading spaces.
                c.Nom = c.Nom.Trim();
                // A client is added only if its IdClient is not already in the list, so picking
                // the same client twice keeps one entry.
                if (!this.clientsExclus.Exists(cex => cex.IdClient == c.IdClient))
                    this.clientsExclus.Add(c);

            });

            this.clientsExclus = this.clientsExclus.OrderBy(c => c.Nom).ToList();

            // The rows are rebuilt after sorting so that grid row indexes match the list order
            // read by dgvClientsExclus_CellValueNeeded.
            this.dgvClientsExclus.Rows.Clear();
            if (this.clientsExclus.Count > 0)
                this.dgvClientsExclus.Rows.Add(this.clientsExclus.Count);

            this.dgvClientsExclus.ClearSelection();

            this.CompterClientsInclus();
        }

        /// <summary>
        /// Virtual-mode supplier for the exclusion grid: shows the client name at that index.
        /// </summary>
        private void dgvClientsExclus_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.clientsExclus.Count)
            {
                Client client = this.clientsExclus[e.RowIndex];

                switch (this.dgvClientsExclus.Columns[e.ColumnIndex].Name)
                {
                    case "ColClientsExclus": e.Value = client.Nom; break;
                }
            }
        }

        /// <summary>
        /// Reacts only to clicks on the delete-image column of a data row. After a Yes answer, it
        /// removes that client from the exclusion list and rebuilds the grid and the counter.
        /// </summary>
        private void dgvClientsExclus_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.clientsExclus.Count || this.dgvClientsExclus.Columns[e.ColumnIndex].Name != "ColSupprimerClientsExclus")
                return;

            Client client = this.clientsExclus[e.RowIndex];

            string msg;
            if (Langue.IsAnglais())
                msg = "Do you want to remove " + client.Nom + " from the exclusion list ?";
            else
                msg = "Désirez-vous retirer " + client.Nom + " de la liste d'exclusion ?";

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Removal is by IdClient, not by row index, so every entry with that id is removed.
            this.clientsExclus.RemoveAll(c => c.IdClient == client.IdClient);

            this.dgvClientsExclus.Rows.Clear();
            if (this.clientsExclus.Count > 0)
                this.dgvClientsExclus.Rows.Add(this.clientsExclus.Count);

            this.dgvClientsExclus.ClearSelection();

            this.CompterClientsInclus();
        }

        /// <summary>
        /// Draws an included client's name struck through when the client is also in the exclusion
        /// list, and in regular type otherwise. When there is no exclusion list yet, the default
        /// style is kept.
        /// </summary>
        private void dgvClientsInclus_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.clientsInclus.Count || this.dgvClientsInclus.Columns[e.ColumnIndex].Name != "ColClientsInclus" || this.clientsExclus == null)
                return;

            Client c = this.clientsInclus[e.RowIndex];

            if (this.clientsExclus.Exists(cex => cex.IdClient == c.IdClient))
                e.CellStyle.Font = this.f_strike;
            else
                e.CellStyle.Font = this.f_regular;
        }

        private void btnExclureBeta_Click(object sender, EventArgs e)
        {
            if (this.clientsExclus == null)
                this.clientsExclus = new List<Client>();
        }
    }
}
