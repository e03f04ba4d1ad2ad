/*
 * Lists the merchants of one InventaireUpdate in a virtual-mode grid, filtered by five text boxes
 * that sit above the grid's columns. Typing in a focused box restarts a 500 ms wait on a
 * thread-pool timer; when it fires, the form switches back to the UI thread and reloads
 * lstMarchands from the database with the text of every box. The grid stores no values: RemplirTbl
 * only sets the row count, and CellValueNeeded reads each cell from lstMarchands by row index.
 * Header clicks re-sort lstMarchands in memory and rebuild the rows without a query.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement;

public partial class frmInformationAdditionnelle : Qios.DevSuite.Components.Ribbon.QRibbonForm
{
    /// <summary>
    /// Milliseconds, used as both the due time and the period of the timer created in
    /// TextChangedEvent.
    /// </summary>
    private static int VALIDATION_DELAY = 500;

    /// <summary>
    /// Set by the first load in the Shown handler, then replaced by each reload or sort; the grid
    /// and the sort handler read it.
    /// </summary>
    List<InventaireUpdate.Marchand> lstMarchands;

    /// <summary>
    /// Its IdInventaireUpdate limits every merchant query.
    /// </summary>
    InventaireUpdate updateEnCours;

    public frmInformationAdditionnelle(InventaireUpdate inv)
    {
        InitializeComponent();

        updateEnCours = inv;

        // Runs after InitializeComponent so the English texts overwrite the designer's French
        // ones.
        ChargerTraduction();
        Chargement();
    }

    public void ChargerTraduction()
    {
        if (RENSATIX.Langue.IsAnglais())
        {
            Text = "Selected merchands";

            qitmQuitter.Title = "Close";
            qitmViderChamps.Title = "Empty screen";

            ColNumero.HeaderText = "Number";
            ColTri.HeaderText = "Sort key";
            ColNom.HeaderText = "Name";
            ColAdresse.HeaderText = "Address";
            ColRensatixID.HeaderText = "Rensatix ID";
        }
    }

    public void Chargement()
    {
        EvenementControle evc = new EvenementControle(this);
        evc.ActiverEntree(txtNumero, txtNom, txtAdresse, txtTri, txtRensatixId);

        txtNumero.TextChanged += TextChangedEvent;
        txtTri.TextChanged += TextChangedEvent;
        txtNom.TextChanged += TextChangedEvent;
        txtAdresse.TextChanged += TextChangedEvent;
        txtRensatixId.TextChanged += TextChangedEvent;
    }

    private void RemplirTbl(bool loadFromDB)
    {
        this.Cursor = Cursors.AppStarting;
        dgvMarchand.Rows.Clear();
        if (loadFromDB)
        {
            // Every filter box's text goes into the query at once, so a change in one box reloads
            // with all current filters.
            lstMarchands = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstMarchandsComplete(updateEnCours.IdInventaireUpdate, txtNumero.Text, txtTri.Text, txtNom.Text, txtAdresse.Text, string.Empty, txtRensatixId.Text, null, null, true);
        }
        // In virtual mode this only creates empty rows whose values CellValueNeeded supplies; the
        // check is needed because Rows.Add with a count of zero throws.
        if (lstMarchands.Count > 0)
            dgvMarchand.Rows.Add(lstMarchands.Count);
        dgvMarchand.ClearSelection();
        this.Cursor = Cursors.Default;
    }

    #region TIMER DE LA CHAINE
    System.Threading.Timer? timer = null;

    private void TimerElapsed(object? obj)
    {
        // The timer is disposed at the start of its own callback, so it acts as a single delay
        // rather than a repeating tick.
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
    #endregion

    private void CheckSyntaxAndReport()
    {
        // Invoke needs a window handle; without one the reload is skipped.
        if (this.IsHandleCreated)
        {
            // The timer callback runs on a thread-pool thread, and the grid must only be changed
            // on the UI thread.
            this.Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }
    }

    private void TextChangedEvent(object? sender, EventArgs e)
    {
        Control? ctrl = sender as Control;
        // Text that changes while the box lacks focus, for example when set by code, starts no
        // reload.
        if (!ctrl.ContainsFocus)
            return;

        // Each keystroke discards the pending wait, so the reload happens 500 ms after typing
        // stops.
        DisposeTimer();
        timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
    }

    /// <summary>
    /// Each box gets its column's width minus 2 and starts 2 px right of the previous box at a
    /// fixed Y of 81. Example: with ColNumero 100 wide, txtNumero is 98 wide and txtTri starts at X
    /// 15 + 98 + 2 = 115.
    /// </summary>
    private void frmInformationAdditionnelle_SizeChanged(object sender, EventArgs e)
    {
        //Numero
        txtNumero.Width = dgvMarchand.Columns["ColNumero"].Width - 2;

        //Sort Key
        txtTri.Width = dgvMarchand.Columns["ColTri"].Width - 2;
        txtTri.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 81);

        //Nom
        txtNom.Width = dgvMarchand.Columns["ColNom"].Width - 2;
        txtNom.Location = new System.Drawing.Point(txtTri.Location.X + txtTri.Width + 2, 81);

        //Adresse
        txtAdresse.Width = dgvMarchand.Columns["ColAdresse"].Width - 2;
        txtAdresse.Location = new System.Drawing.Point(txtNom.Location.X + txtNom.Width + 2, 81);

        //Id Rensatix
        txtRensatixId.Width = dgvMarchand.Columns["ColRensatixID"].Width - 2;
        txtRensatixId.Location = new System.Drawing.Point(txtAdresse.Location.X + txtAdresse.Width + 2, 81);
    }

    private void frmInformationAdditionnelle_Shown(object sender, EventArgs e)
    {
        // Paints the form before the database load blocks the UI thread.
        this.Refresh();
        RemplirTbl(true);
        // Aligns the boxes once the first load has run, since Shown comes after the initial
        // sizing.
        frmInformationAdditionnelle_SizeChanged(null, null);
    }

    private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
        this.Close();
    }

    private void qitmViderChamps_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
        // ResetText raises TextChanged, but only the box holding focus starts a reload.
        txtNom.ResetText();
        txtNumero.ResetText();
        txtAdresse.ResetText();
        txtTri.ResetText();
        txtRensatixId.ResetText();
    }

    private void dgvMarchand_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
        // Rows outside the list get no value.
        if (e.RowIndex > -1 && e.RowIndex < lstMarchands.Count)
        {
            InventaireUpdate.Marchand m = lstMarchands[e.RowIndex];
            // Column names must match those set in the designer.
            switch (dgvMarchand.Columns[e.ColumnIndex].Name)
            {
                case "ColNumero":
                    e.Value = m.Numero;
                    break;
                case "ColTri":
                    e.Value = m.CleTri;
                    break;
                case "ColNom":
                    e.Value = m.Nom;
                    break;
                case "ColAdresse":
                    e.Value = m.Adresse;
                    break;
                case "ColRensatixID":
                    e.Value = m.RensatixID;
                    break;
            }
        }
    }

    /// <summary>
    /// Gerer le tri sur les colonnes
    /// </summary>
    private void dgvMarchand_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // A column not already ascending, whether None or Descending, becomes ascending; an
        // ascending one becomes descending.
        if (e.Button == MouseButtons.Left)
        {
            bool asc = false;
            if (dgvMarchand.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
            {
                asc = true;
                dgvMarchand.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
            {
                dgvMarchand.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            //Retirer tri des autres cols
            foreach (DataGridViewColumn col in dgvMarchand.Columns)
            {
                // Only the clicked column keeps a sort glyph.
                if (col.Index != e.ColumnIndex)
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            //Trier la liste
            switch (dgvMarchand.Columns[e.ColumnIndex].Name)
            {
                // Each branch replaces lstMarchands with a newly sorted list rather than sorting
                // in place.
                case "ColNumero":
                    if (asc)
                        lstMarchands = lstMarchands.OrderBy(r => r.Numero).ToList();
                    else
                        lstMarchands = lstMarchands.OrderByDescending(r => r.Numero).ToList();
                    break;
                case "ColTri":
                    if (asc)
                        lstMarchands = lstMarchands.OrderBy(r => r.CleTri).ToList();
                    else
                        lstMarchands = lstMarchands.OrderByDescending(r => r.CleTri).ToList();
                    break;
                case "ColNom":
                    if (asc)
                        lstMarchands = lstMarchands.OrderBy(r => r.Nom).ToList();
                    else
                        lstMarchands = lstMarchands.OrderByDescending(r => r.Nom).ToList();
                    break;
                case "ColAdresse":
                    if (asc)
                        lstMarchands = lstMarchands.OrderBy(r => r.Adresse).ToList();
                    else
                        lstMarchands = lstMarchands.OrderByDescending(r => r.Adresse).ToList();
                    break;
                case "ColRensatixID":
                    if (asc)
                        lstMarchands = lstMarchands.OrderBy(r => r.RensatixID).ToList();
                    else
                        lstMarchands = lstMarchands.OrderByDescending(r => r.RensatixID).ToList();
                    break;
            }

            // Passing false keeps the sorted list and just rebuilds the rows, so the grid
            // refetches cells in the new order.
            RemplirTbl(false);
        }
    }

    private void dgvMarchand_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        // Fill-mode columns change width with the form, so the boxes are realigned on every width
        // change.
        frmInformationAdditionnelle_SizeChanged(null, null);
    }
}
