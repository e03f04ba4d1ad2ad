/*
 * Shows a searchable list of product bundles in a virtual-mode grid and returns the chosen
 * bundle's code in CodeEnsembleSelectionne when the form closes. Edits to the filter boxes or the
 * active-only check box start a 500 ms timer that reloads the list from the database on the UI
 * thread. The grid holds no data of its own: lstEnsembles is the single row source, and every
 * rebuild, sort or expand goes through RemplirTbl so that row indexes stay aligned with list
 * indexes. Clicking a bundle's arrow removes any detail rows already shown, then appends the
 * chosen bundle's components, so at most one bundle is open at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Strings;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
namespace RENSATIX.Ensemble_produits;
public partial class frmRechercheEnsembleProduits : QRibbonForm
{
    #region Local Variables
    /// <summary>
    /// Row source for the virtual grid: grid row i displays lstEnsembles[i], so any reorder or
    /// insert must be followed by RemplirTbl to resize the grid.
    /// </summary>
    private List<EnsembleProduit> lstEnsembles;
    /// <summary>
    /// entete means only header rows are shown; detaille means one bundle is expanded with its
    /// component rows.
    /// </summary>
    private enum Mode { entete, detaille }
    private Mode modeencours;
    /// <summary>
    /// Debounce delay in milliseconds between the last filter edit and the database query.
    /// </summary>
    private static int VALIDATION_DELAY = 500;
    private System.Threading.Timer? timer = null;
    /// <summary>
    /// Left empty when the form is closed without a selection, so the caller can test for empty
    /// after the form closes.
    /// </summary>
    public string CodeEnsembleSelectionne;
    #endregion
    public frmRechercheEnsembleProduits()
    {
        InitializeComponent();
        // Starts collapsed; the database is not queried here, because the first load happens in
        // the Shown handler.
        modeencours = Mode.entete;
        ChargerTraduction();
        Chargement();
        // Runs after the handlers are wired, but checking the box here does not schedule a reload,
        // because TextChangedEvent ignores controls that do not hold focus.
        ViderEcran();
    }

    #region Chargement
    private void ChargerTraduction()
    {
        // Only English is overridden here; otherwise the captions set in InitializeComponent are
        // kept.
        if (Langue.IsAnglais())
        {
            Text = "Set of products search";
            qitmQuitter.Title = "Close";
            qitmViderChamps.Title = "Empty screen";
            qitmSelectionner.Title = "Select";

            ColPrixDetail.HeaderText = "Retail price";
            ColCodeEnsemble.HeaderText = "Set code";
            ColCommentaire.HeaderText = "Comment";
            ColQte.HeaderText = "Quantity";
            ColCout.HeaderText = "Actual cost";
            ColPrixDetail.HeaderText  = "Retail price";

            chkActifSeulement.Text = "Display active sets only";
        }
    }
    private void Chargement()
    {
        // EvenementControle.ActiverEntree receives the filter controls and the check box.
        EvenementControle controle = new EvenementControle(this);
        controle.ActiverEntree(new Control[] { txtCodeEnsemble, txtDescription, txtCommentaire, chkActifSeulement });
        txtCodeEnsemble.TextChanged += new EventHandler(TextChangedEvent);
        txtDescription.TextChanged += new EventHandler(TextChangedEvent);
        txtCommentaire.TextChanged += new EventHandler(TextChangedEvent);
        chkActifSeulement.CheckedChanged += new EventHandler(TextChangedEvent);

        CodeEnsembleSelectionne = string.Empty;
        
    }//Chargement
    #endregion
    #region Remplir dgv
    /// <summary>
    /// With loadFromDb false, the grid is rebuilt from the in-memory list, as after a sort or an
    /// expand/collapse.
    /// </summary>
    private void RemplirTbl(bool loadFromDb)
    {
        // AppStarting shows the busy-but-usable cursor while the query and rebuild run.
        Cursor = Cursors.AppStarting;

        dgvEnsemble.Rows.Clear();
        if (loadFromDb)
        {
            lstEnsembles = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.
                GetLstEnsembleProduitPourRecherche(txtCodeEnsemble.Text.Trim(),
                txtDescription.Text.Trim(), txtCommentaire.Text.Trim(), chkActifSeulement.Checked);
        }
        if (lstEnsembles.Count > 0)
        {
            // Grouping by CodeReelEnsemble then ordering by Typeligne keeps each bundle's detail rows right
            // after its header row, since AddRange in the cell click appends details at the end of
            // the list. A fresh load is sorted by code; otherwise the current order is kept.
            lstEnsembles = (loadFromDb ? lstEnsembles.OrderBy(en => en.CodeReelEnsemble).ToList() : lstEnsembles).
                GroupBy(en => en.CodeReelEnsemble).SelectMany(g => g.OrderBy(en => (int)en.Typeligne)).ToList();
            // In virtual mode only the row count is set; cell contents arrive later through
            // CellValueNeeded. With an empty result the grid stays empty.
            dgvEnsemble.Rows.Add(lstEnsembles.Count);

        }
        dgvEnsemble.ClearSelection();

        Cursor = Cursors.Default;
        // Realigns the filter text boxes, since rebuilding the rows can change the column widths.
        frmRechercheEnsembleProduits_SizeChanged(null, null);
    }//RemplirTbl
    #endregion
    #region EvenmentTXTbox
    /// <summary>
    /// Runs on a thread-pool thread; disposing the timer first makes the periodic timer fire only
    /// once per burst of edits.
    /// </summary>
    private void TimerElapsed(object obj)
    {
        DisposeTimer();
        CheckSyntaxAndReport();
    }//TimerElapsed
    private void DisposeTimer()
    {
        if (timer != null)
        {
            timer.Dispose();
            timer = null;
        }
    }//DisposeTimer
    private void CheckSyntaxAndReport()
    {
        // Skips the reload if the window handle has not been created, because Invoke needs one to
        // marshal the call to the UI thread.
        if (this.IsHandleCreated)
        {
            Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }
    }//CheckSyntaxAndReport
    private void TextChangedEvent(object? sender, EventArgs e)
    {
        Control S = sender as Control;
        // Only edits made by the user in the focused control schedule a query; programmatic
        // changes to an unfocused control do not.
        if (!S.ContainsFocus) return;

        // Each keystroke cancels the pending timer and starts a new one, so the query runs 500 ms
        // after the last change rather than after every change.
        DisposeTimer();
        timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null,
            VALIDATION_DELAY, VALIDATION_DELAY);
    }//TextChangedEvent
    #endregion
    private void ViderEcran()
    {
        txtDescription.ResetText();
        txtCodeEnsemble.ResetText();
        txtCommentaire.ResetText();
        // Checked is set without forcing a reload; rows already displayed stay until the next user
        // edit.
        chkActifSeulement.Checked = true;
    }//ViderEcran
    private void RefreshVisuel()
    {
        // Collapsed mode hides the quantity column and shortens the code header; expanded mode
        // shows quantities and names both header and component codes.
        if (modeencours == Mode.entete)
        {
            if (Langue.IsAnglais()) ColCodeEnsemble.HeaderText = "Set code";
            else ColCodeEnsemble.HeaderText = "Code ensemble";
            ColQte.Visible = false;
        }//if modeencours
        else
        {
            if (Langue.IsAnglais()) ColCodeEnsemble.HeaderText = "Set / Product code";
            else ColCodeEnsemble.HeaderText = "Code ensemble / produit";
            ColQte.Visible = true;
        }//else
        Refresh();
    }//RefreshVisuel
    private void frmRechercheEnsembleProduits_Shown(object? sender, EventArgs e)
    {
        Refresh();
        // First database load happens here, after the form is visible, followed by realigning the
        // filters and applying the current mode's headers.
        RemplirTbl(true);
        frmRechercheEnsembleProduits_SizeChanged(null, null);
        RefreshVisuel();
    }
    private void frmRechercheEnsembleProduits_SizeChanged(object? sender, EventArgs e)
    {
        // Each filter box sits over its grid column, 2 pixels narrower, and the next box starts 2
        // pixels after it. For example, with the code column 150 wide, txtCodeEnsemble becomes 148
        // wide and txtDescription starts at 43 + 148 + 2 = 193.
        txtCodeEnsemble.Width = ColCodeEnsemble.Width - 2;

        txtDescription.Width = ColDescription.Width - 2;
        txtDescription.Location = new Point(txtCodeEnsemble.Location.X + txtCodeEnsemble.Width + 2, 81);

        txtCommentaire.Width = ColCommentaire.Width - 2;
        txtCommentaire.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 81);
    }
    private void dgvEnsemble_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
        frmRechercheEnsembleProduits_SizeChanged(null, null);
    }
    private void qitmQuitter_MenuItemActivated(object? sender, QMenuEventArgs e)
    {
        CodeEnsembleSelectionne = string.Empty;
        Close();
    }
    private void qitmSelectionner_MenuItemActivated(object? sender, QMenuEventArgs e)
    {
        // Only a single header row can be returned; a component row or no selection shows a
        // warning and keeps the form open.
        if (dgvEnsemble.SelectedRows.Count != 1
            || lstEnsembles[dgvEnsemble.SelectedRows[0].Index].Typeligne != EnsembleProduit.TypeLine.entete)
        {
            string Messagecourriel = "Veuillez sélectionner un ensemble de produits";
            if (Langue.IsAnglais()) Messagecourriel = "Please select a products set";
            MessageBox.Show(Messagecourriel, "Attention");
        }
        else
        {
            CodeEnsembleSelectionne =
                lstEnsembles[dgvEnsemble.SelectedRows[0].Index].CodeEnsemble;
            Close();
        }
    }//qitmSelectionner_MenuItemActivated
    private void qitmViderChamps_MenuItemActivated(object? sender, QMenuEventArgs e)
    {
        ViderEcran();
    }//qitmViderChamps_MenuItemActivated
    private void dgvEnsemble_CellValueNeeded(object? sender, DataGridViewCellValueEventArgs e)
    {
        // Guards against indexes beyond the list, which can occur while the row count and the list
        // are being updated.
        if (e.RowIndex <= -1 || e.RowIndex >= lstEnsembles.Count) return;
        EnsembleProduit a = lstEnsembles[e.RowIndex];
      
        switch (dgvEnsemble.Columns[e.ColumnIndex].Name)
        {
            case nameof(ColPlus):
                // The expand arrow appears only on header rows with a non-blank price; the same
                // test gates expanding in the CellClick handler. The arrow points down while the
                // bundle is open.
                if (a.Typeligne == EnsembleProduit.TypeLine.entete && !string.IsNullOrWhiteSpace(a.Prix))
                {
                    if (a.Ouvert) e.Value = Properties.Resources.bullet_arrow_down;
                    else e.Value = Properties.Resources.bullet_arrow_right;
                }//if 
                break;
            case nameof(ColCodeEnsemble):
                e.Value = a.CodeEnsemble;
                break;
            case nameof(ColDescription):
                e.Value = a.Description;
                break;
            case nameof(ColCommentaire):
                e.Value = a.Commentaire;
                break;
            case nameof(ColQte):
                // Quantity and unit are joined with a space, so a blank quantity still yields the
                // unit text.
                e.Value = a.Quantite + " " + a.UM;
                break;
            case nameof(ColCout):
                e.Value = a.Cout;
                break;
            case nameof(ColPrixDetail):
                e.Value = a.Prix;
                break;
        }
    }//dgvEnsemble_CellValueNeeded
    private void dgvEnsemble_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Only the code, description and comment columns can be sorted; the other columns keep
        // their NotSortable setting.
        if (dgvEnsemble.Columns[e.ColumnIndex].Name != ColCodeEnsemble.Name &&
            dgvEnsemble.Columns[e.ColumnIndex].Name != ColDescription.Name &&
            dgvEnsemble.Columns[e.ColumnIndex].Name != ColCommentaire.Name) return;
        if (e.Button != MouseButtons.Left) return;

        bool descend = false;
        // Any state other than Ascending (including None on a first click) switches to ascending,
        // so the first click sorts A to Z and later clicks toggle.
        if (dgvEnsemble.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
        {
            descend = true;
            dgvEnsemble.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }
        else
        {
            dgvEnsemble.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
        }
        // Clears the glyph on every other column so only one column shows a sort direction.
        foreach (DataGridViewColumn col in dgvEnsemble.Columns)
        {
            if (col.Index == e.ColumnIndex) { continue; }
            col.HeaderCell.SortGlyphDirection = SortOrder.None;
        }
        switch (dgvEnsemble.Columns[e.ColumnIndex].Name)
        {
            case nameof(ColCodeEnsemble):
                if (descend) lstEnsembles = lstEnsembles.OrderBy(r => r.CodeEnsemble).ToList();
                else lstEnsembles = lstEnsembles.OrderByDescending(r => r.CodeEnsemble).ToList();
                break;
            case nameof(ColDescription):
                if (descend) lstEnsembles = lstEnsembles.OrderBy(r => r.Description).ToList();
                else lstEnsembles = lstEnsembles.OrderByDescending(r => r.Description).ToList();
                break;
            case nameof(ColCommentaire):
                if (descend) lstEnsembles = lstEnsembles.OrderBy(r => r.Commentaire).ToList();
                else lstEnsembles = lstEnsembles.OrderByDescending(r => r.Commentaire).ToList();
                break;
        }
        // This redraws from the re-sorted list without a database query; RemplirTbl keeps this
        // order and only moves detail rows right after their header.
        RemplirTbl(false);
    }//dgvEnsemble_ColumnHeaderMouseClick
    private void dgvEnsemble_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Double-clicking any data row acts like the Select button, including its warning for
        // component rows.
        if (e.RowIndex <= -1) return;
        qitmSelectionner_MenuItemActivated(null, null);
    }//dgvEnsemble_CellMouseDoubleClick
    private void dgvEnsemble_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex <= -1 || e.RowIndex >= lstEnsembles.Count) return;
        if (dgvEnsemble.Columns[e.ColumnIndex].Name != ColPlus.Name) return;
        EnsembleProduit a = lstEnsembles[e.RowIndex];

        if (a.Typeligne != EnsembleProduit.TypeLine.entete || string.IsNullOrWhiteSpace(a.Prix)) return;
        // Saved before the rebuild, because Rows.Clear resets the scroll position.
        int firstdisplayedrowindex = dgvEnsemble.FirstDisplayedScrollingRowIndex;
        if (a.Ouvert)
        {
            //Refermer
            modeencours = Mode.entete;
            // Removing every detail row and clearing every Ouvert flag first ensures that
            // collapsing, or opening another bundle, leaves no rows from a previously opened
            // bundle.
            lstEnsembles.RemoveAll(d => d.Typeligne == EnsembleProduit.TypeLine.detail);
            lstEnsembles.ForEach(es => { if (es.Ouvert) es.Ouvert = false; });
            a.Ouvert = false;
        }
        else
        {
            //Ouvrir
            modeencours = Mode.detaille;
            lstEnsembles.RemoveAll(d => d.Typeligne == EnsembleProduit.TypeLine.detail);
            lstEnsembles.ForEach(es => { if (es.Ouvert) es.Ouvert = false; });
            // Component rows are appended at the end; RemplirTbl then regroups them under their
            // header through CodeReelEnsemble.
            lstEnsembles.AddRange(Singleton.GetInstance.GetDatabase.GetEnsembleProduit.
                GetLstEnsembleProduitDetaillePourRecherche(a.IdEnsemble, a.CodeReelEnsemble, a.GelerPrix));
            a.Ouvert = true;
        }

        RemplirTbl(false);
        // Restores the scroll only when the saved index still exists in the list after rows were
        // removed or added.
        if (firstdisplayedrowindex > 0 && firstdisplayedrowindex < lstEnsembles.Count)
            dgvEnsemble.FirstDisplayedScrollingRowIndex = firstdisplayedrowindex;
        Refresh();
        RefreshVisuel();
    }//dgvEnsemble_CellClick
    private void dgvEnsemble_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.RowIndex <= -1 || e.RowIndex >= lstEnsembles.Count) return;
        EnsembleProduit a = lstEnsembles[e.RowIndex];

        // Component rows are indented 15 pixels in the code and description columns so they read
        // as children of the header above.
        if (a.Typeligne == EnsembleProduit.TypeLine.detail && 
            (dgvEnsemble.Columns[e.ColumnIndex].Name == ColCodeEnsemble.Name || dgvEnsemble.Columns[e.ColumnIndex].Name == ColDescription.Name))
        {
            if (dgvEnsemble.Columns[e.ColumnIndex].Name == ColCodeEnsemble.Name)
                dgvEnsemble[ColCodeEnsemble.Index, e.RowIndex].Style.Padding = new Padding(15, 0, 0, 0);
            if (dgvEnsemble.Columns[e.ColumnIndex].Name == ColDescription.Name)
                dgvEnsemble[ColDescription.Index, e.RowIndex].Style.Padding = new Padding(15, 0, 0, 0);
        }
        // Header rows are bold with a tinted background only while a bundle is expanded; in
        // collapsed mode they use the regular font.
        if (modeencours == Mode.entete && a.Typeligne == EnsembleProduit.TypeLine.entete)
        {
            e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
        }
        else if (modeencours == Mode.detaille && a.Typeligne == EnsembleProduit.TypeLine.entete)
        {
            e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            e.CellStyle.BackColor = e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
        }
        else if (modeencours == Mode.detaille && a.Typeligne == EnsembleProduit.TypeLine.detail)
        {
            e.CellStyle.BackColor = SystemColors.Window;
        }
    }//dgvEnsemble_CellFormatting
}
