/*
 * Dialog in which the user ticks which grouped values (years, customers, products and so on) to
 * keep, narrowed by words typed in a text box. The caller passes a list of Selection objects, and
 * ticking a box changes the Selectionner flag on those same objects. On Confirm, heading rows are
 * removed and the list stays in LstSelection; on Cancel, LstSelection is set to null, so the
 * caller reads that field after the dialog closes. The grid runs in virtual mode, and lstTmp is
 * the display list (filtered rows plus one heading per group) that CellValueNeeded and
 * CellValuePushed index by row. Each keystroke restarts a 500 ms timer, and when it fires the grid
 * is refilled on the UI thread.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace RENSATIX
{
    public partial class frmRapportInclureExclure : QRibbonForm
    {
        /// <summary>
        /// One checkable value. Depending on the constructor used, only one of ID, DateID or StrID
        /// is set. Titre marks the heading rows that RemplirTbl inserts.
        /// </summary>
        public class Selection
        {
            public int ID { get; set; }
            public DateTime DateID { get; set; }
            public string StrID { get; set; }
            public string StrSelection { get; set; }
            public frmStatistiqueVente2.EnumGroup Group { get; set; }
            public bool Selectionner { get; set; }
            public bool Titre { get; set; }

            public Selection(int id, string str, frmStatistiqueVente2.EnumGroup group, bool selectionner)
            {
                ID = id;
                StrSelection = str;
                Group = group;
                Selectionner = selectionner;
            }

            /// <summary>
            /// The only constructor that sets Titre. RemplirTbl uses it for headings, with id 0 and
            /// Selectionner false.
            /// </summary>
            public Selection(int id, string str, frmStatistiqueVente2.EnumGroup group, bool selectionner, bool titre)
            {
                ID = id;
                StrSelection = str;
                Group = group;
                Selectionner = selectionner;
                Titre = titre;
            }

            public Selection(DateTime dateID, string str, frmStatistiqueVente2.EnumGroup group, bool selectionner)
            {
                DateID = dateID;
                StrSelection = str;
                Group = group;
                Selectionner = selectionner;
            }

            public Selection(string strID, string str, frmStatistiqueVente2.EnumGroup group, bool selectionner)
            {
                StrID = strID;
                StrSelection = str;
                Group = group;
                Selectionner = selectionner;
            }
        }

        /// <summary>
        /// The caller's list. When the filter is empty, lstTmp is this very list, so headings get
        /// added to it; that is why RemplirTbl and Confirm both remove rows where Titre is set.
        /// </summary>
        public List<Selection> LstSelection;
        /// <summary>
        /// Rows in display order: index i in this list is grid row i. It holds the same Selection
        /// instances as LstSelection, so edits made through it reach the caller.
        /// </summary>
        private List<Selection> lstTmp; // pour l'affichage
        private Font bFont;
        /// <summary>
        /// Delay in milliseconds after the last keystroke before the grid is refilled.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        private System.Threading.Timer timer = null;

        #region Initialisation et Chargement

        public frmRapportInclureExclure(List<Selection> lstSelection)
        {
            InitializeComponent();
            ChargerTraduction();

            LstSelection = lstSelection;

            Chargement();
        }

        private void Chargement()
        {
            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Include / Exclude";

                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";

                dgvSelection.Columns["ColSelection"].HeaderText = "Selection";
            }
        }
        #endregion

        #region event bindingSource
        /// <summary>
        /// Runs on a thread-pool thread. The timer is disposed first so that the periodic timer
        /// does not refill the grid again.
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
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // The timer callback runs on a thread-pool thread, so the grid is refilled on the UI
            // thread through Invoke. Nothing is done once the form has been closed.
            try
            {
                this.Invoke(new Action(() =>
                {
                    if (!this.IsDisposed)
                        RemplirTbl();
                }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) when (!this.IsHandleCreated) { }
        }
        #endregion

        #region Events
        /// <summary>
        /// Rebuilds lstTmp from the filter text, adds one heading per group present, sorts the rows
        /// and sizes the grid to match.
        /// </summary>
        private void RemplirTbl()
        {
            dgvSelection.Rows.Clear();

            //On enlève les titres!!!
            LstSelection.RemoveAll(s => s.Titre);
            // Reset so that the first search word filters from the full list and each later word
            // narrows the previous result.
            lstTmp = null;

            // - on cherche le contenu de la textbox dans les caractères de dgvSelection (titre exclu)
            if (string.IsNullOrWhiteSpace(txtSelection.Text))
                lstTmp = LstSelection;
            else
            {
                // Words are separated by spaces and each one must appear. The text box forces
                // upper case and StrSelection is upper-cased too, so "MON 2023" keeps "Montreal
                // 2023" but drops "Montreal 2022".
                string[] tbSel = txtSelection.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                foreach(string str in tbSel)
                {
                    if (lstTmp == null)
                        lstTmp = LstSelection.FindAll(s => s.StrSelection.ToUpper().Contains(str));
                    else
                        lstTmp = lstTmp.FindAll(s => s.StrSelection.ToUpper().Contains(str));
                }
            }

            // - on affiche les titres des sélections trouvées
            if (lstTmp == null || lstTmp.Count <= 0)
                return;

            // One group per distinct Group value among the filtered rows, so headings appear only
            // for groups that have matches.
            var res = from sel in lstTmp
                      group sel by sel.Group;

            foreach (var group in res)
            {
                // A group with no case below gets a heading with empty text.
                string grouptemp = "";
                switch (group.Key)
                {
                    case frmStatistiqueVente2.EnumGroup.annee:
                        grouptemp = Langue.IsAnglais() ? "YEAR" : "ANNÉE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.categorie:
                        grouptemp = Langue.IsAnglais() ? "CATEGORY" : "CATÉGORIE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.client:
                        grouptemp = Langue.IsAnglais() ? "CUSTOMER" : "CLIENT";
                        break;
                    case frmStatistiqueVente2.EnumGroup.codePostal:
                        grouptemp = Langue.IsAnglais() ? "POSTAL CODE" : "CODE POSTAL";
                        break;
                    case frmStatistiqueVente2.EnumGroup.facture:
                        grouptemp = Langue.IsAnglais() ? "INVOICE" : "FACTURE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.fournisseur:
                        grouptemp = Langue.IsAnglais() ? "SUPPLIER" : "FOURNISSEUR";
                        break;
                    case frmStatistiqueVente2.EnumGroup.jour:
                        grouptemp = Langue.IsAnglais() ? "DAY" : "JOUR";
                        break;
                    case frmStatistiqueVente2.EnumGroup.mois:
                        grouptemp = Langue.IsAnglais() ? "MONTH" : "MOIS";
                        break;
                    case frmStatistiqueVente2.EnumGroup.produit:
                        grouptemp = Langue.IsAnglais() ? "PRODUCT" : "PRODUIT";
                        break;
                    case frmStatistiqueVente2.EnumGroup.projet:
                        grouptemp = Langue.IsAnglais() ? "PROJECT" : "PROJET";
                        break;
                    case frmStatistiqueVente2.EnumGroup.semaine:
                        grouptemp = Langue.IsAnglais() ? "WEEK" : "SEMAINE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.succursale:
                        grouptemp = Langue.IsAnglais() ? "BRANCH" : "SUCCURSALE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.typeVente:
                        grouptemp = Langue.IsAnglais() ? "TYPE OF SALE" : "TYPE DE VENTE";
                        break;
                    case frmStatistiqueVente2.EnumGroup.vendeur:
                        grouptemp = Langue.IsAnglais() ? "SALESPERSON" : "VENDEUR";
                        break;
                    case frmStatistiqueVente2.EnumGroup.format:
                        grouptemp = "FORMAT";
                        break;
                    case frmStatistiqueVente2.EnumGroup.province:
                        grouptemp = "PROVINCE";
                        break;
                }

                // When there is no filter, lstTmp is LstSelection, so this heading also lands in
                // the caller's list until it is removed.
                lstTmp.Add(new Selection(0, grouptemp, group.Key, false, true));
            }

            // on met les titres en tête
            lstTmp = lstTmp.OrderBy(s => (int)s.Group).ThenByDescending(s => Convert.ToInt32(s.Titre)).ThenBy(s => s.StrSelection).ToList();

            // - on remplie le tableau
            dgvSelection.Rows.Add(lstTmp.Count);

            // on fait le style : sépateur entre les groupes et couleur sur les titres
            for (int i = 0; i < dgvSelection.RowCount; i++)
            {
                if (lstTmp[i].Titre)
                {
                    // Replaces the checkbox with a text cell on heading rows, so headings cannot
                    // be ticked. The value handlers check the cell type to skip these rows.
                    dgvSelection.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                    foreach (DataGridViewCell cell in dgvSelection.Rows[i].Cells)
                        cell.Style.BackColor = Util.GetCouleurTextbox;
                }

                // Puts a thicker divider under the last row of each group, which is the row just
                // before the group changes.
                if (i > 0 && lstTmp[i - 1].Group != lstTmp[i].Group)
                    dgvSelection.Rows[i - 1].DividerHeight = 3;
            }

            dgvSelection.ClearSelection();
        }
        #endregion

        #region event Form
        /// <summary>
        /// Refresh paints the form before the grid is filled, then the list is loaded unfiltered
        /// because the text box is empty.
        /// </summary>
        private void frmRapportInclureExclure_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl();
            dgvSelection.ClearSelection();
        }
        #endregion

        #region Event dgv
        /// <summary>
        /// Supplies values for the virtual grid from lstTmp. Indexes outside the list are ignored.
        /// </summary>
        private void dgvSelection_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstTmp.Count)
                return;

            Selection sel = lstTmp[e.RowIndex];

            switch (dgvSelection.Columns[e.ColumnIndex].Name)
            {
                case "ColSelection":
                    e.Value = sel.StrSelection;
                    break;
                case "ColSelectionner":
                    // Heading rows hold a text cell here, so no value is supplied and the cell
                    // stays blank.
                    if (dgvSelection.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                        e.Value = sel.Selectionner;
                    break;
            }
        }

        /// <summary>
        /// Writes a checkbox change back onto the Selection object, which is the same instance the
        /// caller holds.
        /// </summary>
        private void dgvSelection_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTmp.Count)
            {
                switch (dgvSelection.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        if (dgvSelection.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                            lstTmp[e.RowIndex].Selectionner = (bool)e.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// After the user confirms with Yes, LstSelection is set to null, which tells the caller
        /// that the dialog was cancelled.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string strQuestion;
            if (Langue.IsAnglais())
                strQuestion = "The current selection will be canceled. Do you want to continue?";
            else
                strQuestion = "La sélection en cours sera annulée. Désirez-vous continuer?";

            if (MessageBox.Show(strQuestion, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            LstSelection = null;
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // EndEdit commits a pending checkbox change, so CellValuePushed runs before the list
            // is returned.
            if (dgvSelection.IsCurrentCellDirty) dgvSelection.EndEdit();
            // on Enleve les titres
            LstSelection.RemoveAll(s => s.Titre);
            Close();
        }

        #endregion

        /// <summary>
        /// Draws the first image of imageList1 in the header of the checkbox column (row index -1)
        /// instead of header text.
        /// </summary>
        private void dgvSelection_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || dgvSelection.Columns[e.ColumnIndex].Name != "ColSelectionner")
                return;

            e.PaintBackground(e.ClipBounds, false);

            Point pt = e.CellBounds.Location;
            // Centers the image horizontally; for example, a 40-pixel column and a 16-pixel image
            // give an offset of 12.
            int offset = (e.CellBounds.Width - imageList1.ImageSize.Width) / 2;
            pt.X += offset;
            pt.Y += 3;
            imageList1.Draw(e.Graphics, pt, 0);

            e.Handled = true;
        }

        /// <summary>
        /// Double-clicking the checkbox header sets every visible non-heading row to the opposite
        /// of the first such row's state. Rows hidden by the filter are left as they are.
        /// </summary>
        private void dgvSelection_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2 || dgvSelection.Columns[e.ColumnIndex].Name != "ColSelectionner" || lstTmp == null || !(lstTmp.Count > 0))
                return;

            bool state = false;
            try
            {
                //on prend l'opposé du premier! en espérant qu'il soit coché
                state = lstTmp.First(s => !s.Titre).Selectionner;
            }
            catch (Exception) { }

            lstTmp.FindAll(s => !s.Titre).ForEach(s => s.Selectionner = !state);

            dgvSelection.Refresh();
        }

        /// <summary>
        /// Shows heading rows in the bold font created in Chargement, in the text column only.
        /// </summary>
        private void dgvSelection_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstTmp.Count && dgvSelection.Columns[e.ColumnIndex].Name == "ColSelection") || !lstTmp[e.RowIndex].Titre)
                return;

            e.CellStyle.Font = bFont;
        }

        private void dgvSelection_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Reacts only while the text box has focus. Each change disposes the pending timer and
        /// starts a new one, so the grid is refilled 500 ms after the last keystroke.
        /// </summary>
        private void txtSelection_TextChanged(object sender, EventArgs e)
        {
            if (!((TextBox)sender).ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
    }
}
