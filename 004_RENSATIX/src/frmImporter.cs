/*
 * Loads the lines of one transaction into a grid, lets the user tick the lines to import, and
 * closes when a choice is made. Each constructor records the caller kind and its source data,
 * applies translated titles, and then builds LstVmImporter with the loader for that kind. The grid
 * runs in virtual mode: it holds no values, so it reads every cell from LstVmImporter and writes
 * checkbox edits back to it. When the form closes, the code that opened it is left two public
 * fields: LstVmImporter, which is set to null on cancel, and ImporterQtes, which records which
 * import button was used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.VirtualMode;
using RENSATIX.Strings.en_CA;

namespace RENSATIX
{
    public partial class frmImporter : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region -- Enumeration --

        /// <summary>
        /// Picks which VmImporter loader Chargement calls. The commandePoseur value also switches
        /// the form to its two-button layout.
        /// </summary>
        public enum AppelePar
        {
            commande = 0,
            livraison = 1,
            mesure = 2,
            commandePoseur = 3,
            bonretourClient = 4
        }

        /// <summary>
        /// Set by the import buttons before closing. Because the field defaults to sans, a form
        /// closed without importing also reports sans.
        /// </summary>
        public enum ImporterQte
        {
            sans = 0,
            avec = 1
        }

        #endregion

        #region -- Attributs --
        AppelePar appelePar;
        int idTransaction;
        /// <summary>
        /// Only the three-argument constructor sets this. Every other path leaves it at 0.
        /// </summary>
        int idCommandePoseur;

        /// <summary>
        /// Each of these lists is set only by the constructor for its caller kind. For any other
        /// kind, the list stays null when Chargement passes it on.
        /// </summary>
        List<VmLivraison> lstVmLivraison;
        List<RENSATIX.Entites.CommandePoseur.Detail> lstDtlIns;
        List<RENSATIX.Entites.RequisitionFournisseur.Detail> lstDetailRequisitionFournisseur;

        /// <summary>
        /// The grid's only data source, indexed by row. Row i of the grid is item i of this list.
        /// </summary>
        public List<VmImporter> LstVmImporter;

        public ImporterQte ImporterQtes;

        #endregion

        #region -- Constructeur --
        public frmImporter(AppelePar appelePar, int idTransac, int id)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            this.idTransaction = idTransac;
            this.idCommandePoseur = id;
            // Traduction must run before Chargement, so that the commandePoseur layout in
            // Chargement can overwrite the translated import-button title.
            Traduction();
            Chargement();
        }

        public frmImporter(AppelePar appelePar, int idTransac)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            this.idTransaction = idTransac;
            Traduction();
            Chargement();
        }

        public frmImporter(int idTransac, List<VmLivraison> lst)
        {
            InitializeComponent();
            this.appelePar = AppelePar.livraison;
            this.idTransaction = idTransac;
            this.lstVmLivraison = lst;
            Traduction();
            Chargement();
        }

        public frmImporter(int idTransac, List<RENSATIX.Entites.RequisitionFournisseur.Detail> lst)
        {
            InitializeComponent();
            this.appelePar = AppelePar.bonretourClient;
            this.idTransaction = idTransac;
            this.lstDetailRequisitionFournisseur = lst;
            Traduction();
            Chargement();
        }

        #endregion

        #region -- Methodes --
        void Chargement()
        {
            if (this.appelePar == AppelePar.commandePoseur)
                LstVmImporter = VmImporter.GetLstPourCommandePoseur(this.idTransaction, this.idCommandePoseur, this.lstDtlIns);
            else if (this.appelePar == AppelePar.mesure)
                LstVmImporter = VmImporter.GetLstPourMesure(this.idTransaction);
            else if (this.appelePar == AppelePar.commande)
                LstVmImporter = VmImporter.GetLstPourCommande(this.idTransaction);
            else if (this.appelePar == AppelePar.livraison)
                LstVmImporter = VmImporter.GetLstPourLivraison(this.idTransaction, this.lstVmLivraison);
            else if (this.appelePar == AppelePar.bonretourClient)
                LstVmImporter = VmImporter.GetLstPourBonRetourClient(this.idTransaction, this.lstDetailRequisitionFournisseur);

            // In virtual mode, this call creates empty row slots only. Their values come from
            // CellValueNeeded. An empty list adds no rows.
            if (this.LstVmImporter.Count > 0)
                dgvLigneTransaction.Rows.Add(LstVmImporter.Count);

            //Change l'affichage lorsque l'appel vient de commandePoseur;
            if (appelePar == AppelePar.commandePoseur)
            {
                // In French, only the first title is changed. The second button keeps its designer
                // title.
                if (Langue.IsAnglais())
                {
                    qitmImporter.Title = "Import without qty";
                    qitmImporterAvecQte.Title = "Import with qty";
                }
                else
                    qitmImporter.Title = "Importer sans qté";
                
                // Hides the shipped, reserved and status columns for this caller kind and shows
                // the second import button.
                qitmImporterAvecQte.Visible = true;
                ColQteExp.Visible = false;
                ColQteReserve.Visible = false;
                ColStatut.Visible = false;
            }
        }

        void Traduction()
        {
            this.Text = Importer.NomImporter;
            qitmAnnuler.Title = Importer.Annuler;
            qitmImporter.Title = Importer.NomImporter;
            // Columns 0 and 9 are skipped. Column 0 is the hidden id and column 9 has a drawn
            // image instead of text. The indices follow the designer's column order.
            dgvLigneTransaction.Columns[1].HeaderText = Importer.Ligne;
            dgvLigneTransaction.Columns[2].HeaderText = Importer.Produit;
            dgvLigneTransaction.Columns[3].HeaderText = Importer.Description;
            dgvLigneTransaction.Columns[4].HeaderText = Importer.QteComm;
            dgvLigneTransaction.Columns[5].HeaderText = Importer.QteExp;
            dgvLigneTransaction.Columns[6].HeaderText = Importer.QteRes;
            dgvLigneTransaction.Columns[7].HeaderText = Importer.UM;
            dgvLigneTransaction.Columns[8].HeaderText = Importer.Statut;
        }
        #endregion

        #region -- Evenements --

        private void frmImporter_Shown(object sender, EventArgs e)
        {
            // Clears the selection so that no cell is shown selected when the form opens.
            dgvLigneTransaction.ClearSelection();
        }

        private void dgvLigneTransaction_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores requests for rows outside the list, such as the header row (-1).
            if (e.RowIndex > -1 && e.RowIndex < LstVmImporter.Count)
            {
                // Each case index matches a column position set by the designer. Reordering the
                // columns there requires changing both this switch and Traduction.
                switch (e.ColumnIndex)
                {
                    case 0 :
                        e.Value = LstVmImporter[e.RowIndex].IdLigneTransaction;
                        break;
                    case 1 :
                        e.Value = LstVmImporter[e.RowIndex].Ligne;
                        break;
                    case 2 :
                        e.Value = LstVmImporter[e.RowIndex].Produit;
                        break;
                    case 3 :
                        e.Value = LstVmImporter[e.RowIndex].Description;
                        break;
                    case 4 :
                        e.Value = Methodes.DecimalToString(LstVmImporter[e.RowIndex].QteComm);
                        break;
                    case 5 :
                        e.Value = Methodes.DecimalToString(LstVmImporter[e.RowIndex].QteExp);
                        break;
                    case 6 :
                        e.Value = Methodes.DecimalToString(LstVmImporter[e.RowIndex].QteRes);
                        break;
                    case 7 :
                        e.Value = LstVmImporter[e.RowIndex].UM;
                        break;
                    case 8 :
                        if (Langue.IsAnglais())
                            e.Value = LstVmImporter[e.RowIndex].StatutAn;
                        else
                            e.Value = LstVmImporter[e.RowIndex].StatutFr;
                        break;
                    case 9 :
                        // Returns the stored checkbox state. CellValuePushed writes it back.
                        e.Value = LstVmImporter[e.RowIndex].Selectionner;
                        break;
                }
            }
        }

        private void dgvLigneTransaction_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // ColSelectionner is the only column not marked ReadOnly, so every pushed value here
            // is the checkbox's bool.
            if (e.RowIndex > -1 && e.RowIndex < LstVmImporter.Count)
                LstVmImporter[e.RowIndex].Selectionner = (bool)e.Value;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A null list tells the opener that nothing is to be imported.
            LstVmImporter = null;
            this.Close();
        }

        private void qitmImporterAvecQte_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Commits a checkbox edit still in progress, so that CellValuePushed updates the list
            // before it is scanned.
            if (dgvLigneTransaction.IsCurrentCellDirty)
                dgvLigneTransaction.EndEdit();

            bool vAuMoinsUnArticle = false;
            foreach (VmImporter vmi in LstVmImporter)
            {
                if (vmi.Selectionner)
                {
                    vAuMoinsUnArticle = true;
                    break;
                }
            }

            // With nothing ticked, the form stays open.
            if (!vAuMoinsUnArticle)
                return;

            ImporterQtes = ImporterQte.avec;
            this.Close();
        }

        private void dgvLigneTransaction_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom painting applies only to the header cell of the checkbox column. All other
            // cells paint normally.
            if (e.RowIndex == -1 && dgvLigneTransaction.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point point = e.CellBounds.Location;
                // Centres the image horizontally. For example, a 30-pixel column with a 16-pixel
                // image gives (30 - 16) / 2 = 7.
                int offset = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                point.X = point.X + offset;
                // Places the image top 8 pixels above the header's mid-height. For example, a
                // 24-pixel header gives 24 / 2 - 8 = 4 pixels below the cell top.
                point.Y = point.Y + ((dgvLigneTransaction.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 8);
                imgColumnHeader.Draw(e.Graphics, point, 0);
                // Setting Handled stops the grid from painting the header again over the image.
                e.Handled = true;
            }
        }

        private void dgvLigneTransaction_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking any column header toggles every line at once.
            if (e.Button == MouseButtons.Left && e.Clicks == 2 &&
                LstVmImporter != null &&
                LstVmImporter.Count > 0)
            {
                if (LstVmImporter.Count > 0)
                {
                    // The first line's state decides the toggle. If it is ticked, all lines are
                    // cleared; otherwise all are ticked, even when the selection was mixed.
                    if (LstVmImporter[0].Selectionner)
                        LstVmImporter.ForEach(vm => vm.Selectionner = false);
                    else
                        LstVmImporter.ForEach(vm => vm.Selectionner = true);

                    // Repaints the form so that the virtual cells ask again for their new values.
                    this.Refresh();
                }
            }
        }

        private void qitmImporter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Commits a pending checkbox edit before the scan below. It follows the same steps as
            // the with-quantity button, but records sans.
            if (dgvLigneTransaction.IsCurrentCellDirty)
                dgvLigneTransaction.EndEdit();

            bool vAuMoinsUnArticle = false;
            foreach (VmImporter vmi in LstVmImporter)
            {
                if (vmi.Selectionner)
                {
                    vAuMoinsUnArticle = true;
                    break;
                }
            }

            if (!vAuMoinsUnArticle)
                return;

            ImporterQtes = ImporterQte.sans;
            this.Close();
        }

        #endregion
    }
}
