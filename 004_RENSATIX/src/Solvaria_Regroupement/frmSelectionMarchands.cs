/*
 * Lets the user search merchants by number, sort key, name, address and Rensatix identifier, then
 * pick one or several of them; the result is left in lstMarchandSelectionnes for the caller to
 * read after the form closes. Typing in a search box restarts a timer whose callback returns to
 * the UI thread and reloads lstMarchands through Marchand.GetLstMarchandsActif. The grid runs in
 * virtual mode: RemplirTbl only creates as many empty rows as lstMarchands holds, and
 * dgvMarchand_CellValueNeeded fills each cell from the list item at the same index, so list order
 * and row order must always match. Sorting reorders the list and rebuilds the rows without
 * querying again. Check marks are stored on the Marchand objects themselves, so they survive a
 * sort.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;

using System.Drawing;

#endregion

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// On envoie les critères de recherche (par défaut le nom client), on affiche les résultats
    /// </summary>
    public partial class frmSelectionMarchands : QRibbonForm
    {
        //Id client avec qui on ecrit
        private int idclient = 0;
        /// <summary>
        /// When true, merchants of type acomba are removed from every result that is loaded from
        /// the database.
        /// </summary>
        private bool eliminerAcomba;
        /// <summary>
        /// Backing store of the virtual grid: row i shows lstMarchands[i], and the Selectionne flag
        /// of each item is what the checkbox column displays.
        /// </summary>
        private List<Marchand> lstMarchands;
        /// <summary>
        /// True for single-pick mode: the checkbox column is hidden and the highlighted row is
        /// returned. False lets several checked merchants be returned.
        /// </summary>
        private bool selectionUnique;
        /// <summary>
        /// Stays null unless the constructor loads it; it is passed as-is to GetLstMarchandsActif.
        /// </summary>
        private List<FournisseurNonSynchronise> lstFournNonSynchronise;
        private List<string> lstNumFournASynchro;

        /// <summary>
        /// Result read by the caller after Close: the chosen merchants, or an empty list when the
        /// user quits.
        /// </summary>
        public List<Marchand> lstMarchandSelectionnes;

        public frmSelectionMarchands(bool enleveracomba, bool uniqueSelection = false, int idclient = 0, List<string> lstNumFourns = null)
        {
            // InitializeComponent must run first because ChargerTraduction and Chargement set
            // properties on controls it creates. eliminerAcomba is only read once the form is
            // shown, so assigning it after these calls is enough.
            InitializeComponent();
            this.selectionUnique = uniqueSelection;
            this.idclient = idclient;
            ChargerTraduction();
            Chargement();
            lstMarchandSelectionnes = new List<Marchand>();
            this.eliminerAcomba = enleveracomba;

            // The supplier numbers and the list of unsynchronized suppliers are kept only for this
            // regroupement; in every other case both fields stay null when the search runs.
            if (lstNumFourns != null && Singleton.GetInstance.RegroupementDuClient == ControleRensatix.Regroupement.solvariaMembreAcheteur)
            {
                lstNumFournASynchro = lstNumFourns;
                lstFournNonSynchronise = Singleton.GetInstance.GetDatabase.GetClient.GetLstFournisseurNonSynchronise(null, null);
            }
        }

        #region Methode

        public void ChargerTraduction()
        {
            // The designer sets the French multi-select title. Single mode replaces it here, and
            // the English branch below overrides either French title.
            if (selectionUnique)
                this.Text = "Recherche des marchands";


            if (Langue.IsAnglais())
            {
                if (!selectionUnique)
                    this.Text = "Select merchants";
                else
                    this.Text = "Merchants search";

                qitmQuitter.Title = "Close";
                qitmViderChamps.Title = "Empty screen";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColTri.HeaderText = "Sort key";
                ColNom.HeaderText = "Name";
                ColAdresse.HeaderText = "Address";
                ColRensatixID.HeaderText = "Rensatix ID";

                chkClientSansLicences.Text = "Show merchants without an Acomba or Rensatix license";
            }
        }

        /// <summary>
        /// On est en train de chercher par marchand.
        /// </summary>
        public void Chargement()
        {
            // Evenement
            EvenementControle evenement = new EvenementControle(this);
            // Each search box gets the same delayed-search handler, so a change in any field
            // restarts the same timer.
            evenement.ActiverEntree(txtNumero, txtNom, txtAdresse, txtTri, txtRensatixId);
            txtNumero.TextChanged += TextChangedEvent;
            txtTri.TextChanged += TextChangedEvent;
            txtNom.TextChanged += TextChangedEvent;
            txtAdresse.TextChanged += TextChangedEvent;
            txtRensatixId.TextChanged += TextChangedEvent;

            // In single mode the highlighted row is the selection, so the checkbox column is not
            // needed.
            if (selectionUnique)
                ColSelection.Visible = false;
        }

        private void RemplirTbl(bool loadFromDB)
        {
            // The database query runs on the UI thread, so the wait cursor is set before the work
            // starts and reset at the end.
            Cursor = Cursors.AppStarting;
            // Rows are cleared before the new count is added so that the row count always equals
            // lstMarchands.Count.
            dgvMarchand.Rows.Clear();

            // With false, the current lstMarchands is redisplayed as it stands; the sort handler
            // relies on this after reordering the list.
            if (loadFromDB)
            {
                // Every search box, the no-license checkbox and the mode flag go to the query, so
                // any change to these must go through a new load.
                lstMarchands = Marchand.GetLstMarchandsActif(txtNumero.Text, txtTri.Text, txtNom.Text, txtAdresse.Text, string.Empty, txtRensatixId.Text, chkClientSansLicences.Checked, !selectionUnique, idclient, lstNumFournASynchro, lstFournNonSynchronise);

                // This filter runs only on database loads. A sort reuses a list that is already
                // filtered.
                if (eliminerAcomba)
                    lstMarchands = lstMarchands.FindAll(m => m.Type != Marchand.TypeMarchand.acomba).ToList();
            }

            // DataGridViewRowCollection.Add(int) throws when the count is zero or less, so an
            // empty result leaves the grid with no rows.
            if (lstMarchands.Count > 0)
                dgvMarchand.Rows.Add(lstMarchands.Count);

            // Without this the first new row would show as selected, and in single mode a click on
            // Select could then return it without the user choosing it.
            dgvMarchand.ClearSelection();

            Cursor = Cursors.Default;
        }

        #endregion


        #region Evenement

        /// <summary>
        ///Permet d'attendre un certain temps avant de lancer la recherche 
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Delay in milliseconds after the last change before a search runs. For example, changes
        /// at 0, 200 and 400 ms each replace the timer, and a single search starts at about 900 ms.
        /// </summary>
        static int VALIDATION_DELAY = 500;

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed first so its periodic setting does
        /// not start more searches after this one.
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
            //https://stackoverflow.com/questions/12935/why-so-many-different-ways-to-execute-asynchronous-methods-in-c-sharp-3-5

            if (this.IsHandleCreated)
            {
                // Invoke blocks until RemplirTbl has finished on the UI thread, which is required
                // because it touches the grid and the controls.
                this.Invoke(new Action(() => 
                {
                    RemplirTbl(true);
                }));
                
            }
        }


        /// <summary>
        /// Relance la recherche après un délai lorsque le texte d'un champ de recherche change
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Text set while the box does not have focus does not schedule a search.
            if (!ctrl.ContainsFocus)
                return;

            // Replacing the running timer pushes the search back to VALIDATION_DELAY after the
            // latest change.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void frmSelectionMarchands_SizeChanged(object sender, EventArgs e)
        {
            // Each search box is sized 2 pixels narrower than the column below it and placed 2
            // pixels after the previous box, all on the row at Y 84. For example, with ColNumero
            // 100 wide and txtNumero at X 16, txtNumero becomes 98 wide and txtTri starts at 16 +
            // 98 + 2 = 116.
            txtNumero.Width = dgvMarchand.Columns["ColNumero"].Width - 2;
            txtTri.Width = dgvMarchand.Columns["ColTri"].Width - 2;
            txtTri.Location = new System.Drawing.Point(txtNumero.Location.X + txtNumero.Width + 2, 84);

            txtNom.Width = dgvMarchand.Columns["ColNom"].Width - 2;
            txtNom.Location = new System.Drawing.Point(txtTri.Location.X + txtTri.Width + 2, 84);

            txtAdresse.Width = dgvMarchand.Columns["ColAdresse"].Width - 2;
            txtAdresse.Location = new System.Drawing.Point(txtNom.Location.X + txtNom.Width + 2, 84);

            // txtRensatixId follows the same rule even though it and its column are hidden in the
            // designer.
            txtRensatixId.Width = dgvMarchand.Columns["ColRensatixID"].Width - 2;
            txtRensatixId.Location = new System.Drawing.Point(txtAdresse.Location.X + txtAdresse.Width + 2, 84);
        }

        private void frmSelectionMarchands_Shown(object sender, EventArgs e)
        {
            // Painting the form first keeps the window from showing blank while the first query
            // blocks the UI thread.
            Refresh();
            RemplirTbl(true);
            // Called after loading so the boxes match the final column widths. It is also reached
            // through ColumnWidthChanged.
            frmSelectionMarchands_SizeChanged(null, null);
        }

        #region Menu
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (selectionUnique)
            {
                // Requires exactly one highlighted row. MultiSelect is off, so this catches the
                // case with no row selected, which RemplirTbl produces after each load.
                if (dgvMarchand.SelectedRows.Count != 1)
                {
                    string erMsg = "Veuillez sélectionner un marchand";
                    if (Langue.IsAnglais())
                        erMsg = "Please select a merchant";

                    MessageBox.Show(erMsg, "Attention");
                    return;
                }

                lstMarchandSelectionnes = new List<Marchand>();
                // The row index can be used directly as a list index because virtual rows follow
                // lstMarchands order.
                lstMarchandSelectionnes.Add(lstMarchands[dgvMarchand.SelectedRows[0].Index]);
            }
            else
            {
                lstMarchandSelectionnes = new List<Marchand>();
                string errMsg;
                // On the first invalid merchant a message is shown and the method returns before
                // Close, so the form stays open for the user to change the checks.
                foreach (Marchand m in lstMarchands.FindAll(mr => mr.Selectionne))
                {
                    if (m.Type == Marchand.TypeMarchand.na)
                    {
                        errMsg = "Certains marchands sélectionnés ne sont ni clients Acomba, ni clients Rensatix";
                        if (Langue.IsAnglais())
                            errMsg = "Some selected merchants are neither Acomba clients nor Rensatix clients";

                        MessageBox.Show(errMsg, "Attention");
                        return;
                    }
                    else if (m.Type == Marchand.TypeMarchand.acomba && string.IsNullOrWhiteSpace(m.AcombaLicense))
                    {
                        errMsg = "Certains marchands Acomba sélectionnés ne possèdent pas de numéro de license Acomba";
                        if (Langue.IsAnglais())
                            errMsg = "Some selected Acomba merchants do not own an Acomba license number";

                        MessageBox.Show(errMsg, "Attention");
                        return;
                    }
                    lstMarchandSelectionnes.Add(m);
                }
            }

            Close();
        }

        private void qitmViderChamps_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtNom.ResetText();
            txtNumero.ResetText();
            txtAdresse.ResetText();
            txtTri.ResetText();
            txtRensatixId.ResetText();
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Clearing the list tells the caller that nothing was chosen, even if merchants had
            // been checked.
            lstMarchandSelectionnes = new List<Marchand>();
            Close();
        }
        #endregion

        #region DataGridView


        /// <summary>
        /// The row index maps directly to lstMarchands. Any row outside the list gets no value
        /// instead of throwing.
        /// </summary>
        private void dgvMarchand_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Limite le nombre de valeur en mémoire -> fonctionne avec un DataGridView en mode virtuel !
            if (e.RowIndex > -1 && e.RowIndex < lstMarchands.Count)
            {
                Marchand aMarchand = lstMarchands[e.RowIndex];
                switch (dgvMarchand.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        {
                            e.Value = aMarchand.Numero;
                            break;
                        }
                    case "ColTri":
                        {
                            e.Value = aMarchand.CleTri;
                            break;
                        }
                    case "ColNom":
                        {
                            e.Value = aMarchand.Nom;
                            break;
                        }
                    case "ColAdresse":
                        {
                            e.Value = aMarchand.Adresse;
                            break;
                        }
                    case "ColRensatixID":
                        {
                            e.Value = aMarchand.RensatixID;
                            break;
                        }
                    case "ColSelection":
                        {
                            e.Value = aMarchand.Selectionne;
                            break;
                        }
                }
            }
        }

        private void dgvMarchand_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The checkbox column does not sort; its header double-click is handled separately.
            if (dgvMarchand.Columns[e.ColumnIndex].Name == ColSelection.Name)
                return;
            
            if (e.Button == MouseButtons.Left) // TRI
            {
                // A column not already ascending becomes ascending, and an ascending column
                // becomes descending, so repeated clicks alternate. For example, the first click
                // on Nom sorts A to Z and the second Z to A.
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

                // Only the clicked column keeps a sort arrow.
                foreach (DataGridViewColumn col in dgvMarchand.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvMarchand.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        {
                            if (asc)
                                lstMarchands = lstMarchands.OrderBy(r => r.Numero).ToList();
                            else
                                lstMarchands = lstMarchands.OrderByDescending(r => r.Numero).ToList();
                            break;
                        }
                    case "ColTri":
                        {
                            if (asc)
                                lstMarchands = lstMarchands.OrderBy(r => r.CleTri).ToList();
                            else
                                lstMarchands = lstMarchands.OrderByDescending(r => r.CleTri).ToList();
                            break;
                        }
                    case "ColNom":
                        {
                            if (asc)
                                lstMarchands = lstMarchands.OrderBy(r => r.Nom).ToList();
                            else
                                lstMarchands = lstMarchands.OrderByDescending(r => r.Nom).ToList();
                            break;
                        }
                    case "ColAdresse":
                        {
                            if (asc)
                                lstMarchands = lstMarchands.OrderBy(r => r.Adresse).ToList();
                            else
                                lstMarchands = lstMarchands.OrderByDescending(r => r.Adresse).ToList();
                            break;
                        }
                    case "ColRensatixID":
                        {
                            if (asc)
                                lstMarchands = lstMarchands.OrderBy(r => r.RensatixID).ToList();
                            else
                                lstMarchands = lstMarchands.OrderByDescending(r => r.RensatixID).ToList();
                            break;
                        }
                }
                // The rows are rebuilt from the reordered list without a query. Check marks move
                // with their Marchand objects.
                RemplirTbl(false);
            }
        }

        #endregion

        /// <summary>
        /// Permet d'ajouter / retirer sélection dans lstMarchand pour éviter de recharger le dgv au complet
        /// </summary>
        private void dgvMarchand_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1) or outside the list are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstMarchands.Count)
            {
                if (dgvMarchand.Columns[e.ColumnIndex].Name == ColSelection.Name)
                {
                    Marchand marchand = lstMarchands[e.RowIndex];
                    if (marchand.Selectionne)
                        marchand.Selectionne = false;
                    else
                    {
                        // In single mode checking one merchant first unchecks all the others, so
                        // at most one stays checked.
                        if (selectionUnique)
                        {
                            lstMarchands.ForEach(ma => ma.Selectionne = false);
                        }

                        marchand.Selectionne = true;
                    }
                    // Ends the edit so the cell shows the new flag instead of a pending edit
                    // value.
                    dgvMarchand.EndEdit();
                }
            }
        }

        /// <summary>
        /// La modif des width des colonnes ne semble pas trigger l'event Form.SizeChanged. Donc on fait ceci pour ajuster la positions/taille des boîtes de recherches
        /// </summary>
        private void dgvMarchand_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Reuses the form's layout code so the search boxes stay aligned with columns resized
            // by the user.
            frmSelectionMarchands_SizeChanged(null, null);
        }

        /// <summary>
        /// Select all / deselect all (pour la colonne de sélection seulement)
        /// </summary>
        private void dgvMarchand_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Select all and deselect all only apply when several merchants may be chosen.
            if(e.Button == MouseButtons.Left && e.Clicks == 2 && !selectionUnique)
            {
                if(dgvMarchand.Columns[e.ColumnIndex].Name == ColSelection.Name)
                {
                    if(lstMarchands != null && lstMarchands.Count > 0)
                    {
                        // The first merchant decides the new value for everyone. For example, if
                        // the first is checked, every merchant becomes unchecked, whatever their
                        // mixed states were.
                        bool vrai = false;
                        foreach (Marchand m in lstMarchands)
                        {
                            // Set la valeur inverse du premier client (pour avoir un comportement net)
                            vrai = !m.Selectionne;
                            break;
                        }
                        foreach (Marchand m in lstMarchands)
                        {
                            m.Selectionne = vrai;
                        }
                        dgvMarchand.EndEdit();
                        // The grid only reads the flags again when cells are repainted, so Refresh
                        // is needed to show the new check marks.
                        dgvMarchand.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Permet de remplacer le checkbox usuel pour toutes les checkboxes dans la colonne de sélection, par le checkbox custom (avec un truc gros comme lui même à l'intérieur :))
        /// </summary>
        private void dgvMarchand_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header cell of the checkbox column is drawn by hand, and only in multi mode
            // where the column is visible.
            if (e.RowIndex == -1 && dgvMarchand.Columns[e.ColumnIndex].Name == ColSelection.Name && !selectionUnique)
            {
                e.PaintBackground(e.ClipBounds, false);

                Point target = e.CellBounds.Location;
                // Centers the image horizontally. For example, a 30-pixel cell with a 16-pixel
                // image gives an offset of 7.
                int w = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                target.X += w;
                // Vertically, the image is placed 4 pixels above the middle of the header height.
                target.Y += (dgvMarchand.Columns["ColSelection"].HeaderCell.Size.Height / 2) - (4);

                imgColumnHeader.Draw(e.Graphics, target, 0);

                // Stops the grid from drawing its default header on top of the image.
                e.Handled = true;
            }
        }

        private void chkClientSansLicences_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox value is a query parameter, so the list must be loaded from the
            // database again.
            RemplirTbl(true);
        }

        /// <summary>
        /// Permet de sélectionner direct avec double-click sur ligne
        /// </summary>
        private void dgvMarchand_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks have a row index of -1 and are excluded; in multi mode a
            // double-click does nothing here.
            if(e.RowIndex > -1 && selectionUnique)
            {
                // Reuses the Select path. The double-click has already highlighted the row through
                // full-row selection, so the single-row check passes and the form closes.
                qitmSelectionner_MenuItemActivated(null, null);
            }
        }

        #endregion
    }
}
