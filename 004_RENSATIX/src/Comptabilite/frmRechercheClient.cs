/*
 * A client search window: filter boxes above a virtual-mode grid whose cells are read straight
 * from lstClients by row index. Each keystroke in a focused filter restarts a debounce timer, and
 * when it fires the list is requeried on the UI thread and the grid rows are rebuilt. Header
 * clicks sort lstClients in memory and rebuild the rows without a query. Selecting fills the
 * public result fields and closes the form. When built with an online order, the order's contact
 * details appear in a side panel and the name box is prefilled, which starts a debounced search.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheClient : QRibbonForm
    {
        /// <summary>
        /// Debounce delay in milliseconds, also passed as the timer period; TimerElapsed disposes
        /// the timer before searching, so each pause in typing normally yields one search.
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        /// <summary>
        /// Row i of the virtual grid shows lstClients[i], so any replacement or reordering of this
        /// list must be followed by RemplirTbl to rebuild the rows.
        /// </summary>
        private List<Client> lstClients = new List<Client>();
        /// <summary>
        /// Set only by the order constructor; when non-null, Shown switches to the side-panel
        /// layout and the create-client form receives it.
        /// </summary>
        private CommandeEnLigne commandeEnLigne;

        /// <summary>
        /// Results read by the caller after the form closes: ClientSelectionne is set for a single
        /// highlighted row or a newly created client, ClientsSelectionner for any toolbar or grid
        /// selection; with checked rows, ClientSelectionne stays unset.
        /// </summary>
        public Client ClientSelectionne;
        public List<Client> ClientsSelectionner;
        /// <summary>
        /// Pending debounce timer, or null when no search is waiting.
        /// </summary>
        System.Threading.Timer timer = null;


        /// <summary>
        /// selectionner shows the checkbox column for multi-selection; no query runs here, the
        /// first load happens in Shown once the banner list exists.
        /// </summary>
        public frmRechercheClient(Boolean selectionner = false, Boolean affClientInactifEnabled = true)
        {
            InitializeComponent();
            ColSelectionner.Visible = selectionner;
            chkAfficherInactif.Enabled = affClientInactifEnabled;
            ChargerTraduction();
            Chargement();

        }
        /// <summary>
        /// Order mode hides the checkbox column and shows the second toolbar with the create-client
        /// item.
        /// </summary>
        public frmRechercheClient(CommandeEnLigne order)
        {
            InitializeComponent();
            commandeEnLigne = order;
            ColSelectionner.Visible = false;

            qToolBar2.Visible = true;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only switches texts to English; the French texts come from InitializeComponent.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Customers search";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColTri.HeaderText = "Sort key";
                ColNom.HeaderText = "Name";
                ColAdresse.HeaderText = "Address";
                ColTelephone.HeaderText = "Phone";
                ColCourriel.HeaderText = "Email";

                chkAfficherInactif.Text = "Show inactive customers";

                qitmCreerClient.Title = "Create a new customer";

                txtMotsCles.Properties.NullText = "Keywords";

                ColBanniere.HeaderText = "Buying group / Region";
                label1.Text = "Customer contact details";
            }
        }
        /// <summary>
        /// The cmbBanniere TextChanged handler is hooked later in Shown, after its DataSource is
        /// assigned.
        /// </summary>
        private void Chargement()
        {
            var evtControl = new EvenementControle(this);
            evtControl.ActiverEntree(new System.Windows.Forms.Control[]{txtNumero, txtNom, txtAdresse, txtTelephone, 
                    txtTri, txtCourriel, cmbBanniere});

            if (!Singleton.GetInstance.GetModuleDistributeurActif)
            {
                cmbBanniere.Visible = false;
                ColBanniere.Visible = false;
                Size = new Size(900, 705);
            }

            txtNumero.TextChanged += TextChangedEvent;
            txtTri.TextChanged += TextChangedEvent;
            txtNom.TextChanged += TextChangedEvent;
            txtAdresse.TextChanged += TextChangedEvent;
            txtTelephone.TextChanged += TextChangedEvent;
            txtCourriel.TextChanged += TextChangedEvent;
            txtMotsCles.TextChanged += TextChangedEvent;
        }
        /// <summary>
        /// Clears the rows, optionally requeries, then adds one empty row per client; in virtual
        /// mode the rows hold no data and CellValueNeeded supplies each cell. With loadFromDB
        /// false, as after sorting, the current lstClients is shown again in its new order.
        /// </summary>
        private void RemplirTbl(Boolean loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            dgvClient.Rows.Clear();
            if (loadFromDB)
            {
                string motsCles = string.Empty;
                // Compare with NullText so the placeholder is never sent as a keyword; it then
                // stays empty.
                if (txtMotsCles.Text != txtMotsCles.Properties.NullText) motsCles=txtMotsCles.Text.Trim();
                lstClients = Singleton.GetInstance.GetDatabase.GetClient.GetLstClientPourRecherche(!chkAfficherInactif.Checked,
                            txtNumero.Text.Trim(), txtTri.Text.Trim(), txtNom.Text.Trim(), txtAdresse.Text.Trim(), txtTelephone.Text.Trim(),
                            txtCourriel.Text.Trim(), Convert.ToInt32(cmbBanniere.SelectedValue),motsCles);
            }

            // Rows.Add(int) throws for a count below 1, hence the guard for an empty result.
            if (lstClients.Count > 0) dgvClient.Rows.Add(lstClients.Count);
            dgvClient.ClearSelection();
            // Realigns the filter boxes, since new rows can change the filled column widths.
            frmRechercheClient_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Same as the other overload, but runs the query through GetDatabase2 on a command whose
        /// connection the caller has already opened, as Shown does.
        /// </summary>
        private void RemplirTbl(Boolean loadFromDB, MySqlCommand commande)
        {
            Cursor = Cursors.AppStarting;
            dgvClient.Rows.Clear();
            if (loadFromDB)
            {
                string motsCles = string.Empty;
                if (txtMotsCles.Text != txtMotsCles.Properties.NullText) motsCles = txtMotsCles.Text.Trim();
                lstClients = Singleton.GetInstance.GetDatabase2.GetClient.GetLstClientPourRecherche(commande,!chkAfficherInactif.Checked,
                            txtNumero.Text.Trim(), txtTri.Text.Trim(), txtNom.Text.Trim(), txtAdresse.Text.Trim(), txtTelephone.Text.Trim(),
                            txtCourriel.Text.Trim(), Convert.ToInt32(cmbBanniere.SelectedValue),motsCles);
            }

            if (lstClients.Count > 0) dgvClient.Rows.Add(lstClients.Count);
            dgvClient.ClearSelection();
            frmRechercheClient_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Runs on a thread-pool thread; disposing first stops further periodic ticks for this
        /// pause.
        /// </summary>
        void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }
        void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
        void CheckSyntaxAndReport()
        {
            // Invoke throws without a window handle, which is the case once the form is closed;
            // Invoke moves RemplirTbl onto the UI thread because it touches controls.
            if (IsHandleCreated)
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
        }
        /// <summary>
        /// Changes from controls without focus are ignored, so resets and programmatic text do not
        /// start a search. Each accepted change replaces the previous timer: typing three letters
        /// 200 ms apart produces a single search 500 ms after the last one.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (!ctrl.ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Refresh paints the form before the blocking queries; one connection serves the banner
        /// lookup and, outside order mode, the first search.
        /// </summary>
        private void frmRechercheClient_Shown(object sender, EventArgs e)
        {
            Refresh();
            var conn = new Connexion(true);

            conn.MySqlCommande.Connection.Open();

            List<TypeEntite> lstTypesEntite = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(conn.MySqlCommande,
                TypesEntite.banniere);
            // A blank entry with Id -1 at index 0 lets the user choose no banner; qitmViderEcran
            // selects it again.
            lstTypesEntite.Insert(0, new TypeEntite(-1, string.Empty, string.Empty, TypesEntite.banniere, 0, string.Empty, string.Empty, false));

            // ValueMember and DisplayMember are set before DataSource so the binding uses them
            // from the start.
            cmbBanniere.ValueMember = "Id";
            cmbBanniere.DisplayMember = "DescriptionFr";
            cmbBanniere.DataSource = lstTypesEntite;

            cmbBanniere.TextChanged += TextChangedEvent;

            if (commandeEnLigne!=null)
            {
                // Shifts the grid 200 pixels right to make room for the side panel at X 4, width
                // 198; the other filter boxes follow txtNumero through SizeChanged.
                dgvClient.Size = new Size(dgvClient.Size.Width - 200, dgvClient.Size.Height);
                dgvClient.Location = new Point(dgvClient.Location.X + 200, dgvClient.Location.Y);
                txtNumero.Location = new Point(dgvClient.Location.X, txtNumero.Location.Y);

                txtCoordonneesClientEnLigne.Text = commandeEnLigne.Client + Environment.NewLine + commandeEnLigne.Adresse
                    + Environment.NewLine + commandeEnLigne.Telephone + Environment.NewLine + commandeEnLigne.Courriel;
                pnlCoordonneesClientEnLigne.Visible = true;
                // Focus comes before setting Text because TextChangedEvent ignores unfocused
                // controls; this makes the prefilled name start the debounced search, which runs
                // later through GetDatabase, not this connection.
                txtNom.Focus();
                txtNom.Text = commandeEnLigne.Client;
            }
            else RemplirTbl(true, conn.MySqlCommande);
            conn.MySqlCommande.Connection.Close();
            conn.Dispose();

            frmRechercheClient_SizeChanged(null, null);
        }
        /// <summary>
        /// Indexes outside lstClients get no value, so the cell stays empty instead of throwing.
        /// </summary>
        private void dgvClient_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstClients.Count)
            {
                Client client = lstClients[e.RowIndex];

                switch (dgvClient.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = client.Numero;
                        break;
                    case "ColTri":
                        e.Value = client.CleTri;
                        break;
                    case "ColNom":
                        e.Value = client.Nom;
                        break;
                    case "ColAdresse":
                        e.Value = client.Adresse;
                        break;
                    case "ColTelephone":
                        e.Value = client.StrTelephone;
                        break;
                    case "ColCourriel":
                        e.Value = client.Courriel;
                        break;
                    case "ColBanniere":
                        e.Value = client.Banniere;
                        break;
                    case "ColSelectionner":
                        e.Value = client.Selectionner;
                        break;
                }
            }
        }
        /// <summary>
        /// Places each filter box above its column: width is the column width minus 2, and X is the
        /// previous box's right edge plus 2. With ColNumero 100 wide, txtNumero is 98 wide and
        /// txtTri starts 100 pixels after txtNumero's X. The checkbox column has no filter box.
        /// </summary>
        private void frmRechercheClient_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = dgvClient.Columns["ColNumero"].Width - 2;
            txtTri.Width = dgvClient.Columns["ColTri"].Width - 2;
            txtTri.Location = new Point(txtNumero.Location.X + txtNumero.Width + 2, 66);

            txtNom.Width = dgvClient.Columns["ColNom"].Width - 2;
            txtNom.Location = new Point(txtTri.Location.X + txtTri.Width + 2, 66);

            txtAdresse.Width = dgvClient.Columns["ColAdresse"].Width - 2;
            txtAdresse.Location = new Point(txtNom.Location.X + txtNom.Width + 2, 66);

            txtTelephone.Width = dgvClient.Columns["ColTelephone"].Width - 2;
            txtTelephone.Location = new Point(txtAdresse.Location.X + txtAdresse.Width + 2, 66);

            txtCourriel.Width = dgvClient.Columns["ColCourriel"].Width - 2;
            txtCourriel.Location = new Point(txtTelephone.Location.X + txtTelephone.Width + 2, 66);

            cmbBanniere.Width = dgvClient.Columns["ColBanniere"].Width - 2;
            cmbBanniere.Location = new Point(txtCourriel.Location.X + txtCourriel.Width + 2, 66);

            //Keywords
            txtMotsCles.Location = new Point(txtAdresse.Location.X, txtMotsCles.Location.Y);
            // The keyword box takes the address box's X and size on its own row.
            txtMotsCles.Size = new Size(txtAdresse.Size.Width, txtAdresse.Size.Height); 
        }
        /// <summary>
        /// Requeries immediately, without the debounce.
        /// </summary>
        private void chkAfficherInactif_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }
        private void dgvClient_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The checkbox column keeps the NotSortable default of DataGridViewCheckBoxColumn, so
            // only the text columns sort.
            if (e.Button == MouseButtons.Left && dgvClient.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool asc = false;
                // Any state other than Ascending becomes Ascending, and Ascending becomes
                // Descending, so the first click on a column sorts ascending.
                if (dgvClient.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvClient.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvClient.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column so only the sorted one shows an arrow.
                foreach (DataGridViewColumn column in dgvClient.Columns)
                {
                    if (column.Index == e.ColumnIndex) { }
                    else column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvClient.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (asc) lstClients = lstClients.OrderBy(r => r.Numero).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColTri":
                        if (asc) lstClients = lstClients.OrderBy(r => r.CleTri).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.CleTri).ToList();
                        break;
                    case "ColNom":
                        if (asc) lstClients = lstClients.OrderBy(r => r.Nom).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.Nom).ToList();
                        break;
                    case "ColAdresse":
                        if (asc) lstClients = lstClients.OrderBy(r => r.Adresse).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.Adresse).ToList();
                        break;
                    case "ColTelephone":
                        if (asc) lstClients = lstClients.OrderBy(r => r.StrTelephone).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.StrTelephone).ToList();
                        break;
                    case "ColCourriel":
                        if (asc) lstClients = lstClients.OrderBy(r => r.Courriel).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.Courriel).ToList();
                        break;
                    case "ColBanniere":
                        if (asc) lstClients = lstClients.OrderBy(r => r.Banniere).ToList();
                        else lstClients = lstClients.OrderByDescending(r => r.Banniere).ToList();
                        break;
                }
                // Rows are rebuilt from the reordered list without a query; checked flags stay on
                // the Client objects and move with them.
                RemplirTbl(false);
            }
        }
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // txtMotsCles is not cleared here, and since TextChangedEvent only reacts to the
            // focused control, these resets start no search unless one of these boxes has focus.
            txtNom.ResetText();
            txtNumero.ResetText();
            txtAdresse.ResetText();
            txtCourriel.ResetText();
            txtTelephone.ResetText();
            txtTri.ResetText();
            cmbBanniere.SelectedIndex = 0;
        }
        /// <summary>
        /// Checked clients take priority over the highlighted row; with no checks and no single
        /// selected row, nothing happens and the form stays open.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (lstClients.Count(c => c.Selectionner) > 0)
            {
                ClientsSelectionner = new List<Client>();
                ClientsSelectionner.AddRange(lstClients.FindAll(c => c.Selectionner));
                Close();
            }
            else if (dgvClient.SelectedRows.Count == 1)
            {
                ClientsSelectionner = new List<Client>();
                // The row index is valid as a list index because rows are always rebuilt in
                // lstClients order.
                ClientSelectionne = lstClients[dgvClient.SelectedRows[0].Index];
                ClientsSelectionner.Add(lstClients[dgvClient.SelectedRows[0].Index]);
                Close();
            }
        }
        private void dgvClient_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header does not select.
            if (e.RowIndex > -1) qitmSelectionner_MenuItemActivated(null,null);
        }
        private void dgvClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) qitmSelectionner_MenuItemActivated(null, null);
        }
        /// <summary>
        /// Opens the client form modally with the order; if it reports a client number, that client
        /// is reloaded by number and the form closes, without setting ClientsSelectionner.
        /// </summary>
        private void qitmCreerClient_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmClient frmClient = new frmClient(commandeEnLigne, frmClient.ActionApresEnregistrement.fermer);
            frmClient.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
            {
                ClientSelectionne = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(frmClient.NumeroClientSelectionne);
                Close();
            }            
        }
        /// <summary>
        /// In virtual mode the grid sends edits back through this event; only the checkbox column
        /// is editable, and its value is stored on the Client so it survives sorting and redraws.
        /// </summary>
        private void dgvClient_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex<lstClients.Count)
            {
                if(dgvClient.Columns[e.ColumnIndex].Name== "ColSelectionner") lstClients[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
            }
        }
        private void dgvClient_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ends the edit at once so the click reaches CellValuePushed immediately instead of
            // only when the cell is left.
            if (dgvClient.Columns[e.ColumnIndex].Name == "ColSelectionner") dgvClient.EndEdit();
        }
        private void dgvClient_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Replaces the empty header of the checkbox column with image 0 of imgColumnHeader.
            if (e.RowIndex == -1 && dgvClient.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);

                Point loc = e.CellBounds.Location;
                // Centers the image horizontally: a 30-pixel column with a 16-pixel image gives an
                // offset of (30 - 16) / 2 = 7.
                int coor = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                loc.X += coor;
                loc.Y += (dgvClient.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 6;

                imgColumnHeader.Draw(e.Graphics, loc, 0);
                // Handled stops the default header painting from drawing over the image.
                e.Handled = true;
            }
        }
        private void dgvClient_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks==2)
            {
                // Double-clicking the checkbox header toggles every row: the new state is the
                // opposite of the first row whose cell is a checkbox cell, so if the first client
                // is checked, all become unchecked.
                if (dgvClient.Columns[e.ColumnIndex].Name == "ColSelectionner" && lstClients != null && lstClients.Count > 0)
                {
                    bool selectionner = false;
                    foreach(Client client in lstClients) 
                    { 
                        if (dgvClient.Rows[lstClients.IndexOf(client)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            selectionner = !client.Selectionner;
                            break;
                        }
                    }

                    foreach (Client client in lstClients)
                    {
                        if (dgvClient.Rows[lstClients.IndexOf(client)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            client.Selectionner = selectionner;
                    }

                    // Refresh makes the grid ask CellValueNeeded again, so the new flags appear.
                    dgvClient.Refresh();
                }
            }
        }
    }
}
