/*
 * Searches transactions and lets the user pick one, or several, for the caller. Filter text boxes
 * sit above a virtual-mode grid. Typing is debounced by a thread-pool timer that marshals back to
 * the UI thread before calling RemplirTbl, while radio buttons, the month counter and the "display
 * all" box re-query at once. RemplirTbl replaces lstTransactions and adds that many empty rows;
 * CellValueNeeded then reads each cell from lstTransactions by row index, so the list's order is
 * the row order. Each constructor runs InitializeComponent, then ChargerTraduction, then
 * Chargement, which wires the handlers and runs the first query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using System.Threading;
using Timer = System.Threading.Timer;

namespace RENSATIX
{
    public partial class frmRechercheTransaction : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
		/// <summary>
		/// Backing store of the grid: row i shows lstTransactions[i]. It is null until the first
		/// RemplirTbl and is replaced wholesale by each query and each header sort, so every reader
		/// must index it with the grid's current row index.
		/// </summary>
		private List<Transaction> lstTransactions;
		/// <summary>
		/// Set only in single-selection mode when the service-order radio is not checked; it stays
		/// 0 when the form closes without a choice.
		/// </summary>
		public int IdTransactionSelectionne;
		/// <summary>
		/// Filled only when multi-selection is confirmed, with IDs sorted ascending; otherwise it
		/// stays an empty list.
		/// </summary>
		public List<int> IdsTransactionsSelectionnees { get; private set; } = new List<int>();

		/// <summary>
		/// En mode "selectionMultiple", identifiants des transactions cochées, conservés
		/// indépendamment des lignes du DataGridView.
		/// </summary>
		private readonly HashSet<int> transactionsCochees = new HashSet<int>();
		/// <summary>
		/// Set instead of IdTransactionSelectionne when a row is chosen while the service-order
		/// radio is checked.
		/// </summary>
		public string NumeroCommandeFS;
		/// <summary>
		/// Debounce delay in milliseconds. The timer is created with this value as both due time
		/// and period, but TimerElapsed disposes it on its first tick, so it fires once per burst
		/// of typing.
		/// </summary>
		private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// System.Threading.Timer runs its callback on a thread-pool thread, which is why
        /// CheckSyntaxAndReport goes through Invoke before touching controls.
        /// </summary>
        private Timer timer = null;
        private bool selectionMultiple;
        /// <summary>
        /// Passed to every transaction query and, when true, enables the activity colour in the
        /// ColCouleur column through CellFormatting.
        /// </summary>
        private bool ficheClient;

        /// <summary>
        /// Generic search, optionally in multi-selection mode. The service-order radio is shown
        /// only when afficherCommandeFS is true and multi-selection is off.
        /// </summary>
        public frmRechercheTransaction(bool afficherCommandeFS = false, bool selectionMultiple = false)
        {
            InitializeComponent();
            this.selectionMultiple = selectionMultiple;
            this.ficheClient = false;
            if (!afficherCommandeFS || selectionMultiple)
                rdnCommandeFS.Visible = false;

            ChargerTraduction();

            // The grid becomes editable, but every designer column is made read-only first, so the
            // added check box column is the only cell a user can edit.
            if (selectionMultiple)
            {
                dgvTransactions.ReadOnly = false;

                // Toutes les colonnes passent en lecture seule, la case à cocher reste éditable
                foreach (DataGridViewColumn colonne in dgvTransactions.Columns)
                    colonne.ReadOnly = true;

                // Its name "ColSelectionner" is matched in CellValueNeeded and CellValuePushed.
                // NotSortable also keeps the header-click sort away from it. It is added after
                // ChargerTraduction, so it gets no translation pass.
                dgvTransactions.Columns.Add(new DataGridViewCheckBoxColumn
                {
                    Name = "ColSelectionner",
                    HeaderText = string.Empty,
                    ToolTipText = Langue.IsAnglais() ? "Check the transactions to select" : "Cochez les transactions à sélectionner",
                    Width = 35,
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });

                // In virtual mode the grid keeps no cell values; an edited check box reaches the
                // form only through CellValuePushed, which records it in transactionsCochees.
                dgvTransactions.CellValuePushed += dgvTransactions_CellValuePushed;
                dgvTransactions.CurrentCellDirtyStateChanged += dgvTransactions_CurrentCellDirtyStateChanged;

                this.Text = Langue.IsAnglais() ? "Select transactions" : "Sélectionner les transactions";
                // Shows the menu title with a count of 0 before anything is checked.
                ActualiserSelection();
                // The new column narrows the fill columns, so the filter boxes are realigned over
                // their columns.
                frmRechercheTransaction_SizeChanged(null, null);
            }

            Chargement();
        }

		/// <summary>
		/// Search pre-filtered on a client number. The text and radio changes made here fire no
		/// query, because Chargement subscribes the TextChanged and CheckedChanged handlers later.
		/// barrerFiltre locks every filter and forces invoices; barrerFiltreClient locks only the
		/// client box.
		/// </summary>
		public frmRechercheTransaction(string numClient, bool barrerFiltre, bool barrerFiltreClient, bool afficherCommandeFS = false)
		{
			InitializeComponent();
            if (!afficherCommandeFS)
                rdnCommandeFS.Visible = false;

            ChargerTraduction();
            this.ficheClient = false;
            this.txtClient.Text = numClient;

			if (barrerFiltre)
			{
				this.txtClient.Enabled = false;
				rdnSoumission.Enabled = false;
				rdnBonVente.Enabled = false;
				rdnFacture.Enabled = false;
				rdnToutesTransactions.Enabled = false;
				nudDernierMois.Enabled = false;
				chkAfficherTous.Enabled = false;
				rdnFacture.Checked = true;
			}

			if (barrerFiltreClient)
			{
				txtClient.Enabled = false;
			}

			Chargement();
		}

        /// <summary>
        /// Same as the previous overload, except ficheClient is set to true, which turns on the
        /// activity colours in ColCouleur.
        /// </summary>
        public frmRechercheTransaction(string numClient, bool barrerFiltre, bool barrerFiltreClient, bool ficheClient, bool afficherCommandeFS = false)
        {
            InitializeComponent();
            if (!afficherCommandeFS)
                rdnCommandeFS.Visible = false;

            ChargerTraduction();
            this.ficheClient = true;
            this.txtClient.Text = numClient;

            if (barrerFiltre)
            {
                this.txtClient.Enabled = false;
                rdnSoumission.Enabled = false;
                rdnBonVente.Enabled = false;
                rdnFacture.Enabled = false;
                rdnToutesTransactions.Enabled = false;
                nudDernierMois.Enabled = false;
                chkAfficherTous.Enabled = false;
                rdnFacture.Checked = true;
            }

            if (barrerFiltreClient)
            {
                txtClient.Enabled = false;
            }
            // Runs after the barrerFiltre block, so the type filter ends on "all transactions"
            // even when that block checked the invoice radio.
            rdnToutesTransactions.Checked = true;

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Met à jour le titre du menu "Sélectionner" en fonction du nombre de transactions cochées.
        /// </summary>
        private void ActualiserSelection()
        {
            // For example, with three IDs in transactionsCochees the title ends in " (3)".
            qitmSelectionner.Title = (Langue.IsAnglais() ? "Select checked transactions" : "Sélectionner les transactions cochées") + " (" + transactionsCochees.Count + ")";
        }

        private void dgvTransactions_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box click at once, so CellValuePushed fires on the click rather than
            // only when the current cell leaves edit mode.
            if (dgvTransactions.IsCurrentCellDirty && dgvTransactions.CurrentCell is DataGridViewCheckBoxCell)
                dgvTransactions.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Records the check state in transactionsCochees keyed by transaction ID rather than by
        /// row. A checked transaction therefore stays checked after a re-query or a sort reorders
        /// or drops rows, and is still returned even if no longer displayed. Adding an ID already
        /// in the set has no effect.
        /// </summary>
        private void dgvTransactions_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!selectionMultiple || lstTransactions == null || e.RowIndex < 0 || e.RowIndex >= lstTransactions.Count)
                return;

            if (dgvTransactions.Columns[e.ColumnIndex].Name != "ColSelectionner")
                return;

            int idTransaction = lstTransactions[e.RowIndex].IdTransaction;
            if (Convert.ToBoolean(e.Value))
                transactionsCochees.Add(idTransaction);
            else
                transactionsCochees.Remove(idTransaction);

            ActualiserSelection();
        }

        /// <summary>
        /// Translates only toward English; the French texts come from the designer. Only top-level
        /// controls in this.Controls are visited, and they are matched by their Name. ColTotal and
        /// ColCouleur keep their designer headers.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                // Fiche
                //--------
                Text = "Transaction search"; 

                // Controles
                //-----------
                foreach (Control ctrl in this.Controls)
                {
                    switch (ctrl.Name)
                    {
                        case "label1":
                            ctrl.Text = "YYYYMMDD";
                            break;

                        case "label2":
                            ctrl.Text = "YYYYMMDD";
                            break;

                        case "rdnSoumission":
                            ctrl.Text = "Quotation";
                            break;
                        case "rdnBonVente":
                            ctrl.Text = "Purchase agreement";
                            break;
                        case "rdnFacture":
                            ctrl.Text = "Invoice";
                            break;
                        case "rdnToutesTransactions":
                            ctrl.Text = "All transactions";
                            break;
                        case "rdnCommandeFS":
                            ctrl.Text = "Service provider work order";
                            break;

                        case "chkAfficherTous":
                            ctrl.Text = "Display all";
                            break;

                        case "lblAfficherLes":
                            ctrl.Text = "Display last";
                            break;

                        case "lblDerniersMois":
                            ctrl.Text = "month(s)";
                            break;

                        default:
                            break;
                    }
                }

                // Columns
                //---------
                foreach (DataGridViewColumn col in dgvTransactions.Columns)
                {
                    switch (col.Name)
                    {
                        case "ColReference":
                            col.HeaderText = "Reference";
                            break;

                        case "ColDateTransac":
                            col.HeaderText = "Transaction date";
                            break;

                        case "ColFacture":
                            col.HeaderText = "Invoice";
                            break;

                        case "ColDateFacture":
                            col.HeaderText = "Invoice date";
                            break;

                        case "ColClient":
                            col.HeaderText = "Customer";
                            break;

                        case "ColVendeur":
                            col.HeaderText = "Salesperson";
                            break;

                        case "ColType":
                            col.HeaderText = "Transaction type";
                            break;

                        case "ColLivreA":
                            col.HeaderText = "Delivered to / Comment";
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Must run once, after the constructor's control settings. Mode restrictions are applied
        /// before any CheckedChanged handler is attached, so forcing a radio here starts no query.
        /// Running it a second time would subscribe each handler twice.
        /// </summary>
        void Chargement()
		{
			EvenementControle evenementCtrl = new EvenementControle(this);
			// The array lists the same seven filter boxes that get TextChangedEvent below.
			evenementCtrl.ActiverEntree(new Control[] { txtReference, txtClient, txtDateFacture, txtDateTransaction, txtFacture, txtLivreA, txtVendeur });

			// Multi-selection is limited to sales orders. LitePOS is limited to invoices, unless
			// multi-selection already applies.
			if (selectionMultiple)
			{
				rdnBonVente.Checked = true;
				rdnSoumission.Enabled = false;
				rdnFacture.Enabled = false;
				rdnToutesTransactions.Enabled = false;
				rdnCommandeFS.Enabled = false;
			}
			else if (Singleton.GetInstance.GetClientLitePOS)
			{
				rdnSoumission.Enabled = false;
				rdnBonVente.Enabled = false;
				rdnCommandeFS.Enabled = false;
				rdnFacture.Checked = true;
			}

			txtReference.TextChanged += new EventHandler(TextChangedEvent);
			txtDateTransaction.TextChanged += new EventHandler(TextChangedEvent);
			txtFacture.TextChanged += new EventHandler(TextChangedEvent);
			txtDateFacture.TextChanged += new EventHandler(TextChangedEvent);
			txtClient.TextChanged += new EventHandler(TextChangedEvent);
			txtVendeur.TextChanged += new EventHandler(TextChangedEvent);
			txtLivreA.TextChanged += new EventHandler(TextChangedEvent);

			rdnSoumission.CheckedChanged += new EventHandler(CheckChangedEvent);
			rdnBonVente.CheckedChanged += new EventHandler(CheckChangedEvent);
			rdnFacture.CheckedChanged += new EventHandler(CheckChangedEvent);
			rdnToutesTransactions.CheckedChanged += new EventHandler(CheckChangedEvent);
            rdnCommandeFS.CheckedChanged += new EventHandler(CheckChangedEvent);

            // Nombre de derniers mois par défaut, sans déclencher de recherche
            nudDernierMois.ValueChanged -= nudDernierMois_ValueChanged;
            nudDernierMois.Value = Parametre.GetDernierMoisParDefault();
            nudDernierMois.ValueChanged += nudDernierMois_ValueChanged;

			RemplirTbl();
		}
		#region Methodes
		/// <summary>
		/// Rebuilds the grid from a new query. Example: with the counter at 3, derniereDate is now
		/// minus three months; at 0, or with "display all" checked, it is null and no date limit is
		/// passed. The month window is used only by the service-order query and by the branch where
		/// no text filter is set; once any filter counts, the query runs with null in place of the
		/// window. Rows are cleared first so no CellValueNeeded call reads the new list through
		/// stale rows.
		/// </summary>
		void RemplirTbl()
		{
			this.Cursor = Cursors.AppStarting;
			dgvTransactions.Rows.Clear();

			int nbMoisParDefaut = Convert.ToInt32(nudDernierMois.Value);
			DateTime? derniereDate = DateTime.Now.AddMonths(-nbMoisParDefaut);

			if (chkAfficherTous.Checked || nbMoisParDefaut == 0)
				derniereDate = null;

			// Service orders use their own query with every text filter and the month window, and
			// no type.
			if (!selectionMultiple && rdnCommandeFS.Checked)
			{
				// La recherche sur les commandes FS se fait via leur propre méthode
				lstTransactions = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstCommandeFSPourRecherche(derniereDate, null, txtReference.Text.Trim(),
					txtDateTransaction.Text.Trim(), txtFacture.Text.Trim(), txtDateFacture.Text.Trim(),
					txtClient.Text.Trim(), txtVendeur.Text.Trim(), txtLivreA.Text.Trim());
			}
			else
			{
			// verification si on a aucun param, ca prends trop de temps à attendre d'avoir toutes les transac
			if (String.IsNullOrWhiteSpace(txtReference.Text)
				&& (string.IsNullOrWhiteSpace(txtDateTransaction.Text) || (txtDateTransaction.Text.Length != 8
				&& txtDateTransaction.Text.Length != 6
				&& txtDateTransaction.Text.Length != 4))
				&& string.IsNullOrWhiteSpace(txtFacture.Text)
				&& (string.IsNullOrWhiteSpace(txtDateFacture.Text) || (txtDateFacture.Text.Length != 8
				&& txtDateFacture.Text.Length != 6
				&& txtDateFacture.Text.Length != 4))
				&& (String.IsNullOrWhiteSpace(txtClient.Text) || !txtClient.Enabled)
				&& String.IsNullOrWhiteSpace(txtVendeur.Text)
				&& String.IsNullOrWhiteSpace(txtLivreA.Text))
			{
					// Multi-selection always asks for sales orders. The "all transactions" radio
					// leaves type null, which matches none of the other cases.
					Transaction.TypeDeTransaction? type = null;
				if (selectionMultiple)
						type = Transaction.TypeDeTransaction.bonDeVente;
				else if (rdnSoumission.Checked)
						type = Transaction.TypeDeTransaction.soumission;
				else if (rdnBonVente.Checked)
						type = Transaction.TypeDeTransaction.bonDeVente;
				else if (rdnFacture.Checked)
						type = Transaction.TypeDeTransaction.facture;

				// Only the client text is sent as a filter here; the other filters are passed as
				// empty strings.
				lstTransactions = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourRecherche(derniereDate,
					type, String.Empty, String.Empty, String.Empty, String.Empty, txtClient.Text.Trim(), String.Empty, String.Empty, ficheClient);
			}
			else
			{
					Transaction.TypeDeTransaction? type = null;
				if (selectionMultiple)
						type = Transaction.TypeDeTransaction.bonDeVente;
				else if (rdnSoumission.Checked)
						type = Transaction.TypeDeTransaction.soumission;
				else if (rdnBonVente.Checked)
						type = Transaction.TypeDeTransaction.bonDeVente;
				else if (rdnFacture.Checked)
						type = Transaction.TypeDeTransaction.facture;

				// At least one filter counts, so the month window is dropped and all filters are
				// passed.
				lstTransactions = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourRecherche(null,
						type, txtReference.Text.Trim(), txtDateTransaction.Text.Trim(), txtFacture.Text.Trim(), txtDateFacture.Text.Trim(),
					txtClient.Text.Trim(), txtVendeur.Text.Trim(), txtLivreA.Text.Trim(), ficheClient);
			}
		}

			// Rows.Add(int) throws when the count is below 1, hence the guard. The rows are empty;
			// their values come from CellValueNeeded.
			if (lstTransactions.Count > 0)
				dgvTransactions.Rows.Add(lstTransactions.Count);

			dgvTransactions.ClearSelection();
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Runs on a thread-pool thread. Disposing first stops the periodic timer from firing a
        /// second time.
        /// </summary>
        void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        void CheckSyntaxAndReport()
        {
            // Returns without querying when the form has closed or has no window handle while the
            // timer was pending.
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                // Invoke blocks the pool thread until RemplirTbl has finished on the UI thread.
                Invoke(new Action(() =>
                {
                    RemplirTbl();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
        }

        /// <summary>
        /// Each keystroke disposes the pending timer and starts a new one, so the query runs only
        /// after 500 ms without typing; typing three characters quickly gives one query.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            // Changes made while the box lacks focus, such as a prefilled client number or
            // ResetText, start no query.
            if (!textbox.ContainsFocus)
                return;

            DisposeTimer();
            timer = new Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// WinForms raises CheckedChanged on both the radio being cleared and the one being
        /// checked, so switching type runs RemplirTbl twice.
        /// </summary>
        private void CheckChangedEvent(object sender, EventArgs e)
        {
            RemplirTbl();
        }
        #endregion 

        #region Controles
        /// <summary>
        /// Places each filter box above its column: each box is two pixels narrower than its column
        /// and starts two pixels after the previous box. Example: with ColReference at 100 px,
        /// txtReference is 98 px wide and, from X = 12, txtDateTransaction starts at 12 + 98 + 2 =
        /// 112. The Client, Vendeur and LivreA columns fill the anchored grid, so their widths
        /// change when the form is resized.
        /// </summary>
        private void frmRechercheTransaction_SizeChanged(object sender, EventArgs e)
        {
            // TextBox filtres
            txtReference.Width = ColReference.Width - 2;
            txtDateTransaction.Location = new System.Drawing.Point(txtReference.Location.X + txtReference.Width + 2, txtDateTransaction.Location.Y);
            txtDateTransaction.Width = ColDateTransac.Width - 2;

            txtFacture.Location = new System.Drawing.Point(txtDateTransaction.Location.X + txtDateTransaction.Width + 2, txtFacture.Location.Y);
            txtFacture.Width = ColFacture.Width - 2;
            txtDateFacture.Location = new System.Drawing.Point(txtFacture.Location.X + txtFacture.Width + 2, txtDateFacture.Location.Y);
            txtDateFacture.Width = ColDateFacture.Width - 2;

            txtClient.Location = new System.Drawing.Point(txtDateFacture.Location.X + txtDateFacture.Width + 2, txtClient.Location.Y);
            txtClient.Width = ColClient.Width - 2;

            txtVendeur.Location = new System.Drawing.Point(txtClient.Location.X + txtClient.Width + 2, txtVendeur.Location.Y);
            txtVendeur.Width = ColVendeur.Width - 2;

            // Total and Type have no filter box, so their column widths are skipped before placing
            // the "delivered to" box.
            txtLivreA.Location = new System.Drawing.Point(txtVendeur.Location.X + txtVendeur.Width + ColTotal.Width + ColType.Width + 2, txtLivreA.Location.Y);
            txtLivreA.Width = ColLivreA.Width;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmRechercheTransaction_Shown(object sender, EventArgs e)
        {
            // Clears the first-row selection the grid makes when shown, so no row looks chosen.
            dgvTransactions.ClearSelection();
        }

        /// <summary>
        /// Supplies every cell value from lstTransactions, since the grid is in virtual mode. A row
        /// outside the list's range gets no value.
        /// </summary>
        private void dgvTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (lstTransactions != null && e.RowIndex > -1 && e.RowIndex < lstTransactions.Count)
            {
                var transac = lstTransactions[e.RowIndex];
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        e.Value = transactionsCochees.Contains(transac.IdTransaction);
                        break;

                    case "ColReference":
                        // In service-order mode the reference cell shows the order number instead
                        // of the transaction reference.
                        if (rdnCommandeFS.Checked)
                            e.Value = transac.CommandeFS;
                        else
                            e.Value = transac.Reference;
                        break;

                    case "ColDateTransac":
                        e.Value = transac.DateTransaction.ToShortDateString();
                        break;

                    case "ColFacture":
                        e.Value = transac.StrFacture;
                        break;

                    case "ColDateFacture":
                        // A null invoice date leaves the cell empty.
                        if (transac.DateFacture != null)
                            e.Value = transac.DateFacture.Value.ToShortDateString();
                        break;

                    case "ColClient":
                        e.Value = transac.Client;
                        break;

                    case "ColVendeur":
                        e.Value = transac.Vendeur;
                        break;

                    case "ColTotal":
                        // A null subtotal leaves the cell empty. If IdTaxeGroupe matches no tax
                        // group, the untaxed subtotal is shown.
                        if (transac.SousTotal != null)
                        {
                            var groupeTaxe = Singleton.GetInstance.LstGroupesTaxes2.Find(
                                g => g.IdGroupe == transac.IdTaxeGroupe);

                            if (groupeTaxe == null)
                            {
                                e.Value = transac.SousTotal.Value.ToString("C");
                            }
                            else
                            {
                                // Each tax is rounded to cents on its own before it is added.
                                // Example: subtotal 100.00, taxable 50.10, rates 0.05 and 0.09975
                                // give 2.505 → 2.51 and 4.997475 → 5.00, so 107.51 is shown. A
                                // null taxable subtotal adds no tax. "C" formats with the current
                                // culture.
                                decimal total = transac.SousTotal.Value;
                                if (transac.SousTotalTaxable != null)
                                {
                                    foreach (Comptabilite.Taxe taxe in groupeTaxe.LstTaxes)
                                    {
                                        decimal taux = Math.Round(taxe.Taux, 5, MidpointRounding.AwayFromZero);
                                        total += Math.Round(transac.SousTotalTaxable.Value * taux, 2, MidpointRounding.AwayFromZero);
                                    }
                                }
                                e.Value = total.ToString("C");
                            }
                        }
                        break;

                    case "ColType":
                        e.Value = transac.TypeTransactionToString();
                        break;

                    case "ColLivreA":
                        e.Value = transac.ExpedieA1;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sorts lstTransactions itself and rebuilds the rows, because row index i must keep
        /// pointing at lstTransactions[i]. The header glyph holds the sort state: any state other
        /// than Ascending gives ascending, so the first click sorts ascending and the next
        /// descending. Nullable keys such as DateFacture and SousTotal put nulls first when
        /// ascending. The check box column is NotSortable and is skipped. Checks survive the sort
        /// because they are keyed by ID.
        /// </summary>
        private void dgvTransactions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Reorganise la datagrid si on clique sur le header 	
            if (e.Button == MouseButtons.Left && dgvTransactions.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                //on determine le sens de reorganisation de la dgv 
                bool sensAscendantCol = false;

                if (dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sensAscendantCol = true;
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvTransactions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                //on retire l'indicateur de tri des autres colonnes
                foreach (DataGridViewColumn colonne in dgvTransactions.Columns)
                {
                    if (colonne.Index != e.ColumnIndex)
                    {
                        colonne.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                //-------------------------------------------------------
                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.Reference).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.Reference).ToList();
                        break;

                    case "ColDateTransac":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.DateTransaction).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.DateTransaction).ToList();
                        break;

                    case "ColFacture":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.StrFacture).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.StrFacture).ToList();
                        break;

                    case "ColDateFacture":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.DateFacture).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.DateFacture).ToList();
                        break;

                    case "ColClient":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.Client).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.Client).ToList();
                        break;

                    case "ColVendeur":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.Vendeur).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.Vendeur).ToList();
                        break;

                    // Ordered by SousTotal, the pre-tax amount, not by the taxed total shown in
                    // the cell.
                    case "ColTotal":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.SousTotal).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.SousTotal).ToList();
                        break;

                    case "ColType":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.TypeTransaction).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.TypeTransaction).ToList();
                        break;

                    case "ColLivreA":
                        if (sensAscendantCol)
                            lstTransactions = lstTransactions.OrderBy(r => r.ExpedieA1).ToList();
                        else
                            lstTransactions = lstTransactions.OrderByDescending(r => r.ExpedieA1).ToList();
                        break;

                    // ColCouleur has no sort key: its glyph still toggles, but the list order is
                    // unchanged.
                    default:
                        break;
                }

                dgvTransactions.Rows.Clear();
                if (lstTransactions.Count > 0)
                    dgvTransactions.Rows.Add(lstTransactions.Count);

                dgvTransactions.ClearSelection();
            }
        }

        /// <summary>
        /// The handlers are removed so the resets start no debounce timer, and a single RemplirTbl
        /// runs instead. Removing with a new delegate works because delegates compare equal by
        /// target and method. A disabled client box keeps its locked value.
        /// </summary>
        private void qitmVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtClient.TextChanged -= new EventHandler(TextChangedEvent);
            txtDateFacture.TextChanged -= new EventHandler(TextChangedEvent);
            txtDateTransaction.TextChanged -= new EventHandler(TextChangedEvent);
            txtFacture.TextChanged -= new EventHandler(TextChangedEvent);
            txtLivreA.TextChanged -= new EventHandler(TextChangedEvent);
            txtReference.TextChanged -= new EventHandler(TextChangedEvent);
            txtVendeur.TextChanged -= new EventHandler(TextChangedEvent);

            if (txtClient.Enabled)
                txtClient.ResetText();
            txtDateFacture.ResetText();
            txtDateTransaction.ResetText();
            txtFacture.ResetText();
            txtLivreA.ResetText();
            txtReference.ResetText();
            txtVendeur.ResetText();

            RemplirTbl();

            txtReference.TextChanged += new EventHandler(TextChangedEvent);
            txtDateTransaction.TextChanged += new EventHandler(TextChangedEvent);
            txtFacture.TextChanged += new EventHandler(TextChangedEvent);
            txtDateFacture.TextChanged += new EventHandler(TextChangedEvent);
            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtVendeur.TextChanged += new EventHandler(TextChangedEvent);
            txtLivreA.TextChanged += new EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// In multi-selection mode, it does nothing if the pending edit cannot end or nothing is
        /// checked. Otherwise it returns the checked IDs sorted, with DialogResult.OK. In single
        /// mode it uses the one selected row (MultiSelect is off) and closes without setting
        /// DialogResult, so the choice is carried only by the public fields. With no row selected
        /// the form stays open.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (selectionMultiple)
            {
                if (!dgvTransactions.EndEdit() || transactionsCochees.Count == 0)
                    return;

                IdsTransactionsSelectionnees = transactionsCochees.OrderBy(id => id).ToList();
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            if (dgvTransactions.SelectedRows.Count > 0)
            {
                if (rdnCommandeFS.Checked)
                    NumeroCommandeFS = lstTransactions[dgvTransactions.SelectedRows[0].Index].CommandeFS;
                else
                    IdTransactionSelectionne = lstTransactions[dgvTransactions.SelectedRows[0].Index].IdTransaction;

                Close();
            }
        }

        /// <summary>
        /// In multi-selection mode a double-click only toggles check boxes. The handler below
        /// ignores its arguments, so null is passed.
        /// </summary>
        private void dgvTransactions_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (selectionMultiple)
                return;

            // Selectionne la ligne lors du double click 
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
                this.qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// No multi-selection guard here: in that mode Enter confirms the checked set.
        /// </summary>
        private void dgvTransactions_KeyDown(object sender, KeyEventArgs e)
        {
            // selectionne la ligne lors de l'appui sur la touche entrée
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Only the Reference column, styled as an underlined link in the designer, opens the
        /// transaction in a modal dialog. The list is not reloaded after the dialog closes.
        /// </summary>
        private void dgvTransactions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (selectionMultiple)
                return;

            // Ouvrir la transaction choisie
            if (e.RowIndex > -1 && e.RowIndex < lstTransactions.Count)
            {
                Transaction transactionChoisie = lstTransactions[e.RowIndex];
                if (dgvTransactions.Columns[e.ColumnIndex].Name == "ColReference")
                {
                    frmTransaction2 f = new frmTransaction2(transactionChoisie.IdTransaction);
                    f.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Colours ColCouleur only when ficheClient is true. The comparisons use only the date part
        /// of DateActivite. MinValue is tested before the date comparisons, otherwise it would
        /// count as past and show gold; the null test comes before any use of .Value.
        /// </summary>
        private void dgvTransactions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTransactions.Count)
            {
                if (ficheClient == false)
                    return;

                Transaction transaction = lstTransactions[e.RowIndex];
                if (dgvTransactions.Columns[e.ColumnIndex].Name == "ColCouleur")
                {
                    if (transaction.DateActivite == DateTime.MinValue)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.Black;
                    }
                    else if (transaction.DateActivite == null)
                    {
                            e.CellStyle.BackColor = Methodes.GetCouleurRensatix();
                    }
                    else if (transaction.DateActivite.Value.Date == DateTime.Now.Date)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.Red;
                    }
                    else if (transaction.DateActivite.Value.Date < DateTime.Now.Date)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.Gold;
                    }
                    else if (transaction.DateActivite.Value.Date > DateTime.Now.Date)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.Green;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the text sets the value to 0, which RemplirTbl reads as no date limit.
        /// </summary>
        private void nudDernierMois_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(nudDernierMois.Text))
                nudDernierMois.Value = 0;
        }

        /// <summary>
        /// Unlike the text boxes, the month counter queries at once, without the debounce timer.
        /// </summary>
        private void nudDernierMois_ValueChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// The month counter is disabled while "display all" is checked, because RemplirTbl then
        /// ignores its value; both branches re-query.
        /// </summary>
        private void chkAfficherTous_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAfficherTous.Checked)
            {
                nudDernierMois.Enabled = false;
                RemplirTbl();
            }
            else
            {
                nudDernierMois.Enabled = true;
                RemplirTbl();
            }
        }

        #endregion
    }
}
