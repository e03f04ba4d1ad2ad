/*
 * Lets the user pick one service request belonging to a transaction and hands its number back to
 * the caller through NumeroSelectionne. The constructor only stores the transaction id; the query
 * runs in RemplirTbl once the form is shown, and runs again whenever the refused-requests checkbox
 * changes. The grid is in virtual mode, so lstDemandes is the single source of row content: row
 * index N shows lstDemandes[N] through CellValueNeeded and CellFormatting. Sorting reorders that
 * list and rebuilds the empty rows, and selection reads the list at the selected row index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmRechercheDemandeService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Row order in the grid is exactly the order of this list, so any reorder must be followed
        /// by rebuilding the grid rows.
        /// </summary>
        private List<DemandeInstallation> lstDemandes;
        private int idtransaction;

        /// <summary>
        /// Le numéro de la demande sélectionnée.
        /// </summary>
        public string NumeroSelectionne;

        /// <summary>
        /// The caller reads NumeroSelectionne after the form closes; it stays null if the form is
        /// closed without a selection.
        /// </summary>
        public frmRechercheDemandeService(int idTransac)
        {
            InitializeComponent();

            ChargerTraduction();
            Chargement();
            // Assigned after the other setup calls but before the Shown event, which is when
            // RemplirTbl uses it for the query.
            idtransaction = idTransac;
        }

        /// <summary>
        /// Only the English case is handled here; the French texts come from the designer defaults.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Service request search";

                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";

                ColNo.HeaderText = "Number";
                ColFs.HeaderText = "Service provider / employee";
                ColDateDebut.HeaderText = "Start Date";
                ColDateFin.HeaderText = "End Date";
                ColCommentaire.HeaderText = "Comment";
                ColStatut.HeaderText = "Status";
                chkNePasAfficherRefuse.Text = "Do not display declined requests";
            }
        }

        public void Chargement()
        {
        }

        /// <summary>
        /// Reloads the requests from the database and resets the grid, which also drops any sort
        /// applied earlier by a header click.
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            // Clearing first ensures that no row index can point past the end of the new list
            // while it is being replaced.
            dgvDemandes.Rows.Clear();

            Connexion myConnection = new Connexion(true);
            myConnection.MySqlCommande.Connection.Open();

            // The language flag is passed to the query, and the status label shown in ColStatut
            // comes from the returned StatutStr.
            lstDemandes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDemandeInstallationParIdTransaction(myConnection.MySqlCommande, idtransaction, Langue.IsAnglais());

            myConnection.MySqlCommande.Connection.Close();
            myConnection.Dispose();

            // The checkbox starts checked, so refused requests are hidden on the first load.
            if (chkNePasAfficherRefuse.Checked)
                lstDemandes.RemoveAll(l => l.StatutDemande == DemandeInstallation.Statut.refuse);

            // In virtual mode this adds empty placeholder rows whose cells are filled on demand;
            // with zero requests the grid stays empty.
            if (lstDemandes.Count > 0)
            {
                dgvDemandes.Rows.Add(lstDemandes.Count);
                dgvDemandes.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Refresh paints the form before the blocking database call so the window does not appear
        /// blank while loading.
        /// </summary>
        private void frmRechercheDemandeService_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl();
        }

        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected; with none selected the form
            // simply stays open.
            if (dgvDemandes.SelectedRows.Count == 1)
            {
                // The selected row index maps directly into lstDemandes because both share the
                // same order.
                NumeroSelectionne = lstDemandes[dgvDemandes.SelectedRows[0].Index].Numero;
                Close();
            }
        }

        /// <summary>
        /// Recherche efficace en utilisant VirtualMode. Permet d'avoir un grand nombre de lignes
        /// </summary>
        private void dgvDemandes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The row index is checked against the list because the grid can request values while
            // it is being cleared or rebuilt.
            if (e.RowIndex > -1 && e.RowIndex < lstDemandes.Count)
            {
                var demande = lstDemandes[e.RowIndex];

                switch (dgvDemandes.Columns[e.ColumnIndex].Name)
                {
                    case "ColNo":
                        e.Value = demande.Numero;
                        break;
                    case "ColFs":
                        e.Value = demande.NomFournisseur;
                        break;
                    case "ColDateDebut":
                        // Dates are shown as short strings here, while sorting on ColDateDebut
                        // uses the DateTime value itself.
                        e.Value = demande.DateDebut.ToShortDateString();
                        break;
                    case "ColDateFin":
                        e.Value = demande.DateFin.ToShortDateString();
                        break;
                    case "ColCommentaire":
                        e.Value = demande.Commentaire;
                        break;
                    case "ColStatut":
                        e.Value = demande.StatutStr;
                        break;
                }
            }
        }

        /// <summary>
        /// Clicking the same header again flips the order: for example, the first click on Numéro
        /// sorts ascending, the second descending and the third ascending again.
        /// </summary>
        private void dgvDemandes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // ColDateFin and ColStatut are marked NotSortable in the designer, so clicks on
                // those headers stop here.
                if (dgvDemandes.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;

                bool asc = false;

                if (dgvDemandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvDemandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvDemandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort glyph, so the glyphs always show the
                // current sort column.
                foreach (DataGridViewColumn col in dgvDemandes.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvDemandes.Columns[e.ColumnIndex].Name)
                {
                    case "ColNo":
                        if (asc)
                            lstDemandes = lstDemandes.OrderBy(r => r.Numero).ToList();
                        else
                            lstDemandes = lstDemandes.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColFs":
                        if (asc)
                            lstDemandes = lstDemandes.OrderBy(r => r.NomFournisseur).ToList();
                        else
                            lstDemandes = lstDemandes.OrderByDescending(r => r.NomFournisseur).ToList();
                        break;
                    case "ColDateDebut":
                        if (asc)
                            lstDemandes = lstDemandes.OrderBy(r => r.DateDebut).ToList();
                        else
                            lstDemandes = lstDemandes.OrderByDescending(r => r.DateDebut).ToList();
                        break;
                    case "ColDateFin":
                        if (asc)
                            lstDemandes = lstDemandes.OrderBy(r => r.DateFin).ToList();
                        else
                            lstDemandes = lstDemandes.OrderByDescending(r => r.DateFin).ToList();
                        break;
                    case "ColCommentaire":
                        if (asc)
                            lstDemandes = lstDemandes.OrderBy(r => r.Commentaire).ToList();
                        else
                            lstDemandes = lstDemandes.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                }

                // Rebuilding the rows makes the grid ask for every cell value again in the new
                // list order.
                dgvDemandes.Rows.Clear();
                if (lstDemandes.Count > 0) dgvDemandes.Rows.Add(lstDemandes.Count);
            }
        }

        private void dgvDemandes_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the toolbar selection logic, which ignores its sender and arguments, so
            // passing null is accepted.
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvDemandes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left && e.Clicks != 2) return;
            // A double click on a cell selects its row first, so the shared handler then finds one
            // selected row.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvDemandes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the status column is coloured, and statuses other than the three below keep the
            // default style.
            if (e.RowIndex > -1 && e.RowIndex < lstDemandes.Count && dgvDemandes.Columns[e.ColumnIndex].Name == ColStatut.Name)
            {
                var demande = lstDemandes[e.RowIndex];

                if (demande.StatutDemande == DemandeInstallation.Statut.accepte)
                {
                    e.CellStyle.BackColor = System.Drawing.Color.LightGreen;
                }
                else if (demande.StatutDemande == DemandeInstallation.Statut.refuse)
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Red;
                }
                else if (demande.StatutDemande == DemandeInstallation.Statut.envoye)
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Yellow;
                }
            }
        }

        private void chkNePasAfficherRefuse_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox reloads from the database instead of filtering the current
            // list, because refused rows removed earlier are no longer in memory.
            RemplirTbl();
        }
    }
}
