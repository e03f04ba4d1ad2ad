/*
 * Searches G.L. accounts and returns the one the user picks in CompteSelectionne. The filter
 * boxes, category list and inactive checkbox feed a database query whose result is held in
 * lstComptes. The grid runs in virtual mode, so it only holds a row count and reads each cell from
 * lstComptes on demand. Typing is debounced with a thread-pool timer that calls back onto the UI
 * thread to reload. The constructor used picks the query: the general search, accounts for entries
 * with a default and foreign currency, or bank accounts only.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Data;
using System.Linq;
using System.Threading;
using System.Drawing;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheCompteGL : QRibbonForm
    {
        /// <summary>
        /// Debounce delay in milliseconds. Each keystroke restarts it, so one query runs 500 ms
        /// after the last key.
        /// </summary>
        private const int VALIDATION_DELAY = 500;
        /// <summary>
        /// Backing list for the virtual grid: row i shows lstComptes[i]. Sorting reorders it in
        /// place of the grid.
        /// </summary>
        private List<CompteGL> lstComptes;
        /// <summary>
        /// Left null when the form closes without a selection; callers read it after closing.
        /// </summary>
        public CompteGL CompteSelectionne;
        /// <summary>
        /// Set only by the constructor taking a currency id; it switches RemplirTbl to
        /// GetLstCompteGLPourEcriture.
        /// </summary>
        private bool seulementDeviseDefaut;
        private bool seulementCompteBancaire;
        private int idDeviseEtrangere;
        /// <summary>
        /// At most one pending timer; it is replaced on each edit and disposed when it fires or the
        /// form closes.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// A given category is preselected and the inactive checkbox is hidden;
        /// bloquerChangementCategorie also locks the list and hides the clear-screen button, which
        /// would reset it.
        /// </summary>
        public frmRechercheCompteGL(CompteGL.Categorie? seulementCetteCategorie = null, bool bloquerChangementCategorie = true)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement(seulementCetteCategorie, bloquerChangementCategorie);
        }

        public frmRechercheCompteGL(int idDeviseEtrangere)
        {
            InitializeComponent();
            seulementDeviseDefaut = true;
            this.idDeviseEtrangere = idDeviseEtrangere;
            ChargerTraduction();
            Chargement(null, false);
        }

        /// <summary>
        /// In bank-account mode the filter controls are hidden because GetLstCompteBancaire takes
        /// none of their values.
        /// </summary>
        public frmRechercheCompteGL(bool seulementCompteBancaire)
        {
            InitializeComponent();
            this.seulementCompteBancaire = seulementCompteBancaire;
            if (this.seulementCompteBancaire)
            {
                chkAfficherInactif.Visible = false;
                this.txtDescription.Visible = false;
                this.txtNumero.Visible = false;
                this.cmbCategorie.Visible = false;
            }
            ChargerTraduction();
            Chargement(null, false);
        }

        /// <summary>
        /// Only English overrides the designer text; the Description header is left unchanged.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "G.L. accounts search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                chkAfficherInactif.Text = "Show inactive accounts";
                colNumero.HeaderText = "Number";
                ColCategorie.HeaderText = "Category";
            }
        }

        /// <summary>
        /// Handlers are attached at the end, so setting DataSource and SelectedValue here does not
        /// start a reload.
        /// </summary>
        private void Chargement(CompteGL.Categorie? seulementCetteCategorie, bool bloquerChangementCategorie)
        {
            EvenementControle evenements = new EvenementControle(this);
            evenements.ActiverEntree(new Control[] { txtNumero, txtDescription, cmbCategorie });

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            // Blank first row with ID -1 stands for no category filter; it sits at index 0, which
            // the clear-screen button selects.
            dt.Rows.Add(-1, string.Empty);
            foreach (CompteGL.Categorie tel in Enum.GetValues(typeof(CompteGL.Categorie)).Cast<CompteGL.Categorie>())
            {
                dt.Rows.Add((int)tel, CompteGL.CategorieToString(tel, false));
            }
            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            cmbCategorie.DataSource = dt;
            if (seulementCetteCategorie != null)
            {
                cmbCategorie.SelectedValue = (int)seulementCetteCategorie;
                chkAfficherInactif.Visible = false;
                if (bloquerChangementCategorie)
                {
                    cmbCategorie.Enabled = false;
                    qitmViderEcran.Visible = false;
                }
            }

            this.txtNumero.TextChanged += TextChangedEvent;
            this.txtDescription.TextChanged += TextChangedEvent;
            this.cmbCategorie.SelectedIndexChanged += TextChangedEvent;
            // Stops a pending tick after close; CheckSyntaxAndReport also returns early if a
            // callback already started on a disposed form.
            this.FormClosed += (s, args) => DisposeTimer();
        }

        /// <summary>
        /// With loadFromDB false the current lstComptes is redrawn as is, as after a sort. Rows are
        /// added empty and filled through CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            dgvComptes.Rows.Clear();
            if (loadFromDB)
            {
                if (this.seulementDeviseDefaut)
                {
                    // A settings object is built on each reload to get the default currency id.
                    RENSATIX.Entites.Parametre.Comptabilite param = new RENSATIX.Entites.Parametre.Comptabilite(null, null);
                    this.lstComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGLPourEcriture(this.chkAfficherInactif.Checked, this.txtNumero.Text.Trim(), this.txtDescription.Text.Trim(), Convert.ToInt16(this.cmbCategorie.SelectedValue), param.IdDeviseDefaut, this.idDeviseEtrangere);
                }
                else if (seulementCompteBancaire)
                    this.lstComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteBancaire(true);
                else
                    this.lstComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGLPourRecherche(this.chkAfficherInactif.Checked, this.txtNumero.Text.Trim(), this.txtDescription.Text.Trim(), Convert.ToInt16(this.cmbCategorie.SelectedValue));
            }

            // Rows.Add(int) rejects a count below 1, so an empty result leaves the grid cleared.
            if (lstComptes.Count > 0)
                dgvComptes.Rows.Add(lstComptes.Count);
            dgvComptes.ClearSelection();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Disposing first makes the periodic timer act once.
        /// </summary>
        private void TimerElapsed(Object obj)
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

        private void CheckSyntaxAndReport()
        {
            // Invoke needs a live window handle, so a closed or not yet shown form skips the
            // reload.
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;
            this.Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }

        /// <summary>
        /// Only edits in the focused control restart the timer, so changes made while another
        /// control holds focus do not query. Typing "41" quickly restarts the timer on the second
        /// key, giving one query.
        /// </summary>
        private void TextChangedEvent(System.Object sender, System.EventArgs e)
        {
            Control box = sender as Control;
            if (!box.ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// The first load waits for Shown; Refresh paints the empty form before the query. The
        /// resize call then aligns the filters to the column widths.
        /// </summary>
        private void frmRechercheCompteGL_Shown(object sender, System.EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            this.dgvComptes.ClearSelection();
            frmRechercheCompteGL_SizeChanged(null, null);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The bounds check also covers a grid redraw between Rows.Clear and a shorter list.
        /// </summary>
        private void dgvComptes_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            // If this is the row for new records, no values are needed.
            if (e.RowIndex <= -1 || e.RowIndex >= lstComptes.Count)
                return;

            CompteGL compte = lstComptes[e.RowIndex];
            switch (this.dgvComptes.Columns[e.ColumnIndex].Name)
            {
                case "colNumero": e.Value = compte.Numero; break;
                case "ColDescription": e.Value = compte.Description; break;
                case "ColCategorie": e.Value = CompteGL.CategorieToString(compte.CategorieDuCompte, compte.CompteBancaire); break;
            }
        }

        /// <summary>
        /// First click on a column sorts ascending, the next click on it descending. Other columns
        /// lose their glyph, and the list is reordered then redrawn without querying.
        /// </summary>
        private void dgvComptes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;
                if (this.dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    this.dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    this.dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn col in this.dgvComptes.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                switch (this.dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        if (asc) this.lstComptes = this.lstComptes.OrderBy(r => r.Numero).ToList();
                        else this.lstComptes = this.lstComptes.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDescription":
                        if (asc) this.lstComptes = this.lstComptes.OrderBy(r => r.Description).ToList();
                        else this.lstComptes = this.lstComptes.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColCategorie":
                        // Sorts by the displayed category text, so the order matches what the
                        // column shows.
                        if (asc) this.lstComptes = this.lstComptes.OrderBy(r => CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire)).ToList();
                        else this.lstComptes = this.lstComptes.OrderByDescending(r => CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire)).ToList();
                        break;
                }
                RemplirTbl(false);
            }
        }

        private void chkAfficherInactif_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        /// <summary>
        /// Grid rows follow lstComptes order, so the selected row index maps straight into the
        /// list.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.dgvComptes.SelectedRows.Count != 1)
                return;

            this.CompteSelectionne = lstComptes[this.dgvComptes.SelectedRows[0].Index];
            this.Close();
        }

        private void dgvComptes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks have row index -1 and are ignored.
            if (e.RowIndex <= -1)
                return;
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvComptes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Places each filter box above its column with a 2 px gap at a fixed y of 71. With a 100
        /// px Numéro column, txtNumero is 98 wide and txtDescription starts at 12 + 98 + 2 = 112.
        /// </summary>
        private void frmRechercheCompteGL_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = dgvComptes.Columns["colNumero"].Width - 2;
            txtDescription.Width = dgvComptes.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new Point(
                txtNumero.Location.X + txtNumero.Width + 2,
                71);

            cmbCategorie.Width = dgvComptes.Columns["ColCategorie"].Width - 2;
            cmbCategorie.Location = new Point(
                txtDescription.Location.X + txtDescription.Width + 2,
                71);
        }

        /// <summary>
        /// Resetting raises TextChanged and SelectedIndexChanged, which reload only if the changed
        /// control holds focus.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtNumero.ResetText();
            txtDescription.ResetText();
            cmbCategorie.SelectedIndex = 0;
        }
    }
}
