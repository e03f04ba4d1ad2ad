/*
 * A purchase-order search window. Filter boxes, a branch list and a checkbox drive a database
 * query, whose results are held in lstCommandes and shown by a virtual-mode grid that asks for
 * each cell's value on demand. Typing in a filter box restarts a timer, and the query runs only
 * after a pause of VALIDATION_DELAY ms. The timer callback runs off the UI thread and marshals the
 * reload back with Invoke. Clicking a column header sorts the held list in memory and redraws the
 * grid without a new query. When a row is picked, it is stored in CommandeSelectionnee and the
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using RENSATIX.BO;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
  public partial class frmRechercheCommande2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
  {
    /// <summary>
    /// Delay in milliseconds, used as both due time and period; because TimerElapsed disposes the
    /// timer before acting, each pause in typing starts one search.
    /// </summary>
    private static int VALIDATION_DELAY = 500;
    private System.Threading.Timer timer = null;
    /// <summary>
    /// Current results; grid row i always shows lstCommandes[i], so any reorder or replacement must
    /// be followed by RemplirTbl to keep rows and data aligned.
    /// </summary>
    private List<RechercheCommande> lstCommandes; 

    /// <summary>
    /// Lock shared between the UI thread and the background fet task while branch names are written
    /// into lstCommandes.
    /// </summary>
    private object token;

    /// <summary>
    /// Set only when exactly one row is selected and confirmed; stays null if the window is closed
    /// any other way, so callers must check it after the form closes.
    /// </summary>
    public RechercheCommande CommandeSelectionnee;

    /// <summary>
    /// InitializeComponent must run first so the controls exist before translation and event
    /// wiring; no data is loaded here, the first query runs in the Shown handler.
    /// </summary>
    public frmRechercheCommande2()
    {
      InitializeComponent();
      token = new object();
      ChargerTraduction();
      Chargement();
    }

    // Traduction du Formulaire
    private void ChargerTraduction()
    {
      // Only the English case changes texts; otherwise the French captions set in the designer
      // stay.
      if (Langue.IsAnglais())
      {
        this.Text = "Purchase Orders Search";
        qitmQuitter.Title = "Close";
        qitmViderEcran.Title = "Empty Screen";
        qitmSelectionner.Title = "Select";
        ColCommande.HeaderText = "Order";
        ColFournisseur.HeaderText = "Supplier";
        ColRefFourn.HeaderText = "Supplier Ref.";
        ColProduit.HeaderText = "Product";
        ColQteCommandee.HeaderText = "Ordered Qty";
        ColQteRecue.HeaderText = "Received Qty";
        ColDatePrevue.HeaderText = "Expected Date";
        ColUsager.HeaderText = "User";
        ColSuccursale.HeaderText = "Branch";
        ColFinale.HeaderText = "Final";
        label1.Text = "YYYYMMDD";
        label2.Text = "YYYYMMDD";
        chkAffCommandeNonFinale.Text = "Show only non final orders";
      }
    }

    private void Chargement()
    {
      // Entrées sur les contrôles
      EvenementControle ec = new EvenementControle(this);
      ec.ActiverEntree(new Control[] { txtCommande, txtDate, txtDatePrevue, txtDescription, txtFournisseur, 
        txtProduit, txtQteComm, txtQteRecue, txtRefFourn, txtUsager, cmbSuccursale });

      // Chargement des succursales
      List<Succursale> lstSuccLoc = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
      // GetRange makes a separate list, so inserting the empty entry below leaves the shared
      // singleton list unchanged. With one branch, the combo gets no DataSource, so its
      // SelectedValue is null and Convert.ToInt32 passes 0 to the query.
      if (lstSuccLoc.Count == 1)  
      {
        cmbSuccursale.Visible = false;
        ColSuccursale.Visible = false;
      }
      else
      {
        // First entry has number 0 and an empty name; qitmViderEcran resets the combo to index 0
        // to restore it.
        lstSuccLoc.Insert(0, new Succursale(0, String.Empty));
        cmbSuccursale.ValueMember = "numero";
        cmbSuccursale.DisplayMember = "nom";
        cmbSuccursale.DataSource = lstSuccLoc;
      }

      // Abonnements aux événements
      txtCommande.TextChanged += TextChangedEvent;
      txtDate.TextChanged += TextChangedEvent;
      txtDatePrevue.TextChanged += TextChangedEvent;
      txtDescription.TextChanged += TextChangedEvent;
      txtFournisseur.TextChanged += TextChangedEvent;
      txtProduit.TextChanged += TextChangedEvent;
      txtQteComm.TextChanged += TextChangedEvent;
      txtQteRecue.TextChanged += TextChangedEvent;
      txtRefFourn.TextChanged += TextChangedEvent;
      txtUsager.TextChanged += TextChangedEvent;
      // The combo shares the debounced handler, so changing the branch also waits VALIDATION_DELAY
      // before querying.
      cmbSuccursale.SelectedIndexChanged += TextChangedEvent;
      // The checkbox reloads at once, without the timer.
      chkAffCommandeNonFinale.CheckedChanged += chkAffCommandeNonFinale_CheckedChanged;
      // Disposing the timer on close stops further callbacks; CheckSyntaxAndReport also checks
      // IsDisposed for a callback already under way.
      this.FormClosed += (s, ev) => DisposeTimer();
    }

    private void RemplirTbl(bool loadFromDB)
    {
      Cursor = Cursors.AppStarting;
      // Rows are cleared first because the count added below must match the list exactly.
      dgvCommandes.Rows.Clear();

      if (loadFromDB)
      {
        // Quantity filters go through Methodes.champDouble; every other text filter is passed
        // trimmed.
        lstCommandes = Singleton.GetInstance.GetDatabase.GetCommande.GetLstCommandesPourRecherche(txtCommande.Text.Trim(), txtDate.Text.Trim(),
          txtFournisseur.Text.Trim(), txtRefFourn.Text.Trim(), txtProduit.Text.Trim(), txtDescription.Text.Trim(), Methodes.champDouble(txtQteComm.Text.Trim()),
          Methodes.champDouble(txtQteRecue.Text.Trim()), txtDatePrevue.Text.Trim(), txtUsager.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue), chkAffCommandeNonFinale.Checked);

        // Branch names are filled in the background only when the column is shown, so rows may
        // paint before their names arrive.
        if (ColSuccursale.Visible) 
          Task.Run(new System.Action(fet)); 
      }

      lock(token) { 
        // Rows.Add(int) throws for a count of zero, hence the guard; the added rows are empty and
        // get their values from CellValueNeeded.
        if (lstCommandes.Count > 0)
          dgvCommandes.Rows.Add(lstCommandes.Count);
      }
      // Leaves no row selected, so Sélectionner does nothing until the user picks one.
      dgvCommandes.ClearSelection();
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Called on a thread-pool thread, not the UI thread.
    /// </summary>
    private void TimerElapsed(object obj)
    {
      // Disposed first so the periodic timer cannot fire a second search.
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
      // The form may close while a timer is pending; Invoke would throw without a window handle.
      if (IsDisposed || !IsHandleCreated) return;
      // RemplirTbl touches controls, so it must run on the UI thread; Invoke blocks the timer
      // thread until it finishes.
      Invoke(new Action(() =>
      {
        RemplirTbl(true);
      }));
    }

    private void TextChangedEvent(object sender, EventArgs e)
    {
      Control control = sender as Control;

      // Text set from code while the control lacks focus starts no search, so only user edits are
      // debounced into queries.
      if (!control.ContainsFocus) return;

      // Restart timer
      DisposeTimer();
      // Each change replaces the timer, so typing "AB" with 300 ms between keys gives one query,
      // 500 ms after the B.
      timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
    }

    private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      Close();
    }

    private void frmRechercheCommande2_Shown(object sender, EventArgs e)
    {
      // Paints the form before the query blocks the UI thread.
      this.Refresh();
      RemplirTbl(true);
      // Aligns the filter boxes with the columns once the grid is laid out.
      frmRechercheCommande2_SizeChanged(null, null);
    }

    private void dgvCommandes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      // Guards against the grid asking for a row the current list no longer has.
      if ((e.RowIndex > -1) && (e.RowIndex < lstCommandes.Count))
      {
        RechercheCommande aCom = lstCommandes[e.RowIndex];
        switch (dgvCommandes.Columns[e.ColumnIndex].Name)
        {
          case "ColCommande":
            e.Value = aCom.NoCommande;
            break;
          case "ColDate":
            // Formatted in the current culture's short date pattern.
            e.Value = aCom.Date.ToShortDateString();
            break;
          case "ColFournisseur":
            e.Value = aCom.Fournisseur;
            break;
          case "ColRefFourn":
            e.Value = aCom.RefFourn;
            break;
          case "ColProduit":
            e.Value = aCom.Produit;
            break;
          case "ColDescriptionProduit":
            // Shown in the same language that the sort on this column uses.
            if (Langue.IsAnglais())
              e.Value = aCom.DescriptionProduitAn;
            else
              e.Value = aCom.DescriptionProduitFr;
            break;
          case "ColQteCommandee":
            e.Value = Methodes.DecimalToString(aCom.QteComm);
            break;
          case "ColQteRecue":
            e.Value = Methodes.DecimalToString(aCom.QteRecu);
            break;
          case "ColDatePrevue":
            e.Value = aCom.DatePrevue.ToShortDateString();
            break;
          case "ColUsager":
            e.Value = aCom.Usager;
            break;
          case "ColSuccursale":
            e.Value = aCom.Succursale;
            break;
          case "ColFinale":
            // A bool, drawn as the checkbox of ColFinale.
            e.Value = aCom.ReceptionFinale;
            break;
        }
      }
    }

    /// <summary>
    /// The count is read once under the lock, then each item is handled under its own lock so the
    /// UI thread can take the lock between items. An item whose Succ number matches no branch keeps
    /// its Succursale value.
    /// </summary>
    private void fet()
    {
      int i;
      lock(token) {
        i = lstCommandes.Count;
      }
      for (int j = 0; j < i; j++)
          lock(token) {
            Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == lstCommandes[j].Succ);
            if (succ != null)
                lstCommandes[j].Succursale = succ.nom;
        }
    }

    private void dgvCommandes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Only a left click on a sortable column sorts; the first click sorts ascending, and a click
      // on a column already ascending sorts descending.
      if ((e.Button == MouseButtons.Left) && (dgvCommandes.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable))
      {
        bool ascendant = false;
        if (dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
        {
          ascendant = true;
          dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }
        else
        {
          dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
        }
        // Clears the glyph on every other column so only the sorted one shows a direction.
        foreach (DataGridViewColumn col in dgvCommandes.Columns)
        {
          if (col.Index != e.ColumnIndex)
            col.HeaderCell.SortGlyphDirection = SortOrder.None;
        }

        // Each case builds a new ordered list with ToList and assigns it to lstCommandes.
        switch (dgvCommandes.Columns[e.ColumnIndex].Name)
        {
          case "ColCommande":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.NoCommande).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.NoCommande).ToList();
            break;
          case "ColDate":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.Date).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.Date).ToList();
            break;
          case "ColFournisseur":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.Fournisseur).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.Fournisseur).ToList();
            break;
          case "ColRefFourn":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.RefFourn).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.RefFourn).ToList();
            break;
          case "ColProduit":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.Produit).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.Produit).ToList();
            break;
          case "ColDescriptionProduit":
            if (Langue.IsAnglais())
            {
              if (ascendant)
                lstCommandes = lstCommandes.OrderBy(r => r.DescriptionProduitAn).ToList();
              else
                lstCommandes = lstCommandes.OrderByDescending(r => r.DescriptionProduitAn).ToList();
            }
            else
            {
              if (ascendant)
                lstCommandes = lstCommandes.OrderBy(r => r.DescriptionProduitFr).ToList();
              else
                lstCommandes = lstCommandes.OrderByDescending(r => r.DescriptionProduitFr).ToList();
            }
            break;
          case "ColQteCommandee":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.QteComm).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.QteComm).ToList();
            break;
          case "ColQteRecue":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.QteRecu).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.QteRecu).ToList();
            break;
          case "ColDatePrevue":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.DatePrevue).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.DatePrevue).ToList();
            break;
          case "ColUsager":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.Usager).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.Usager).ToList();
            break;
          case "ColSuccursale":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.Succursale).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.Succursale).ToList();
            break;
          case "ColFinale":
            if (ascendant)
              lstCommandes = lstCommandes.OrderBy(r => r.ReceptionFinale).ToList();
            else
              lstCommandes = lstCommandes.OrderByDescending(r => r.ReceptionFinale).ToList();
            break;
        }
        // Redraws from the reordered list without a query and without starting fet again.
        RemplirTbl(false);
      }
    }

    private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // MultiSelect is off, so at most one row is selected, and its index maps directly into
      // lstCommandes.
      if (dgvCommandes.SelectedRows.Count == 1)
      {
        CommandeSelectionnee = lstCommandes[dgvCommandes.SelectedRows[0].Index];
        Close();
      }
    }

    private void dgvCommandes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // A double click on the header has RowIndex -1 and is ignored.
      if (e.RowIndex > -1)
        qitmSelectionner_MenuItemActivated(null, null);
    }

    private void dgvCommandes_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter confirms the current row like Sélectionner.
      if (e.KeyCode == Keys.Return)
        qitmSelectionner_MenuItemActivated(null, null);
    }

    /// <summary>
    /// Each box takes its column's width minus 2 and starts 2 px after the previous box at y 69.
    /// Example: ColCommande width 90 gives txtCommande width 88 at x 12, so txtDate starts at 12 +
    /// 88 + 2 = 102.
    /// </summary>
    private void frmRechercheCommande2_SizeChanged(object sender, EventArgs e)
    {
      txtCommande.Width = dgvCommandes.Columns["ColCommande"].Width - 2;
      txtDate.Width = dgvCommandes.Columns["ColDate"].Width - 2;
      txtDate.Location = new Point(txtCommande.Location.X + txtCommande.Width + 2, 69);
  // The date format hint stays 10 px inside the date box's left edge.
  label1.Location = new Point(txtDate.Location.X + 10, label1.Location.Y);
      txtFournisseur.Width = dgvCommandes.Columns["ColFournisseur"].Width - 2;
      txtFournisseur.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 69);
      txtRefFourn.Width = dgvCommandes.Columns["ColRefFourn"].Width - 2;
      txtRefFourn.Location = new Point(txtFournisseur.Location.X + txtFournisseur.Width + 2, 69);
      txtProduit.Width = dgvCommandes.Columns["ColProduit"].Width - 2;
      txtProduit.Location = new Point(txtRefFourn.Location.X + txtRefFourn.Width + 2, 69);
      txtDescription.Width = dgvCommandes.Columns["ColDescriptionProduit"].Width - 2;
      txtDescription.Location = new Point(txtProduit.Location.X + txtProduit.Width + 2, 69);
      txtQteComm.Width = dgvCommandes.Columns["ColQteCommandee"].Width - 2;
      txtQteComm.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 69);
      txtQteRecue.Width = dgvCommandes.Columns["ColQteRecue"].Width - 2;
      txtQteRecue.Location = new Point(txtQteComm.Location.X + txtQteComm.Width + 2, 69);
      txtDatePrevue.Width = dgvCommandes.Columns["ColDatePrevue"].Width - 2;
      txtDatePrevue.Location = new Point(txtQteRecue.Location.X + txtQteRecue.Width + 2, 69);
  label2.Location = new Point(txtDatePrevue.Location.X + 10, label2.Location.Y);
      txtUsager.Width = dgvCommandes.Columns["ColUsager"].Width - 2;
      txtUsager.Location = new Point(txtDatePrevue.Location.X + txtDatePrevue.Width + 2, 69);
      // The combo is moved only when the branch column is shown; otherwise it is hidden.
      if (ColSuccursale.Visible)
      {
        cmbSuccursale.Width = dgvCommandes.Columns["ColSuccursale"].Width - 2;
        cmbSuccursale.Location = new Point(txtUsager.Location.X + txtUsager.Width + 2, 69);
      }
    }

    private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // Whether these resets start a search depends on focus, as TextChangedEvent checks.
      txtCommande.ResetText();
      txtDate.ResetText();
      txtDatePrevue.ResetText();
      txtDescription.ResetText();
      txtFournisseur.ResetText();
      txtProduit.ResetText();
      txtQteComm.ResetText();
      txtQteRecue.ResetText();
      txtRefFourn.ResetText();
      txtUsager.ResetText();
      // With several branches, index 0 is the empty entry inserted in Chargement; with one branch
      // the combo has no items.
      if (cmbSuccursale.Items.Count > 0)
        cmbSuccursale.SelectedIndex = 0;
    }

    private void chkAffCommandeNonFinale_CheckedChanged(object sender, EventArgs e)
    {
      // Queries again at once with the new checkbox state.
      RemplirTbl(true);
    }



  }
}
