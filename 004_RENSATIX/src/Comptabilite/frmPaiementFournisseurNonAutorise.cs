/*
 * Shows the supplier payments not yet authorized, lets the user filter them with a row of boxes
 * aligned above the grid, sort by clicking headers, tick payments and authorize the ticked ones.
 * The grid runs in virtual mode: RemplirTbl only sets the row count, CellValueNeeded reads each
 * cell from lstPaiements by row index, and CellValuePushed writes the tick box back into the
 * payment object, so the list's order is the row order. Editing a filter starts a short timer
 * whose callback, on a pool thread, marshals a database reload onto the UI thread. The first load
 * waits for Shown, after InitializeComponent, ChargerTraduction and Chargement have run in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementFournisseurNonAutorise : QRibbonForm
    {
        /// <summary>
        /// Backing store for the virtual grid: row i displays lstPaiements[i]. It stays null until
        /// the first RemplirTbl(true) from Shown. Sorting replaces it with a reordered list of the
        /// same objects, so ticks stored on the payments survive a sort.
        /// </summary>
        private List<Fournisseur.Paiement> lstPaiements;
        /// <summary>
        /// Delay in milliseconds between the last filter edit and the reload. It is also passed as
        /// the period, but TimerElapsed disposes the timer on its first tick.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// At most one pending reload timer; each filter edit replaces it, so only the last edit of
        /// a burst triggers a query.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Controls must exist before ChargerTraduction renames them. Disposing the timer on close
        /// stops a pending reload from reaching a closed form; CheckSyntaxAndReport covers a
        /// callback already under way.
        /// </summary>
        public frmPaiementFournisseurNonAutorise()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            FormClosed += delegate { DisposeTimer(); };
        }

        /// <summary>
        /// Only the English case changes anything, because the designer texts are the French
        /// defaults. Headers whose text is the same in both languages (Type, Date, Description) are
        /// left alone.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Supplier payments pending authorization";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmAutoriser.Title = "Authorize";

                ColFournisseur.HeaderText = "Supplier";
                ColPaiement.HeaderText = "Payment";
                ColModePaiement.HeaderText = "Payment method";
                ColMontant.HeaderText = "Amount";
                ColEscompte.HeaderText = "Discount";
                ColUsager.HeaderText = "User";

                label1.Text = "YYYYMMDD";
            }
        }

        /// <summary>
        /// Binds the two filter combo boxes and wires every filter control to TextChangedEvent.
        /// Handlers are attached last, after the DataSource bindings.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { txtDate, txtDescription, txtEscompte, txtFournisseur, txtMontant,
                txtPaiement, txtUsager, cmbModePaiement, cmbType });

            // The type table starts with a row (-1, empty) so the user can pick no type;
            // Convert.ToInt32(SelectedValue) then sends -1 to the query. Each enum value follows
            // as its integer and its display text.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID");
            tbl.Columns.Add("Description");
            tbl.Rows.Add(-1, string.Empty);
            foreach (Fournisseur.Paiement.Type type in Enum.GetValues(typeof(Fournisseur.Paiement.Type)).Cast<Fournisseur.Paiement.Type>())
            {
                tbl.Rows.Add((int)type, Fournisseur.Paiement.TypeToString(type));
            }
            cmbType.ValueMember = "ID";
            cmbType.DisplayMember = "Description";
            cmbType.DataSource = tbl;

            List<ModePaiement> lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.
                GetLstModePaiement(true);
            // GetRange(0, Count) makes a shallow copy, so inserting the blank entry leaves the
            // list returned by the database layer unchanged. The blank entry has id 0, the value
            // sent when no mode is chosen.
            List<ModePaiement> lstNouvelleModePaiement = lstModePaiement.GetRange(0, lstModePaiement.Count);
            lstNouvelleModePaiement.Insert(0, new ModePaiement(0, string.Empty, ModePaiement.Type.carteCredit,
                true, ModePaiement.TypeDeCarte.na, null));
            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DisplayMember = "Nom";
            cmbModePaiement.DataSource = lstNouvelleModePaiement;

            txtPaiement.TextChanged += new EventHandler(TextChangedEvent);
            txtFournisseur.TextChanged += new EventHandler(TextChangedEvent);
            txtEscompte.TextChanged += new EventHandler(TextChangedEvent);
            txtDate.TextChanged += new EventHandler(TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(TextChangedEvent);
            txtUsager.TextChanged += new EventHandler(TextChangedEvent);
            txtMontant.TextChanged += new EventHandler(TextChangedEvent);
            cmbType.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbModePaiement.SelectedIndexChanged += new EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// With loadFromDB true it queries with the current filter values; with false it just
        /// redisplays lstPaiements, which header sorting uses. Amount and discount text go through
        /// Methodes.champDecimal before the query.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;

            dgvPaiements.Rows.Clear();

            if(loadFromDB)
                lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.
                    GetLstPaiementsNonAutorise(Convert.ToInt32(cmbType.SelectedValue), txtFournisseur.Text.Trim(),
                    txtPaiement.Text.Trim(), txtDate.Text.Trim(), Convert.ToInt32(cmbModePaiement.SelectedValue),
                    txtDescription.Text.Trim(), Methodes.champDecimal(txtMontant.Text.Trim()), Methodes.champDecimal(txtEscompte.Text.Trim()),
                    txtUsager.Text.Trim());

            // Rows.Add(int) rejects a count below one, so an empty result leaves the cleared grid
            // with no rows.
            if (lstPaiements.Count > 0)
                dgvPaiements.Rows.Add(lstPaiements.Count);

            dgvPaiements.ClearSelection();

            Cursor = Cursors.Default;
        }

        #region Timer

        /// <summary>
        /// Runs on a thread-pool thread. Disposing first makes the timer fire once even though it
        /// was created with a period.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// The null check lets this be called repeatedly, from a keystroke, a tick and FormClosed
        /// alike.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Invoke runs RemplirTbl on the UI thread and blocks the pool thread until it finishes.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || Disposing)
                return;
            // If the form closes between the IsDisposed check and Invoke, the resulting
            // ObjectDisposedException is ignored.
            try
            {
                Invoke(new Action(delegate
                {
                    RemplirTbl(true);
                }));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is rethrown only while the form is alive with a
                // handle; otherwise it comes from teardown and is dropped.
                if (!IsDisposed && !Disposing && IsHandleCreated)
                    throw;
            }
        }

        #endregion

        /// <summary>
        /// Debounces filter edits. Typing "ABC" quickly restarts the 500 ms wait at each letter,
        /// giving one query 500 ms after the "C".
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            // Changes made while the control lacks focus start no reload, such as the combo
            // selection set by DataSource binding.
            if (!(sender as Control).ContainsFocus)
                return;

            DisposeTimer();

            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Supplies each cell from the payment at the same index; the bounds check keeps out the
        /// header row and any row beyond the list.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                Fournisseur.Paiement paiement = lstPaiements[e.RowIndex];

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePaiement":
                        e.Value = Fournisseur.Paiement.TypeToString(paiement.TypePaiement);
                        break;
                    case "ColFournisseur":
                        e.Value = paiement.Fournisseur;
                        break;
                    case "ColPaiement":
                        e.Value = paiement.Numero;
                        break;
                    case "ColDate":
                        // Date and amount are formatted for the current culture (short date,
                        // currency "C"), while the filter box above expects AAAAMMJJ text.
                        e.Value = paiement.Date.ToShortDateString();
                        break;
                    case "ColModePaiement":
                        e.Value = paiement.ModePaiement;
                        break;
                    case "ColDescription":
                        e.Value = paiement.Description;
                        break;
                    case "ColMontant":
                        e.Value = paiement.Montant.ToString("C");
                        break;
                    case "ColEscompte":
                        // A null or zero discount leaves the cell blank instead of showing a zero
                        // amount.
                        if (paiement.Escompte.HasValue && paiement.Escompte.Value != 0)
                            e.Value = paiement.Escompte.Value.ToString("C");
                        break;
                    case "ColUsager":
                        e.Value = paiement.Usager;
                        break;
                    case "ColSelectionner":
                        e.Value = paiement.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the blocking first query. The resize handler is then
        /// called directly so the filter boxes match the laid-out column widths; it ignores its
        /// arguments, so nulls are fine.
        /// </summary>
        private void frmPaiementFournisseurNonAutorise_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl(true);

            frmPaiementFournisseurNonAutorise_SizeChanged(null, null);
        }

        /// <summary>
        /// Replaces the empty header of the tick column with image 0 of imgColumnHeader, centred
        /// horizontally. For example, a 16-pixel image in the 30-pixel column gives an X offset of
        /// (30 - 16) / 2 = 7. The top edge sits 8 pixels above the header's vertical middle.
        /// </summary>
        private void dgvPaiements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvPaiements.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;
                int iOffsetx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += iOffsetx;
                pt.Y += dgvPaiements.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 8;
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                // Marking it handled stops the grid from painting the default header over the
                // image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sorts lstPaiements itself, since a virtual grid has no data to sort. Columns marked
        /// NotSortable are ignored.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvPaiements.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascendant = false;
                // Sorting starts ascending, both on a column's first click and when another column
                // was sorted before; a second click on the same column switches to descending.
                // Glyphs on the other columns are cleared so only one shows.
                if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascendant = true;
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {                     
                    dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn column in dgvPaiements.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                        continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePaiement":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => Fournisseur.Paiement.TypeToString(r.TypePaiement)).ToList();
                        break;
                    case "ColFournisseur":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Fournisseur).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Fournisseur).ToList();
                        break;
                    case "ColPaiement":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Numero).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColDate":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Date).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColModePaiement":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.ModePaiement).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.ModePaiement).ToList();
                        break;
                    case "ColDescription":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Description).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColMontant":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Montant).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Montant).ToList();
                        break;
                    case "ColEscompte":
                        // Escompte is nullable; LINQ ordering places null discounts before any
                        // value when ascending.
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Escompte).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Escompte).ToList();
                        break;
                    case "ColUsager":
                        if (ascendant)
                            lstPaiements = lstPaiements.OrderBy(r => r.Usager).ToList();
                        else
                            lstPaiements = lstPaiements.OrderByDescending(r => r.Usager).ToList();
                        break;
                }

                // Redisplays the reordered list without querying the database again.
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// A click on the supplier cell opens the supplier form as a non-modal child of the same
        /// MDI parent. A click on the payment number opens the payment form modally, then rebuilds
        /// the grid from the database once it closes.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                Fournisseur.Paiement paiement = lstPaiements[e.RowIndex];

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColFournisseur":
                        frmFournisseur frmFournisseur = new frmFournisseur(paiement.IdFournisseur,
                            frmFournisseur.FenetreAppeler.fournisseur, false, false, false);
                        frmFournisseur.MdiParent = MdiParent;
                        frmFournisseur.Show();
                        break;
                    case "ColPaiement":
                        frmPaiementFournisseur FormPaiementFournisseur = new frmPaiementFournisseur(paiement.IdPaiement, "");
                        FormPaiementFournisseur.ShowDialog();
                        RemplirTbl(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the tick column is editable. The value is written into the payment object, which is
        /// where sorting, the select-all toggle and authorization read it.
        /// </summary>
        private void dgvPaiements_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPaiements.Count)
            {
                Fournisseur.Paiement paiement = lstPaiements[e.RowIndex];
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        paiement.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Double-clicking the tick column header sets every payment to the opposite of the first
        /// row's state. For example, if row 0 is ticked, all rows become unticked; Refresh makes
        /// the grid ask for the cell values again.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstPaiements != null && lstPaiements.Count > 0)
            {
                if (e.RowIndex == -1 && e.RowIndex < lstPaiements.Count && dgvPaiements.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    bool state = !lstPaiements[0].Selectionner;
                    lstPaiements.ForEach(p => p.Selectionner = state);
                    dgvPaiements.Refresh();
                }
            }
        }

        /// <summary>
        /// Each filter box is made 2 pixels narrower than its column and placed 2 pixels right of
        /// the previous box, so the row follows the grid columns, including the two Fill columns
        /// that stretch with the form. For example, cmbType at X 12 becomes 80 - 2 = 78 wide, and
        /// txtFournisseur starts at 12 + 78 + 2 = 92.
        /// </summary>
        private void frmPaiementFournisseurNonAutorise_SizeChanged(object sender, EventArgs e)
        {
            cmbType.Width = dgvPaiements.Columns["ColTypePaiement"].Width - 2;
            txtFournisseur.Width = dgvPaiements.Columns["ColFournisseur"].Width - 2;
            txtFournisseur.Location = new Point(cmbType.Location.X + cmbType.Width + 2, 76);
            txtPaiement.Width = dgvPaiements.Columns["ColPaiement"].Width - 2;
            txtPaiement.Location = new Point(txtFournisseur.Location.X + txtFournisseur.Width + 2, 76);
            txtDate.Width = dgvPaiements.Columns["ColDate"].Width - 2;
            txtDate.Location = new Point(txtPaiement.Location.X + txtPaiement.Width + 2, 76);
            cmbModePaiement.Width = dgvPaiements.Columns["ColModePaiement"].Width - 2;
            cmbModePaiement.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 76);
            txtDescription.Width = dgvPaiements.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new Point(cmbModePaiement.Location.X + cmbModePaiement.Width + 2, 76);
            txtMontant.Width = dgvPaiements.Columns["ColMontant"].Width - 2;
            txtMontant.Location = new Point(txtDescription.Location.X + txtDescription.Width + 2, 76);
            txtEscompte.Width = dgvPaiements.Columns["ColEscompte"].Width - 2;
            txtEscompte.Location = new Point(txtMontant.Location.X + txtMontant.Width + 2, 76);
            txtUsager.Width = dgvPaiements.Columns["ColUsager"].Width - 2;
            txtUsager.Location = new Point(txtEscompte.Location.X + txtEscompte.Width + 2, 76);
        }

        /// <summary>
        /// Index 0 selects the blank entries inserted in Chargement.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            cmbType.SelectedIndex = 0;
            cmbModePaiement.SelectedIndex = 0;
            txtDate.ResetText();
            txtDescription.ResetText();
            txtEscompte.ResetText();
            txtFournisseur.ResetText();
            txtMontant.ResetText();
            txtPaiement.ResetText();
            txtUsager.ResetText();
        }

        private void qitmAutoriser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a pending tick edit so the last box clicked is pushed into its payment
            // before the selection is counted.
            if (dgvPaiements.IsCurrentCellDirty)
                dgvPaiements.EndEdit();

            string message;
            // Authorization needs at least one ticked payment, and the user must confirm in a
            // Yes/No box; the message warns that the action is irreversible.
            if (lstPaiements.Count(p => p.Selectionner) <= 0)
            {
                if (Langue.IsAnglais())
                    message = "You must select at least one payment";
                else
                    message = "Vous devez sélectionner au moins un paiement";
                MessageBox.Show(message, "Attention");
                return;
            }

            if (Langue.IsAnglais())
                message = "Do you want to authorize the selected payments? This action is irreversible.";
            else
                message = "Désirez-vous autoriser les paiements sélectionnés? Cette action est irréversible.";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Calls Autoriser on each ticked payment, then reloads from the database with the
            // current filters.
            lstPaiements.FindAll(p => p.Selectionner).ForEach(p => p.Autoriser());

            RemplirTbl(true);
        }
    }
}
