/*
 * Lets the user filter accounting periods and pick one, which a calling form reads from
 * PeriodeSelectionnee after this form closes. The constructor translates the captions, fills the
 * exercise combo with a blank entry at index 0, and wires every filter field to a shared change
 * handler. When the form is Shown, it selects the exercise that covers today and runs the first
 * query. Each edit in a focused filter field restarts a thread-pool timer, and when it fires the
 * query is marshalled back onto the UI thread. The grid runs in virtual mode: it holds only a row
 * count, and CellValueNeeded reads each cell from lstPeriodes by row index, so sorting only
 * reorders that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using static RENSATIX.Entites.Singleton;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Liste permettant de sélectionner une période
    /// </summary>
    public partial class frmRecherchePeriodes : QRibbonForm
    {
        /// <summary>
        /// Liste des périodes
        /// </summary>
        List<Exercice.Periode> lstPeriodes;
        /// <summary>
        /// Stays null unless exactly one row was selected through the select command, double-click
        /// or Enter.
        /// </summary>
        public Exercice.Periode PeriodeSelectionnee;

        /// <summary>
        /// Wait after the last edit before querying; it is also passed as the timer period, but
        /// TimerElapsed disposes the timer first, so it normally fires once.
        /// </summary>
        private static int VALIDATION_DELAY = 500;  // en ms
        /// <summary>
        /// At most one pending timer; each edit disposes it and creates a new one.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Initialisation
        /// </summary>
        public frmRecherchePeriodes()
        {
            InitializeComponent();

            // Must follow InitializeComponent because it overwrites the captions that the designer
            // set.
            ChargerTraduction();
            Chargement();
        }       
       
        private void ChargerTraduction()
        {
            //Ajustement si en anglais
            if (Langue.IsAnglais())
            {
                // The English texts replace the French designer values; ColPeriode keeps its empty
                // header in both languages.
                Text = "Search periods";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";

                ColDescription.HeaderText = "Period";
                ColDebut.HeaderText = "Start date";
                ColFin.HeaderText = "End date";
                ColExercice.HeaderText = "Exercise";
                ColFermer.HeaderText = "Close";
            }
        }

        /// <summary>
        /// Première initialisation
        /// </summary>
        private void Chargement()
        {
            // Ajouter les evenements on enter et on leave
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(txtPeriode, txtDescription, txtDebut, txtFin, cmbExercice);

            // Charger les exercices
            List<Exercice> lstExercice = GetInstance.GetDatabase.GetExercice.GetLstExercice();

            // Créer un élément vide pour la sélection
            lstExercice.Insert(0, new Exercice(0, 0, string.Empty, new DateTime(1, 1, 1), DateTime.Now, 0, 0, false));

            // ValueMember and DisplayMember are set before DataSource, so the list binds once with
            // the right members.
            cmbExercice.ValueMember = "IdExercice";
            cmbExercice.DisplayMember = "Description";
            cmbExercice.DataSource = lstExercice;

            // Evenement pour la validation des champs
            txtPeriode.TextChanged += new EventHandler(TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(TextChangedEvent);
            txtDebut.TextChanged += new EventHandler(TextChangedEvent);
            txtFin.TextChanged += new EventHandler(TextChangedEvent);
            // Subscribed after DataSource is assigned, so the combo's initial binding does not
            // start a query.
            cmbExercice.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            // Stops the pending timer on close; CheckSyntaxAndReport also checks IsDisposed in
            // case a callback is already running.
            FormClosed += (s, e) => DisposeTimer();
        }

        /// <summary>
        /// Remplir la liste
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            Cursor = Cursors.AppStarting;

            // In virtual mode, clearing rows only resets the row count; the data stays in
            // lstPeriodes.
            dgvPeriodes.Rows.Clear();

            // False reuses the current lstPeriodes without querying, as after a header-click sort.
            if (loadFromDb)
            {
                // -1 is sent when the field is blank or cannot be parsed.
                int period = -1;
                if (!string.IsNullOrWhiteSpace(txtPeriode.Text))
                {
                    try
                    {
                        // A non-numeric entry such as "abc" leaves period at -1, the same as an
                        // empty field. A number too large for int also leaves period at -1.
                        period = Convert.ToInt32(txtPeriode.Text.Trim());
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {

                    }
                }

                // Text filters are trimmed and sent as typed, including the dates; the combo value
                // is converted to int.
                lstPeriodes = GetInstance.GetDatabase.GetExercice.GetLstPeriodePourRecherche(
                    period,
                    txtDescription.Text.Trim(),
                    txtDebut.Text.Trim(),
                    txtFin.Text.Trim(),
                    Convert.ToInt32(cmbExercice.SelectedValue));
            }

            // Rows.Add(count) requires count to be at least 1, so an empty result adds no rows;
            // cell values come later from CellValueNeeded.
            if (lstPeriodes.Count > 0) dgvPeriodes.Rows.Add(lstPeriodes.Count);

            // Enlever la sélection par défaut
            dgvPeriodes.ClearSelection();

            Cursor = Cursors.Default;
        }

        #region DELAY
        /// <summary>
        /// Runs on a thread-pool thread, so it cannot touch controls directly.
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

        private void CheckSyntaxAndReport()
        {
            // Avoids Invoke on a form that has already closed.
            if (IsDisposed) return;
            try
            {
                // Invoke blocks this timer thread until RemplirTbl finishes on the UI thread; the
                // catch ignores the error only when the form was disposed in between.
                Invoke(new Action(() => {
                    RemplirTbl(true);
                }));
            }
            catch (Exception ex) when ((ex is ObjectDisposedException || ex is InvalidOperationException) && IsDisposed)
            {
            }
        }
        #endregion DELAY

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control txt =  sender as Control;
            // Programmatic changes, such as Shown setting SelectedValue, run no query unless that
            // control has focus.
            if (!txt.ContainsFocus) return;
            DisposeTimer();
            // Example: the user types "Ja" and then "n" 300 ms later; the first timer is disposed,
            // and the query runs 500 ms after "n".
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Fermeture du formulaire
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Remplis les valeurs de chaque cellules
        /// </summary>
        private void dgvPeriodes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check stops the handler from indexing past the end of lstPeriodes.
            if (-1 < e.RowIndex && e.RowIndex < lstPeriodes.Count)
            {
                Exercice.Periode operation = lstPeriodes[e.RowIndex];
                // Matching on the column Name keeps the mapping right if the columns are
                // reordered.
                string strColumnName = dgvPeriodes.Columns[e.ColumnIndex].Name;

                // Assigner les valeurs
                switch (strColumnName)
                {
                    case "ColPeriode": e.Value = operation.Ordre; break;
                    case "ColDescription": e.Value = operation.Description; break;
                    // ToShortDateString uses the current culture's short date format.
                    case "ColDebut": e.Value = operation.Debut.ToShortDateString(); break;
                    case "ColFin": e.Value = operation.Fin.ToShortDateString(); break;
                    case "ColExercice": e.Value = operation.Exercice; break;
                    case "ColFermer": e.Value = operation.Fermer; break;
                }
            }
        }

        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        private void frmRecherchePeriodes_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database calls below.
            Refresh();

            // If no exercise covers today, the combo keeps the blank entry.
            Exercice exo = GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            if (exo != null) cmbExercice.SelectedValue = exo.IdExercice;
            RemplirTbl(true);
            // Called with nulls to align the filter boxes with the column widths once the grid is
            // filled.
            frmRecherchePeriodes_SizeChanged(null, null);
        }

        /// <summary>
        /// Déterminer si on doit faire le trie des éléments de la liste
        /// </summary>
        private void dgvPeriodes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ne s'applique pas si on clique sur la colonne bouton
            if (e.Button == MouseButtons.Left && dgvPeriodes.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool bAscending = false;

                // Trier la colonne sélectionnée en ordre ascendant ou descendant
                if (dgvPeriodes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    bAscending = true;
                    dgvPeriodes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvPeriodes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Ne pas afficher les flèches de tous les autres colonnes
                foreach (DataGridViewColumn column in dgvPeriodes.Columns)
                {
                    if (column.Index != e.ColumnIndex) column.HeaderCell.SortGlyphDirection = SortOrder.None;
                    else continue;
                }

                // ColFermer needs no case: a check-box column is NotSortable by default, so the
                // guard above skips it.
                switch (dgvPeriodes.Columns[e.ColumnIndex].Name)
                {
                    case "ColPeriode":
                        // OrderBy is stable, so rows with equal keys keep their previous relative
                        // order.
                        if (bAscending) lstPeriodes = lstPeriodes.OrderBy(r => r.Ordre).ToList();
                        else lstPeriodes = lstPeriodes.OrderByDescending(r => r.Ordre).ToList();
                        break;
                    case "ColDescription":
                        if (bAscending) lstPeriodes = lstPeriodes.OrderBy(r => r.Description).ToList();
                        else lstPeriodes = lstPeriodes.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColDebut":
                        if (bAscending) lstPeriodes = lstPeriodes.OrderBy(r => r.Debut).ToList();
                        else lstPeriodes = lstPeriodes.OrderByDescending(r => r.Debut).ToList();
                        break;
                    case "ColFin":
                        if (bAscending) lstPeriodes = lstPeriodes.OrderBy(r => r.Fin).ToList();
                        else lstPeriodes = lstPeriodes.OrderByDescending(r => r.Fin).ToList();
                        break;
                    case "ColExercice":
                        if (bAscending) lstPeriodes = lstPeriodes.OrderBy(r => r.Exercice).ToList();
                        else lstPeriodes = lstPeriodes.OrderByDescending(r => r.Exercice).ToList();
                        break;
                }

                // Mettre à jour le tableau
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Avertir la forme mère qu'une période a été sélectionnée
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Valider si une période est sélectionnée
            if (dgvPeriodes.SelectedRows.Count != 1) return;

            // Assigner la période sélectionnée
            PeriodeSelectionnee = lstPeriodes[dgvPeriodes.SelectedRows[0].Index];
            // Row indexes match lstPeriodes indexes because rows are only ever added in list
            // order.
            Close();
        }

        /// <summary>
        /// Sélectionner une période si on fait un double clic
        /// </summary>
        private void dgvPeriodes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the column header has RowIndex -1 and is ignored.
            if (e.RowIndex <= -1) return;

            // The handler does not use its arguments, so nulls are passed.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Si l'utilisateur appui sur entré
        /// </summary>
        private void dgvPeriodes_KeyDown(object sender, KeyEventArgs e)
        {
            // Selection still needs exactly one selected row; MultiSelect is off, so at most one
            // row can be selected.
            if (e.KeyCode == Keys.Return) qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Modifier la taille des controles de recherche si on fait un resize
        /// </summary>
        private void frmRecherchePeriodes_SizeChanged(object sender, EventArgs e)
        {
            // Each box is its column's width minus 2 and starts 2 px after the previous box, on a
            // fixed y of 71. Example: ColPeriode width 30 gives txtPeriode width 28 at x 12, so
            // txtDescription starts at 12 + 28 + 2 = 42, as in the designer.
            txtPeriode.Width = dgvPeriodes.Columns["ColPeriode"].Width - 2;
            txtDescription.Width = dgvPeriodes.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new Point(txtPeriode.Location.X + txtPeriode.Width + 2, 71);
            txtDebut.Width = dgvPeriodes.Columns["ColDebut"].Width - 2;
            txtDebut.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 71);
            txtFin.Width = dgvPeriodes.Columns["ColFin"].Width - 2;
            txtFin.Location = new Point(txtDebut.Location.X + txtDebut.Width + 2, 71);
            cmbExercice.Width = dgvPeriodes.Columns["ColExercice"].Width - 2;
            cmbExercice.Location = new Point(txtFin.Location.X + txtFin.Width + 2, 71);
        }

        /// <summary>
        /// Vider le texte de l'écran
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A reset queries only if that field has focus, because of the ContainsFocus check in
            // TextChangedEvent.
            txtPeriode.ResetText();
            txtDescription.ResetText();
            txtDebut.ResetText();
            txtFin.ResetText();
            // Index 0 is the blank exercise inserted in Chargement.
            cmbExercice.SelectedIndex = 0;
        }
    }
}
