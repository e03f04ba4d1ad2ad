/*
 * A search form that filters an in-memory list of general ledger accounts by number prefix,
 * description words and category, and shows the result in a virtual-mode grid. Any edit in a
 * filter control starts a threading timer. When it fires, it disposes itself and marshals
 * RemplirTbl(true) onto the UI thread, so the list is rebuilt once typing pauses for 500 ms.
 * grandLivreTbl holds the current filtered and possibly sorted view; the grid holds only a row
 * count and pulls each cell from that list. Choosing a row copies its entry into CompteSelectionne
 * and closes the form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace RENSATIX.Comptabilite.NouvelleCompagnie
{

    public class frmRechercheComptesGL : QRibbonForm
    {
        #region Variables

        /// <summary>
        /// Source list given by the caller; it is never filtered in place, and each search starts
        /// from a new list copied from it.
        /// </summary>
        private List<frmGrandLivre.GrandLivreJson> grandLivreJson;
        /// <summary>
        /// Current view shown by the grid, where grid row i is element i; first assigned by
        /// RemplirTbl(true) when the form is shown.
        /// </summary>
        private List<frmGrandLivre.GrandLivreJson> grandLivreTbl;
        /// <summary>
        /// Assigned only when a row is chosen, so it stays null if the form is closed any other
        /// way.
        /// </summary>
        public frmGrandLivre.GrandLivreJson CompteSelectionne;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmSelectionner;
        private ComboBox cmbCategorie;
        private TextBox txtDescription;
        private TextBox txtNumero;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvComptes;
        private DataGridViewTextBoxColumn colNumero;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColCategorie;
        private IContainer components = null;

        #endregion

        #region FAE

        /// <summary>
        /// The grid is not filled here; that waits for the Shown event.
        /// </summary>
        public frmRechercheComptesGL(List<frmGrandLivre.GrandLivreJson> grandLivreJson)
        {
            InitializeComponent();

            this.grandLivreJson = grandLivreJson;

            Chargement();

        }

        #endregion

        #region Form_Chargement

        private void Chargement()
        {
            EvenementControle ev = new EvenementControle(this);

            ev.ActiverEntree(new Control[] { txtNumero, txtDescription, cmbCategorie });

            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("ID");
            dtbl.Columns.Add("Description");

            // Index 0 is this empty entry with ID -1, which means no category filter: RemplirTbl
            // filters only when SelectedIndex > 0.
            dtbl.Rows.Add(-1, string.Empty);
            foreach (CompteGL.Categorie cat in Enum.GetValues(typeof(CompteGL.Categorie)).Cast<CompteGL.Categorie>())
            {
                // Stores each enum value as its int, to match the int categorie compared in
                // RemplirTbl; the label is built with false here, while the grid passes each
                // account's compte_bancaire.
                dtbl.Rows.Add((int)cat, CompteGL.CategorieToString(cat, false));
            }

            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            cmbCategorie.DataSource = dtbl;

            // All three filters share one handler, so a change in any of them restarts the same
            // delay.
            txtNumero.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            cmbCategorie.SelectedIndexChanged += TextChangedEvent;
        }

        /// <summary>
        /// With true, rebuilds grandLivreTbl from grandLivreJson with every filter ANDed; with
        /// false, redisplays the current list as is, which keeps a sort. Number is a
        /// case-insensitive prefix: "41" keeps "4100" but not "2410". Description "frais banc"
        /// keeps only accounts whose description holds both words in any order.
        /// </summary>
        private void RemplirTbl(Boolean loadFromDB)
        {
            dgvComptes.Rows.Clear();

            if (loadFromDB == true)
            {
                grandLivreTbl = grandLivreJson.GetRange(0, grandLivreJson.Count);

                if (!string.IsNullOrWhiteSpace(txtNumero.Text)) grandLivreTbl = grandLivreTbl.Where(c => c.numero.ToUpper().StartsWith(txtNumero.Text.Trim().ToUpper())).ToList();

                if (!string.IsNullOrWhiteSpace(txtDescription.Text))
                {
                    string[] arrDescription = txtDescription.Text.Trim().Split(' ');
                    foreach (string mot in arrDescription)
                    {
                        grandLivreTbl = grandLivreTbl.Where(d => d.description.ToUpper().Contains(mot.ToUpper())).ToList();
                    }
                }

                if (cmbCategorie.SelectedIndex > 0)
                {
                    // The ID column was added without a type, so SelectedValue arrives as a string
                    // and is parsed here.
                    grandLivreTbl = grandLivreTbl.Where(c => c.categorie == Convert.ToInt32(cmbCategorie.SelectedValue)).ToList();
                }
            }

            // Rows.Add(int) needs a count of at least one, hence the guard; cell values come later
            // through CellValueNeeded.
            if (grandLivreTbl.Count > 0) dgvComptes.Rows.Add(grandLivreTbl.Count);

            // Starts with no row selected, so selecting requires the user to pick one.
            dgvComptes.ClearSelection();
        }

        #endregion

        #region CheckSpellingAsync

        /// <summary>
        /// Milliseconds, used both as the first delay and as the timer period.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Runs on a thread-pool thread; disposing first stops the periodic timer from firing
        /// again, so one pause gives one refresh.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            // On s'assure que le timer est bien arrêté
            DisposeTimer();

            // On lance la thread de vérification
            CheckSyntaxAndReport();

            // Fin, le callback est déclenché à nouveau une fois que l'utilisateur a arrêté de taper
        }

        private void DisposeTimer() { if (timer != null) { timer.Dispose(); timer = null; } }

        private void CheckSyntaxAndReport()
        {
            // On défini un Callback au cas où le résultat provient d'une thread différente que celle du contrôle
            // Ce callback est synchronisé avec la thread UI et donc il peut manipuler sans problèmes des contrôles ou autre.
            // ShowDialog leaves the closed form undisposed but without a handle, so both are checked.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // Invoke waits until RemplirTbl has finished on the UI thread.
            this.Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }

        #endregion

        #region Evenements

        /// <summary>
        /// The focus check ignores changes made by code, such as ResetText in the clear action or
        /// the combo box binding in Chargement; those paths refresh directly.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (!ctrl.ContainsFocus) return;

            // Replacing the timer restarts the delay: typing "4", "1", "0" less than 500 ms apart
            // leaves one timer that fires 500 ms after the "0".
            DisposeTimer();
            // Le timer appelera le callback dans VALIDATION_DELAY millisecondes et on fera la vérification à ce moment
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        #endregion

        #region qToolBar

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region dataGridView
        /// <summary>
        /// Called for each visible cell; columns are matched by Name, so these strings must match
        /// the designer names.
        /// </summary>
        private void dgvComptes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < grandLivreTbl.Count)
            {
                frmGrandLivre.GrandLivreJson compte = grandLivreTbl[e.RowIndex];

                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        e.Value = compte.numero;
                        break;
                    case "ColDescription":
                        e.Value = compte.description;
                        break;
                    case "ColCategorie":
                        e.Value = CompteGL.CategorieToString((CompteGL.Categorie)compte.categorie, compte.compte_bancaire);
                        break;
                }
            }
        }


        /// <summary>
        /// Refresh paints the form before the first fill.
        /// </summary>
        private void frmRechercheComptesGL_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
        }

        #endregion

        #region Tri

        /// <summary>
        /// A first click on a column sorts ascending and a second click on it sorts descending; the
        /// header glyph is the only record of the state. Clicking another column clears the other
        /// glyphs and starts ascending. Category sorts by the same text the grid shows.
        /// </summary>
        private void dgvComptes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool ascendingOrder = false;

                if (dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascendingOrder = true;
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvComptes.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        if (ascendingOrder) grandLivreTbl = grandLivreTbl.OrderBy(r => r.numero).ToList();
                        else grandLivreTbl = grandLivreTbl.OrderByDescending(r => r.numero).ToList();
                        break;
                    case "ColDescription":
                        if (ascendingOrder) grandLivreTbl = grandLivreTbl.OrderBy(r => r.description).ToList();
                        else grandLivreTbl = grandLivreTbl.OrderByDescending(r => r.description).ToList();
                        break;
                    case "ColCategorie":
                        if (ascendingOrder) grandLivreTbl = grandLivreTbl.OrderBy(r => CompteGL.CategorieToString((CompteGL.Categorie)r.categorie, r.compte_bancaire)).ToList();
                        else grandLivreTbl = grandLivreTbl.OrderByDescending(r => CompteGL.CategorieToString((CompteGL.Categorie)r.categorie, r.compte_bancaire)).ToList();
                        break;
                }

                // False redraws the reordered list without filtering it again.
                RemplirTbl(false);
            }
        }

        #endregion

        #region Sélection

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvComptes.SelectedRows.Count == 1)
            {
                // Grid row index equals list index because the virtual grid maps rows one to one.
                CompteSelectionne = grandLivreTbl[dgvComptes.SelectedRows[0].Index];
                this.Close();
                return;
            }
        }

        private void dgvComptes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header does not select anything.
            if (e.RowIndex > -1) qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvComptes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) qitmSelectionner_MenuItemActivated(null, null);
        }

        #endregion

        #region Redimension
        /// <summary>
        /// Keeps each filter box 2 px narrower than the column below it, with the next box starting
        /// 2 px after the previous one. For a numero column 100 wide, txtNumero becomes 98 wide at
        /// x 12, and txtDescription starts at x 112.
        /// </summary>
        private void dgvComptes_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = dgvComptes.Columns["colNumero"].Width - 2;
            txtDescription.Width = dgvComptes.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new Point(txtNumero.Location.X + txtNumero.Width + 2, 71);
            cmbCategorie.Width = dgvComptes.Columns["ColCategorie"].Width - 2;
            cmbCategorie.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 71);
        }
        #endregion

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // These resets happen without focus, so the handler ignores them and the list is
            // refilled directly below.
            txtNumero.ResetText();
            txtDescription.ResetText();
            cmbCategorie.SelectedIndex = 0;
            RemplirTbl(true);
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Stops a pending timer from invoking RemplirTbl on a form being torn down.
            if (disposing) DisposeTimer();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid runs in VirtualMode with CellValueNeeded wired here; the column Names set below
        /// are the strings switched on in code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRechercheComptesGL));
            DataGridViewCellStyle styleLignesAlternees = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmViderEcran = new QToolItem(components);
            qitmSelectionner = new QToolItem(components);
            cmbCategorie = new ComboBox();
            txtDescription = new TextBox();
            txtNumero = new TextBox();
            dgvComptes = new RENSATIX.CustomCtrl.CustomDataGridView();
            colNumero = new DataGridViewTextBoxColumn();
            ColDescription = new DataGridViewTextBoxColumn();
            ColCategorie = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            ((ISupportInitialize)dgvComptes).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(684, 28);
            qRibbonCaption1.TabIndex = 40;
            qRibbonCaption1.Text = "Recherche des comptes g.l.";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(-2, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new Size(264, 30);
            qToolBar1.TabIndex = 41;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmQuitter, qitmViderEcran, qitmSelectionner });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Fermer";
            qitmQuitter.MenuItemActivated += new QMenuEventHandler(qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            qitmViderEcran.Icon = (Icon)resources.GetObject("qitmViderEcran.Icon");
            qitmViderEcran.Title = "Vider écran";
            qitmViderEcran.MenuItemActivated += new QMenuEventHandler(qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            qitmSelectionner.Icon = (Icon)resources.GetObject("qitmSelectionner.Icon");
            qitmSelectionner.Title = "Sélectionner";
            qitmSelectionner.MenuItemActivated += new QMenuEventHandler(qitmSelectionner_MenuItemActivated);
            // 
            // cmbCategorie
            // 
            cmbCategorie.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategorie.FormattingEnabled = true;
            cmbCategorie.Location = new Point(447, 71);
            cmbCategorie.Name = "cmbCategorie";
            cmbCategorie.Size = new Size(225, 23);
            cmbCategorie.TabIndex = 45;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(111, 71);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(335, 21);
            txtDescription.TabIndex = 44;
            // 
            // txtNumero
            // 
            txtNumero.Location = new Point(12, 71);
            txtNumero.Name = "txtNumero";
            txtNumero.Size = new Size(98, 21);
            txtNumero.TabIndex = 42;
            // 
            // dgvComptes
            // 
            dgvComptes.AllowUserToAddRows = false;
            dgvComptes.AllowUserToDeleteRows = false;
            dgvComptes.AllowUserToResizeRows = false;
            styleLignesAlternees.BackColor = SystemColors.GradientInactiveCaption;
            dgvComptes.AlternatingRowsDefaultCellStyle = styleLignesAlternees;
            dgvComptes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvComptes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvComptes.BackgroundColor = SystemColors.ButtonHighlight;
            dgvComptes.BorderStyle = BorderStyle.None;
            dgvComptes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = SystemColors.Window;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            dgvComptes.ColumnHeadersDefaultCellStyle = styleEntetes;
            dgvComptes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvComptes.Columns.AddRange(new DataGridViewColumn[] { colNumero, ColDescription, ColCategorie });
            styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleCellules.BackColor = SystemColors.Window;
            styleCellules.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleCellules.ForeColor = SystemColors.ControlText;
            styleCellules.SelectionBackColor = SystemColors.Control;
            styleCellules.SelectionForeColor = SystemColors.ControlText;
            styleCellules.WrapMode = DataGridViewTriState.False;
            dgvComptes.DefaultCellStyle = styleCellules;
            dgvComptes.EnableHeadersVisualStyles = false;
            dgvComptes.GridColor = SystemColors.ButtonHighlight;
            dgvComptes.Location = new Point(12, 96);
            dgvComptes.MultiSelect = false;
            dgvComptes.Name = "dgvComptes";
            dgvComptes.ReadOnly = true;
            dgvComptes.RowHeadersVisible = false;
            dgvComptes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvComptes.Size = new Size(660, 486);
            dgvComptes.TabIndex = 43;
            dgvComptes.TabStop = false;
            dgvComptes.VirtualMode = true;
            dgvComptes.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvComptes_CellMouseDoubleClick);
            dgvComptes.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvComptes_CellValueNeeded);
            dgvComptes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvComptes_ColumnHeaderMouseClick);
            dgvComptes.SizeChanged += new EventHandler(dgvComptes_SizeChanged);
            dgvComptes.KeyDown += new KeyEventHandler(dgvComptes_KeyDown);
            // 
            // colNumero
            // 
            colNumero.HeaderText = "Numéro";
            colNumero.Name = "colNumero";
            colNumero.ReadOnly = true;
            // 
            // ColDescription
            // 
            ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescription.FillWeight = 60F;
            ColDescription.HeaderText = "Description";
            ColDescription.Name = "ColDescription";
            ColDescription.ReadOnly = true;
            // 
            // ColCategorie
            // 
            ColCategorie.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColCategorie.FillWeight = 40F;
            ColCategorie.HeaderText = "Catégorie";
            ColCategorie.Name = "ColCategorie";
            ColCategorie.ReadOnly = true;
            // 
            // frmRechercheComptesGL
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 594);
            this.Controls.Add(cmbCategorie);
            this.Controls.Add(txtDescription);
            this.Controls.Add(txtNumero);
            this.Controls.Add(dgvComptes);
            this.Controls.Add(qRibbonCaption1);
            this.Controls.Add(qToolBar1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmRechercheComptesGL";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recherche des comptes g.l.";
            this.Shown += new EventHandler(frmRechercheComptesGL_Shown);
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ((ISupportInitialize)dgvComptes).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
