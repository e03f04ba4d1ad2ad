/*
 * Runs a search window for manufacturing processes and hands the chosen ones back to the caller
 * through the public lstProcedesSelectionnes list. Typing in the code or description boxes, or
 * changing the type or inactive filters, restarts a short timer, and when it fires the database
 * query runs again on the UI thread. Results go into lstProcedes, which the virtual-mode grid
 * reads by row index through CellValueNeeded. Header clicks reorder that same list and rebuild the
 * rows. Single mode takes the highlighted row, while multiple mode collects rows ticked in the
 * checkbox column, keeping them across searches by IdProcede.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using System.Threading;

namespace RENSATIX
{
    public partial class frmRechercheProcede : QRibbonForm
    {
        /// <summary>
        /// Result read by the caller once the form closes. In single mode it is replaced by a
        /// one-item list, and in multiple mode it grows and shrinks as rows are ticked.
        /// </summary>
        public List<ProcedeFabrication> lstProcedesSelectionnes;
        /// <summary>
        /// Source for the grid: row N of the virtual-mode grid shows lstProcedes[N], so any reorder
        /// must be followed by rebuilding the rows.
        /// </summary>
        private List<ProcedeFabrication> lstProcedes;
        /// <summary>
        /// Wait in milliseconds after the last filter change before the search runs.
        /// </summary>
        static int VALIDATION_DELAY = 500;
        private System.Threading.Timer timer = null;
        private bool enableSelectionMultiple;
        /// <summary>
        /// Product category id passed unchanged to the search query.
        /// </summary>
        private int idcategorie;

        #region Constructeur
        /// <summary>
        /// Constructeur du formulaire de recherche de procédés
        /// </summary>
        /// <param name="selectionmultiple"></param>
        /// <param name="idcategorieproduit"></param>
        public frmRechercheProcede(bool selectionmultiple = false, int idcategorieproduit = 0)
        {
            InitializeComponent();
            idcategorie = idcategorieproduit;
            enableSelectionMultiple = selectionmultiple;
            ChargerTraduction();
            // Chargement only wires events and fills the type combo; the first search runs later,
            // in the Shown handler.
            Chargement();
            lstProcedes = new List<ProcedeFabrication>();
            lstProcedesSelectionnes = new List<ProcedeFabrication>();
        }
        #endregion


        #region Procédures et fonctions
        /// <summary>
        /// Chariger la traduction
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Processes search";
                qitmQuitter.Title = "Close";
                qitmViderChamps.Title = "Empty screen";
                qitmSelectionner.Title = "Select";
                ColCout.HeaderText = "Cost";
                ColPrix.HeaderText = "Price";
                ColType.HeaderText = "Sort key";
                ColDescription.HeaderText = "Process description";
                chkAfficherInactif.Text = "Display inactive processes";
            }
        }
        /// <summary>
        /// Effectue le chargement de la recherche
        /// </summary>
        private void Chargement()
        {
            // Lets the listed controls take part in EvenementControle's entry handling for this
            // form.
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtCode, txtDescription, cmbType });

            // All four filters share one debounce handler, so any of them restarts the same timer.
            txtCode.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            cmbType.SelectedIndexChanged += TextChangedEvent;
            chkAfficherInactif.CheckedChanged += TextChangedEvent;

            if (!enableSelectionMultiple)
                ColSelection.Visible = false;

            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // A blank first row lets the type filter start empty; picking it sends an empty type
            // text to the search.
            dt.Rows.Add(new object[] { "", "" });
            using (Connexion con = new Connexion(true))
            {
                con.MySqlCommande.Connection.Open();

                // Each distinct type string is used both as value and as displayed text.
                string[] lst = Singleton.GetInstance.GetDatabase2.GetFabrication.GetTypeDistinct(con.MySqlCommande, "");
                foreach (string item in lst)
                {
                    dt.Rows.Add(new object[] { item, item });
                }
                con.MySqlCommande.Connection.Close();
            }
            if (enableSelectionMultiple)
                chkAfficherInactif.Visible = false;

            cmbType.ValueMember = "ID";
            cmbType.DisplayMember = "Description";
            cmbType.DataSource = dt;

            // Cost stays hidden for users without the permission; the SizeChanged layout then
            // leaves out its width.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
                ColCout.Visible = false;
        }

        /// <summary>
        /// Effectue le remplisage du tableau de listes
        /// </summary>
        /// <param name="loadFromDB"></param>
        private void RemplirTbl(bool loadFromDB)
        {
            // With loadFromDB false the existing lstProcedes is redisplayed as is, which is how
            // sorting refreshes the grid without querying.
            Cursor = Cursors.AppStarting;
            dgvProcede.Rows.Clear();
            
            if(loadFromDB) {
                Connexion con = new Connexion(true);
                con.MySqlCommande.Connection.Open();
                // The combo's displayed text, not its value, is the type filter sent to the query.
                lstProcedes = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationPourRecherche(con.MySqlCommande, txtCode.Text, txtDescription.Text, cmbType.Text, chkAfficherInactif.Checked, idcategorie);
                lstProcedes.ForEach(p =>
                {
                    // Ticks stay in place across new searches: a fetched process is marked if one
                    // with the same IdProcede is already in the selection list.
                    if (lstProcedesSelectionnes != null && lstProcedesSelectionnes.Find(p1 => p1.IdProcede == p.IdProcede) != null)
                        p.Selectionne = true;
                });
                con.MySqlCommande.Connection.Close();
                con.Dispose();
            }
            
            // DataGridViewRowCollection.Add(int) throws for a count below 1, hence the guard. In
            // virtual mode only the row count is set here; cell values come later from
            // CellValueNeeded.
            if (lstProcedes.Count > 0) dgvProcede.Rows.Add(lstProcedes.Count);
            dgvProcede.ClearSelection(); ;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Le keyup de sorte que la recherche n'apparaisse pas si lentement.
        /// </summary>
        /// <param name="obj"></param>
        void TimerElapsed(object obj)
        {
            // The timer is periodic, so it is disposed first to make each burst of edits trigger
            // only one search.
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        void DisposeTimer() { if (timer != null) { timer.Dispose(); timer = null; } }

        void CheckSyntaxAndReport()
        {
            if (IsHandleCreated)
            {
                try
                {
                    // The timer callback runs on a thread-pool thread, so the grid refresh is
                    // marshalled to the UI thread.
                    Invoke(new Action(() =>
                    {
                        RemplirTbl(true);
                    }));
                }
                catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
            }
        }
        #endregion

        #region Évènements
        /// <summary>
        /// Le texte a changé dans les contrôles du formulaire.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctr = sender as Control;
            // A change made while the sending control lacks focus starts no search.
            if (!ctr.ContainsFocus)
                return;
            DisposeTimer();
            // Each change drops the previous timer and starts a new one, so the search runs 500 ms
            // after the last change.
            timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmViderChamps_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtCode.ResetText();
            txtDescription.ResetText();
            // Index -1 clears the combo rather than choosing the blank row.
            cmbType.SelectedIndex = -1;
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (enableSelectionMultiple)
            {
                // Multiple mode needs at least one ticked row; the highlighted row plays no part.
                if (lstProcedesSelectionnes.Count == 0)
                {
                    string Message = "Veuillez sélectionner au moins un procédé de fabrication";
                    if (Langue.IsAnglais())
                        Message = "Please select atleast one manufacturing process";
                    MessageBox.Show(Message, "Attention");
                    return;
                }
            }
            else
            {
                if (dgvProcede.SelectedRows.Count != 1)
                {
                    string Message = "Veuillez sélectionner un procédé de fabrication";
                    if (Langue.IsAnglais())
                        Message = "Please select a manufacturing process";
                    MessageBox.Show(Message, "Attention");
                    return;
                }
                lstProcedesSelectionnes = new List<ProcedeFabrication>();
                // The grid is virtual, so the selected row's index is its position in lstProcedes.
                lstProcedesSelectionnes.Add(lstProcedes[dgvProcede.SelectedRows[0].Index]);
            }

            
            Close();
        }

        private void dgvProcede_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The index check keeps out header cells and rows left over from a previous list.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count)
            {
                ProcedeFabrication p = lstProcedes[e.RowIndex];
                //Code	Description	Cout	Prix	UM	Type
                switch (dgvProcede.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = p.Code;
                        break;
                    case "ColDescription":
                        e.Value = p.Description;
                        // The English description is shown only when English is active and that
                        // text isn't blank; otherwise the French description is used.
                        if (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(p.DescriptionAn))
                            e.Value = p.DescriptionAn;
                        else
                            e.Value = p.Description;
                        break;
                    case "ColCout":
                        // The "C" format gives a currency string in the current culture.
                        e.Value = p.Cout.ToString("C");
                        break;
                    case "ColPrix":
                        e.Value = p.Prix.ToString("C");
                        break;
                    case "ColUniteMesure":
                        e.Value = p.UM;
                        break;
                    case "ColType":
                        e.Value = p.Type;
                        break;
                    case "ColSelection":
                        e.Value = p.Selectionne;
                        break;
                    default:
                        break;
                }
            }
        }
        
        private void dgvProcede_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The checkbox column can't be sorted and gets no sort glyph.
            if (dgvProcede.Columns[e.ColumnIndex].Name == this.ColSelection.Name) return;
            if (e.Button == MouseButtons.Left)
            {
                bool desc = false;
                // A column not already showing Ascending is sorted ascending, otherwise
                // descending. Clicking Prix three times thus gives ascending, descending, then
                // ascending again.
                if (dgvProcede.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    desc = true;
                    dgvProcede.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProcede.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                //We will handle only the header clicks event so that rest of the column doesn't show any glyphs
                foreach (DataGridViewColumn column in dgvProcede.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Sorting reorders lstProcedes itself, because the grid rows just mirror its
                // indexes.
                switch (dgvProcede.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.Code).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.Code).ToList();
                        break;
                    case "ColDescription":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.GetDescription(Langue.IsAnglais())).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.GetDescription(Langue.IsAnglais())).ToList();
                        break;
                    case "ColCout":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.Cout).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.Cout).ToList();
                        break;
                    case "ColPrix":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.Prix).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.Prix).ToList();
                        break;
                    case "ColUniteMesure":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.UM).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.UM).ToList();
                        break;
                    case "ColType":
                        if (desc)
                            lstProcedes = lstProcedes.OrderBy(r => r.Type).ToList();
                        else
                            lstProcedes = lstProcedes.OrderByDescending(r => r.Type).ToList();
                        break;
                }
                // Rebuild the rows from the sorted list without querying the database again.
                RemplirTbl(false);
            }
        }
        
        private void dgvProcede_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            // In multiple mode a double-click adds its row only when nothing is ticked yet, so an
            // existing selection is returned unchanged.
            if (enableSelectionMultiple)
            {
                if (lstProcedesSelectionnes.Count == 0)
                {
                    ProcedeFabrication p = lstProcedes[e.RowIndex];
                    p.Selectionne = true;
                    lstProcedesSelectionnes.Add(p);
                }
            }
            // Then it goes through the same checks and close as the Select button; the handler
            // does not read its arguments.
            qitmSelectionner_MenuItemActivated(null, null);
        }
        
        private void dgvProcede_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Resizing a column realigns the filter boxes over it.
            frmRechercheProcede_SizeChanged(null, null);
        }
        
        private void frmRechercheProcede_SizeChanged(object sender, EventArgs e)
        {
            // The filter boxes sit above their matching columns, with a 2 px gap. For example, a
            // 120 px code column gives a 118 px box. The combo box also skips past the cost (while
            // it is shown), price and unit columns to line up over ColType.
            txtCode.Width = dgvProcede.Columns["ColCode"].Width - 2;
            txtDescription.Width = ColDescription.Width - 2;
            // Each box starts 2 px after the previous one: with a 118 px code box at X 12, the
            // description box starts at 132.
            txtDescription.Location = new Point(txtCode.Location.X + txtCode.Width + 2, 87);
            cmbType.Width = ColType.Width - 2;
            // With all three middle columns at 80 px, the combo starts at the description box's
            // right edge plus 242.
            cmbType.Location = new Point(txtDescription.Location.X + txtDescription.Width + (ColCout.Visible ? ColCout.Width : 0) + ColPrix.Width + ColUniteMesure.Width + 2, 87);
        }
        
        private void frmRechercheProcede_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load, which blocks the UI thread.
            this.Refresh();
             RemplirTbl(true);
            // Run after loading so that the width of the Fill description column is known when the
            // boxes are aligned.
            frmRechercheProcede_SizeChanged(null, null);
        }
        
        private void dgvProcede_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the checkbox column of a real row change the selection.
            if (e.RowIndex > -1 && e.RowIndex < lstProcedes.Count && dgvProcede.Columns[e.ColumnIndex].Name == ColSelection.Name)
            {
                ProcedeFabrication p = lstProcedes[e.RowIndex];
                if (p.Selectionne)
                {
                    //Desélectionner le procédé
                    p.Selectionne = false;
                    // Removal is by IdProcede, so an entry from an earlier search is dropped too,
                    // even if it is a different object.
                    lstProcedesSelectionnes.RemoveAll(p1 => p1.IdProcede == p.IdProcede);
                }
                else
                {
                    //Sélectionner le procédé
                    p.Selectionne = true;
                    lstProcedesSelectionnes.Add(p);
                }

                // Ends any cell edit in progress so the grid stops holding an edited value; cell
                // values keep coming from CellValueNeeded.
                dgvProcede.EndEdit();
            }
        }
        #endregion
    }
}
