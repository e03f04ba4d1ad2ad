/*
 * A search dialog for customer payments. Filter text boxes and a type combo feed a database query,
 * and the results are kept in lstPaiements and shown through a virtual-mode grid. Each change in a
 * focused filter restarts a 500 ms threading timer. When it fires, the query runs back on the UI
 * thread through Invoke, and the grid row count is reset so CellValueNeeded reads values on
 * demand. Header clicks re-sort the list in memory without querying. Choosing a row stores it in
 * PaiementSelectionne and closes the form, so the caller reads that field once the dialog returns.
 */
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Paiement = RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX.Comptabilite
{
  public class frmRecherchePaiementClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
  {
    #region Attributs

    /// <summary>
    /// Debounce delay in milliseconds, used as both due time and period; the period matters little
    /// because TimerElapsed disposes the timer before searching.
    /// </summary>
    private static int VALIDATION_DELAY = 500;
    /// <summary>
    /// Pending search timer, null when no search is waiting; it is replaced on each accepted change
    /// and cleared by DisposeTimer.
    /// </summary>
    private System.Threading.Timer timer = null;
    /// <summary>
    /// Grid row i shows lstPaiements[i], so sorting only replaces this list and redraws. It stays
    /// null until the first RemplirTbl(true).
    /// </summary>
    private List<Paiement> lstPaiements = null;
    /// <summary>
    /// Result of the dialog: set just before closing, and left null if the form closes without a
    /// selection.
    /// </summary>
    public Paiement PaiementSelectionne = null;

    private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
    private Qios.DevSuite.Components.QToolBar qToolBar1;
    private Qios.DevSuite.Components.QToolItem qitmQuitter;
    private Qios.DevSuite.Components.QToolItem qitmViderEcran;
    private Qios.DevSuite.Components.QToolItem qitmSelectionner;
    private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
    private DataGridViewTextBoxColumn ColClient;
    private DataGridViewTextBoxColumn colNumero;
    private DataGridViewTextBoxColumn ColDate;
    private DataGridViewTextBoxColumn ColDescription;
    private DataGridViewTextBoxColumn ColTransaction;
    private DataGridViewTextBoxColumn ColFacture;
    private DataGridViewTextBoxColumn ColMontant;
    private DataGridViewTextBoxColumn ColCategorie;
    private TextBox txtClient;
    private TextBox txtNumero;
    private TextBox txtDate;
    private TextBox txtDescription;
    private TextBox txtTransaction;
    private TextBox txtFacture;
    private TextBox txtMontant;
    private ComboBox cmbType;
    private Label label1;
    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Constructeurs/Destructeurs

    /// <summary>
    /// Translation must follow InitializeComponent because it overwrites designer texts. Chargement
    /// binds the combo before attaching the change handlers, so the binding itself starts no
    /// search.
    /// </summary>
    public frmRecherchePaiementClient()
    {
      InitializeComponent();

      ChargerTraduction();
      Chargement();
    }

    protected override void Dispose(bool disposing)
    {
      // Stopping the timer here keeps a pending callback from firing on a form being torn down.
      if (disposing) DisposeTimer();
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Méthodes

    /// <summary>
    /// Only English is handled, and only some columns are renamed; Date, Description, Transaction
    /// and Type keep their designer headers.
    /// </summary>
    private void ChargerTraduction()
    { // Si la langue est en anglais
      if (Langue.IsAnglais())
      { // Titre du formulaire
        Text = "Customer payments search";
        // Boutons dans la barre de menu
        qitmQuitter.Title = "Close";
        qitmViderEcran.Title = "Empty screen";
        qitmSelectionner.Title = "Select";
        // Entêtes des colonnes dans la grid
        ColClient.HeaderText = "Customer";
        colNumero.HeaderText = "Number";
        ColFacture.HeaderText = "Invoice";
        ColMontant.HeaderText = "Amount";
        // Label
        label1.Text = "YYYYMMDD";
      }
    }

    private void Chargement()
    {
      EvenementControle ec = new EvenementControle(this);
      ec.ActiverEntree(new Control[] { txtClient, txtNumero, txtDate, txtDescription, txtTransaction, txtFacture, txtMontant, cmbType });

      // Remplir le combobox
      DataTable dt = new DataTable();

      dt.Columns.Add("ID");
      dt.Columns.Add("Description");

      // Blank entry at index 0; its ID -1 is what RemplirTbl sends when no type is chosen, and
      // qitmViderEcran restores this index.
      dt.Rows.Add(-1, string.Empty);
      foreach (Paiement.Type enumVal in Enum.GetValues(typeof(Paiement.Type)).Cast<Paiement.Type>())
      {
          // The columns were added without a type, so they hold strings; SelectedValue is then
          // text such as "-1", which Convert.ToInt32 parses back to the enum's integer.
          dt.Rows.Add((int)enumVal, Paiement.TypeToString(enumVal));
      }

      cmbType.ValueMember = "ID";
      cmbType.DisplayMember = "Description";
      cmbType.DataSource = dt;

      // Connection aux events textchanged
      txtClient.TextChanged += TextChangedEvent;
      txtNumero.TextChanged += TextChangedEvent;
      txtDate.TextChanged += TextChangedEvent;
      txtDescription.TextChanged += TextChangedEvent;
      txtTransaction.TextChanged += TextChangedEvent;
      txtFacture.TextChanged += TextChangedEvent;
      txtMontant.TextChanged += TextChangedEvent;
      // The combo uses the same debounce handler as the text boxes.
      cmbType.SelectedIndexChanged += TextChangedEvent;
    }

    /// <summary>
    /// With loadFromDB true the query reruns with trimmed filters; with false the current, possibly
    /// re-sorted, list is reused. In virtual mode the grid stores no values: clearing and re-adding
    /// rows only sets the row count, and cells are filled through CellValueNeeded.
    /// </summary>
    private void RemplirTbl(bool loadFromDB)
    {
      Cursor = Cursors.AppStarting;
      this.dgvPaiements.Rows.Clear();

      if (loadFromDB)
        lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementPourRecherche(txtClient.Text.Trim(),
                                                                                                     txtNumero.Text.Trim(),
                                                                                                     txtDate.Text.Trim(),
                                                                                                     txtDescription.Text.Trim(),
                                                                                                     txtTransaction.Text.Trim(),
                                                                                                     txtFacture.Text.Trim(),
                                                                                                     Methodes.champDecimal(txtMontant.Text),
                                                                                                     Convert.ToInt32(cmbType.SelectedValue));


      // Rows.Add(int) rejects a count below one, hence the guard. For example, 25 payments give 25
      // empty rows, each pulling its cells on demand.
      if (lstPaiements.Count > 0) dgvPaiements.Rows.Add(lstPaiements.Count);

      dgvPaiements.ClearSelection();

      Cursor = Cursors.Default;
    }

    private void TimerElapsed(object obj)
    { // Dispose du timer
      // This runs on a thread-pool thread; disposing first keeps the periodic timer from firing
      // again while the search runs.
      DisposeTimer();
      // Recherche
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
      // The form may have closed between the timer firing and this point, and Invoke needs a
      // window handle. Invoke blocks the pool thread until the UI thread has finished the query
      // and the grid fill.
      if (IsDisposed || !IsHandleCreated) return;
      Invoke(new Action(() =>
      { // Afficher les données
        RemplirTbl(true);
      }));
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecherchePaiementClient));
      DataGridViewCellStyle styleLigneAlternee = new DataGridViewCellStyle();
      DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
      DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
      DataGridViewCellStyle styleMontant = new DataGridViewCellStyle();
      this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
      this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
      this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
      this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
      this.txtClient = new TextBox();
      this.txtNumero = new TextBox();
      this.txtDate = new TextBox();
      this.txtDescription = new TextBox();
      this.txtTransaction = new TextBox();
      this.txtFacture = new TextBox();
      this.txtMontant = new TextBox();
      this.cmbType = new ComboBox();
      this.dgvPaiements = new RENSATIX.CustomCtrl.CustomDataGridView();
      this.ColClient = new DataGridViewTextBoxColumn();
      this.colNumero = new DataGridViewTextBoxColumn();
      this.ColDate = new DataGridViewTextBoxColumn();
      this.ColDescription = new DataGridViewTextBoxColumn();
      this.ColTransaction = new DataGridViewTextBoxColumn();
      this.ColFacture = new DataGridViewTextBoxColumn();
      this.ColMontant = new DataGridViewTextBoxColumn();
      this.ColCategorie = new DataGridViewTextBoxColumn();
      this.label1 = new Label();
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
      this.SuspendLayout();
      // 
      // qRibbonCaption1
      // 
      this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
      this.qRibbonCaption1.Name = "qRibbonCaption1";
      this.qRibbonCaption1.Size = new System.Drawing.Size(794, 28);
      this.qRibbonCaption1.TabIndex = 42;
      this.qRibbonCaption1.Text = "Recherche des paiements client";
      // 
      // qToolBar1
      // 
      this.qToolBar1.Configuration.CanClose = false;
      this.qToolBar1.Configuration.CanCustomize = false;
      this.qToolBar1.Configuration.CanMove = false;
      this.qToolBar1.Location = new System.Drawing.Point(-3, 27);
      this.qToolBar1.Name = "qToolBar1";
      this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
      this.qToolBar1.RequestedPosition = 2;
      this.qToolBar1.RowIndex = 0;
      this.qToolBar1.Size = new System.Drawing.Size(264, 30);
      this.qToolBar1.TabIndex = 43;
      this.qToolBar1.TabStop = false;
      this.qToolBar1.Text = "Outils";
      this.qToolBar1.ToolBarIndex = 0;
      this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { this.qitmQuitter, this.qitmViderEcran, this.qitmSelectionner });
      // 
      // qitmQuitter
      // 
      this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
      this.qitmQuitter.Title = "Fermer";
      this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
      // 
      // qitmViderEcran
      // 
      this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
      this.qitmViderEcran.Title = "Vider écran";
      this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
      // 
      // qitmSelectionner
      // 
      this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
      this.qitmSelectionner.Title = "Sélectionner";
      this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
      // 
      // txtClient
      // 
      this.txtClient.CharacterCasing = CharacterCasing.Upper;
      this.txtClient.Location = new System.Drawing.Point(12, 68);
      this.txtClient.Name = "txtClient";
      this.txtClient.Size = new System.Drawing.Size(97, 21);
      this.txtClient.TabIndex = 0;
      // 
      // txtNumero
      // 
      this.txtNumero.CharacterCasing = CharacterCasing.Upper;
      this.txtNumero.Location = new System.Drawing.Point(111, 68);
      this.txtNumero.Name = "txtNumero";
      this.txtNumero.Size = new System.Drawing.Size(77, 21);
      this.txtNumero.TabIndex = 1;
      // 
      // txtDate
      // 
      this.txtDate.CharacterCasing = CharacterCasing.Upper;
      this.txtDate.Location = new System.Drawing.Point(190, 68);
      this.txtDate.Name = "txtDate";
      this.txtDate.Size = new System.Drawing.Size(98, 21);
      this.txtDate.TabIndex = 2;
      // 
      // txtDescription
      // 
      this.txtDescription.CharacterCasing = CharacterCasing.Upper;
      this.txtDescription.Location = new System.Drawing.Point(290, 68);
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.Size = new System.Drawing.Size(163, 21);
      this.txtDescription.TabIndex = 3;
      // 
      // txtTransaction
      // 
      this.txtTransaction.CharacterCasing = CharacterCasing.Upper;
      this.txtTransaction.Location = new System.Drawing.Point(455, 68);
      this.txtTransaction.Name = "txtTransaction";
      this.txtTransaction.Size = new System.Drawing.Size(78, 21);
      this.txtTransaction.TabIndex = 4;
      // 
      // txtFacture
      // 
      this.txtFacture.CharacterCasing = CharacterCasing.Upper;
      this.txtFacture.Location = new System.Drawing.Point(535, 68);
      this.txtFacture.Name = "txtFacture";
      this.txtFacture.Size = new System.Drawing.Size(78, 21);
      this.txtFacture.TabIndex = 5;
      // 
      // txtMontant
      // 
      this.txtMontant.CharacterCasing = CharacterCasing.Upper;
      this.txtMontant.Location = new System.Drawing.Point(615, 68);
      this.txtMontant.Name = "txtMontant";
      this.txtMontant.Size = new System.Drawing.Size(98, 21);
      this.txtMontant.TabIndex = 6;
      // 
      // cmbType
      // 
      this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbType.FormattingEnabled = true;
      this.cmbType.Location = new System.Drawing.Point(715, 68);
      this.cmbType.Name = "cmbType";
      this.cmbType.Size = new System.Drawing.Size(67, 23);
      this.cmbType.TabIndex = 7;
      // 
      // dgvPaiements
      // 
      this.dgvPaiements.AllowUserToAddRows = false;
      this.dgvPaiements.AllowUserToDeleteRows = false;
      this.dgvPaiements.AllowUserToResizeRows = false;
      styleLigneAlternee.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.dgvPaiements.AlternatingRowsDefaultCellStyle = styleLigneAlternee;
      this.dgvPaiements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.dgvPaiements.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvPaiements.BorderStyle = BorderStyle.None;
      this.dgvPaiements.CellBorderStyle = DataGridViewCellBorderStyle.None;
      styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
      styleEntetes.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
      styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      styleEntetes.ForeColor = System.Drawing.SystemColors.Window;
      styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      styleEntetes.WrapMode = DataGridViewTriState.False;
      this.dgvPaiements.ColumnHeadersDefaultCellStyle = styleEntetes;
      this.dgvPaiements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvPaiements.Columns.AddRange(new DataGridViewColumn[] { this.ColClient, this.colNumero, this.ColDate, this.ColDescription, this.ColTransaction, this.ColFacture, this.ColMontant, this.ColCategorie });
      styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
      styleCellules.BackColor = System.Drawing.SystemColors.Window;
      styleCellules.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      styleCellules.ForeColor = System.Drawing.SystemColors.ControlText;
      styleCellules.SelectionBackColor = System.Drawing.SystemColors.Control;
      styleCellules.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      styleCellules.WrapMode = DataGridViewTriState.False;
      this.dgvPaiements.DefaultCellStyle = styleCellules;
      this.dgvPaiements.EnableHeadersVisualStyles = false;
      this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
      this.dgvPaiements.Location = new System.Drawing.Point(12, 92);
      this.dgvPaiements.MultiSelect = false;
      this.dgvPaiements.Name = "dgvPaiements";
      this.dgvPaiements.ReadOnly = true;
      this.dgvPaiements.RowHeadersVisible = false;
      this.dgvPaiements.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dgvPaiements.Size = new System.Drawing.Size(770, 560);
      this.dgvPaiements.TabIndex = 44;
      this.dgvPaiements.TabStop = false;
      this.dgvPaiements.VirtualMode = true;
      this.dgvPaiements.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvPaiements_CellMouseDoubleClick);
      this.dgvPaiements.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
      this.dgvPaiements.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
      this.dgvPaiements.KeyDown += new KeyEventHandler(this.dgvPaiements_KeyDown);
      // 
      // ColClient
      // 
      this.ColClient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ColClient.FillWeight = 30F;
      this.ColClient.HeaderText = "Client";
      this.ColClient.Name = "ColClient";
      this.ColClient.ReadOnly = true;
      // 
      // colNumero
      // 
      this.colNumero.HeaderText = "Numéro";
      this.colNumero.Name = "colNumero";
      this.colNumero.ReadOnly = true;
      this.colNumero.Width = 80;
      // 
      // ColDate
      // 
      this.ColDate.HeaderText = "Date";
      this.ColDate.Name = "ColDate";
      this.ColDate.ReadOnly = true;
      // 
      // ColDescription
      // 
      this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ColDescription.FillWeight = 50F;
      this.ColDescription.HeaderText = "Description";
      this.ColDescription.Name = "ColDescription";
      this.ColDescription.ReadOnly = true;
      // 
      // ColTransaction
      // 
      this.ColTransaction.FillWeight = 20F;
      this.ColTransaction.HeaderText = "Transaction";
      this.ColTransaction.Name = "ColTransaction";
      this.ColTransaction.ReadOnly = true;
      this.ColTransaction.Width = 80;
      // 
      // ColFacture
      // 
      this.ColFacture.HeaderText = "Facture";
      this.ColFacture.Name = "ColFacture";
      this.ColFacture.ReadOnly = true;
      this.ColFacture.Width = 80;
      // 
      // ColMontant
      // 
      styleMontant.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.ColMontant.DefaultCellStyle = styleMontant;
      this.ColMontant.HeaderText = "Montant";
      this.ColMontant.Name = "ColMontant";
      this.ColMontant.ReadOnly = true;
      // 
      // ColCategorie
      // 
      this.ColCategorie.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ColCategorie.FillWeight = 20F;
      this.ColCategorie.HeaderText = "Type";
      this.ColCategorie.Name = "ColCategorie";
      this.ColCategorie.ReadOnly = true;
      // 
      // label1
      // 
      this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(205, 55);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(69, 13);
      this.label1.TabIndex = 46;
      this.label1.Text = "(AAAAMMJJ)";
      // 
      // frmRecherchePaiementClient
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(794, 664);
      this.Controls.Add(this.cmbType);
      this.Controls.Add(this.txtMontant);
      this.Controls.Add(this.txtFacture);
      this.Controls.Add(this.txtTransaction);
      this.Controls.Add(this.txtDescription);
      this.Controls.Add(this.txtDate);
      this.Controls.Add(this.txtNumero);
      this.Controls.Add(this.txtClient);
      this.Controls.Add(this.dgvPaiements);
      this.Controls.Add(this.qRibbonCaption1);
      this.Controls.Add(this.qToolBar1);
      this.Controls.Add(this.label1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmRecherchePaiementClient";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Recherche des paiements client";
      this.Shown += new EventHandler(this.frmRecherchePaiement_Shown);
      this.SizeChanged += new EventHandler(this.frmRecherchePaiement_SizeChanged);
      ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Evénements

    private void TextChangedEvent(object sender, EventArgs e)
    { // Vérifier si le focus est bien sur un élément à valider
      Control ctrl = sender as Control;
      // Text set by code while the control lacks focus starts no search.
      if (!ctrl.ContainsFocus) return;

      // Each accepted change cancels the pending timer and starts a fresh one. Typing "ABC"
      // quickly therefore runs one search, 500 ms after the last letter.
      DisposeTimer();
      timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
    }

    private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      Close();
    }

    private void frmRecherchePaiement_Shown(object sender, EventArgs e)
    {
      // Loading happens on Shown rather than in the constructor. Refresh paints the form before
      // the query runs.
      Refresh();
      RemplirTbl(true);
      // Aligns the filter boxes once the fill columns have their real widths.
      frmRecherchePaiement_SizeChanged(null, null);
    }

    private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      // The bounds check ignores rows outside the current list. Columns are matched by Name, so
      // renaming a column also means updating this switch, the sort switch and the SizeChanged
      // handler.
      if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
      {
        Paiement paiement = lstPaiements[e.RowIndex];

        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
          case "ColClient":
            e.Value = paiement.Client;
            break;
          case "colNumero":
            e.Value = paiement.Numero;
            break;
          case "ColDate":
            // The date is shown in the short format and the amount in currency format, both from
            // the current culture.
            e.Value = paiement.Date.ToShortDateString();
            break;
          case "ColDescription":
            e.Value = paiement.Description;
            break;
          case "ColTransaction":
            e.Value = paiement.Reference;
            break;
          case "ColFacture":
            e.Value = paiement.NumeroFacture;
            break;
          case "ColMontant":
            e.Value = paiement.Montant.ToString("C");
            break;
          case "ColCategorie":
            e.Value = Paiement.TypeToString(paiement.TypeDePaiement);
            break;
        }
      }
    }

    private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // Clicking a column that is not ascending (none or descending) sorts it ascending; a
        // second click sorts it descending.
        bool ordreAsc = false;

        // Vérifier si le nouveau sens est croissant
        if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
        {
          ordreAsc = true;
          dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }
        else
        { // Autrement, mettre en ordre décroissant
          dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
        }

        // Enlever le tri pour les autres colonnes
        foreach (DataGridViewColumn Column in dgvPaiements.Columns)
        {
          if (Column.Index != e.ColumnIndex)
            Column.HeaderCell.SortGlyphDirection = SortOrder.None;
        }

        // Trier la DataGridView
        switch (dgvPaiements.Columns[e.ColumnIndex].Name)
        {
          case "ColClient":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Client).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Client).ToList();
            break;
          case "colNumero":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Numero).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Numero).ToList();
            break;
          case "ColDate":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Date).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Date).ToList();
            break;
          case "ColDescription":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Description).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Description).ToList();
            break;
          case "ColTransaction":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Reference).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Reference).ToList();
            break;
          case "ColFacture":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.NumeroFacture).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.NumeroFacture).ToList();
            break;
          case "ColMontant":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => r.Montant).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => r.Montant).ToList();
            break;
          case "ColCategorie":
            if (ordreAsc)
              lstPaiements = lstPaiements.OrderBy(r => Paiement.TypeToString(r.TypeDePaiement)).ToList();
            else
              lstPaiements = lstPaiements.OrderByDescending(r => Paiement.TypeToString(r.TypeDePaiement)).ToList();
            break;
        }
        // Recharger le tableau
        RemplirTbl(false);
      }
    }

    private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // The grid allows single full-row selection; with nothing selected the click does nothing.
      if (dgvPaiements.SelectedRows.Count != 1) return;

      // Grid order equals list order, so the row index maps straight into lstPaiements.
      PaiementSelectionne = lstPaiements[dgvPaiements.SelectedRows[0].Index];

      Close();
    }

    private void dgvPaiements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // RowIndex -1 is the header row, so a double-click on a header does not select.
      if (e.RowIndex > -1)
        qitmSelectionner_MenuItemActivated(null, null);
    }

    private void dgvPaiements_KeyDown(object sender, KeyEventArgs e)
    {
      // The Enter key selects the current row, like the toolbar button.
      if (e.KeyCode == Keys.Return)
        qitmSelectionner_MenuItemActivated(null, null);
    }

    private void frmRecherchePaiement_SizeChanged(object sender, EventArgs e)
    {
      // Boxes sit in one row at y 68, each 2 px narrower than its column and starting 2 px after
      // the previous box. For example, a 200 px client column gives txtClient a width of 198, and
      // txtNumero then starts at X 12 + 198 + 2 = 212.
      txtClient.Width = dgvPaiements.Columns["ColClient"].Width - 2;
      txtNumero.Width = dgvPaiements.Columns["colNumero"].Width - 2;
      txtNumero.Location = new System.Drawing.Point(txtClient.Location.X + txtClient.Width + 2, 68);
      txtDate.Width = dgvPaiements.Columns["ColDate"].Width - 2;
      txtDate.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 68);
      txtDescription.Width = dgvPaiements.Columns["ColDescription"].Width - 2;
      txtDescription.Location = new System.Drawing.Point(txtDate.Location.X + txtDate.Width + 2, 68);
      txtTransaction.Width = dgvPaiements.Columns["ColTransaction"].Width - 2;
      txtTransaction.Location = new System.Drawing.Point(txtDescription.Location.X + txtDescription.Width + 2, 68);
      txtFacture.Width = dgvPaiements.Columns["ColFacture"].Width - 2;
      txtFacture.Location = new System.Drawing.Point(txtTransaction.Location.X + txtTransaction.Width + 2, 68);
      txtMontant.Width = dgvPaiements.Columns["ColMontant"].Width - 2;
      txtMontant.Location = new System.Drawing.Point(txtFacture.Location.X + txtFacture.Width + 2, 68);
      cmbType.Width = dgvPaiements.Columns["ColCategorie"].Width - 2;
      cmbType.Location = new System.Drawing.Point(txtMontant.Location.X + txtMontant.Width + 2, 68);
    }

    private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // These resets raise TextChanged, but a search starts only if the reset control holds focus.
      // Selecting index 0 restores the blank type entry.
      txtClient.ResetText();
      txtDate.ResetText();
      txtDescription.ResetText();
      txtFacture.ResetText();
      txtMontant.ResetText();
      txtNumero.ResetText();
      txtTransaction.ResetText();
      cmbType.SelectedIndex = 0;
    }

    #endregion
  }
}
