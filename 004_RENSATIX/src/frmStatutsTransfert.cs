/*
 * Shows transfers and their lines in a read-only virtual-mode grid. The rows are filtered by
 * branch, a months-back window, a days-ahead window and four status exclusions, or looked up by a
 * typed transfer number. Every filter change ends in RemplirTbl, which reloads lstTransferts from
 * the database, trims it by required date, sizes the grid and colours header rows. The grid then
 * pulls each cell's text from that same list in CellValueNeeded, so grid row i always means
 * lstTransferts[i]. Typing a number starts a delayed search on a thread-pool timer that marshals
 * back to the UI thread. The date filter defaults come from the active branch and are applied with
 * their handlers detached, so only one reload follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmStatutsTransfert : QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid, mixing header rows (TypeLigne.entete) with their
        /// detail rows; it is first filled by the RemplirTbl call in the Shown handler and is
        /// replaced on every reload.
        /// </summary>
        List<VmTransfert> lstTransferts;

        private Font bFont;

        /// <summary>
        /// Wait in milliseconds after the last keystroke before the number search runs; it is also
        /// passed as the timer period, but TimerElapsed disposes the timer first, so each pause in
        /// typing gives one search.
        /// </summary>
        private static int VALIDATION_DELAY = 500; //ms 
        /// <summary>
        /// A System.Threading.Timer calls back on a thread-pool thread, which is why
        /// CheckSyntaxAndReport goes through Invoke before touching controls.
        /// </summary>
        private System.Threading.Timer timer = null;
        
        public frmStatutsTransfert()
        {
            InitializeComponent();
            // Swaps the designer's alternating colour for a blank style, so the only row shading
            // left is the header-row colour that RemplirTbl applies.
            dgvTransfert.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            ChargerTraduction();
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle EventCtrl = new EvenementControle(this);
            EventCtrl.ActiverEntree(new Control[] { numDernierMois, numJourSuivant });

            // Detached so that binding the data source and preselecting a branch do not reload the
            // grid before Shown has applied the date defaults; it is reattached once selection is
            // set.
            cmbSuccursale.SelectedIndexChanged -= cmbSuccursale_SelectedIndexChanged;

            // FindAll keeps branches whose statut is true, and GetRange spans the full count of
            // those, so LstS holds every active branch.
            var LstS = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut).GetRange(0, Singleton.GetInstance.LstSuccursales.Count(s => s.statut));
            // Pseudo-entry placed first for the all-branches choice; its numero is whatever
            // Succursale leaves by default, and that value is what GetTableauDeBord receives when
            // it is picked.
            Succursale s = new Succursale() { nom = "Toutes les succursales" };
            if (Langue.IsAnglais()) s.nom = "All branches";
            LstS.Insert(0, s);

            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = LstS;
            // Preselects the signed-in user's branch by matching numero.
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;

            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

            // The four status exclusion boxes share one handler that only reloads; their values
            // are read inside RemplirTbl.
            chkExclureComplete.CheckedChanged += new EventHandler(CheckedChangedEvent);
            chkExclureEmis.CheckedChanged += new EventHandler(CheckedChangedEvent);
            chkExclureEnTransit.CheckedChanged += new EventHandler(CheckedChangedEvent);
            chkExclurePrepare.CheckedChanged += new EventHandler(CheckedChangedEvent);
        }

        /// <summary>
        /// Rebuilds the grid from the database: it remembers the current row, clears, queries,
        /// trims by date, adds that many virtual rows, colours header rows, then restores the row
        /// position if it still exists.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            // -1 means nothing to restore, which leads to ClearSelection further down.
            int LigneSelectionee = -1;
            if (dgvTransfert.CurrentCell != null)
            {
                LigneSelectionee = dgvTransfert.CurrentCell.RowIndex;
            }
            dgvTransfert.Rows.Clear();

            DateTime? datelimite = null;
            // Zero months means no lower date bound (null). For example, 3 months on 15 May gives
            // 15 February as the limit passed to the query.
            if (numDernierMois.Value > 0)
                datelimite = DateTime.Now.AddMonths(Convert.ToInt32(numDernierMois.Value) * -1);

            // With the number box empty the filtered dashboard is loaded; with text, every filter
            // is ignored and only the trimmed number is searched.
            if (string.IsNullOrWhiteSpace(txtNumeroTransfert.Text))
            {
                lstTransferts = Singleton.GetInstance.GetDatabase.GetTransfert.GetTableauDeBord(Convert.ToInt32(cmbSuccursale.SelectedValue), chkExclureComplete.Checked, datelimite, chkExclureEnTransit.Checked, chkExclurePrepare.Checked, chkExclureEmis.Checked);

                // Unchecked hides any row required after today. Checked with N above 0 keeps rows
                // up to today plus N, so N = 2 on the 10th keeps those due by the 12th. Checked
                // with 0 keeps all future dates.
                if (!chkJourSuivantActif.Checked) lstTransferts.RemoveAll(vm => vm.DateRequise.Date > DateTime.Now.Date);
                else if (numJourSuivant.Value > 0)
                {
                    DateTime Limite = DateTime.Now.AddDays(Convert.ToDouble(numJourSuivant.Value));
                    lstTransferts.RemoveAll(vm => vm.DateRequise.Date > Limite.Date);
                }
                
            }
            else lstTransferts = Singleton.GetInstance.GetDatabase.GetTransfert.GetTableauDeBordParTransfert(txtNumeroTransfert.Text.Trim());

            if (lstTransferts.Count > 0)
            {
                // In virtual mode, adding rows only sets the count; the text of each cell comes
                // from CellValueNeeded.
                dgvTransfert.Rows.Add(lstTransferts.Count);
                for (int i = 0; i < dgvTransfert.RowCount; i++)
                {
                    // Only header rows are coloured; detail rows keep the default style.
                    if (lstTransferts[i].TypeDeLigne == VmTransfert.TypeLigne.entete)
                    {

                        foreach (DataGridViewCell item in dgvTransfert.Rows[i].Cells)
                            item.Style.BackColor = SystemColors.GradientInactiveCaption;

                        // The delivery-mode colour is an HTML colour string and is applied only
                        // when the mode id is found in the cached list.
                        ModeLivraison ml = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == lstTransferts[i].IdModeLivraison);
                        if (ml != null) dgvTransfert.Rows[i].Cells["ColModeLivraison"].Style.BackColor = ColorTranslator.FromHtml(ml.Couleur);

                        var statut = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Id == lstTransferts[i].IdStatut);
                        dgvTransfert.Rows[i].Cells["ColStatut"].Style.BackColor = ColorTranslator.FromHtml(statut.Couleur);
                        // A header row whose required date has passed gets its date cell marked,
                        // unless its status Numero is 4.
                        if (lstTransferts[i].DateRequise.Date < DateTime.Now.Date && (statut.Numero != 4)) dgvTransfert.Rows[i].Cells["ColDateRequise"].Style.BackColor = Util.GetCouleurTextbox;

                        // A thicker divider under the preceding row separates this transfer's
                        // group from the one above.
                        if (i > 0) dgvTransfert.Rows[i - 1].DividerHeight = 3;
                    }
                }

                // The old row index is reused only if it still fits the new row count; errors from
                // selecting or scrolling are ignored.
                if ((LigneSelectionee >= 0) && (LigneSelectionee < dgvTransfert.RowCount))
                {
                    try
                    {
                        dgvTransfert.Rows[LigneSelectionee].Cells[0].Selected = true;
                        dgvTransfert.FirstDisplayedScrollingRowIndex = LigneSelectionee;
                    }
                    catch (Exception) { }
                }
                else dgvTransfert.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }

        private void TimerElapsed(object obj)
        {
            // Disposed before the search runs so the periodic timer cannot fire a second time.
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
            // The form may have closed, or have no handle yet, by the time the timer fires; Invoke
            // needs a live handle to marshal.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            this.Invoke(new Action(() => {
                RemplirTbl();
                // When the typed number yields exactly one header row, the status picker opens at
                // once, and the first list row's IdTransfert is updated.
                if ((lstTransferts.Count(vm => vm.TypeDeLigne == VmTransfert.TypeLigne.entete) == 1) && (!String.IsNullOrWhiteSpace(txtNumeroTransfert.Text)))
                {
                    // Drops any timer created by typing since the callback started, so no second
                    // search can fire while the dialog is open.
                    DisposeTimer();
                    frmSelectionnerTypeDeVente frmST = new frmSelectionnerTypeDeVente(frmSelectionnerTypeDeVente.Selection.statutTransfert);
                    frmST.ShowDialog();
                    // Cancelling leaves the status unchanged and the grid as just loaded.
                    if (frmST.Annuler) return;
                    Singleton.GetInstance.GetDatabase.GetTransfert.Updatestatut(lstTransferts[0].IdTransfert, frmST.IdSelectionne);
                    RemplirTbl();
                }
            }));
            
        }

        private void CheckedChangedEvent(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void ChargerTraduction()
        {
            // The designer texts are French; only the English case replaces them.
            if (Langue.IsAnglais())
            {
                this.Text = "Transfer dashboard";

                qitmAnnuler.Title = "Close";
                qitmRafraichir.Title = "Refresh";

                label3.Text = "Month(s)";
                label5.Text = "Show";
                label2.Text = "Show last";
                label4.Text = "Day(s) following today's date";
                btnParametres.Text = "(Settings)";
                chkExclureComplete.Text = "Exclude \"Completed\" transfers";
                chkExclureEmis.Text = "Exclude \"Issued\" transfers";
                chkExclureEnTransit.Text = "Exclude \"In transit\" transfers";
                chkExclurePrepare.Text = "Exclude \"Prepared\" transfers";

                label1.Text = "Branch";

                dgvTransfert.Columns["ColTransfert"].HeaderText = "Number";
                dgvTransfert.Columns["ColDateRequise"].HeaderText = "Required date";
                dgvTransfert.Columns["ColSuccDepart"].HeaderText = "Leaving from";
                dgvTransfert.Columns["ColFournService"].HeaderText = "S.P. / Employee";
                dgvTransfert.Columns["ColModeLivraison"].HeaderText = "Delivery method";
                dgvTransfert.Columns["ColStatut"].HeaderText = "Status";
                dgvTransfert.Columns["ColProduit"].HeaderText = "Product / Stock";
                dgvTransfert.Columns["ColQteTransfere"].HeaderText = "Transferred qty";
                dgvTransfert.Columns["ColLocalisation"].HeaderText = "Location";
                dgvTransfert.Columns["ColResponsable"].HeaderText = "In charge";

                qitmFloatingWindow.Title = "Floating window";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvTransfert_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check ignores requests for rows outside the current list, such as while
            // the grid is being cleared and refilled.
            if ((e.RowIndex > -1) && (e.RowIndex < lstTransferts.Count))
            {
                VmTransfert vm = lstTransferts[e.RowIndex];
                switch (dgvTransfert.Columns[e.ColumnIndex].Name)
                {
                    case "ColTransfert":
                        e.Value = vm.Numero;
                        break;
                    case "ColDateRequise":
                        // The date is shown on header rows only; detail rows leave the cell empty.
                        if (vm.TypeDeLigne == VmTransfert.TypeLigne.entete) e.Value = vm.DateRequise.ToShortDateString();
                        break;
                    case "ColSuccDepart":
                        e.Value = vm.SActuel;
                        break;
                    case "ColFournService":
                        e.Value = vm.FS;
                        break;
                    case "ColModeLivraison":
                        if (Langue.IsAnglais()) e.Value = vm.ModeLivraisonAn;
                        else e.Value = vm.ModeLivraisonFr;
                        break;
                    case "ColStatut":
                        if(Langue.IsAnglais())e.Value= vm.StatutAn;
                        else e.Value = vm.StatutFr;
                        break;
                    case "ColProduit":
                        e.Value = vm.Produit;
                        break;
                    case "ColDescription":
                        if (Langue.IsAnglais()) e.Value = vm.DescriptionAn;
                        else e.Value = vm.Description;
                        break;
                    case "ColQteTransfere":
                        // A quantity of 0 leaves the cell empty; otherwise it shows the
                        // Methodes.DecimalToString text, a space and the unit UM.
                        if (vm.QteTransfere != 0)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(vm.QteTransfere), vm.UM);
                        break;
                    case "ColLocalisation":
                        e.Value = vm.LocActuel;
                        break;
                    case "ColSuccursaleDestination":
                        e.Value = vm.SCible;
                        break;
                    case "ColResponsable":
                        e.Value = vm.Usager;
                        break;
                }
            }
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void dgvTransfert_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private void frmStatutsTransfert_Shown(object sender, EventArgs e)
        {
            // Paints the form before the possibly slow first query.
            this.Refresh();
            // Detached so the three default assignments below do not each trigger a reload, and
            // setting numJourSuivant does not force the checkbox on; a single RemplirTbl follows.
            numDernierMois.ValueChanged -= numDernierMois_ValueChanged;
            chkJourSuivantActif.CheckedChanged -= chkJourSuivantActif_CheckedChanged;
            numJourSuivant.ValueChanged -= numJourSuivant_ValueChanged;

            numDernierMois.Value = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            chkJourSuivantActif.Checked = Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            numJourSuivant.Value = Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;

            numDernierMois.ValueChanged += new EventHandler(numDernierMois_ValueChanged);
            chkJourSuivantActif.CheckedChanged += new EventHandler(chkJourSuivantActif_CheckedChanged);
            numJourSuivant.ValueChanged += new EventHandler(numJourSuivant_ValueChanged);

            RemplirTbl();
        }

        private void dgvTransfert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only header rows react; clicking the number opens that transfer modally in
            // frmLivraison2 and reloads afterwards to show any changes.
            if ((e.RowIndex<0)||(e.RowIndex>= lstTransferts.Count)|| lstTransferts[e.RowIndex].TypeDeLigne!=VmTransfert.TypeLigne.entete)return;
            if (dgvTransfert.Columns[e.ColumnIndex].Name == "ColTransfert")
            {
                frmLivraison2 frmL = new frmLivraison2(frmLivraison2.AppelePar.transfertDirect, lstTransferts[e.RowIndex].Numero);
                frmL.ShowDialog();
                RemplirTbl();
            }
        }

        private void dgvTransfert_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a header row's status cell opens the status picker; cancelling changes
            // nothing, otherwise the new status is saved and the grid reloads.
            if ((e.RowIndex<0)|| (e.RowIndex >= lstTransferts.Count) || lstTransferts[e.RowIndex].TypeDeLigne != VmTransfert.TypeLigne.entete)return;
            if (dgvTransfert.Columns[e.ColumnIndex].Name == "ColStatut")
            {
                frmSelectionnerTypeDeVente frmST = new frmSelectionnerTypeDeVente(frmSelectionnerTypeDeVente.Selection.statutTransfert);
                frmST.ShowDialog();
                if (frmST.Annuler) return;
                Singleton.GetInstance.GetDatabase.GetTransfert.Updatestatut(lstTransferts[e.RowIndex].IdTransfert, frmST.IdSelectionne);
                RemplirTbl();
            }
        }

        private void qitmRafraichir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Clearing the box goes through TextChanged, which schedules a search only when the
            // box has focus; an empty box reloads directly.
            if(!string.IsNullOrWhiteSpace(txtNumeroTransfert.Text)) txtNumeroTransfert.ResetText();
            else RemplirTbl();
        }

        private void numDernierMois_ValueChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void chkJourSuivantActif_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void numJourSuivant_ValueChanged(object sender, EventArgs e)
        {
            // Changing the day count switches the days-ahead filter on, with its handler detached
            // so only one reload happens.
            chkJourSuivantActif.CheckedChanged -= chkJourSuivantActif_CheckedChanged;
            chkJourSuivantActif.Checked = true;
            chkJourSuivantActif.CheckedChanged += new EventHandler(chkJourSuivantActif_CheckedChanged);
            RemplirTbl();
        }

        private void txtNumeroTransfert_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (sender as TextBox);
            // Only typing in the focused box schedules a search; changes made from code do not.
            if (!t.ContainsFocus) return;
            // Each keystroke cancels the pending timer and starts a fresh wait, so the search runs
            // once after typing pauses.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void btnParametres_Click(object sender, EventArgs e)
        {
            frmParametresLivraisonEnCours frm = new frmParametresLivraisonEnCours();
            frm.ShowDialog();

            // After the settings dialog, the defaults are re-read from the active branch the same
            // way as in the Shown handler, followed by one reload.
            numDernierMois.ValueChanged -= numDernierMois_ValueChanged;
            chkJourSuivantActif.CheckedChanged -= chkJourSuivantActif_CheckedChanged;
            numJourSuivant.ValueChanged -= numJourSuivant_ValueChanged;

            numDernierMois.Value = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            chkJourSuivantActif.Checked = Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            numJourSuivant.Value = Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;

            numDernierMois.ValueChanged += new EventHandler(numDernierMois_ValueChanged);
            chkJourSuivantActif.CheckedChanged += new EventHandler(chkJourSuivantActif_CheckedChanged);
            numJourSuivant.ValueChanged += new EventHandler(numJourSuivant_ValueChanged);
            RemplirTbl();
        }

        // Fenêtre flottante
        private void qitmFloatingWindow_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // BeginInvoke delays detaching from the MDI parent until the toolbar event has
            // returned; after that the form stands as its own top-level window.
            this.BeginInvoke((MethodInvoker)delegate {
                this.MdiParent = null;
            });
        }
    }
}
