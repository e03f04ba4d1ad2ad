/*
 * Lets the user pick one preparation slip of a transaction from a virtual-mode grid and hands back
 * its number through NumeroLivraisonSelectionne once the form closes. The grid stores no cell
 * data: RemplirTbl loads lstLivraisons from the database singleton, can drop cancelled slips, and
 * only sets the row count, after which CellValueNeeded and CellFormatting read each row from the
 * list by index. Header clicks reorder the list and rebuild the row count, so list order and grid
 * row index must stay aligned. Choosing a slip goes through one handler, reached from the toolbar,
 * the Return key or a left double-click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Livraisons;

namespace RENSATIX
{
    public partial class frmRechercheLivraisonBP : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        /// <summary>
        /// Backing list of the virtual grid: grid row i shows lstLivraisons[i], so any filter or
        /// reorder must be followed by resetting the grid's row count. It stays null until
        /// RemplirTbl first runs from Shown.
        /// </summary>
        List<VMLivraison> lstLivraisons;
        /// <summary>
        /// Assigned at the end of the constructor, which is enough because RemplirTbl, its reader
        /// here, first runs from the Shown event.
        /// </summary>
        private int idtransaction;
        /// <summary>
        /// Stays null unless a row is chosen through qitmSelectionner_MenuItemActivated; the caller
        /// reads it after the form closes.
        /// </summary>
        public string NumeroLivraisonSelectionne;
        /// <summary>
        /// One grid row; the constructor fills eight fields and leaves the others at their
        /// defaults.
        /// </summary>
        public class VMLivraison
        {
            public int IdLivraison;
            public int IdTransaction;
            public int IdStatut;
            public string BonPreparation;
            public string FournisseurService;
            public string Commentaire;
            public string Couleur;
            public string Statut;
            public string TypeAssignation;
            public string NumeroUnites;
            public string Etages;
            public string TempsReserve;
            public DateTime DateInstallation;
            public bool Selectionne;
            public Entites.Livraisons.TypeLivraison TypeLivraison;
            public VMLivraison(int idLiv, string numero, string fs, DateTime dateIns, int idTransac, int idStatut, string commentaire, TypeLivraison type)
            {
                this.IdLivraison = idLiv;
                this.BonPreparation = numero;
                this.FournisseurService = fs;
                this.DateInstallation = dateIns;
                this.IdTransaction = idTransac;
                this.IdStatut = idStatut;
                this.Commentaire = commentaire;
                this.TypeLivraison = type;
            }
        }


        /// <summary>
        /// Translation runs after InitializeComponent so it overwrites the designer's French
        /// captions; rows are not loaded here but when the form is shown.
        /// </summary>
        public frmRechercheLivraisonBP(int idTransac)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            idtransaction = idTransac;


        }

        /// <summary>
        /// Only English replaces text; in any other case the designer captions stay as they are.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Preparation slip search";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                ColNoPreparation.HeaderText = "Preparation slip";
                ColFs.HeaderText = "Service provider / employee";
                ColDate.HeaderText = "Date";
                ColCommentaire.HeaderText = "Comment";
                ColStatut.HeaderText = "Status";
                chkNePasAfficherAnnuler.Text = "Do not display cancelled preparation slips";
            }
        }
        public void Chargement()
        {

        }
        /// <summary>
        /// Rows are cleared before lstLivraisons is replaced, so the grid has no rows pointing past
        /// the new list. Rows.Add(count) is called only for a non-empty list because it rejects a
        /// count below one; the added rows are empty shells filled by CellValueNeeded.
        /// ClearSelection leaves no row chosen, so Select does nothing until the user picks one.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            dgvLivraison.Rows.Clear();
            lstLivraisons = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstBonPreparationPourRecherche(idtransaction);

            // The cancelled status is the installation status whose Numero is 5; slips carrying
            // its Id are removed when the box is checked.
            Entites.TypeEntite annule = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5);
            if (chkNePasAfficherAnnuler.Checked)
                lstLivraisons.RemoveAll(l => l.IdStatut == annule.Id);

            if (lstLivraisons.Count > 0)
            {
                dgvLivraison.Rows.Add(lstLivraisons.Count);
                dgvLivraison.ClearSelection();
            }
            this.Cursor = Cursors.Default;


        }

        /// <summary>
        /// Refresh paints the form before the database load in RemplirTbl, which shows the waiting
        /// cursor meanwhile.
        /// </summary>
        private void frmRechercheLivraisonBP_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl();
        }

        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Requires exactly one selected row; its grid index is used directly as the list index,
        /// which holds because the grid is virtual and shares the list's order.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvLivraison.SelectedRows.Count != 1)
                return;
            this.NumeroLivraisonSelectionne = lstLivraisons[dgvLivraison.SelectedRows[0].Index].BonPreparation;
            this.Close();
        }

        /// <summary>
        /// RowIndex is -1 for headers, and the upper bound check keeps a stale request from
        /// indexing past the list. The date is shown in the current culture's short date format,
        /// and the status text is the uppercased description, left empty when the Id matches no
        /// known status.
        /// </summary>
        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstLivraisons.Count)
                return;
            VMLivraison liv = lstLivraisons[e.RowIndex];
            switch (dgvLivraison.Columns[e.ColumnIndex].Name)
            {
                case "ColNoPreparation":
                    e.Value = liv.BonPreparation;
                    break;
                case "ColFs":
                    e.Value = liv.FournisseurService;
                    break;
                case "ColDate":
                    e.Value = liv.DateInstallation.ToShortDateString();
                    break;
                case "ColCommentaire":
                    e.Value = liv.Commentaire;
                    break;
                case "ColType":
                    e.Value = TypeLivraisonToString(liv.TypeLivraison, Langue.IsAnglais());
                    break;
                case "ColStatut":
                    Entites.TypeEntite instEnt = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Id == liv.IdStatut);
                    if (instEnt != null)
                        e.Value = instEnt.Description.ToUpper();
                    break;
            }
        }

        /// <summary>
        /// Any state other than Ascending becomes Ascending, and Ascending becomes Descending: the
        /// first click on Date sorts oldest first, the next click newest first. Other columns lose
        /// their glyph, and Type and Statut are NotSortable, so they return early. The row count is
        /// rebuilt afterwards so every cell is fetched again from the reordered list, which also
        /// drops the current selection.
        /// </summary>
        private void dgvLivraison_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvLivraison.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;
                bool ascending = false;
                if (dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn col in dgvLivraison.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoPreparation":
                        if (ascending)
                            lstLivraisons = lstLivraisons.OrderBy(r => r.BonPreparation).ToList();
                        else
                            lstLivraisons = lstLivraisons.OrderByDescending(r => r.BonPreparation).ToList();
                        break;
                    case "ColFs":
                        if (ascending)
                            lstLivraisons = lstLivraisons.OrderBy(r => r.FournisseurService).ToList();
                        else
                            lstLivraisons = lstLivraisons.OrderByDescending(r => r.FournisseurService).ToList();
                        break;
                    case "ColDate":
                        if (ascending)
                            lstLivraisons = lstLivraisons.OrderBy(r => r.DateInstallation).ToList();
                        else
                            lstLivraisons = lstLivraisons.OrderByDescending(r => r.DateInstallation).ToList();
                        break;
                    case "ColCommentaire":
                        if (ascending)
                            lstLivraisons = lstLivraisons.OrderBy(r => r.Commentaire).ToList();
                        else
                            lstLivraisons = lstLivraisons.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                }

                dgvLivraison.Rows.Clear();
                if (lstLivraisons.Count > 0)
                    dgvLivraison.Rows.Add(lstLivraisons.Count);
            }
        }

        /// <summary>
        /// Return acts like the Select button; the handler is called with nulls because it does not
        /// read its arguments.
        /// </summary>
        private void dgvLivraison_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvLivraison_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click with the left button on a data row, not a header, selects the
            // slip.
            if (e.Button == MouseButtons.Left && e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Only the status cell is colored, with the status's Couleur parsed as an HTML color, so
        /// "#FF0000" gives red; an unknown status keeps the default style.
        /// </summary>
        private void dgvLivraison_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstLivraisons.Count)
                return;
            if (dgvLivraison.Columns[e.ColumnIndex].Name == this.ColStatut.Name)
            {
                VMLivraison liv = lstLivraisons[e.RowIndex];
                Entites.TypeEntite instEnt = Entites.Singleton.GetInstance.LstStatutInstallation.Find(c => c.Id == liv.IdStatut);
                if (instEnt != null)
                {
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(instEnt.Couleur);
                }
            }
        }

        /// <summary>
        /// The list is reloaded from the database rather than filtered in place, because slips
        /// removed by an earlier filter are no longer in lstLivraisons.
        /// </summary>
        private void chkNePasAfficherAnnuler_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }
    }
}
