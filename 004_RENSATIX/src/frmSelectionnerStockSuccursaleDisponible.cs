/*
 * Shows a modal dialog that lists a product's stock rows and lets the user pick one, ask to order
 * or manufacture it, or cancel. The constructor translates the labels, stores the product, presets
 * Annuler to true and then fills the grid. Rows are grouped under one header row per active branch
 * in multi-point-of-sale or invoice mode, and under a single all-locations header otherwise. After
 * the dialog closes, the caller reads Annuler, StockSelectionner and IdSuccursaleSelectionner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;

namespace RENSATIX
{
    public class frmSelectionnerStockSuccursaleDisponible : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private RENSATIX.Entites.Produit produit;
        private bool typeFacture;
        /// <summary>
        /// Stays true when the dialog closes through Cancel or the window frame; both Select and
        /// Order set it to false.
        /// </summary>
        public bool Annuler;
        /// <summary>
        /// Set only by a successful selection, so it stays null after Order, which is how that
        /// outcome differs from a pick.
        /// </summary>
        public  RENSATIX.Entites.Stock StockSelectionner;
        /// <summary>
        /// Taken from hidden column 1; it stays 0 in all-locations mode because that column is
        /// never filled there.
        /// </summary>
        public  int IdSuccursaleSelectionner;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrRecherche;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private Qios.DevSuite.Components.QToolItem qitmCommander;
        private CustomDataGridView dgvStock;
        private Label lblDescription;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Chargement and the selection handler address cells by position, so the order in the
        /// AddRange call is fixed: 0 is the stock id, 1 the branch number, 2 the location, and so
        /// on up to 8 for available.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLotTeinture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDisponible;

        /// <summary>
        /// ChargerTraduction runs before Chargement, so Chargement's branch-oriented title for
        /// non-reserved products replaces the translated default title rather than being replaced
        /// by it.
        /// </summary>
        public frmSelectionnerStockSuccursaleDisponible(RENSATIX.Entites.Produit produit, bool estUneFacture)
        {
            this.InitializeComponent();
            this.qitmCommander.Visible = !estUneFacture;
            typeFacture = estUneFacture;
            this.ChargerTraduction();
            this.produit = produit;
            this.Annuler = true;
            this.Chargement();
        }

        #region load
        private void Chargement()
        {
            RENSATIX.Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

            // In this mode the dialog picks a branch rather than a stock, because the loops below
            // never add stock rows and overwrite each header row instead.
            if (produit.IgnorerReserve || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                if (Langue.IsAnglais())
                    this.Text = "Select the branch where you plan to take out the stock";
                else
                    this.Text = "Sélectionner la succursale où vous prévoyez sortir le stock";
            }
            
            if (Langue.IsAnglais())
                lblDescription.Text = produit.descriptionAn;
            else
                lblDescription.Text = produit.descriptionFr;

            // The unit code is appended to every quantity; it stays empty when the product has no
            // unit (0) or the id is not in LstMesures, giving for example "12 " instead of "12 m".
            String uniteMesure = String.Empty;
            RENSATIX.Entites.Mesure mesure = null;
            if (produit.uniteMesure > 0)
                mesure = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.uniteMesure);
            if (mesure != null)
                uniteMesure = mesure.Code;

            // Per-branch layout: each branch whose statut is true gets a shaded header row with
            // stock id -1, followed by its stock rows.
            if (Methodes.EstEnMultiPointDeVente() || typeFacture)
            {
                foreach (Succursale succursale in RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                {
                    int Ligne = dgvStock.Rows.Add();
                    dgvStock.Rows[Ligne].Cells[0].Value = -1;
                    dgvStock.Rows[Ligne].Cells[1].Value = succursale.numero;
                    dgvStock.Rows[Ligne].Cells[2].Value = succursale.nom;
                    foreach (DataGridViewCell a in dgvStock.Rows[Ligne].Cells)
                        a.Style.BackColor = Util.GetCouleurTextbox;

                    foreach (RENSATIX.Entites.GetDatabase.StructInventaire stock in Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockDisponibleParSucc(produit.id, succursale.numero, true))
                    {
                        // In normal mode each stock gets a new row. Otherwise Ligne still points
                        // at the branch header, so each stock overwrites it and the row ends up
                        // holding the last stock's id and location.
                        if (!produit.IgnorerReserve && categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                            Ligne = dgvStock.Rows.Add();
                        dgvStock.Rows[Ligne].Cells[0].Value = stock.idstock;
                        dgvStock.Rows[Ligne].Cells[1].Value = succursale.numero;
                        dgvStock.Rows[Ligne].Cells[2].Value = stock.Localisation;
                        // A stock number of 1 or less leaves the cell blank; only 2 and above are
                        // shown.
                        if (stock.numerostock > 1)
                            dgvStock.Rows[Ligne].Cells[3].Value = stock.numerostock;

                        dgvStock.Rows[Ligne].Cells[4].Value = stock.lotteinture;
                        dgvStock.Rows[Ligne].Cells[5].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.enmain), uniteMesure);
                        dgvStock.Rows[Ligne].Cells[6].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.reserve), uniteMesure);
                        dgvStock.Rows[Ligne].Cells[7].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.encommande), uniteMesure);
                        dgvStock.Rows[Ligne].Cells[8].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.disponible), uniteMesure);
                    }
                }
            }
            else
            {
                // All-locations layout: one shaded header with id -1, and column 1 is left null in
                // every row.
                int Ligne = dgvStock.Rows.Add();
                dgvStock.Rows[Ligne].Cells[0].Value = -1;
                dgvStock.Rows[Ligne].Cells[2].Value = Langue.IsAnglais() ? "Every locations" : "Tous les emplacements";
                foreach (DataGridViewCell a in dgvStock.Rows[Ligne].Cells)
                    a.Style.BackColor = Util.GetCouleurTextbox;

                foreach (RENSATIX.Entites.GetDatabase.StructInventaire stock in Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockDisponible(produit.id, true))
                {
                    if (!produit.IgnorerReserve && categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        Ligne = dgvStock.Rows.Add();
                    dgvStock.Rows[Ligne].Cells[0].Value = stock.idstock;
                    dgvStock.Rows[Ligne].Cells[2].Value = stock.Localisation;
                    if (stock.numerostock > 1)
                        dgvStock.Rows[Ligne].Cells[3].Value = stock.numerostock;
                    dgvStock.Rows[Ligne].Cells[4].Value = stock.lotteinture;
                    dgvStock.Rows[Ligne].Cells[5].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.enmain), uniteMesure);
                    dgvStock.Rows[Ligne].Cells[6].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.reserve), uniteMesure);
                    dgvStock.Rows[Ligne].Cells[7].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.encommande), uniteMesure);
                    dgvStock.Rows[Ligne].Cells[8].Value = string.Format("{0} {1}", Methodes.DecimalToString(stock.disponible), uniteMesure);
                }
            }
        }
        
        /// <summary>
        /// The designer already holds the French texts, so only English overrides them here. The
        /// manufacturing module then retitles Order in either language and swaps its icon.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Select an available stock or order the product";
                qitmAnnuler.Title = "Cancel";
                qitmSelectionner.Title = "Select";
                qitmCommander.Title = "Order";

                dgvStock.Columns["ColSuccursale"].HeaderText = "Branch";
                dgvStock.Columns["ColLotTeinture"].HeaderText = "Dye lot";
                dgvStock.Columns["ColEnMain"].HeaderText = "On hand";
                dgvStock.Columns["ColReserve"].HeaderText = "Reserved";
                dgvStock.Columns["ColEnComm"].HeaderText = "On order";
                dgvStock.Columns["ColDisponible"].HeaderText = "Available";
            }
            if (RENSATIX.Entites.Singleton.GetInstance.GetModuleFabricationActif)
            {
                qitmCommander.Title = "Fabriquer";
                if (Langue.IsAnglais())
                    qitmCommander.Title = "Manufacture";
                qitmCommander.Icon = Resources.cog_add;
            }
        }
        #endregion

        /// <summary>
        /// Clearing the selection on Shown leaves no row chosen, so Select or Enter does nothing
        /// until the user clicks a row.
        /// </summary>
        private void frmSelectionnerStockSuccursaleDisponible_Shown(object sender, EventArgs e)
        {
            this.dgvStock.ClearSelection();
        }

        #region DataGridView
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes as a non-cancel without setting StockSelectionner, so the caller can tell this
        /// outcome from a pick.
        /// </summary>
        private void qitmCommander_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Annuler = false;
            this.Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Exits when nothing is selected, or when a shaded header (id -1) is selected for a
            // product that does not ignore reserves. For products that ignore reserves a header is
            // accepted, since it then stands for its branch.
            if (dgvStock.SelectedRows.Count <= 0 || (!produit.IgnorerReserve && (int)dgvStock.SelectedRows[0].Cells[0].Value == -1))
                return;

            RENSATIX.Entites.Categories categorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            // In branch-picking mode the stock is fetched by product id and the row's stock id is
            // not used; the row only supplies the branch number. Otherwise the hidden id of the
            // chosen row is loaded.
            if (produit.IgnorerReserve || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                StockSelectionner = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produit.id, null, null, true);
            else
                StockSelectionner = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)dgvStock.SelectedRows[0].Cells[0].Value, null, null, true);

            // Column 1 is null in all-locations mode, so the branch id keeps its previous value, 0
            // by default.
            if (dgvStock.SelectedRows[0].Cells[1].Value!= null)
                IdSuccursaleSelectionner = (int)dgvStock.SelectedRows[0].Cells[1].Value;
            this.Annuler = false;
            this.Close();
        }

        private void dgvStock_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 when the column header is double-clicked, which must not count as a
            // selection.
            if (e.RowIndex > -1)
                this.qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter goes through the same checks as the Select button, with null arguments that
            // the handler does not read.
            if (e.KeyCode == Keys.Enter)
                this.qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionnerStockSuccursaleDisponible));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qrRecherche = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmCommander = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvStock = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ColIdStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLotTeinture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDisponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrRecherche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRecherche
            // 
            this.qrRecherche.Location = new System.Drawing.Point(0, 0);
            this.qrRecherche.Name = "qrRecherche";
            this.qrRecherche.Size = new System.Drawing.Size(1027, 28);
            this.qrRecherche.TabIndex = 17;
            this.qrRecherche.Text = "Sélectionner un stock disponible ou commander le produit";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("e3cf05e8-0589-4a94-96d2-d1a1f962f53b");
            this.qToolBar1.Size = new System.Drawing.Size(272, 30);
            this.qToolBar1.TabIndex = 18;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmSelectionner,
            this.qitmCommander});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // qitmCommander
            // 
            this.qitmCommander.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCommander.Icon")));
            this.qitmCommander.Title = "Commander";
            this.qitmCommander.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCommander_MenuItemActivated);
            // 
            // dgvStock
            // 
            this.dgvStock.AllowUserToAddRows = false;
            this.dgvStock.AllowUserToDeleteRows = false;
            this.dgvStock.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvStock.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvStock.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvStock.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvStock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvStock.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStock.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdStock,
            this.ColIdSuccursale,
            this.ColSuccursale,
            this.ColStock,
            this.ColLotTeinture,
            this.ColEnMain,
            this.ColReserve,
            this.ColEnComm,
            this.ColDisponible});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStock.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvStock.EnableHeadersVisualStyles = false;
            this.dgvStock.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvStock.Location = new System.Drawing.Point(12, 64);
            this.dgvStock.MultiSelect = false;
            this.dgvStock.Name = "dgvStock";
            this.dgvStock.ReadOnly = true;
            this.dgvStock.RowHeadersVisible = false;
            this.dgvStock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStock.Size = new System.Drawing.Size(1003, 582);
            this.dgvStock.TabIndex = 19;
            this.dgvStock.TabStop = false;
            this.dgvStock.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvStock_CellMouseDoubleClick);
            this.dgvStock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStock_KeyDown);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(285, 36);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 20);
            this.lblDescription.TabIndex = 20;
            // 
            // ColIdStock
            // 
            this.ColIdStock.HeaderText = "IdStock";
            this.ColIdStock.Name = "ColIdStock";
            this.ColIdStock.ReadOnly = true;
            this.ColIdStock.Visible = false;
            // 
            // ColIdSuccursale
            // 
            this.ColIdSuccursale.HeaderText = "IdSuccursale";
            this.ColIdSuccursale.Name = "ColIdSuccursale";
            this.ColIdSuccursale.ReadOnly = true;
            this.ColIdSuccursale.Visible = false;
            // 
            // ColSuccursale
            // 
            this.ColSuccursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursale.FillWeight = 75F;
            this.ColSuccursale.HeaderText = "Emplacement";
            this.ColSuccursale.Name = "ColSuccursale";
            this.ColSuccursale.ReadOnly = true;
            this.ColSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColStock
            // 
            this.ColStock.FillWeight = 0.3F;
            this.ColStock.HeaderText = "Stock";
            this.ColStock.Name = "ColStock";
            this.ColStock.ReadOnly = true;
            this.ColStock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColStock.Width = 120;
            // 
            // ColLotTeinture
            // 
            this.ColLotTeinture.FillWeight = 25F;
            this.ColLotTeinture.HeaderText = "Lot de teinture";
            this.ColLotTeinture.Name = "ColLotTeinture";
            this.ColLotTeinture.ReadOnly = true;
            this.ColLotTeinture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLotTeinture.Width = 140;
            // 
            // ColEnMain
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnMain.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColEnMain.HeaderText = "En main";
            this.ColEnMain.Name = "ColEnMain";
            this.ColEnMain.ReadOnly = true;
            this.ColEnMain.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColReserve
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReserve.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColReserve.HeaderText = "Réservé";
            this.ColReserve.Name = "ColReserve";
            this.ColReserve.ReadOnly = true;
            this.ColReserve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColEnComm
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnComm.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColEnComm.HeaderText = "EnCommande";
            this.ColEnComm.Name = "ColEnComm";
            this.ColEnComm.ReadOnly = true;
            this.ColEnComm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDisponible
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDisponible.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColDisponible.HeaderText = "Disponible";
            this.ColDisponible.Name = "ColDisponible";
            this.ColDisponible.ReadOnly = true;
            this.ColDisponible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmSelectionnerStockSuccursaleDisponible
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1027, 658);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.dgvStock);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qrRecherche);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSelectionnerStockSuccursaleDisponible";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner un stock disponible ou commander le produit";
            this.Shown += new System.EventHandler(this.frmSelectionnerStockSuccursaleDisponible_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrRecherche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
