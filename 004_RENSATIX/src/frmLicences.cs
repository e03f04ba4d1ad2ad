/*
 * Shows the licences of one client in a virtual-mode grid, with filter boxes laid over its
 * columns. Construction translates the captions, fills the licence-type combo and wires the filter
 * events; the first load happens on Shown. RemplirTbl fetches the list through UserSql, updates
 * the count labels, filters the list and sets the grid's row count, and CellValueNeeded then reads
 * each cell from lstLicences by row index. Typing in a filter restarts a 500 ms timer whose
 * callback returns to the UI thread to reload. Header clicks reorder lstLicences and redraw it
 * without fetching again.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Tools;
using RENSATIX.Entites;
using static RENSATIX.Entites.UserSql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Timer = System.Threading.Timer;

namespace RENSATIX
{
    public partial class frmLicences : QRibbonForm
    {
        /// <summary>
        /// Client whose licences are fetched and counted; a value of 0 or less hides both count
        /// labels.
        /// </summary>
        private int idclientrensatixencours;
        /// <summary>
        /// Milliseconds, used as both due time and period; TimerElapsed disposes the timer first,
        /// so each burst of typing triggers one reload.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// System.Threading.Timer through the alias above, so its callback runs on a pool thread
        /// rather than the UI thread.
        /// </summary>
        private Timer timer = null;
        /// <summary>
        /// Backs the virtual grid: row i shows lstLicences[i]. Filtering and sorting replace the
        /// list, and it stays null until the first RemplirTbl.
        /// </summary>
        private  List<Licence> lstLicences;

        /// <summary>
        /// The id is assigned after Chargement, which works because nothing is fetched until the
        /// form is shown.
        /// </summary>
        public frmLicences()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            idclientrensatixencours = Util.IdClientRensatix;
        }

        public frmLicences(int idclientrensatix)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            idclientrensatixencours = idclientrensatix;
        }

        /// <summary>
        /// Only English overrides anything; the French captions come from the designer.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Active licenses";
                qitmFermer.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmRafraichir.Title = "Refresh";
                ColCompagnie.HeaderText = "Company";
                ColCourriel.HeaderText = "Email";
                ColTypeLicence.HeaderText = "License type";
                
            }
        }

        public void Chargement()
        {

            var ec = new EvenementControle(this);
            ec.ActiverEntree(txtCompagnie, txtCourriel, cmbLicences);

            // The leading row with ID -1 and a blank description stands for all types: RemplirTbl
            // filters by type only when SelectedIndex is above 0.
            DataTable dtLicence = new DataTable();
            dtLicence.Columns.Add("ID");
            dtLicence.Columns.Add("Description");
            dtLicence.Rows.Add(-1, "");
            foreach (Usager.License l in Enum.GetValues(typeof(Usager.License)).Cast<Usager.License>())
            {
                dtLicence.Rows.Add((int)l, Usager.TypeLicenceToString(l));
            }
            cmbLicences.DisplayMember = "Description";
            cmbLicences.ValueMember = "ID";
            cmbLicences.DataSource = dtLicence;

            // Wired after DataSource is set, so the selection change caused by binding does not
            // start the timer.
            txtCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            cmbLicences.SelectedIndexChanged += new EventHandler(TextChangedEvent);

        }

        /// <summary>
        /// Handlers are detached while the filters are reset so the reset cannot schedule a second
        /// reload; the reload is then done directly.
        /// </summary>
        public void ViderEcran()
        {
            txtCourriel.TextChanged -= new EventHandler(TextChangedEvent);
            txtCompagnie.TextChanged -= new EventHandler(TextChangedEvent);
            cmbLicences.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            cmbLicences.SelectedIndex = 0;
            txtCompagnie.ResetText();
            txtCourriel.ResetText();
            txtCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            cmbLicences.SelectedIndexChanged += new EventHandler(TextChangedEvent);

            RemplirTbl();

        }

        /// <summary>
        /// With loadFromServer false the current lstLicences, as reordered by a header click, is
        /// only redrawn; no fetch or filtering happens.
        /// </summary>
        public void RemplirTbl(bool loadFromServer = true)
        {

            Cursor = Cursors.AppStarting;

            dgvLicences.Rows.Clear();

            if (loadFromServer)
            {
                // Starts empty so that a null or failed response gives an empty grid instead of
                // the previous results.
                lstLicences = new List<Licence>();

                //Aller chercher les licences
                HttpResponseMessage response = UserSql.GetAllConnexionParIdClient(idclientrensatixencours);

                // valider si le service a fonctionné
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                        lstLicences = response.Content.ReadAsAsync<List<Licence>>().Result;
                }

                // Counts are taken before the filters below, so the labels always reflect every
                // licence returned for the client.
                SetLicenceText();


                // Each space-separated word must occur in the email, escaped as literal text and
                // case-insensitive; "JEAN GMAIL" keeps only emails containing both. A double space
                // yields an empty word, whose empty pattern matches everything.
                if (!string.IsNullOrWhiteSpace(txtCourriel.Text))
                {
                    string[] arrNomUsager = txtCourriel.Text.Split(' ');
                    foreach (string stLieuStocke in arrNomUsager)
                    {
                        var pattern = Regex.Escape(stLieuStocke);
                        lstLicences = lstLicences.Where(h => Regex.IsMatch(h.Courriel, pattern, RegexOptions.IgnoreCase)).ToList();
                    }

                }
                // Same word-by-word AND filter, applied to the company name.
                if (!string.IsNullOrWhiteSpace(txtCompagnie.Text))
                {
                    string[] arrDescription = txtCompagnie.Text.Split(' ');
                    foreach (string stLieuStocke in arrDescription)
                    {
                        var pattern = Regex.Escape(stLieuStocke);
                        lstLicences = lstLicences.Where(h => Regex.IsMatch(h.NomCompagnie, pattern, RegexOptions.IgnoreCase)).ToList();
                    }
                }
                if (cmbLicences.SelectedIndex > 0)
                {
                    // The ID column was added without a type, so SelectedValue holds text such as
                    // "1", which Convert.ToInt16 parses.
                    lstLicences = lstLicences.Where(h => (int)h.TypeLicence == Convert.ToInt16(cmbLicences.SelectedValue)).ToList();
                }


            }

            // In virtual mode only the row count is set; the cell contents come from
            // dgvLicences_CellValueNeeded.
            if (lstLicences.Count > 0)
            {
                dgvLicences.Rows.Add(lstLicences.Count);
                dgvLicences.ClearSelection();
            }
            // Realigns the filter controls with the columns after the rows change.
            dgvLicences_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows active over allowed; complete licences are allowed NbreLicenceComplete plus
        /// NbreLicenceProprietaire, so 3 active with 5 and 1 reads "3 / 6".
        /// </summary>
        private void SetLicenceText()
        {
            if (idclientrensatixencours > 0)
            {
                Client client = UserSql.GetInformationClient(idclientrensatixencours);

                if (client != null)
                {
                    int nbLicenceCompleteActive = lstLicences.Count(c => c.TypeLicence == Usager.License.complete);
                    int nbLicenceLiteactive = lstLicences.Count(c => c.TypeLicence == Usager.License.lite);
                    lblLicenceLite.Visible = true;

                    if (Langue.IsAnglais())
                        lblLicenceComplete.Text = $"Number of complete active licenses: {nbLicenceCompleteActive} / {client.NbreLicenceComplete + client.NbreLicenceProprietaire} ";
                    else
                        lblLicenceComplete.Text = $"Nombre de licence complète actives: {nbLicenceCompleteActive} / {client.NbreLicenceComplete + client.NbreLicenceProprietaire} ";
                    if (Langue.IsAnglais())
                        lblLicenceLite.Text = $"Number of Lite active licenses: {nbLicenceLiteactive} / {client.NbreLicenceLite} ";
                    else
                        lblLicenceLite.Text = $"Nombre de licence Lite actives: {nbLicenceLiteactive} / {client.NbreLicenceLite} ";
                }
                else
                {
                    lblLicenceComplete.Visible = false;
                    lblLicenceLite.Visible = false;

                }
            }
            else
            {
                lblLicenceComplete.Visible = false;
                lblLicenceLite.Visible = false;
            }
        }

        /// <summary>
        /// Runs on a pool thread when the delay ends.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Invoke moves the reload to the UI thread, which owns the controls.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            try
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated)
            {
                // The form was closed before the delay elapsed; there is nothing left to refresh.
            }

        }

        /// <summary>
        /// The focus check ignores changes the user did not make, such as binding or resets. Each
        /// edit disposes the pending timer and starts a new one, so the reload happens 500 ms after
        /// the last change.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            if (!(sender as Control).ContainsFocus)
                    return;

            DisposeTimer();
            timer = new Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void frmLicences_Shown(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void dgvLicences_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {

            // The bounds check skips requests for rows outside the current list.
            if ((e.RowIndex > -1) && (e.RowIndex < lstLicences.Count))
            {
                Licence l = lstLicences[e.RowIndex];


                switch (dgvLicences.Columns[e.ColumnIndex].Name)
                {
                    case "ColCourriel":
                        e.Value = l.Courriel.ToUpper();
                        break;
                    case "ColCompagnie":
                        e.Value = l.NomCompagnie.ToUpper();
                        break;
                    case "ColTypeLicence":
                        e.Value = Usager.TypeLicenceToString(l.TypeLicence).ToUpper();
                        break;

                }
            }
        }

        /// <summary>
        /// Each filter control takes its column's width minus 2 and sits 2 px after the previous
        /// one at y 119, so they line up over the columns; with ColTypeLicence at 120, cmbLicences
        /// becomes 118 wide.
        /// </summary>
        private void dgvLicences_SizeChanged(object sender, EventArgs e)
        {
            txtCourriel.Width = ColCourriel.Width - 2;
            cmbLicences.Width = ColTypeLicence.Width - 2;
            cmbLicences.Location = new Point(txtCourriel.Location.X + txtCourriel.Width + 2, y: 119);
            txtCompagnie.Width = ColCompagnie.Width - 2;
            txtCompagnie.Location = new Point(cmbLicences.Location.X + cmbLicences.Width + 2, y: 119);

        }

        private void dgvLicences_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                // A first click on a column sorts ascending, a second click on the same column
                // sorts descending, and the other headers lose their glyph.
                bool ascending = false;
                if (dgvLicences.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvLicences.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;

                }
                else
                {
                    dgvLicences.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }


                foreach (DataGridViewColumn dgvcol in dgvLicences.Columns)
                {
                    if (dgvcol.Index == e.ColumnIndex)
                    {
                        continue;
                    }
                    else
                        dgvcol.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvLicences.Columns[e.ColumnIndex].Name)
                {
                    case "ColCourriel":
                        if (ascending == true)
                            lstLicences = lstLicences.OrderBy(r => r.Courriel).ToList();
                        else
                            lstLicences = lstLicences.OrderByDescending(r => r.Courriel).ToList();
                        break;
                    case "ColCompagnie":
                        if (ascending == true)
                            lstLicences = lstLicences.OrderBy(r => r.NomCompagnie).ToList();
                        else
                            lstLicences = lstLicences.OrderByDescending(r => r.NomCompagnie).ToList();
                        break;
                    case "ColTypeLicence":
                        // Sorted by the displayed type text rather than the enum value, so the
                        // order matches what the column shows.
                        if (ascending == true)
                            lstLicences = lstLicences.OrderBy(r => Usager.TypeLicenceToString(r.TypeLicence)).ToList();
                        else
                            lstLicences = lstLicences.OrderByDescending(r => Usager.TypeLicenceToString(r.TypeLicence)).ToList();
                        break;
                }

                // Redraws from the reordered list without fetching again.
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Fetches again and reapplies the current filters.
        /// </summary>
        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Clears every filter and reloads the full list.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ViderEcran();
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }
    }
}
