/*
 * Shows the inventory updates returned by the database in a grid and lets the user choose which
 * ones put their products on the Shopify "New arrivals" page, and on which date, saving each
 * change as soon as it is made. The grid runs in virtual mode: lstInventaires holds the rows and
 * dgvSynchro_CellValueNeeded reads each cell from it, so filtering replaces the list and sorting
 * reorders it, and RemplirTblMiseAJour then rebuilds the rows. Typing in either filter box
 * restarts a one-second thread-pool timer whose callback marshals back to the UI thread to reload
 * from the database. A calendar opened over a clicked date cell edits inventaireUpdateEnCours, the
 * update of the last clicked row. The Close and Confirm toolbar items both just close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace RENSATIX.Solvaria_Regroupement
{
    public class frmSynchronisationNouveauxProduits : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Milliseconds of typing pause before a filter reload. It is also passed as the timer
        /// period, but TimerElapsed disposes the timer on its first tick, so one pause gives one
        /// reload.
        /// </summary>
        private const int VALIDATION_DELAY = 1000;

        /// <summary>
        /// Row r of the grid shows lstInventaires[r]. It stays null until the first database load
        /// in the Shown handler, which dgvSynchro_CellValueNeeded checks for.
        /// </summary>
        List<InventaireUpdate> lstInventaires;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrInventaireSolvaria;
        private CustomCtrl.CustomDataGridView dgvSynchro;
        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private Label lblInstruction;
        private TextBox txtNumero;
        private TextBox txtDescription;
        private Label lblEnregistreMaj;
        private MonthCalendar monthCalendar1;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private DataGridViewCheckBoxColumn ColSelectionne;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColDateSynchro;
        private DataGridViewImageColumn ColSelectionDate;

        /// <summary>
        /// Set by dgvSynchro_CellClick and read by monthCalendar1_DateSelected once the user picks
        /// a date.
        /// </summary>
        private InventaireUpdate inventaireUpdateEnCours = null;

        /// <summary>
        /// Debounce timer for the filter boxes: replaced on every keystroke, and disposed when it
        /// fires or when the form is disposed.
        /// </summary>
        private Timer timer = null;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the other calls use its controls. With
        /// miseAJourEnCours true, Close is disabled and Confirm becomes the way out; otherwise
        /// Confirm is hidden and only Close remains.
        /// </summary>
        public frmSynchronisationNouveauxProduits(bool miseAJourEnCours)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();

            if (miseAJourEnCours)
            {
                qitmFermer.Enabled = false;
                if (Langue.IsAnglais())
                    qitmConfirmer.Title = "Confirm and generate updates";
                else
                    qitmConfirmer.Title = "Confirmer et générer la mise à jour";
            }
            else
            {
                qitmConfirmer.Visible = false;
            }
        }

        #region "Méthodes/Fonctions"
        /// <summary>
        /// Only the English texts are set here; the French ones come from InitializeComponent, so
        /// the form stays French unless Langue reports English.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Sync Shopify's \"New arrivals\" page";
                lblInstruction.Text = "Check the updates for which you want to include the products in the \"New arrivals\" page of your Shopify online store";
                //Grille
                ColNumero.HeaderText = "Number";
                ColDateSynchro.HeaderText = "Synchronisation date";
                //Libellé
                lblEnregistreMaj.Text = "Saved!";
            }
        }

        private void Chargement()
        {
            var evenementControle = new EvenementControle(this);

            evenementControle.ActiverEntree(txtDescription, txtNumero);

            // Attach event handlers
            txtNumero.TextChanged += TextChangedEventSearch;

            // Both boxes share one handler, so an edit in either restarts the same debounce timer.
            txtDescription.TextChanged += TextChangedEventSearch;
        }

        /// <summary>
        /// With loadFromDB true, the list is queried using both trimmed filter texts. With false,
        /// the current lstInventaires is reused, for instance after a sort. The rows are cleared
        /// first so the new row count does not add to the old one.
        /// </summary>
        private void RemplirTblMiseAJour(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;

            dgvSynchro.Rows.Clear();

            if (loadFromDB)
            {
                lstInventaires = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstMiseAJourNouveauxProduits(txtNumero.Text.Trim(), txtDescription.Text.Trim());
            }

            if (lstInventaires.Count > 0)
            {
                // Rows.Add(count) creates blank rows; in virtual mode their values are then
                // requested through dgvSynchro_CellValueNeeded.
                dgvSynchro.Rows.Add(lstInventaires.Count);
                
                for (int r = 0; r < dgvSynchro.RowCount; r++)
                {
                    dgvSynchro.Rows[r].Cells["ColSelectionDate"].ToolTipText = Langue.IsAnglais() ? "Change the sync date to Shopify. Otherwise, the effective date of the update will be the one used." : "Modifier la date de synchronisation vers Shopify. Autrement, la date d'entrée en vigueur de la mise à jour sera celle utilisée.";
                }
            }

            dgvSynchro.ClearSelection();
            // Realigns the filter boxes over the columns after the rows are rebuilt.
            frmSynchronisationNouveauxProduits_SizeChanged(null, null);

            Cursor = Cursors.Default;
        }
        #endregion

        #region Timer pour la saisie
        /// <summary>
        /// Runs on a thread-pool thread. Disposing first stops the periodic second tick, so each
        /// pause reloads only once.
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
            // Invoke needs a live window handle, so nothing is done if the form is closed or was
            // never shown.
            if (IsDisposed || !IsHandleCreated)
                return;

            try
            {
                // Invoke blocks the timer thread until the reload has finished on the UI thread.
                // The inner IsDisposed check covers a form that closes while the call is queued.
                Invoke(new Action(() =>
                {
                    if (!IsDisposed)
                        RemplirTblMiseAJour(true);
                }));
            }
            catch (InvalidOperationException)
            {
                // Invoke can throw this when the form closes between the check and the call. The
                // exception is swallowed only in that case and rethrown otherwise.
                if (!IsDisposed && IsHandleCreated)
                    throw;
            }
        }
        #endregion

        #region "EvenementsControles"
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            var textBox = sender as Control;

            // Vider écran resets the boxes while they lack focus, and that handler reloads by
            // itself, so such changes schedule nothing here.
            if (!textBox.ContainsFocus)
                return;

            DisposeTimer();

            // Example: typing "1" then "2" quickly makes the first keystroke create a timer and
            // the second dispose and recreate it, so one query runs 1000 ms after the "2".
            timer = new Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        /// <summary>
        /// Having any handler keeps DataGridView from showing its default error dialog; errors are
        /// ignored.
        /// </summary>
        private void dgvSynchro_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void frmSynchronisationNouveauxProduits_Shown(object sender, EventArgs e)
        {
            // The first database load waits until the form is visible.
            RemplirTblMiseAJour(true);
        }

        /// <summary>
        /// The check-box column is ReadOnly, so the grid does not toggle the box itself. This
        /// handler flips the flag on the list item and saves it at once.
        /// </summary>
        private void dgvSynchro_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore clicks that are not in our desired column
            if (e.RowIndex <= -1 || e.RowIndex >= lstInventaires.Count || dgvSynchro.Columns[e.ColumnIndex].Name != ColSelectionne.Name) return;

            var inventaireUpdate = lstInventaires[e.RowIndex];

            if (!inventaireUpdate.SynchroniserNouveauProduitEnLigne)
                inventaireUpdate.SynchroniserNouveauProduitEnLigne = true;
            else
                inventaireUpdate.SynchroniserNouveauProduitEnLigne = false;

            // Each toggle is written immediately. There is no batch step, which is why Confirm
            // only closes the form.
            inventaireUpdate.UpdateSynchronisationNouveauProduit(null, null);

            dgvSynchro.EndEdit();

            if (Langue.IsAnglais())
                lblEnregistreMaj.Text = "Saved!";
            else
                lblEnregistreMaj.Text = "Enregistré!";

            lblEnregistreMaj.Visible = true;
            lblEnregistreMaj.Refresh();

            // Hides the label again after 3 seconds. The sleep runs on a pool thread and
            // BeginInvoke returns to the UI thread. Every save starts its own delay, so an earlier
            // one can hide the label before a later save's 3 seconds are up.
            Task.Run(() =>
            {
                Thread.Sleep(3000);
                
                if (lblEnregistreMaj.IsHandleCreated)
                {
                    lblEnregistreMaj.BeginInvoke((Action)(() =>
                    {
                        lblEnregistreMaj.Visible = false;
                        lblEnregistreMaj.Refresh();
                    }));
                }
            });
        }

        private void dgvSynchro_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The date-picker column is not sortable.
            if (dgvSynchro.Columns[e.ColumnIndex].Name == ColSelectionDate.Name)
                return;

            // Check if the click is with the left mouse button
            if (e.Button == MouseButtons.Left)
            {
                var bAscending = false;

                // Toggle the sort order
                if (dgvSynchro.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    bAscending = true;
                    dgvSynchro.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvSynchro.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clear the SortGlyph of the other columns
                foreach (DataGridViewColumn col in dgvSynchro.Columns)
                {
                    // Only the clicked column keeps a direction glyph.
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The grid is virtual, so sorting is done on lstInventaires with LINQ and the grid
                // is rebuilt from it without querying the database.
                switch (dgvSynchro.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (bAscending)
                            lstInventaires = lstInventaires.OrderBy(r => r.IdInventaireUpdate).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.IdInventaireUpdate).ToList();
                        break;

                    case "ColDescription":
                        if (bAscending)
                            lstInventaires = lstInventaires.OrderBy(r => r.Description).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.Description).ToList();
                        break;

                    case "ColDateSynchro":
                        if (bAscending)
                            lstInventaires = lstInventaires.OrderBy(r => r.DateSynchronisationEnLigne).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.DateSynchronisationEnLigne).ToList();
                        break;

                    case "ColSelectionne":
                        // Ascending puts unchecked (false) updates before checked ones.
                        if (bAscending)
                            lstInventaires = lstInventaires.OrderBy(r => r.SynchroniserNouveauProduitEnLigne).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.SynchroniserNouveauProduitEnLigne).ToList();
                        break;
                }
                RemplirTblMiseAJour(false);
            }
        }

        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void dgvSynchro_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Called for each displayed cell. Rows beyond the list, or a list not yet loaded, show
            // nothing.
            if (e.RowIndex <= -1 || lstInventaires == null || e.RowIndex >= lstInventaires.Count) return;

            var inventaire = lstInventaires[e.RowIndex];

            switch (dgvSynchro.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionne":
                    e.Value = inventaire.SynchroniserNouveauProduitEnLigne;
                    break;
                case "ColNumero":
                    e.Value = inventaire.IdInventaireUpdate.ToString();
                    break;
                case "ColDescription":
                    e.Value = inventaire.Description;
                    break;
                case "ColDateSynchro":
                    // Shown as a short date in the current culture, so any time part is not
                    // displayed.
                    e.Value = inventaire.DateSynchronisationEnLigne.ToShortDateString();
                    break;
                // ColSelectionDate gets no value, so its cells show the column's Image.
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the filter boxes over ColNumero and ColDescription, each 2 px narrower than its
        /// column, with a fixed y of 91. Example: txtNumero at x 39 and width 98 places
        /// txtDescription at 39 + 98 + 2 = 139.
        /// </summary>
        private void frmSynchronisationNouveauxProduits_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = ColNumero.Width - 2;
            txtDescription.Width = ColDescription.Width - 2;
            txtDescription.Location = new Point(txtNumero.Location.X + txtNumero.Width + 2, 91);
        }

        /// <summary>
        /// Resizing a column realigns the filter boxes as well.
        /// </summary>
        private void dgvSynchro_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            frmSynchronisationNouveauxProduits_SizeChanged(null, null);
        }

        private void dgvSynchro_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the calendar icon column of a real row open the picker.
            if (e.RowIndex <= -1 || e.RowIndex >= lstInventaires.Count || dgvSynchro.Columns[e.ColumnIndex].Name != ColSelectionDate.Name)
                return;

            inventaireUpdateEnCours = lstInventaires[e.RowIndex];

            // Afficher le calendrier
            monthCalendar1.Location = new Point(monthCalendar1.Location.X, dgvSynchro.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location.Y);
            monthCalendar1.Visible = true;
            monthCalendar1.SelectionStart = inventaireUpdateEnCours.DateSynchronisationEnLigne;
            monthCalendar1.BringToFront();
        }

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            bool recharger = false;

            // A change in the focused box already schedules a reload through
            // TextChangedEventSearch, so a direct reload is needed only when a box without focus
            // held text. If both boxes were empty, nothing reloads.
            if ((!txtDescription.Focused && !string.IsNullOrWhiteSpace(txtDescription.Text)) || (!txtNumero.Focused && !string.IsNullOrWhiteSpace(txtNumero.Text)))
                recharger = true;

            txtNumero.ResetText();
            txtDescription.ResetText();

            if (recharger)
                RemplirTblMiseAJour(true);
        }

        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        {
            // Moving the mouse off the calendar closes it without saving.
            monthCalendar1.Visible = false;
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            var dateSelectionne = monthCalendar1.SelectionStart.Date;

            // Picking the stored date just closes the calendar. The comparison is exact, so it
            // matches only if the stored value has no time part.
            if (dateSelectionne.Date == inventaireUpdateEnCours.DateSynchronisationEnLigne)
            {
                monthCalendar1.Visible = false;
                return;
            }

            // Afficher un message si la date est inférieur à la date de début
            if (dateSelectionne.Date < inventaireUpdateEnCours.DateDebut)
            {
                string msg = string.Empty;

                if (Langue.IsAnglais())
                    msg = "The selected date :" + dateSelectionne.ToShortDateString() +" is less then the effective date: " + inventaireUpdateEnCours.DateDebut.ToShortDateString() +". Do you want to continue?";
                else
                    msg = "La date sélectionnée :" + dateSelectionne.ToShortDateString() +" est inférieur à la date d'entrée en vigueur: " + inventaireUpdateEnCours.DateDebut.ToShortDateString() +". Désirez-vous continuer?" ;

                if(MessageBox.Show(msg,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    monthCalendar1.Visible = false;
                    return;
                }
            }

            // The item is found again by id because the list may have been reordered since the
            // cell was clicked.
            var inventaireUpdate = lstInventaires.Find(i => i.IdInventaireUpdate == inventaireUpdateEnCours.IdInventaireUpdate);

            // Both date fields get the picked date, and the update is saved right away, as for the
            // check box.
            inventaireUpdate.DateSynchronisationNouveauProduitEnLigne = dateSelectionne;
            inventaireUpdate.DateSynchronisationEnLigne = dateSelectionne;
            //Lors du changement de la date, cochez automatiquement la selection du nouveau produit.
            inventaireUpdate.SynchroniserNouveauProduitEnLigne = true;

            inventaireUpdate.UpdateSynchronisationNouveauProduit(null, null);

            if (Langue.IsAnglais())
                lblEnregistreMaj.Text = "Saved!";
            else
                lblEnregistreMaj.Text = "Enregistré!";

            lblEnregistreMaj.Visible = true;
            lblEnregistreMaj.Refresh();

            Task.Run(() =>
            {
                Thread.Sleep(3000);

                if (lblEnregistreMaj.IsHandleCreated)
                {
                    lblEnregistreMaj.BeginInvoke((Action)(() =>
                    {
                        lblEnregistreMaj.Visible = false;
                        lblEnregistreMaj.Refresh();
                    }));
                }
            });

            // Repainting requests the cells again, so the new date and the ticked box appear.
            dgvSynchro.Refresh();
            
            monthCalendar1.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The debounce timer is disposed together with the designer components.
            if (disposing)
                DisposeTimer();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid is ReadOnly and in VirtualMode with its handlers wired here.
        /// The French texts set here are the ones ChargerTraduction replaces in English.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dateSynchroStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSynchronisationNouveauxProduits));
            this.qrInventaireSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvSynchro = new CustomCtrl.CustomDataGridView();
            this.ColSelectionne = new DataGridViewCheckBoxColumn();
            this.ColNumero = new DataGridViewTextBoxColumn();
            this.ColDescription = new DataGridViewTextBoxColumn();
            this.ColDateSynchro = new DataGridViewTextBoxColumn();
            this.ColSelectionDate = new DataGridViewImageColumn();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblInstruction = new Label();
            this.txtNumero = new TextBox();
            this.txtDescription = new TextBox();
            this.lblEnregistreMaj = new Label();
            this.monthCalendar1 = new MonthCalendar();
            ((ISupportInitialize)(this.qrInventaireSolvaria)).BeginInit();
            ((ISupportInitialize)(this.dgvSynchro)).BeginInit();
            this.SuspendLayout();
            // 
            // qrInventaireSolvaria
            // 
            this.qrInventaireSolvaria.Location = new Point(0, 0);
            this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
            this.qrInventaireSolvaria.Size = new Size(1021, 28);
            this.qrInventaireSolvaria.TabIndex = 20;
            this.qrInventaireSolvaria.TabStop = false;
            this.qrInventaireSolvaria.Text = "Synchroniser la page \"Nouveautés\" de Shopify";
            // 
            // dgvSynchro
            // 
            this.dgvSynchro.AllowUserToAddRows = false;
            this.dgvSynchro.AllowUserToDeleteRows = false;
            this.dgvSynchro.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvSynchro.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dgvSynchro.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvSynchro.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSynchro.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvSynchro.BorderStyle = BorderStyle.None;
            this.dgvSynchro.CellBorderStyle = DataGridViewCellBorderStyle.None;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.FromArgb(22, 165, 220);
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = SystemColors.Window;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.False;
            this.dgvSynchro.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvSynchro.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSynchro.Columns.AddRange(new DataGridViewColumn[] {
            this.ColSelectionne,
            this.ColNumero,
            this.ColDescription,
            this.ColDateSynchro,
            this.ColSelectionDate});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Control;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvSynchro.DefaultCellStyle = defaultCellStyle;
            this.dgvSynchro.EnableHeadersVisualStyles = false;
            this.dgvSynchro.GridColor = SystemColors.ButtonHighlight;
            this.dgvSynchro.Location = new Point(10, 115);
            this.dgvSynchro.MultiSelect = false;
            this.dgvSynchro.Name = "dgvSynchro";
            this.dgvSynchro.ReadOnly = true;
            this.dgvSynchro.RowHeadersVisible = false;
            this.dgvSynchro.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSynchro.Size = new Size(999, 584);
            this.dgvSynchro.TabIndex = 22;
            this.dgvSynchro.TabStop = false;
            this.dgvSynchro.VirtualMode = true;
            this.dgvSynchro.CellClick += new DataGridViewCellEventHandler(this.dgvSynchro_CellClick);
            this.dgvSynchro.CellContentClick += new DataGridViewCellEventHandler(this.dgvSynchro_CellContentClick);
            this.dgvSynchro.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvSynchro_CellValueNeeded);
            this.dgvSynchro.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvSynchro_ColumnHeaderMouseClick);
            this.dgvSynchro.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvSynchro_ColumnWidthChanged);
            this.dgvSynchro.DataError += new DataGridViewDataErrorEventHandler(this.dgvSynchro_DataError);
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.ReadOnly = true;
            this.ColSelectionne.Resizable = DataGridViewTriState.True;
            this.ColSelectionne.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColSelectionne.Width = 30;
            // 
            // ColNumero
            // 
            this.ColNumero.DataPropertyName = "Num";
            this.ColNumero.FillWeight = 152.2843F;
            this.ColNumero.HeaderText = "Numero";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.DataPropertyName = "Nom";
            this.ColDescription.FillWeight = 50F;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColDateSynchro
            // 
            dateSynchroStyle.Alignment = DataGridViewContentAlignment.TopRight;
            this.ColDateSynchro.DefaultCellStyle = dateSynchroStyle;
            this.ColDateSynchro.HeaderText = "Date de synchro";
            this.ColDateSynchro.Name = "ColDateSynchro";
            this.ColDateSynchro.ReadOnly = true;
            this.ColDateSynchro.Width = 105;
            // 
            // ColSelectionDate
            // 
            this.ColSelectionDate.HeaderText = "";
            this.ColSelectionDate.Image = ((Image)(resources.GetObject("ColSelectionDate.Image")));
            this.ColSelectionDate.Name = "ColSelectionDate";
            this.ColSelectionDate.ReadOnly = true;
            this.ColSelectionDate.Width = 30;
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new Point(0, 27);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new Size(392, 30);
            this.qtbASRecherche.TabIndex = 23;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmConfirmer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = Strings.en_CA.RechercheAppelsService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer et générer la mise à jour";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInstruction.Location = new Point(7, 70);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new Size(872, 15);
            this.lblInstruction.TabIndex = 24;
            this.lblInstruction.Text = "Cochez les mises à jour pour lesquelles vous désirez inclure les produits dans la page \"Nouveautés\" de votre boutique en ligne Shopify";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new Point(39, 91);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new Size(98, 21);
            this.txtNumero.TabIndex = 25;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(143, 91);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(730, 21);
            this.txtDescription.TabIndex = 26;
            // 
            // lblEnregistreMaj
            // 
            this.lblEnregistreMaj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEnregistreMaj.AutoSize = true;
            this.lblEnregistreMaj.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistreMaj.ForeColor = Color.IndianRed;
            this.lblEnregistreMaj.Location = new Point(932, 91);
            this.lblEnregistreMaj.Name = "lblEnregistreMaj";
            this.lblEnregistreMaj.Size = new Size(77, 15);
            this.lblEnregistreMaj.TabIndex = 27;
            this.lblEnregistreMaj.Text = "Enregistré!";
            this.lblEnregistreMaj.TextAlign = ContentAlignment.TopRight;
            this.lblEnregistreMaj.Visible = false;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.monthCalendar1.Location = new Point(747, 136);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 317;
            this.monthCalendar1.Visible = false;
            this.monthCalendar1.DateSelected += new DateRangeEventHandler(this.monthCalendar1_DateSelected);
            this.monthCalendar1.MouseLeave += new EventHandler(this.monthCalendar1_MouseLeave);
            // 
            // frmSynchronisationNouveauxProduits
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1021, 711);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblEnregistreMaj);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.dgvSynchro);
            this.Controls.Add(this.qrInventaireSolvaria);
            this.Controls.Add(this.qtbASRecherche);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSynchronisationNouveauxProduits";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Synchroniser la page \"Nouveautés\" de Shopify";
            this.Shown += new EventHandler(this.frmSynchronisationNouveauxProduits_Shown);
            this.SizeChanged += new EventHandler(this.frmSynchronisationNouveauxProduits_SizeChanged);
            ((ISupportInitialize)(this.qrInventaireSolvaria)).EndInit();
            ((ISupportInitialize)(this.dgvSynchro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
