/*
 * Searches supplier payments through a row of filter boxes above a virtual-mode grid. Typing in a
 * focused filter restarts a 500 ms timer that runs on a thread-pool thread. When it fires it
 * disposes itself and uses Invoke to run RemplirTbl on the UI thread, which queries the database
 * and sets the grid's row count. The grid holds no data of its own: CellValueNeeded reads row i
 * from lstPaiements[i], and a header click sorts that list in memory and refreshes without a new
 * query. Choosing a row with the toolbar, a double-click or Enter stores it in PaiementSelectionne
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
  public partial class frmRecherchePaiementFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
  {
    /// <summary>
    /// Backing list for the virtual grid: grid row i shows element i. It is first set by the query
    /// run in the Shown handler, then replaced by later queries or by the sorted copy made on a
    /// header click.
    /// </summary>
    private List<Fournisseur.Paiement> lstPaiements;
    /// <summary>
    /// Stays null if the form closes without a row being chosen.
    /// </summary>
    public Fournisseur.Paiement PaiementSelectionne;

    public frmRecherchePaiementFournisseur()
    {
      InitializeComponent();
      ChargerTraduction();
      Chargement();
    }

    /// <summary>
    /// Swaps the French designer texts for English ones when the language is English. Headers
    /// spelled the same in both languages (Date, Description, Type) are left as they are.
    /// </summary>
    private void ChargerTraduction()
    {
      if (Langue.IsAnglais())
      {
        Text = "Supplier payments search";
        qitmQuitter.Title = "Close";
        qitmViderEcran.Title = "Empty screen";
        qitmSelectionner.Title = "Select";
        ColFournisseur.HeaderText = "Supplier";
        ColNumero.HeaderText = "Number";
        ColCheque.HeaderText = "Check";
        ColFacture.HeaderText = "Invoice";
        ColMontant.HeaderText = "Amount";
        ColRefRensatix.HeaderText = "Ref. Rensatix";
        label1.Text = "YYYYMMDD";
      }
    }

    /// <summary>
    /// The combo's DataSource is set before SelectedIndexChanged is hooked, so the selection made
    /// during binding does not start a search.
    /// </summary>
    private void Chargement()
    {
      EvenementControle evCtrl = new EvenementControle(this);
      evCtrl.ActiverEntree(txtDate,txtDescription,txtFacture,txtFournisseur,txtMontant,txtNumero,cmbType,txtCheque,txtRefRensatix);
      DataTable dt = new DataTable();
      dt.Columns.Add("ID");
      dt.Columns.Add("Description");
      // This row is added first, so index 0 means "all types" with ID -1. qitmViderEcran relies on
      // that index.
      dt.Rows.Add(-1,string.Empty); //String Empty represente tout s'il veut tout on fournis pas de type
      foreach (Fournisseur.Paiement.Type type in Enum.GetValues(typeof(Fournisseur.Paiement.Type)).Cast<Fournisseur.Paiement.Type>())
      {
        dt.Rows.Add((int)type,Fournisseur.Paiement.TypeToString(type));
      }
      cmbType.ValueMember = "ID";
      cmbType.DisplayMember = "Description";
      cmbType.DataSource = dt;
      txtFournisseur.TextChanged +=new EventHandler(TextChangedEvent);
      txtNumero.TextChanged +=new EventHandler(TextChangedEvent);
      txtCheque.TextChanged +=new EventHandler(TextChangedEvent);
      txtDate.TextChanged +=new EventHandler(TextChangedEvent);
      txtDescription.TextChanged +=new EventHandler(TextChangedEvent);
      txtFacture.TextChanged +=new EventHandler(TextChangedEvent);
      txtRefRensatix.TextChanged +=new EventHandler(TextChangedEvent);
      txtMontant.TextChanged +=new EventHandler(TextChangedEvent);
      cmbType.SelectedIndexChanged +=new EventHandler(TextChangedEvent);
      // Disposing the timer here drops a search that is still waiting when the form closes.
      FormClosed += (s, e) => DisposeTimer();
    }

    /// <summary>
    /// With loadFromDB true, runs a new query from the filter boxes. With false, it only redraws
    /// the current list, for example after a sort. Either way it clears the rows and adds Count
    /// blank rows, which the grid fills through CellValueNeeded.
    /// </summary>
    private void RemplirTbl(bool loadFromDB)
    {
      Cursor = Cursors.AppStarting;
      dgvPaiements.Rows.Clear();
      if (loadFromDB)
      {
        // An empty box or text that is not a valid int is passed as 0. For example, "12a"
        // (FormatException) and "99999999999" (OverflowException) both give 0, the same as a blank
        // box.
        int numero = 0;
        int numeroCheque = 0;
        if (!string.IsNullOrWhiteSpace(txtNumero.Text))
        {
          try
          {
            numero = Convert.ToInt32(txtNumero.Text.Trim());
          }
          catch (FormatException)
          {
          }
          catch (OverflowException)
          {
          }
        }
        if (!string.IsNullOrWhiteSpace(txtCheque.Text))
        {
          try
          {
            numeroCheque = Convert.ToInt32(txtCheque.Text.Trim());
          }
          catch (FormatException)
          {
          }
          catch (OverflowException)
          {
          }
        }
        // The date goes through as raw trimmed text, in the format shown by label1. The type is
        // the combo's ID, which is -1 for the blank row.
        lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstPaiementsPourRecherche(txtFournisseur.Text.Trim(),
                                                                                                    numero,
                                                                                                    txtDate.Text.Trim(),
                                                                                                    txtDescription.Text.Trim(),
                                                                                                    txtFacture.Text.Trim(),
                                                                                                    Methodes.champDecimal(txtMontant.Text.Trim()),
                                                                                                    Convert.ToInt32(cmbType.SelectedValue),
                                                                                                    numeroCheque,
                                                                                                    txtRefRensatix.Text.Trim());
      }
      // Rows.Add(int) throws for a count below 1, so an empty result is skipped and the grid is
      // left empty.
      if (lstPaiements.Count > 0) dgvPaiements.Rows.Add(lstPaiements.Count);
      // Leaves no row selected, so selecting needs an explicit user choice.
      dgvPaiements.ClearSelection();
      Cursor = Cursors.Default;
    }
    //---Fct Evenementiel---//
    private static int VALIDATION_DELAY = 500;
    /// <summary>
    /// Acts as a one-shot debounce timer: it is created with a 500 ms due time and disposed when it
    /// first fires, so its period never repeats.
    /// </summary>
    private System.Threading.Timer timer = null;

    /// <summary>
    /// Runs on a thread-pool thread. The timer is disposed before the search so the periodic
    /// callback cannot fire again while the query runs.
    /// </summary>
    private void TimerElapsed(object obj)
    {
      //Remove the timer.
      DisposeTimer();
      //Check the text.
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
      // Invoke throws on a disposed form or one without a handle, so a late callback is dropped.
      // Invoke blocks the timer thread until RemplirTbl finishes on the UI thread.
      if (IsDisposed || Disposing || !IsHandleCreated) return;
      Invoke((Action)(() =>
      {
        RemplirTbl(true);
      }));
    }

    private void TextChangedEvent(object sender, EventArgs e)
    {
      Control ctrl = sender as Control;
      // Only changes in the control that holds focus, meaning user typing, schedule a search;
      // changes made in code elsewhere do not.
      if (!ctrl.ContainsFocus) return;
      //- Reset the timer -//
      DisposeTimer();
      //- Restart the timer -//
      timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
    }

    private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Lines each filter box up over its column: the width is the column width minus 2, and each
    /// box is placed 2 px right of the previous one at y = 68, in column order. For example, a 70
    /// px ColNumero gives a 68 px txtNumero. The Fill columns change width with the form, so the
    /// boxes are laid out again on every resize.
    /// </summary>
    private void frmRecherchePaiementFournisseur_SizeChanged(object sender, EventArgs e)
    {
      txtFournisseur.Width = dgvPaiements.Columns["ColFournisseur"].Width - 2;
      txtNumero.Width = dgvPaiements.Columns["ColNumero"].Width - 2;
      txtNumero.Location = new Point(txtFournisseur.Location.X + txtFournisseur.Width + 2,68);
      txtCheque.Width = dgvPaiements.Columns["ColCheque"].Width - 2;
      txtCheque.Location = new Point(txtNumero.Location.X + txtNumero.Width + 2,68);
      txtDate.Width = dgvPaiements.Columns["ColDate"].Width - 2;
      txtDate.Location = new Point(txtCheque.Location.X + txtCheque.Width + 2,68);
      txtDescription.Width = dgvPaiements.Columns["ColDescription"].Width - 2;
      txtDescription.Location = new Point(txtDate.Location.X + txtDate.Width + 2,68);
      txtFacture.Width = dgvPaiements.Columns["ColFacture"].Width - 2;
      txtFacture.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2,68);
      txtRefRensatix.Width = dgvPaiements.Columns["ColRefRensatix"].Width - 2;
      txtRefRensatix.Location = new Point(txtFacture.Location.X + txtFacture.Width + 2,68);
      txtMontant.Width = dgvPaiements.Columns["ColMontant"].Width - 2;
      txtMontant.Location = new Point(txtRefRensatix.Location.X + txtRefRensatix.Width + 2,68);
      cmbType.Width = dgvPaiements.Columns["ColType"].Width - 2;
      cmbType.Location = new Point(txtMontant.Location.X + txtMontant.Width + 2,68);
      label1.Location = new Point(txtDate.Location.X+5,label1.Location.Y);
    }

    private void frmRecherchePaiementFournisseur_Shown(object sender, EventArgs e)
    {
      // Paints the form before the blocking first query.
      Refresh();
      RemplirTbl(true);
      // Runs after the first fill so the boxes match the columns' final widths. The handler
      // ignores its arguments, so null is fine.
      frmRecherchePaiementFournisseur_SizeChanged(null,null);
    }

    private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      // Skips row indexes outside the list, such as -1 or rows left over when the list is shorter
      // than the grid.
      if (e.RowIndex <= -1 || !(e.RowIndex < lstPaiements.Count)) return;
      Fournisseur.Paiement paiement = lstPaiements[e.RowIndex];
      switch (dgvPaiements.Columns[e.ColumnIndex].Name)
      {
        case "ColFournisseur":
          e.Value = paiement.Fournisseur;
          break;
        case "ColNumero":
          e.Value = paiement.Numero;
          break;
        case "ColCheque":
          // A cheque number of 0 or less leaves the cell blank.
          if (paiement.NumeroCheque > 0) e.Value = paiement.NumeroCheque;
          break;
        case "ColDate":
          e.Value = paiement.Date.ToShortDateString();
          break;
        case "ColDescription":
          e.Value = paiement.Description;
          break;
        case "ColFacture":
          e.Value = paiement.Facture;
          break;
        case "ColRefRensatix":
          e.Value = paiement.RefRensatix;
          break;
        case "ColMontant":
          // Formats the amount as currency in the current culture.
          e.Value = paiement.Montant.ToString("C");
          break;
        case "ColType":
          e.Value = Fournisseur.Paiement.TypeToString(paiement.TypePaiement);
          break;
      }
    }

    /// <summary>
    /// Toggles the sort: a column not already ascending becomes ascending, otherwise descending. So
    /// clicks go asc, desc, asc. Glyphs on the other columns are cleared. ColRefRensatix has no
    /// case, so clicking it changes the glyph but not the order. Type sorts by its displayed label,
    /// not by enum value.
    /// </summary>
    private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        bool sensAsc = false;
        if (!(dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending))
        {
          sensAsc = true;
          dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }
        else
        {
          dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
        }
        foreach (DataGridViewColumn colIter in dgvPaiements.Columns)
        {
          if (colIter.Index == e.ColumnIndex) continue;
          colIter.HeaderCell.SortGlyphDirection = SortOrder.None;
        }
        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
          case "ColFournisseur":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Fournisseur).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Fournisseur).ToList();
            break;
          case "ColNumero":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Numero).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Numero).ToList();
            break;
          case "ColCheque":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.NumeroCheque).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.NumeroCheque).ToList();
            break;
          case "ColDate":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Date).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Date).ToList();
            break;
          case "ColDescription":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Description).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Description).ToList();
            break;
          case "ColFacture":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Facture).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Facture).ToList();
            break;
          case "ColMontant":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => r.Montant).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => r.Montant).ToList();
            break;
          case "ColType":
            if (sensAsc) lstPaiements = lstPaiements.OrderBy(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
            else lstPaiements = lstPaiements.OrderByDescending(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
            break;
        }
        // Redraws from the reordered list without querying the database.
        RemplirTbl(false);
      }
    }

    private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // Needs exactly one selected row. The row index maps straight into lstPaiements because grid
      // row i is element i.
      if (dgvPaiements.SelectedRows.Count != 1) return;
      PaiementSelectionne = lstPaiements[dgvPaiements.SelectedRows[0].Index];
      Close();
    }

    private void dgvPaiements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Double-clicking a header gives RowIndex -1 and is ignored.
      if (!(e.RowIndex > -1)) return;
      qitmSelectionner_MenuItemActivated(null,null);
    }

    private void dgvPaiements_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter uses the same selection path as the toolbar item, so nothing happens unless exactly
      // one row is selected.
      if (e.KeyCode == Keys.Return) qitmSelectionner_MenuItemActivated(null,null);
    }

    private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      txtDate.ResetText();
      txtDescription.ResetText();
      txtFacture.ResetText();
      txtFournisseur.ResetText();
      txtMontant.ResetText();
      txtNumero.ResetText();
      // Index 0 is the blank "all types" row added in Chargement.
      cmbType.SelectedIndex = 0;
      txtCheque.ResetText();
      txtRefRensatix.ResetText();
    }
  }
}
