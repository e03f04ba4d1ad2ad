/*
 * A supplier search dialog. Typing in any criterion box above the grid restarts a delay on a
 * thread-pool timer, and once typing pauses the grid is reloaded from MySQL on the UI thread. The
 * query adds a LIKE parameter for each typed word and returns at most 500 rows, which are kept in
 * lstFournisseurs. The virtual-mode grid reads each cell from that list by row index, and header
 * clicks re-sort the list in memory. Choosing a row by toolbar, double-click or Enter stores it in
 * FournisseurSelectionne and closes the form.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ShopifySync
{
    public partial class frmRechercheFournisseur : QRibbonForm
    {
        /// <summary>
        /// Milliseconds, passed to the timer as both due time and period. TimerElapsed disposes the
        /// timer on its first tick, so each pause in typing causes one reload.
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        /// <summary>
        /// Row model shared by the search results and by the static lookup; Numero can only be set
        /// through a constructor.
        /// </summary>
        public class Fournisseur
        {
            public int IdFournisseur { get; set; }

            public string Numero { get; }

            public string Nom { get; set; }

            public string Adresse { get; set; }

            /// <summary>
            /// Ville and CodePostal are filled only by GetFournisseurParNumero; search results
            /// carry them inside the combined Adresse string instead.
            /// </summary>
            public string Ville { get; set; }

            public string CodePostal { get; set; }

            public string CleTri { get; set; }

            public string Courriel { get; set; }

            public Type TypeFournisseur { get; set; }

            /// <summary>
            /// For search results this holds all of the supplier's phone numbers joined by ", " in
            /// the query.
            /// </summary>
            public string StrTelephone { get; set; }

            /// <summary>
            /// Values are cast from the type column returned by the search query, and the combobox
            /// lists them in declaration order after a blank entry.
            /// </summary>
            public enum Type
            {
                achat = 0,
                fournisseurService = 1,
                divers = 2,
                employe = 3,
                transporteur = 4
            }

            /// <summary>
            /// Used by the lookup, which fills the remaining properties afterwards.
            /// </summary>
            public Fournisseur(int idFourn, string num)
            {
                IdFournisseur = idFourn;
                Numero = num;
            }

            public Fournisseur(int idFourn, string num, string tri, string nom, string adr, string tel,
                               string courriel, Type type)
            {
                IdFournisseur = idFourn;
                Numero = num;
                CleTri = tri;
                Nom = nom;
                Adresse = adr;
                StrTelephone = tel;
                Courriel = courriel;
                TypeFournisseur = type;
            }

            /// <summary>
            /// Used for the combobox, the Type column and the sort on that column, so the Type sort
            /// follows the labels alphabetically rather than enum order. A value outside the enum,
            /// such as a cast of 7, gives an empty label.
            /// </summary>
            public static string TypeFournisseurToString(Type type, bool isAnglais)
            {
                switch (type)
                {
                    case Type.achat: return isAnglais ? "Purchase" : "Achat";
                    case Type.fournisseurService: return isAnglais ? "Service" : "Service";
                    case Type.divers: return isAnglais ? "Miscellaneous" : "Divers";
                    case Type.employe: return isAnglais ? "Employee" : "Employé";
                    case Type.transporteur: return isAnglais ? "Carrier" : "Transporteur";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Current result set. Grid rows mirror this list by index, so CellValueNeeded, sorting and
        /// selection all index into it. It stays null until the first RemplirTbl(true), which Shown
        /// performs.
        /// </summary>
        List<Fournisseur> lstFournisseurs;
        bool isAnglais;
        private string connectionstring;
        /// <summary>
        /// Assigned only when a row is chosen; it stays null if the dialog is closed by Fermer.
        /// </summary>
        public Fournisseur FournisseurSelectionne;
        /// <summary>
        /// Pending reload delay, or null when none is pending; it is replaced on each change in a
        /// focused criterion.
        /// </summary>
        private System.Threading.Timer timer;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmSelectionner;
        private TextBox txtCourriel;
        private TextBox txtTelephone;
        private TextBox txtAdresse;
        private TextBox txtNom;
        private TextBox txtTri;
        private TextBox txtNumero;
        private CheckBox chkAfficherInactif;
        private CustomDataGridView dgvFourn;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColTri;
        private DataGridViewTextBoxColumn ColNom;
        private DataGridViewTextBoxColumn ColAdresse;
        private DataGridViewTextBoxColumn ColTelephone;
        private DataGridViewTextBoxColumn ColCourriel;
        private DataGridViewTextBoxColumn ColType;
        private ComboBox cmbType;

        /// <summary>
        /// InitializeComponent must run first because translation and loading both use the controls
        /// it creates. The grid is not filled here; Shown does it.
        /// </summary>
        public frmRechercheFournisseur(bool estAnglais, string connection_string)
        {
            // Required for Windows Form Designer support.
            InitializeComponent();

            isAnglais = estAnglais;
            connectionstring = connection_string;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// The designer texts are French, so only English needs overriding.
        /// </summary>
        private void ChargerTraduction()
        {
            if (isAnglais)
            {
                // Widgets
                Text = "Suppliers search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                ColNumero.HeaderText = "Number";
                ColTri.HeaderText = "Sort key";
                ColNom.HeaderText = "Name";
                ColAdresse.HeaderText = "Address";
                ColTelephone.HeaderText = "Phone";
                ColCourriel.HeaderText = "Email";
                chkAfficherInactif.Text = "Show inactive suppliers";
            }
        }

        private void Chargement()
        {
            EvenementControle evc = new EvenementControle(this);
            evc.ActiverEntree(new Control[] { txtNumero, txtNom, txtAdresse, txtTelephone, txtTri, txtCourriel, cmbType });

            // Combobox des types de fournisseur.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // An ID of -1 means no type filter: GetLstFournisseurPourRecherche skips the type
            // clause for it, and clearing the screen returns to it via index 0.
            dt.Rows.Add(-1, string.Empty);
            foreach (Fournisseur.Type type in Enum.GetValues(typeof(Fournisseur.Type)).Cast<Fournisseur.Type>())
            {
                dt.Rows.Add((int)type, Fournisseur.TypeFournisseurToString(type, isAnglais));
            }
            // ValueMember is set before DataSource, so SelectedValue yields the ID column. Because
            // the columns were added without a type, they store strings; for example "2" for
            // divers, which Convert.ToInt16 in RemplirTbl turns back into 2.
            cmbType.ValueMember = "ID";
            cmbType.DisplayMember = "Description";
            cmbType.DataSource = dt;

            // The handlers are attached after the binding, so the selection change caused by
            // setting DataSource does not start a delay. All six boxes and the combobox share one
            // handler and restart the same delay.
            txtNumero.TextChanged += new EventHandler(TextChangedEvent);
            txtTri.TextChanged += new EventHandler(TextChangedEvent);
            txtNom.TextChanged += new EventHandler(TextChangedEvent);
            txtAdresse.TextChanged += new EventHandler(TextChangedEvent);
            txtTelephone.TextChanged += new EventHandler(TextChangedEvent);
            txtCourriel.TextChanged += new EventHandler(TextChangedEvent);
            cmbType.SelectedIndexChanged += new EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// With loadFromDB the list is re-queried with the trimmed criteria; without it the current
        /// list, for example just re-sorted, is shown again. The inactive checkbox is inverted into
        /// seulementActif, so checked means inactive suppliers are included. In virtual mode only
        /// the row count is added, and the values come from CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            // Clearing first makes the new row count match the new list.
            dgvFourn.Rows.Clear();

            if (loadFromDB)
            {
                lstFournisseurs = GetLstFournisseurPourRecherche(!chkAfficherInactif.Checked,
                                                                 txtNumero.Text.Trim(), txtTri.Text.Trim(),
                                                                 txtNom.Text.Trim(), txtAdresse.Text.Trim(),
                                                                 txtTelephone.Text.Trim(),
                                                                 txtCourriel.Text.Trim(), Convert.ToInt16(cmbType.SelectedValue));
            }

            // Rows.Add(int) throws for a count below 1, so an empty result leaves the grid empty
            // without calling it.
            if (lstFournisseurs.Count > 0)
            {
                dgvFourn.Rows.Add(lstFournisseurs.Count);
            }

            // No row starts selected, so Enter or Sélectionner picks nothing until the user
            // chooses a row.
            dgvFourn.ClearSelection();
        }

        /// <summary>
        /// Reload the table at the end of the timer.
        /// </summary>
        /// <param name="obj">Unused.</param>
        private void TimerElapsed(object obj)
        {
            // This runs on a thread-pool thread. Disposing first stops the periodic timer from
            // firing again after the same delay.
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Dispose all ressources about the timer.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Reload the table from the database on the UI thread.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            // Invoke needs a window handle, so the reload is skipped when there is none. Invoke
            // blocks this timer thread until RemplirTbl has finished on the UI thread.
            if (IsHandleCreated)
            {
                Invoke(new Action(() => { RemplirTbl(true); }));
            }
        }

        /// <summary>
        /// Restart the delay before reloading the table when a search criterion changes.
        /// </summary>
        /// <param name="sender">The control whose value changed.</param>
        /// <param name="e">The events parameters.</param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            // Only changes made while the control has focus restart the delay, so text set from
            // code on an unfocused field does not schedule a reload.
            if (!(sender as Control).ContainsFocus)
            {
                return;
            }

            DisposeTimer();
            // Disposing and recreating on each change debounces typing: entering "ABC" quickly
            // yields a single query 500 ms after the C.
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Builds a single SELECT. Number, email, type, sort key and active status filter the table
        /// columns in WHERE. Name, address and phone filter the computed aliases Nom, Tri, Aff,
        /// Adresse and Tel in HAVING, which MySQL allows without GROUP BY.
        /// </summary>
        private List<Fournisseur> GetLstFournisseurPourRecherche(bool seulementActif, string numero, string tri, string nom,
                                                                 string adr, string tel, string courriel, int typeFourn)
        {
            using (var cnn = new MySqlConnection(connectionstring))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cnn;

                // Clause where numero
                if (!string.IsNullOrWhiteSpace(numero))
                {
                    // Number is a prefix match: "12" becomes "12%".
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
                }

                // Clause where courriel
                if (!string.IsNullOrWhiteSpace(courriel))
                {
                    // Email is a substring match anywhere in the address.
                    cmd.Parameters.Add("@courriel", MySqlDbType.String).Value = $"%{courriel}%";
                }

                // Clause where type
                if (typeFourn > -1)
                {
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = typeFourn;
                }

                // "where 1 = 1" lets each following clause start with "and". Adresse joins street,
                // city, province and country names and postal code, so one address word can match
                // any of them. Tel groups every phone number of the supplier. Nom, Tri, courriel
                // and Tel are wrapped in ifnull so the reader gets empty strings instead of NULL.
                cmd.CommandText = "select f.idfournisseur, f.numero, ifnull(f.cle_tri, '') Tri, " +
                                  "ifnull(f.nom, '') Nom, concat(f.adresse, ' ', f.ville, " +
                                  "' (', p.nom_an, ' ', py.nom_an, ') ', f.code_postal) Adresse, " +
                                  "ifnull((select group_concat(t.numero separator ', ') " +
                                  "from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur), '') Tel, " +
                                  "ifnull(f.courriel, ''), f.nom_affichage Aff, f.type_fournisseur " +
                                  "from fournisseur_s as f " +
                                  "join pays_s as py on py.idpays = f.idpays " +
                                  "join province_s as p on p.idprovince = f.idprovince " +
                                  "where 1 = 1 ";

                // Clause where
                if (!string.IsNullOrWhiteSpace(numero))
                {
                    cmd.CommandText += "and f.numero like @num ";
                }
                if (!string.IsNullOrWhiteSpace(courriel))
                {
                    cmd.CommandText += "and f.courriel like @courriel ";
                }
                if (typeFourn > -1)
                {
                    cmd.CommandText += "and f.type_fournisseur = @type ";
                }

                // One counter is shared by the four word loops, so numbering continues across
                // them: sort key "AB CD" gives @tri0 and @tri1, then name "X" gives @nom2.
                int indexMot = 0;
                if (!string.IsNullOrWhiteSpace(tri))
                {
                    // Every space-separated word must appear, in any order: "ACME NORD" requires
                    // both words in the sort key.
                    foreach (string word in tri.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        cmd.CommandText += $"and f.cle_tri like @tri{indexMot} ";
                        cmd.Parameters.Add($"@tri{indexMot}", MySqlDbType.String).Value = "%" + word + "%";
                        indexMot++;
                    }
                }
                if (seulementActif)
                {
                    cmd.CommandText += "and f.actif = 1 ";
                }

                // Si au moins l'un de ces critères n'est pas vide alors on ajoute having 1 = 1.
                if (!string.IsNullOrWhiteSpace(nom) || !string.IsNullOrWhiteSpace(adr) || !string.IsNullOrWhiteSpace(tel))
                {
                    cmd.CommandText += "having 1 = 1 ";
                }

                if (!string.IsNullOrWhiteSpace(nom))
                {
                    // Each name word may match the name, the sort key or the display name.
                    foreach (string word in nom.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        cmd.CommandText += $"and (Nom like @nom{indexMot} " +
                            $"or Tri like @nom{indexMot} " +
                            $"or Aff like @nom{indexMot}) ";
                        cmd.Parameters.Add($"@nom{indexMot}", MySqlDbType.String).Value = "%" + word + "%";
                        indexMot++;
                    }
                }
                if (!string.IsNullOrWhiteSpace(adr))
                {
                    foreach (string word in adr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        cmd.CommandText += $"and Adresse like @adr{indexMot} ";
                        cmd.Parameters.Add($"@adr{indexMot}", MySqlDbType.String).Value = "%" + word + "%";
                        indexMot++;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tel))
                {
                    foreach (string word in tel.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        cmd.CommandText += $"and Tel like @tel{indexMot} ";
                        cmd.Parameters.Add($"@tel{indexMot}", MySqlDbType.String).Value = "%" + word + "%";
                        indexMot++;
                    }
                }
                // Results are ordered by number and capped at 500, so a broad search shows only
                // the first 500 by number.
                cmd.CommandText += "order by f.numero limit 500;";

                cmd.Connection.Open();
                var cr = cmd.ExecuteReader();

                var lstFournisseurs = new List<Fournisseur>();

                while (cr.Read())
                {
                    // Columns are read by position: 0 id, 1 numero, 2 to 6 sort key, name,
                    // address, phones and email, and 8 type. Column 7 (Aff) is used only for
                    // filtering.
                    Fournisseur fournisseur = new Fournisseur(cr.GetInt32(0), cr.GetString(1), cr.GetString(2), cr.GetString(3),
                                                              cr.GetString(4), cr.GetString(5), cr.GetString(6), (Fournisseur.Type)cr.GetInt16(8));
                    lstFournisseurs.Add(fournisseur);
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstFournisseurs;
            }
        }

        /// <summary>
        /// Looks up one supplier by exact number or exact sort key. It returns the first row read,
        /// or null when nothing matches. Because it uses select *, fields are read by table column
        /// position: 0 id, 1 numero, 2 nom, 3 adresse, 4 ville, 7 postal code, 8 sort key and 9
        /// email. The sort key and email are left null when the column is NULL.
        /// </summary>
        public static Fournisseur GetFournisseurParNumero(string numero, string stringconnection)
        {
            using (var cnn = new MySqlConnection(stringconnection))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cnn;
                cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                cmd.CommandText = "select * from fournisseur_s where numero = @num or cle_tri = @num;";

                cmd.Connection.Open();
                var cr = cmd.ExecuteReader();

                Fournisseur fournisseur = null;

                if (cr.Read())
                {
                    fournisseur = new Fournisseur(cr.GetInt32(0), cr.GetString(1));
                    fournisseur.Nom = cr.GetString(2);
                    fournisseur.Adresse = cr.GetString(3);
                    fournisseur.Ville = cr.GetString(4);
                    fournisseur.CodePostal = cr.GetString(7);

                    if (!cr.IsDBNull(8))
                    {
                        fournisseur.CleTri = cr.GetString(8);
                    }

                    if (!cr.IsDBNull(9))
                    {
                        fournisseur.Courriel = cr.GetString(9);
                    }
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return fournisseur;
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void frmRechercheFournisseur_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the first query blocks the UI thread. The size
            // handler runs afterwards and ignores its null arguments.
            Refresh();
            RemplirTbl(true);
            frmRechercheFournisseur_SizeChanged(null, null);
        }

        /// <summary>
        /// Each filter box takes its column's width minus 2 and starts 2 pixels after the previous
        /// box, at y 72. For example, a 100-pixel Numero column gives txtNumero a width of 98, so
        /// txtTri starts at 12 + 98 + 2 = 112. txtNumero keeps its designer X of 12, which matches
        /// the grid's left edge.
        /// </summary>
        private void frmRechercheFournisseur_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = dgvFourn.Columns["ColNumero"].Width - 2;
            txtTri.Width = dgvFourn.Columns["ColTri"].Width - 2; txtTri.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 72);
            txtNom.Width = dgvFourn.Columns["ColNom"].Width - 2; txtNom.Location = new System.Drawing.Point(txtTri.Location.X + txtTri.Width + 2, 72);
            txtAdresse.Width = dgvFourn.Columns["ColAdresse"].Width - 2; txtAdresse.Location = new System.Drawing.Point(txtNom.Location.X + txtNom.Width + 2, 72);
            txtTelephone.Width = dgvFourn.Columns["ColTelephone"].Width - 2; txtTelephone.Location = new System.Drawing.Point(txtAdresse.Location.X + txtAdresse.Width + 2, 72);
            txtCourriel.Width = dgvFourn.Columns["ColCourriel"].Width - 2; txtCourriel.Location = new System.Drawing.Point(txtTelephone.Location.X + txtTelephone.Width + 2, 72);
            cmbType.Width = dgvFourn.Columns["ColType"].Width - 2; cmbType.Location = new System.Drawing.Point(txtCourriel.Location.X + txtCourriel.Width + 2, 72);
        }

        /// <summary>
        /// Virtual-mode callback. Each displayed cell is read from lstFournisseurs at its row
        /// index; header and out-of-range indexes are ignored.
        /// </summary>
        private void dgvFourn_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstFournisseurs.Count) { return; }

            Fournisseur fournisseur = lstFournisseurs[e.RowIndex];

            switch (dgvFourn.Columns[e.ColumnIndex].Name)
            {
                case "ColNumero":
                    e.Value = fournisseur.Numero;
                    break;
                case "ColTri":
                    e.Value = fournisseur.CleTri;
                    break;
                case "ColNom":
                    e.Value = fournisseur.Nom;
                    break;
                case "ColAdresse":
                    e.Value = fournisseur.Adresse;
                    break;
                case "ColTelephone":
                    e.Value = fournisseur.StrTelephone;
                    break;
                case "ColCourriel":
                    e.Value = fournisseur.Courriel;
                    break;
                case "ColType":
                    e.Value = Fournisseur.TypeFournisseurToString(fournisseur.TypeFournisseur, isAnglais);
                    break;

            }
        }

        private void chkAfficherInactif_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling re-queries at once, without the typing delay.
            RemplirTbl(true);
        }

        /// <summary>
        /// Sorts only the loaded rows (at most 500) in memory, using default string ordering.
        /// </summary>
        private void dgvFourn_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool ascendant = false;

                //Si le Glyph est ascendant on le passe en dessandant et vice versa 
                if (dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascendant = true;
                    dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                //on s'assure que les autres colonnes n'ont pas 
                //un Glyph sinon enlever Le Glyph
                foreach (DataGridViewColumn col in dgvFourn.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                    {
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                switch (dgvFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.Numero).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Numero).ToList(); }
                        break;
                    case "ColTri":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.CleTri).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.CleTri).ToList(); }
                        break;
                    case "ColNom":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.Nom).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Nom).ToList(); }
                        break;
                    case "ColAdresse":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.Adresse).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Adresse).ToList(); }
                        break;
                    case "ColTelephone":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.StrTelephone).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.StrTelephone).ToList(); }
                        break;
                    case "ColCourriel":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => r.Courriel).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Courriel).ToList(); }
                        break;
                    case "ColType":
                        if (ascendant) { lstFournisseurs = lstFournisseurs.OrderBy(r => Fournisseur.TypeFournisseurToString(r.TypeFournisseur, isAnglais)).ToList(); }
                        else { lstFournisseurs = lstFournisseurs.OrderByDescending(r => Fournisseur.TypeFournisseurToString(r.TypeFournisseur, isAnglais)).ToList(); }
                        break;
                }

                // false redisplays the sorted list; a re-query would return the server's order by
                // number instead.
                RemplirTbl(false);
            }
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Fields are reset before the timer is disposed, so a delay started by the
            // still-focused field is cancelled before the immediate reload.
            txtNom.ResetText();
            txtNumero.ResetText();
            txtAdresse.ResetText();
            txtCourriel.ResetText();
            txtTelephone.ResetText();
            txtTri.ResetText();
            // Index 0 is the blank entry with ID -1, which removes the type filter.
            cmbType.SelectedIndex = 0;
            DisposeTimer();
            RemplirTbl(true);
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected the dialog
            // stays open. The row index equals the list index because rows mirror the list.
            if (dgvFourn.SelectedRows.Count != 1) { return; }

            FournisseurSelectionne = lstFournisseurs[dgvFourn.SelectedRows[0].Index];
            Close();
        }

        private void dgvFourn_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on a header gives row -1 and is ignored.
            if (e.RowIndex <= -1) { return; }

            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvFourn_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the grid selects the current row through the same path as the toolbar.
            if (e.KeyCode == Keys.Enter)
            {
                qitmSelectionner_MenuItemActivated(null, null);
            }
        }
    }
}
