/*
 * Searches supplier invoices through a row of filter boxes above a virtual-mode grid and hands the
 * chosen invoice back to the caller. The constructor builds and translates the form, fills the
 * type list and only then attaches the change handlers; Shown runs the first database load. Each
 * edit in a focused filter restarts a 500 ms timer whose callback marshals RemplirTbl(true) onto
 * the UI thread. The grid holds only a row count: CellValueNeeded reads each cell from lstFactures
 * by row index. Sorting reorders that list and redraws it without a new query, and selecting a row
 * sets FactureSelectionnee and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheFactureFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Current search result, in display order: grid row i shows element i. It stays null until
        /// the first load from Shown.
        /// </summary>
        private List<Fournisseur.FactureFournisseur> lstFactures = null;
        /// <summary>
        /// Set only when the user picks a row, just before the form closes, so a caller reads it
        /// after the form closes and gets null if the form was closed without a choice.
        /// </summary>
        public Fournisseur.FactureFournisseur FactureSelectionnee = null;

        /// <summary>
        /// InitializeComponent must run first because both later calls touch designer controls.
        /// </summary>
        public frmRechercheFactureFournisseur()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only an English branch exists; otherwise, and for headers not listed here, the
        /// designer's French texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Supplier invoices search";
                this.qitmQuitter.Title = "Close";
                this.qitmViderEcran.Title = "Empty screen";
                this.qitmSelectionner.Title = "Select";

                this.label1.Text = "YYYYMMDD";

                this.ColFournisseur.HeaderText = "Supplier";
                this.ColFacture.HeaderText = "Invoice";
                this.ColReference.HeaderText = "Reference";
                this.ColCommentaire.HeaderText = "Comment";
            }
        }

        /// <summary>
        /// The combo's DataSource is set before the handlers are attached, so the
        /// SelectedIndexChanged raised by binding does not start a search.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] { this.txtDate, this.txtFacture, this.txtFournisseur, this.txtReference, this.cmbType, this.txtCommentaire, this.txtTotal });

            // The columns are added without a type, so IDs are stored as strings; RemplirTbl turns
            // them back with Convert.ToInt32, so "-1" becomes -1.
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // The blank first row is what the DropDownList shows by default, so a search with no
            // type chosen sends -1.
            dt.Rows.Add(-1, string.Empty);

            foreach (var enumPeriode in Enum.GetValues(typeof(Fournisseur.FactureFournisseur.Type)).Cast<Fournisseur.FactureFournisseur.Type>())
            {
                // The row ID is the enum's integer value, and the display flag is true only for
                // the inscription value itself. The grid instead uses each invoice's own
                // ModeInscription.
                dt.Rows.Add((int)enumPeriode, Fournisseur.FactureFournisseur.TypeFactureToString(enumPeriode, enumPeriode == Fournisseur.FactureFournisseur.Type.inscription, false));
            }

            this.cmbType.ValueMember = "ID";
            this.cmbType.DisplayMember = "Description";
            this.cmbType.DataSource = dt;

            // Every filter shares one handler, so any edit restarts the same delay.
            this.txtFournisseur.TextChanged += new System.EventHandler(TextChangedEvent);
            this.txtFacture.TextChanged += new System.EventHandler(TextChangedEvent);
            this.txtDate.TextChanged += new System.EventHandler(TextChangedEvent);
            this.txtReference.TextChanged += new System.EventHandler(TextChangedEvent);
            this.txtCommentaire.TextChanged += new System.EventHandler(TextChangedEvent);
            this.cmbType.SelectedIndexChanged += new System.EventHandler(TextChangedEvent);
            this.txtTotal.TextChanged += new System.EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// With loadFromDB false it only redraws the existing list, which the sort handler relies
        /// on after reordering it. Rows.Add(count) only creates empty virtual rows; their values
        /// come from CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            this.dgvFactures.Rows.Clear();

            if (loadFromDB)
                this.lstFactures = Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturesPourRecherche(this.txtFournisseur.Text.Trim(), this.txtFacture.Text.Trim(), this.txtDate.Text.Trim(), this.txtReference.Text.Trim(), this.txtCommentaire.Text.Trim(), Convert.ToInt32(this.cmbType.SelectedValue), Methodes.champDecimal(this.txtTotal.Text.Trim()));

            // Rows.Add(int) rejects a count below one, so an empty result leaves the grid empty
            // rather than calling it with zero.
            if (this.lstFactures.Count > 0)
                this.dgvFactures.Rows.Add(this.lstFactures.Count);

            // No row stays selected after a refill, so Sélectionner does nothing until the user
            // picks a row.
            this.dgvFactures.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed first, so the field is null again
        /// before the reload starts.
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
        /// Invoke needs a window handle, so without one the reload is skipped. Invoke blocks this
        /// thread until RemplirTbl finishes on the UI thread.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsHandleCreated)
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
        }

        /// <summary>
        /// Holds at most one pending search.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Debounce delay in milliseconds. For example, typing "ABC" with 200 ms between keys
        /// replaces the timer twice and runs a single search 500 ms after the "C".
        /// </summary>
        private readonly static int VALIDATION_DELAY = 500;

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control c = sender as Control;

            // Text changes on a control that does not have focus, such as values set from code,
            // start no search.
            if (!c.ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the blocking first query. The size handler is then called
        /// directly so the filter boxes line up with the column widths that layout has computed.
        /// </summary>
        private void frmRechercheFactureFournisseur_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            frmRechercheFactureFournisseur_SizeChanged(null, null);
        }

        private void dgvFactures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Requests for rows outside the list are ignored. The date and currency strings follow
            // the current culture.
            if (e.RowIndex > -1 && e.RowIndex < this.lstFactures.Count)
            {
                var fact = this.lstFactures[e.RowIndex];
                switch (this.dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFournisseur":
                        e.Value = fact.Fournisseur;
                        break;
                    case "ColFacture":
                        e.Value = fact.Numero;
                        break;
                    case "ColDate":
                        e.Value = fact.Date.ToShortDateString();
                        break;
                    case "ColReference":
                        e.Value = fact.Reference;
                        break;
                    case "ColCommentaire":
                        e.Value = fact.Commentaire;
                        break;
                    case "ColTotal":
                        e.Value = fact.Total.ToString("C");
                        break;
                    case "ColType":
                        e.Value = Fournisseur.FactureFournisseur.TypeFactureToString(fact.TypeFacture, fact.ModeInscription, false);
                        break;
                }
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off, so this is one row or none. The row index maps straight into
            // lstFactures because the rows mirror the list's order.
            if (this.dgvFactures.SelectedRows.Count == 1)
            {
                this.FactureSelectionnee = this.lstFactures[this.dgvFactures.SelectedRows[0].Index];
                this.Close();
            }
        }

        private void dgvFactures_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on a header gives RowIndex -1, so it does not select anything.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvFactures_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Places each filter box 2 px narrower than its column and 2 px after the previous box,
        /// all at y 69. For example, with txtFournisseur at X 12 and width 173, txtFacture goes to
        /// 12+173+2=187 with width 120-2=118, matching the designer. txtFournisseur keeps its
        /// designer X.
        /// </summary>
        private void frmRechercheFactureFournisseur_SizeChanged(object sender, EventArgs e)
        {
            this.txtFournisseur.Width = this.dgvFactures.Columns["ColFournisseur"].Width - 2;
            this.txtFacture.Width = this.dgvFactures.Columns["ColFacture"].Width - 2;
            this.txtFacture.Location = new System.Drawing.Point(this.txtFournisseur.Location.X + this.txtFournisseur.Width + 2, 69);
            this.txtDate.Width = this.dgvFactures.Columns["ColDate"].Width - 2;
            this.txtDate.Location = new System.Drawing.Point(this.txtFacture.Location.X + this.txtFacture.Width + 2, 69);
            this.txtReference.Width = this.dgvFactures.Columns["ColReference"].Width - 2;
            this.txtReference.Location = new System.Drawing.Point(this.txtDate.Location.X + this.txtDate.Width + 2, 69);
            this.txtCommentaire.Width = this.dgvFactures.Columns["ColCommentaire"].Width - 2;
            this.txtCommentaire.Location = new System.Drawing.Point(this.txtReference.Location.X + this.txtReference.Width + 2, 69);
            this.txtTotal.Width = this.dgvFactures.Columns["ColTotal"].Width - 2;
            this.txtTotal.Location = new System.Drawing.Point(this.txtCommentaire.Location.X + this.txtCommentaire.Width + 2, 69);
            this.cmbType.Width = this.dgvFactures.Columns["ColType"].Width - 2;
            this.cmbType.Location = new System.Drawing.Point(this.txtTotal.Location.X + this.txtTotal.Width + 2, 69);

            // The date-format hint follows the date box, 7 px in from its left edge.
            this.label1.Location = new System.Drawing.Point(this.txtDate.Location.X + 7, this.label1.Location.Y);
        }

        private void dgvFactures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;

                // A column not already ascending becomes ascending and one that is ascending
                // becomes descending, so repeated clicks alternate; every other column loses its
                // glyph.
                if (this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    this.dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Each branch builds a new ordered list and replaces lstFactures;
                // RemplirTbl(false) then redraws it without querying.
                foreach (DataGridViewColumn col in this.dgvFactures.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (this.dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFournisseur":
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Fournisseur).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Fournisseur).ToList();
                        break;
                    case "ColFacture":
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Numero).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        // Sorts by the DateTime value, not by the displayed short-date text.
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Date).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColReference":
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Reference).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Reference).ToList();
                        break;
                    case "ColCommentaire":
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Commentaire).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                    case "ColTotal":
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => r.Total).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => r.Total).ToList();
                        break;
                    case "ColType":
                        // Type sorts by its displayed text, so the order follows the labels rather
                        // than the enum values.
                        if (asc)
                            this.lstFactures = this.lstFactures.OrderBy(r => Fournisseur.FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription, false)).ToList();
                        else
                            this.lstFactures = this.lstFactures.OrderByDescending(r => Fournisseur.FactureFournisseur.TypeFactureToString(r.TypeFacture, r.ModeInscription, false)).ToList();
                        break;
                }

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Each ResetText raises TextChanged, which schedules a search only for a box that
        /// currently has focus.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.txtFournisseur.ResetText();
            this.txtFacture.ResetText();
            this.txtDate.ResetText();
            this.txtReference.ResetText();
        }
    }
}
