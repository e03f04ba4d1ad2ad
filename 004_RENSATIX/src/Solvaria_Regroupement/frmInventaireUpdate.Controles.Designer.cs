using RENSATIX.Strings.en_CA;

namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmInventaireUpdate
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInventaireUpdate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkActif = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmGenererDetaillant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmExporter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmMAJCatalogueFournisseur = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblNumero = new System.Windows.Forms.Label();
            this.pnlFerme = new RENSATIX.Flickering.CustomPanel();
            this.btnExpandPanel = new System.Windows.Forms.Button();
            this.pnlDonnees = new RENSATIX.Flickering.CustomPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlDescriptionFiltres = new RENSATIX.Flickering.CustomPanel();
            this.lblQuantite = new System.Windows.Forms.Label();
            this.chkAfficherProduitEnLigne = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblProduitsSelectionnes = new System.Windows.Forms.Label();
            this.btnMarchandSelectionnes = new DevExpress.XtraEditors.SimpleButton();
            this.chkAfficherPromotion = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtMotsCles = new System.Windows.Forms.TextBox();
            this.lblMotsCles = new System.Windows.Forms.Label();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCategorie = new System.Windows.Forms.Label();
            this.Filtres = new System.Windows.Forms.Label();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.txtCUP = new System.Windows.Forms.TextBox();
            this.lblCUP = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.chkAfficherModifierInv = new System.Windows.Forms.CheckBox();
            this.chkAfficherModifier = new System.Windows.Forms.CheckBox();
            this.pnlTecsar = new RENSATIX.Flickering.CustomPanel();
            this.btnTestTecsar = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatutTecsar = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.cmbTypeUpdate = new System.Windows.Forms.ComboBox();
            this.chxDateDebut = new ControlesRensatix.ChoixDate();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblDateDebut = new System.Windows.Forms.Label();
            this.pnlPromotion = new RENSATIX.Flickering.CustomPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chxDateFinCoutantPromotion = new ControlesRensatix.ChoixDate();
            this.chxDateFinPromotion = new ControlesRensatix.ChoixDate();
            this.label6 = new System.Windows.Forms.Label();
            this.btnRechercherUpdateInventaire = new System.Windows.Forms.PictureBox();
            this.customPanel3 = new RENSATIX.Flickering.CustomPanel();
            this.btnAfficherParametres = new System.Windows.Forms.Button();
            this.btnGridState = new System.Windows.Forms.Button();
            this.btnCollapsePanel = new System.Windows.Forms.Button();
            this.lblNomDuPanneau = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.produitBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvProduits = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnChangements = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ColCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColNouveauCodeProduit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCodeSolvaria = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColDescriptionFr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColDescriptionAn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColMarquePriveeFr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColMarquePriveeAn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColDescriptionAcombaFr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColDescriptionAcombaAn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCategorie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColFournisseur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPrixVente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPrixPromo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCoutOriginal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCout = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColActif = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColRetire = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkRetire = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColDiscontinue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkDiscontinue = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColNouveau = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkNouveau = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColSelectionPartiel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelectionPartiel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColModifieFiche = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkModifieFiche = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColLongueur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColLargeur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColEpaisseur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCouleur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColStyle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCollection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColNbrUnite = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUniteAchat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColControleQteVendue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColPcTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColMultipleDe = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColCUP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColBoiteParPalette = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColVenduEnLigne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkVenduEnLigne = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRetarderSynchro = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkRetarderSynchroEnLigne = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDateEnVigueurEnLigne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dtpDateEntreeEnVigueur = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ColHorsProgramme = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkHorsProgramme = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColConceptF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkConceptF = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColPoids = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUmPoids = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbUmPoids = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ColNonTaxable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkNonTaxable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColPDSF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnChangementsDisable = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.btnSelectionneTous = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnlDashboardsEnregistres = new RENSATIX.Flickering.CustomPanel();
            this.dgvConfiguration = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.label13 = new System.Windows.Forms.Label();
            this.btnEnregistrerConfiguration = new Qios.DevSuite.Components.QButton();
            this.txtNomConfiguration = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRetireTout = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkActif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            this.pnlFerme.SuspendLayout();
            this.pnlDonnees.SuspendLayout();
            this.pnlDescriptionFiltres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlTecsar.SuspendLayout();
            this.pnlPromotion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherUpdateInventaire)).BeginInit();
            this.customPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.produitBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscontinue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNouveau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectionPartiel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkModifieFiche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVenduEnLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetarderSynchroEnLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateEntreeEnVigueur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateEntreeEnVigueur.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHorsProgramme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConceptF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUmPoids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNonTaxable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangementsDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.pnlDashboardsEnregistres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).BeginInit();
            this.SuspendLayout();
            // 
            // chkActif
            // 
            this.chkActif.AutoHeight = false;
            this.chkActif.Name = "chkActif";
            this.chkActif.ValueGrayed = false;
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(1238, 28);
            this.qrAppelService.TabIndex = 14;
            this.qrAppelService.Text = "Synchronisation des produits marchands";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Configuration.ExpandOnItemClick = true;
            this.qtbASQuitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 28);
            this.qtbASQuitter.MaximumSize = new System.Drawing.Size(850, 0);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(850, 30);
            this.qtbASQuitter.TabIndex = 8;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmEnregistrer,
            this.qitmAnnuler,
            this.qitmGenererDetaillant,
            this.qitmExporter,
            this.qitmMAJCatalogueFournisseur});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.AppelDeService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = RENSATIX.Strings.en_CA.AppelDeService.ViderEcran;
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.AppelDeService.Enregistrer;
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Enabled = false;
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmGenererDetaillant
            // 
            this.qitmGenererDetaillant.Enabled = false;
            this.qitmGenererDetaillant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenererDetaillant.Icon")));
            this.qitmGenererDetaillant.Title = "Générer aux marchands";
            this.qitmGenererDetaillant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenererDetaillant_MenuItemActivated);
            // 
            // qitmExporter
            // 
            this.qitmExporter.Enabled = false;
            this.qitmExporter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporter.Icon")));
            this.qitmExporter.Title = "Exporter";
            this.qitmExporter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmExporter_MenuItemActivated);
            // 
            // qitmMAJCatalogueFournisseur
            // 
            this.qitmMAJCatalogueFournisseur.Enabled = false;
            this.qitmMAJCatalogueFournisseur.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmMAJCatalogueFournisseur.Icon")));
            this.qitmMAJCatalogueFournisseur.Title = "Mettre à jour à partir du catalogue fournisseur";
            // 
            // lblNumero
            // 
            this.lblNumero.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumero.Location = new System.Drawing.Point(854, 33);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(162, 21);
            this.lblNumero.TabIndex = 278;
            this.lblNumero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlFerme
            // 
            this.pnlFerme.Controls.Add(this.btnExpandPanel);
            this.pnlFerme.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFerme.Location = new System.Drawing.Point(0, 58);
            this.pnlFerme.Name = "pnlFerme";
            this.pnlFerme.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlFerme.Size = new System.Drawing.Size(25, 749);
            this.pnlFerme.TabIndex = 276;
            // 
            // btnExpandPanel
            // 
            this.btnExpandPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExpandPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnExpandPanel.FlatAppearance.BorderSize = 0;
            this.btnExpandPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpandPanel.Image = ((System.Drawing.Image)(resources.GetObject("btnExpandPanel.Image")));
            this.btnExpandPanel.Location = new System.Drawing.Point(0, 3);
            this.btnExpandPanel.Name = "btnExpandPanel";
            this.btnExpandPanel.Size = new System.Drawing.Size(25, 25);
            this.btnExpandPanel.TabIndex = 116;
            this.btnExpandPanel.TabStop = false;
            this.btnExpandPanel.UseVisualStyleBackColor = true;
            this.btnExpandPanel.Visible = false;
            this.btnExpandPanel.Click += new System.EventHandler(this.btnExpandPanel_Click);
            // 
            // pnlDonnees
            // 
            this.pnlDonnees.BackColor = System.Drawing.Color.Transparent;
            this.pnlDonnees.Controls.Add(this.label4);
            this.pnlDonnees.Controls.Add(this.pnlDescriptionFiltres);
            this.pnlDonnees.Controls.Add(this.txtNumero);
            this.pnlDonnees.Controls.Add(this.cmbTypeUpdate);
            this.pnlDonnees.Controls.Add(this.chxDateDebut);
            this.pnlDonnees.Controls.Add(this.label2);
            this.pnlDonnees.Controls.Add(this.label8);
            this.pnlDonnees.Controls.Add(this.label1);
            this.pnlDonnees.Controls.Add(this.label17);
            this.pnlDonnees.Controls.Add(this.lblDateDebut);
            this.pnlDonnees.Controls.Add(this.pnlPromotion);
            this.pnlDonnees.Controls.Add(this.btnRechercherUpdateInventaire);
            this.pnlDonnees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDonnees.Location = new System.Drawing.Point(3, 3);
            this.pnlDonnees.Name = "pnlDonnees";
            this.pnlDonnees.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.pnlDonnees.Size = new System.Drawing.Size(348, 743);
            this.pnlDonnees.TabIndex = 277;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(1, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(198, 15);
            this.label4.TabIndex = 281;
            this.label4.Text = "Paramètres des mises à jours\r\n";
            // 
            // pnlDescriptionFiltres
            // 
            this.pnlDescriptionFiltres.Controls.Add(this.lblQuantite);
            this.pnlDescriptionFiltres.Controls.Add(this.chkAfficherProduitEnLigne);
            this.pnlDescriptionFiltres.Controls.Add(this.label15);
            this.pnlDescriptionFiltres.Controls.Add(this.lblProduitsSelectionnes);
            this.pnlDescriptionFiltres.Controls.Add(this.btnMarchandSelectionnes);
            this.pnlDescriptionFiltres.Controls.Add(this.chkAfficherPromotion);
            this.pnlDescriptionFiltres.Controls.Add(this.pictureBox3);
            this.pnlDescriptionFiltres.Controls.Add(this.pictureBox1);
            this.pnlDescriptionFiltres.Controls.Add(this.txtMotsCles);
            this.pnlDescriptionFiltres.Controls.Add(this.lblMotsCles);
            this.pnlDescriptionFiltres.Controls.Add(this.cmbCategorie);
            this.pnlDescriptionFiltres.Controls.Add(this.pbQuantite);
            this.pnlDescriptionFiltres.Controls.Add(this.txtDescription);
            this.pnlDescriptionFiltres.Controls.Add(this.lblFournisseur);
            this.pnlDescriptionFiltres.Controls.Add(this.label3);
            this.pnlDescriptionFiltres.Controls.Add(this.label7);
            this.pnlDescriptionFiltres.Controls.Add(this.lblCategorie);
            this.pnlDescriptionFiltres.Controls.Add(this.Filtres);
            this.pnlDescriptionFiltres.Controls.Add(this.txtFournisseur);
            this.pnlDescriptionFiltres.Controls.Add(this.txtCUP);
            this.pnlDescriptionFiltres.Controls.Add(this.lblCUP);
            this.pnlDescriptionFiltres.Controls.Add(this.pictureBox2);
            this.pnlDescriptionFiltres.Controls.Add(this.chkAfficherModifierInv);
            this.pnlDescriptionFiltres.Controls.Add(this.chkAfficherModifier);
            this.pnlDescriptionFiltres.Controls.Add(this.pnlTecsar);
            this.pnlDescriptionFiltres.Location = new System.Drawing.Point(1, 203);
            this.pnlDescriptionFiltres.Name = "pnlDescriptionFiltres";
            this.pnlDescriptionFiltres.Size = new System.Drawing.Size(345, 546);
            this.pnlDescriptionFiltres.TabIndex = 6;
            // 
            // lblQuantite
            // 
            this.lblQuantite.AutoSize = true;
            this.lblQuantite.Location = new System.Drawing.Point(323, 74);
            this.lblQuantite.Name = "lblQuantite";
            this.lblQuantite.Size = new System.Drawing.Size(0, 13);
            this.lblQuantite.TabIndex = 282;
            // 
            // chkAfficherProduitEnLigne
            // 
            this.chkAfficherProduitEnLigne.Location = new System.Drawing.Point(93, 397);
            this.chkAfficherProduitEnLigne.Name = "chkAfficherProduitEnLigne";
            this.chkAfficherProduitEnLigne.Size = new System.Drawing.Size(226, 42);
            this.chkAfficherProduitEnLigne.TabIndex = 317;
            this.chkAfficherProduitEnLigne.Text = "Afficher uniquement les produits vendus en ligne";
            this.chkAfficherProduitEnLigne.UseVisualStyleBackColor = true;
            this.chkAfficherProduitEnLigne.CheckedChanged += new System.EventHandler(this.chkAfficherProduitEnLigne_CheckedChanged);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(20, 266);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(170, 30);
            this.label15.TabIndex = 316;
            this.label15.Text = "Nombre de produits sélectionnés";
            // 
            // lblProduitsSelectionnes
            // 
            this.lblProduitsSelectionnes.AutoEllipsis = true;
            this.lblProduitsSelectionnes.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblProduitsSelectionnes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProduitsSelectionnes.Location = new System.Drawing.Point(196, 272);
            this.lblProduitsSelectionnes.Name = "lblProduitsSelectionnes";
            this.lblProduitsSelectionnes.Size = new System.Drawing.Size(125, 20);
            this.lblProduitsSelectionnes.TabIndex = 315;
            this.lblProduitsSelectionnes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMarchandSelectionnes
            // 
            this.btnMarchandSelectionnes.Location = new System.Drawing.Point(95, 488);
            this.btnMarchandSelectionnes.Name = "btnMarchandSelectionnes";
            this.btnMarchandSelectionnes.Size = new System.Drawing.Size(226, 23);
            this.btnMarchandSelectionnes.TabIndex = 313;
            this.btnMarchandSelectionnes.Text = "Marchands sélectionnés";
            this.btnMarchandSelectionnes.Click += new System.EventHandler(this.btnMarchandSelectionnes_Click);
            // 
            // chkAfficherPromotion
            // 
            this.chkAfficherPromotion.Location = new System.Drawing.Point(95, 440);
            this.chkAfficherPromotion.Name = "chkAfficherPromotion";
            this.chkAfficherPromotion.Size = new System.Drawing.Size(226, 42);
            this.chkAfficherPromotion.TabIndex = 295;
            this.chkAfficherPromotion.Text = "Afficher uniquement les produits en promotion";
            this.chkAfficherPromotion.UseVisualStyleBackColor = true;
            this.chkAfficherPromotion.Visible = false;
            this.chkAfficherPromotion.CheckedChanged += new System.EventHandler(this.chkAfficherPromotion_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Green;
            this.pictureBox3.Location = new System.Drawing.Point(322, 365);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(21, 22);
            this.pictureBox3.TabIndex = 294;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Location = new System.Drawing.Point(322, 307);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 22);
            this.pictureBox1.TabIndex = 293;
            this.pictureBox1.TabStop = false;
            // 
            // txtMotsCles
            // 
            this.txtMotsCles.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMotsCles.Location = new System.Drawing.Point(95, 141);
            this.txtMotsCles.Name = "txtMotsCles";
            this.txtMotsCles.Size = new System.Drawing.Size(226, 20);
            this.txtMotsCles.TabIndex = 8;
            // 
            // lblMotsCles
            // 
            this.lblMotsCles.AutoSize = true;
            this.lblMotsCles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMotsCles.Location = new System.Drawing.Point(20, 144);
            this.lblMotsCles.Name = "lblMotsCles";
            this.lblMotsCles.Size = new System.Drawing.Size(59, 15);
            this.lblMotsCles.TabIndex = 290;
            this.lblMotsCles.Text = "Mots clés";
            this.lblMotsCles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.DropDownWidth = 250;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(95, 204);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(226, 21);
            this.cmbCategorie.TabIndex = 10;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(23, 93);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(298, 23);
            this.pbQuantite.TabIndex = 281;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(23, 22);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(298, 65);
            this.txtDescription.TabIndex = 7;
            this.txtDescription.Text = "";
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            this.lblFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFournisseur.Location = new System.Drawing.Point(20, 173);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(72, 15);
            this.lblFournisseur.TabIndex = 287;
            this.lblFournisseur.Text = "Fournisseur";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 250;
            this.label3.Text = "Description";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label7.Location = new System.Drawing.Point(0, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 17);
            this.label7.TabIndex = 273;
            this.label7.Text = "*";
            // 
            // lblCategorie
            // 
            this.lblCategorie.AutoSize = true;
            this.lblCategorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategorie.Location = new System.Drawing.Point(20, 204);
            this.lblCategorie.Name = "lblCategorie";
            this.lblCategorie.Size = new System.Drawing.Size(60, 15);
            this.lblCategorie.TabIndex = 286;
            this.lblCategorie.Text = "Catégorie";
            // 
            // Filtres
            // 
            this.Filtres.AutoSize = true;
            this.Filtres.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Filtres.Location = new System.Drawing.Point(2, 120);
            this.Filtres.Name = "Filtres";
            this.Filtres.Size = new System.Drawing.Size(228, 15);
            this.Filtres.TabIndex = 279;
            this.Filtres.Text = "Filtres et information additionnelle";
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(95, 172);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(226, 20);
            this.txtFournisseur.TabIndex = 9;
            this.txtFournisseur.TextChanged += new System.EventHandler(this.txtFournisseur_TextChanged);
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // txtCUP
            // 
            this.txtCUP.Location = new System.Drawing.Point(95, 238);
            this.txtCUP.Name = "txtCUP";
            this.txtCUP.Size = new System.Drawing.Size(226, 20);
            this.txtCUP.TabIndex = 11;
            this.txtCUP.TextChanged += new System.EventHandler(this.txtCUP_TextChanged);
            // 
            // lblCUP
            // 
            this.lblCUP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCUP.Location = new System.Drawing.Point(20, 231);
            this.lblCUP.Name = "lblCUP";
            this.lblCUP.Size = new System.Drawing.Size(69, 30);
            this.lblCUP.TabIndex = 285;
            this.lblCUP.Text = "CUP / Code barre";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.pictureBox2.Location = new System.Drawing.Point(322, 172);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 288;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // chkAfficherModifierInv
            // 
            this.chkAfficherModifierInv.Location = new System.Drawing.Point(95, 356);
            this.chkAfficherModifierInv.Name = "chkAfficherModifierInv";
            this.chkAfficherModifierInv.Size = new System.Drawing.Size(226, 42);
            this.chkAfficherModifierInv.TabIndex = 292;
            this.chkAfficherModifierInv.Text = "Afficher uniquement les produits modifiés dans l\'inventaire";
            this.chkAfficherModifierInv.UseVisualStyleBackColor = true;
            this.chkAfficherModifierInv.CheckedChanged += new System.EventHandler(this.chkAfficherModifierInv_CheckedChanged);
            // 
            // chkAfficherModifier
            // 
            this.chkAfficherModifier.Location = new System.Drawing.Point(95, 299);
            this.chkAfficherModifier.Name = "chkAfficherModifier";
            this.chkAfficherModifier.Size = new System.Drawing.Size(226, 53);
            this.chkAfficherModifier.TabIndex = 291;
            this.chkAfficherModifier.Text = "Afficher uniquement les produits modifiés/sélectionnés\r\n dans la mise à jour\r\n";
            this.chkAfficherModifier.UseVisualStyleBackColor = true;
            this.chkAfficherModifier.CheckedChanged += new System.EventHandler(this.chkAfficherModifier_CheckedChanged);
            // 
            // pnlTecsar
            // 
            this.pnlTecsar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTecsar.Controls.Add(this.btnTestTecsar);
            this.pnlTecsar.Controls.Add(this.lblStatutTecsar);
            this.pnlTecsar.Controls.Add(this.label12);
            this.pnlTecsar.Controls.Add(this.label11);
            this.pnlTecsar.Location = new System.Drawing.Point(2, 516);
            this.pnlTecsar.Name = "pnlTecsar";
            this.pnlTecsar.Size = new System.Drawing.Size(345, 27);
            this.pnlTecsar.TabIndex = 296;
            this.pnlTecsar.Visible = false;
            // 
            // btnTestTecsar
            // 
            this.btnTestTecsar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTestTecsar.Location = new System.Drawing.Point(95, -2);
            this.btnTestTecsar.Name = "btnTestTecsar";
            this.btnTestTecsar.Size = new System.Drawing.Size(226, 23);
            this.btnTestTecsar.TabIndex = 312;
            this.btnTestTecsar.Text = "Réessayer";
            this.btnTestTecsar.Click += new System.EventHandler(this.btnTestTecsar_Click);
            // 
            // lblStatutTecsar
            // 
            this.lblStatutTecsar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatutTecsar.AutoEllipsis = true;
            this.lblStatutTecsar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblStatutTecsar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatutTecsar.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblStatutTecsar.Location = new System.Drawing.Point(95, -27);
            this.lblStatutTecsar.Name = "lblStatutTecsar";
            this.lblStatutTecsar.Size = new System.Drawing.Size(226, 20);
            this.lblStatutTecsar.TabIndex = 311;
            this.lblStatutTecsar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(20, -25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 15);
            this.label12.TabIndex = 287;
            this.label12.Text = "Statut";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(3, -52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(123, 15);
            this.label11.TabIndex = 280;
            this.label11.Text = "Serveur ftp Tecsar";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(165, 57);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(157, 20);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumero_KeyPress);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // cmbTypeUpdate
            // 
            this.cmbTypeUpdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeUpdate.DropDownWidth = 260;
            this.cmbTypeUpdate.FormattingEnabled = true;
            this.cmbTypeUpdate.Location = new System.Drawing.Point(165, 86);
            this.cmbTypeUpdate.Name = "cmbTypeUpdate";
            this.cmbTypeUpdate.Size = new System.Drawing.Size(157, 21);
            this.cmbTypeUpdate.TabIndex = 1;
            this.cmbTypeUpdate.SelectedIndexChanged += new System.EventHandler(this.cmbTypeUpdate_SelectedIndexChanged);
            // 
            // chxDateDebut
            // 
            this.chxDateDebut.CalendrierOuvert = false;
            this.chxDateDebut.Date = new System.DateTime(2020, 1, 13, 0, 0, 0, 0);
            this.chxDateDebut.DateSaisie = null;
            this.chxDateDebut.DateTexte = null;
            this.chxDateDebut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxDateDebut.FormatAfficheDate = null;
            this.chxDateDebut.Location = new System.Drawing.Point(165, 117);
            this.chxDateDebut.Margin = new System.Windows.Forms.Padding(4);
            this.chxDateDebut.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateDebut.Name = "chxDateDebut";
            this.chxDateDebut.Size = new System.Drawing.Size(177, 23);
            this.chxDateDebut.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "No mise à jour";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label8.Location = new System.Drawing.Point(1, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 17);
            this.label8.TabIndex = 274;
            this.label8.Text = "*";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Type de mise à jour";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label17.Location = new System.Drawing.Point(1, 89);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(20, 17);
            this.label17.TabIndex = 272;
            this.label17.Text = "*";
            // 
            // lblDateDebut
            // 
            this.lblDateDebut.AutoSize = true;
            this.lblDateDebut.Location = new System.Drawing.Point(21, 120);
            this.lblDateDebut.Name = "lblDateDebut";
            this.lblDateDebut.Size = new System.Drawing.Size(124, 13);
            this.lblDateDebut.TabIndex = 252;
            this.lblDateDebut.Text = "Date d\'entrée en vigueur";
            // 
            // pnlPromotion
            // 
            this.pnlPromotion.Controls.Add(this.label10);
            this.pnlPromotion.Controls.Add(this.label9);
            this.pnlPromotion.Controls.Add(this.label5);
            this.pnlPromotion.Controls.Add(this.chxDateFinCoutantPromotion);
            this.pnlPromotion.Controls.Add(this.chxDateFinPromotion);
            this.pnlPromotion.Controls.Add(this.label6);
            this.pnlPromotion.Location = new System.Drawing.Point(-2, 140);
            this.pnlPromotion.Name = "pnlPromotion";
            this.pnlPromotion.Size = new System.Drawing.Size(348, 61);
            this.pnlPromotion.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label10.Location = new System.Drawing.Point(3, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 17);
            this.label10.TabIndex = 273;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label9.Location = new System.Drawing.Point(3, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 272;
            this.label9.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 254;
            this.label5.Text = "Fin du prix vendant";
            // 
            // chxDateFinCoutantPromotion
            // 
            this.chxDateFinCoutantPromotion.CalendrierOuvert = false;
            this.chxDateFinCoutantPromotion.Date = new System.DateTime(2020, 1, 13, 0, 0, 0, 0);
            this.chxDateFinCoutantPromotion.DateSaisie = null;
            this.chxDateFinCoutantPromotion.DateTexte = null;
            this.chxDateFinCoutantPromotion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxDateFinCoutantPromotion.FormatAfficheDate = null;
            this.chxDateFinCoutantPromotion.Location = new System.Drawing.Point(167, 38);
            this.chxDateFinCoutantPromotion.Margin = new System.Windows.Forms.Padding(4);
            this.chxDateFinCoutantPromotion.MinimumSize = new System.Drawing.Size(31, 31);
            this.chxDateFinCoutantPromotion.Name = "chxDateFinCoutantPromotion";
            this.chxDateFinCoutantPromotion.Size = new System.Drawing.Size(177, 31);
            this.chxDateFinCoutantPromotion.TabIndex = 5;
            // 
            // chxDateFinPromotion
            // 
            this.chxDateFinPromotion.CalendrierOuvert = false;
            this.chxDateFinPromotion.Date = new System.DateTime(2020, 1, 13, 0, 0, 0, 0);
            this.chxDateFinPromotion.DateSaisie = null;
            this.chxDateFinPromotion.DateTexte = null;
            this.chxDateFinPromotion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxDateFinPromotion.FormatAfficheDate = null;
            this.chxDateFinPromotion.Location = new System.Drawing.Point(167, 8);
            this.chxDateFinPromotion.Margin = new System.Windows.Forms.Padding(4);
            this.chxDateFinPromotion.MinimumSize = new System.Drawing.Size(27, 27);
            this.chxDateFinPromotion.Name = "chxDateFinPromotion";
            this.chxDateFinPromotion.Size = new System.Drawing.Size(177, 27);
            this.chxDateFinPromotion.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 256;
            this.label6.Text = "Fin du prix coûtant";
            // 
            // btnRechercherUpdateInventaire
            // 
            this.btnRechercherUpdateInventaire.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercherUpdateInventaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUpdateInventaire.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUpdateInventaire.Location = new System.Drawing.Point(318, 57);
            this.btnRechercherUpdateInventaire.Name = "btnRechercherUpdateInventaire";
            this.btnRechercherUpdateInventaire.Size = new System.Drawing.Size(30, 20);
            this.btnRechercherUpdateInventaire.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercherUpdateInventaire.TabIndex = 249;
            this.btnRechercherUpdateInventaire.TabStop = false;
            this.btnRechercherUpdateInventaire.Click += new System.EventHandler(this.btnRechercherUpdateInventaire_Click);
            // 
            // customPanel3
            // 
            this.customPanel3.BackColor = System.Drawing.Color.Transparent;
            this.customPanel3.Controls.Add(this.btnAfficherParametres);
            this.customPanel3.Controls.Add(this.btnGridState);
            this.customPanel3.Controls.Add(this.btnCollapsePanel);
            this.customPanel3.Controls.Add(this.lblNomDuPanneau);
            this.customPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPanel3.Location = new System.Drawing.Point(3, 3);
            this.customPanel3.Name = "customPanel3";
            this.customPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.customPanel3.Size = new System.Drawing.Size(348, 25);
            this.customPanel3.TabIndex = 278;
            // 
            // btnAfficherParametres
            // 
            this.btnAfficherParametres.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAfficherParametres.FlatAppearance.BorderSize = 0;
            this.btnAfficherParametres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAfficherParametres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAfficherParametres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAfficherParametres.Image = ((System.Drawing.Image)(resources.GetObject("btnAfficherParametres.Image")));
            this.btnAfficherParametres.Location = new System.Drawing.Point(0, 0);
            this.btnAfficherParametres.Margin = new System.Windows.Forms.Padding(0);
            this.btnAfficherParametres.Name = "btnAfficherParametres";
            this.btnAfficherParametres.Size = new System.Drawing.Size(30, 25);
            this.btnAfficherParametres.TabIndex = 119;
            this.btnAfficherParametres.TabStop = false;
            this.btnAfficherParametres.UseVisualStyleBackColor = false;
            this.btnAfficherParametres.Click += new System.EventHandler(this.btnAfficherParamètres_Click);
            // 
            // btnGridState
            // 
            this.btnGridState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGridState.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnGridState.FlatAppearance.BorderSize = 0;
            this.btnGridState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGridState.Image = ((System.Drawing.Image)(resources.GetObject("btnGridState.Image")));
            this.btnGridState.Location = new System.Drawing.Point(283, 0);
            this.btnGridState.Name = "btnGridState";
            this.btnGridState.Size = new System.Drawing.Size(30, 25);
            this.btnGridState.TabIndex = 120;
            this.btnGridState.TabStop = false;
            this.btnGridState.UseVisualStyleBackColor = true;
            this.btnGridState.Click += new System.EventHandler(this.btnGridState_Click);
            // 
            // btnCollapsePanel
            // 
            this.btnCollapsePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCollapsePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCollapsePanel.FlatAppearance.BorderSize = 0;
            this.btnCollapsePanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCollapsePanel.Image = ((System.Drawing.Image)(resources.GetObject("btnCollapsePanel.Image")));
            this.btnCollapsePanel.Location = new System.Drawing.Point(313, 0);
            this.btnCollapsePanel.Name = "btnCollapsePanel";
            this.btnCollapsePanel.Size = new System.Drawing.Size(30, 25);
            this.btnCollapsePanel.TabIndex = 115;
            this.btnCollapsePanel.TabStop = false;
            this.btnCollapsePanel.UseVisualStyleBackColor = true;
            this.btnCollapsePanel.Click += new System.EventHandler(this.btnCollapsePanel_Click);
            // 
            // lblNomDuPanneau
            // 
            this.lblNomDuPanneau.AutoSize = true;
            this.lblNomDuPanneau.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomDuPanneau.Location = new System.Drawing.Point(71, 1);
            this.lblNomDuPanneau.Name = "lblNomDuPanneau";
            this.lblNomDuPanneau.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblNomDuPanneau.Size = new System.Drawing.Size(0, 23);
            this.lblNomDuPanneau.TabIndex = 118;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.produitBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(379, 58);
            this.gridControl1.LookAndFeel.SkinName = "Office 2019 Colorful";
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.dgvProduits;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkRetire,
            this.chkDiscontinue,
            this.chkNouveau,
            this.chkSelectionPartiel,
            this.chkModifieFiche,
            this.btnChangements,
            this.btnChangementsDisable,
            this.chkVenduEnLigne,
            this.chkRetarderSynchroEnLigne,
            this.dtpDateEntreeEnVigueur,
            this.chkHorsProgramme,
            this.chkConceptF,
            this.chkNonTaxable,
            this.cmbUmPoids});
            this.gridControl1.Size = new System.Drawing.Size(849, 749);
            this.gridControl1.TabIndex = 279;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvProduits});
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
            // 
            // produitBindingSource
            // 
            this.produitBindingSource.DataSource = typeof(RENSATIX.Entites.Produit);
            // 
            // dgvProduits
            // 
            this.dgvProduits.ActiveFilterString = "[actif] = True";
            this.dgvProduits.Appearance.EvenRow.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvProduits.Appearance.EvenRow.Options.UseBackColor = true;
            this.dgvProduits.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColDetails,
            this.ColCode,
            this.ColNouveauCodeProduit,
            this.ColCodeSolvaria,
            this.ColDescriptionFr,
            this.ColDescriptionAn,
            this.ColMarquePriveeFr,
            this.ColMarquePriveeAn,
            this.ColDescriptionAcombaFr,
            this.ColDescriptionAcombaAn,
            this.ColCategorie,
            this.ColFournisseur,
            this.ColUM,
            this.ColPrixVente,
            this.ColPrixPromo,
            this.ColCoutOriginal,
            this.ColCout,
            this.ColActif,
            this.ColRetire,
            this.ColDiscontinue,
            this.ColNouveau,
            this.ColSelectionPartiel,
            this.ColModifieFiche,
            this.ColLongueur,
            this.ColLargeur,
            this.ColEpaisseur,
            this.ColCouleur,
            this.ColStyle,
            this.ColCollection,
            this.ColNbrUnite,
            this.ColUniteAchat,
            this.ColControleQteVendue,
            this.ColPcTotal,
            this.ColMultipleDe,
            this.ColCUP,
            this.ColBoiteParPalette,
            this.ColVenduEnLigne,
            this.colRetarderSynchro,
            this.colDateEnVigueurEnLigne,
            this.ColHorsProgramme,
            this.ColConceptF,
            this.ColPoids,
            this.ColUmPoids,
            this.ColNonTaxable,
            this.ColPDSF});
            this.dgvProduits.GridControl = this.gridControl1;
            this.dgvProduits.GroupCount = 1;
            this.dgvProduits.Name = "dgvProduits";
            this.dgvProduits.OptionsSelection.MultiSelect = true;
            this.dgvProduits.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.dgvProduits.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvProduits.OptionsView.ShowAutoFilterRow = true;
            this.dgvProduits.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ColModifieFiche, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.dgvProduits.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.dgvProduits_CustomDrawCell);
            this.dgvProduits.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.dgvProduits_RowCellStyle);
            this.dgvProduits.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvProduits_CustomRowCellEdit);
            this.dgvProduits.ShownEditor += new System.EventHandler(this.dgvProduits_ShownEditor);
            this.dgvProduits.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.dgvProduits_CellValueChanged);
            this.dgvProduits.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.dgvProduits_CustomColumnDisplayText);
            this.dgvProduits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProduits_KeyDown);
            this.dgvProduits.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvProduits_MouseDown);
            this.dgvProduits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvProduits_MouseUp);
            // 
            // ColDetails
            // 
            this.ColDetails.Caption = "Afficher les changements";
            this.ColDetails.ColumnEdit = this.btnChangements;
            this.ColDetails.FieldName = "ColDetails";
            this.ColDetails.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ColDetails.ImageOptions.Image")));
            this.ColDetails.MaxWidth = 50;
            this.ColDetails.MinWidth = 50;
            this.ColDetails.Name = "ColDetails";
            this.ColDetails.OptionsColumn.AllowEdit = false;
            this.ColDetails.OptionsColumn.ReadOnly = true;
            this.ColDetails.OptionsFilter.AllowAutoFilter = false;
            this.ColDetails.OptionsFilter.AllowFilter = false;
            this.ColDetails.ToolTip = "Afficher les modifications apportés dans la fiche du produit";
            this.ColDetails.Visible = true;
            this.ColDetails.VisibleIndex = 0;
            this.ColDetails.Width = 50;
            // 
            // btnChangements
            // 
            this.btnChangements.AutoHeight = false;
            this.btnChangements.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.btnChangements.Name = "btnChangements";
            this.btnChangements.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ColCode
            // 
            this.ColCode.Caption = "Code produit";
            this.ColCode.FieldName = "numero";
            this.ColCode.MaxWidth = 160;
            this.ColCode.MinWidth = 70;
            this.ColCode.Name = "ColCode";
            this.ColCode.OptionsColumn.AllowEdit = false;
            this.ColCode.OptionsColumn.ReadOnly = true;
            this.ColCode.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColCode.Visible = true;
            this.ColCode.VisibleIndex = 1;
            this.ColCode.Width = 70;
            // 
            // ColNouveauCodeProduit
            // 
            this.ColNouveauCodeProduit.Caption = "Nouveau code produit";
            this.ColNouveauCodeProduit.FieldName = "NumeroProduitModifie";
            this.ColNouveauCodeProduit.MaxWidth = 140;
            this.ColNouveauCodeProduit.MinWidth = 70;
            this.ColNouveauCodeProduit.Name = "ColNouveauCodeProduit";
            this.ColNouveauCodeProduit.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColNouveauCodeProduit.Visible = true;
            this.ColNouveauCodeProduit.VisibleIndex = 2;
            this.ColNouveauCodeProduit.Width = 70;
            // 
            // ColCodeSolvaria
            // 
            this.ColCodeSolvaria.Caption = "Numéro produit Acomba";
            this.ColCodeSolvaria.FieldName = "CodeSolvariaModifie";
            this.ColCodeSolvaria.MaxWidth = 160;
            this.ColCodeSolvaria.MinWidth = 50;
            this.ColCodeSolvaria.Name = "ColCodeSolvaria";
            this.ColCodeSolvaria.Visible = true;
            this.ColCodeSolvaria.VisibleIndex = 3;
            this.ColCodeSolvaria.Width = 50;
            // 
            // ColDescriptionFr
            // 
            this.ColDescriptionFr.Caption = "Description française";
            this.ColDescriptionFr.FieldName = "DescriptionFrModifie";
            this.ColDescriptionFr.MaxWidth = 500;
            this.ColDescriptionFr.MinWidth = 100;
            this.ColDescriptionFr.Name = "ColDescriptionFr";
            this.ColDescriptionFr.OptionsColumn.AllowEdit = false;
            this.ColDescriptionFr.OptionsColumn.ReadOnly = true;
            this.ColDescriptionFr.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColDescriptionFr.Visible = true;
            this.ColDescriptionFr.VisibleIndex = 4;
            this.ColDescriptionFr.Width = 100;
            // 
            // ColDescriptionAn
            // 
            this.ColDescriptionAn.Caption = "Description anglaise";
            this.ColDescriptionAn.FieldName = "DescriptionAnModifie";
            this.ColDescriptionAn.MaxWidth = 500;
            this.ColDescriptionAn.MinWidth = 100;
            this.ColDescriptionAn.Name = "ColDescriptionAn";
            this.ColDescriptionAn.OptionsColumn.AllowEdit = false;
            this.ColDescriptionAn.OptionsColumn.ReadOnly = true;
            this.ColDescriptionAn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColDescriptionAn.Visible = true;
            this.ColDescriptionAn.VisibleIndex = 5;
            this.ColDescriptionAn.Width = 100;
            // 
            // ColMarquePriveeFr
            // 
            this.ColMarquePriveeFr.Caption = "Marque privée française";
            this.ColMarquePriveeFr.FieldName = "MarquePriveeFrModifie";
            this.ColMarquePriveeFr.MaxWidth = 500;
            this.ColMarquePriveeFr.MinWidth = 100;
            this.ColMarquePriveeFr.Name = "ColMarquePriveeFr";
            this.ColMarquePriveeFr.OptionsColumn.AllowEdit = false;
            this.ColMarquePriveeFr.OptionsColumn.ReadOnly = true;
            this.ColMarquePriveeFr.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColMarquePriveeFr.Visible = true;
            this.ColMarquePriveeFr.VisibleIndex = 6;
            this.ColMarquePriveeFr.Width = 100;
            // 
            // ColMarquePriveeAn
            // 
            this.ColMarquePriveeAn.Caption = "Marque privée anglaise";
            this.ColMarquePriveeAn.FieldName = "MarquePriveeAnModifie";
            this.ColMarquePriveeAn.MaxWidth = 500;
            this.ColMarquePriveeAn.MinWidth = 100;
            this.ColMarquePriveeAn.Name = "ColMarquePriveeAn";
            this.ColMarquePriveeAn.OptionsColumn.AllowEdit = false;
            this.ColMarquePriveeAn.OptionsColumn.ReadOnly = true;
            this.ColMarquePriveeAn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColMarquePriveeAn.Visible = true;
            this.ColMarquePriveeAn.VisibleIndex = 7;
            this.ColMarquePriveeAn.Width = 100;
            // 
            // ColDescriptionAcombaFr
            // 
            this.ColDescriptionAcombaFr.Caption = "Description Acomba Française";
            this.ColDescriptionAcombaFr.FieldName = "DescriptionAcombaFrModifie";
            this.ColDescriptionAcombaFr.MaxWidth = 300;
            this.ColDescriptionAcombaFr.MinWidth = 100;
            this.ColDescriptionAcombaFr.Name = "ColDescriptionAcombaFr";
            this.ColDescriptionAcombaFr.OptionsColumn.AllowEdit = false;
            this.ColDescriptionAcombaFr.OptionsColumn.ReadOnly = true;
            this.ColDescriptionAcombaFr.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColDescriptionAcombaFr.Visible = true;
            this.ColDescriptionAcombaFr.VisibleIndex = 8;
            this.ColDescriptionAcombaFr.Width = 100;
            // 
            // ColDescriptionAcombaAn
            // 
            this.ColDescriptionAcombaAn.Caption = "Description Acomba anglaise";
            this.ColDescriptionAcombaAn.FieldName = "DescriptionAcombaAnModifie";
            this.ColDescriptionAcombaAn.MaxWidth = 300;
            this.ColDescriptionAcombaAn.MinWidth = 100;
            this.ColDescriptionAcombaAn.Name = "ColDescriptionAcombaAn";
            this.ColDescriptionAcombaAn.OptionsColumn.AllowEdit = false;
            this.ColDescriptionAcombaAn.OptionsColumn.ReadOnly = true;
            this.ColDescriptionAcombaAn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColDescriptionAcombaAn.Visible = true;
            this.ColDescriptionAcombaAn.VisibleIndex = 9;
            this.ColDescriptionAcombaAn.Width = 100;
            // 
            // ColCategorie
            // 
            this.ColCategorie.Caption = "Catégorie de produit";
            this.ColCategorie.FieldName = "CategorieModifie";
            this.ColCategorie.MaxWidth = 200;
            this.ColCategorie.MinWidth = 75;
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.OptionsColumn.AllowEdit = false;
            this.ColCategorie.OptionsColumn.ReadOnly = true;
            this.ColCategorie.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColCategorie.Visible = true;
            this.ColCategorie.VisibleIndex = 10;
            // 
            // ColFournisseur
            // 
            this.ColFournisseur.Caption = "Fournisseur";
            this.ColFournisseur.FieldName = "FournisseurModifie";
            this.ColFournisseur.MaxWidth = 200;
            this.ColFournisseur.MinWidth = 75;
            this.ColFournisseur.Name = "ColFournisseur";
            this.ColFournisseur.OptionsColumn.AllowEdit = false;
            this.ColFournisseur.OptionsColumn.ReadOnly = true;
            this.ColFournisseur.Visible = true;
            this.ColFournisseur.VisibleIndex = 11;
            // 
            // ColUM
            // 
            this.ColUM.Caption = "Unité mes.";
            this.ColUM.FieldName = "UniteMesureModifie";
            this.ColUM.MaxWidth = 60;
            this.ColUM.Name = "ColUM";
            this.ColUM.OptionsColumn.AllowEdit = false;
            this.ColUM.OptionsColumn.ReadOnly = true;
            this.ColUM.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
            this.ColUM.Visible = true;
            this.ColUM.VisibleIndex = 27;
            this.ColUM.Width = 20;
            // 
            // ColPrixVente
            // 
            this.ColPrixVente.AppearanceCell.Options.UseTextOptions = true;
            this.ColPrixVente.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColPrixVente.Caption = "Prix original";
            this.ColPrixVente.DisplayFormat.FormatString = "c2";
            this.ColPrixVente.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColPrixVente.FieldName = "PrixUpdate";
            this.ColPrixVente.GroupFormat.FormatString = "c2";
            this.ColPrixVente.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColPrixVente.MaxWidth = 70;
            this.ColPrixVente.Name = "ColPrixVente";
            this.ColPrixVente.OptionsColumn.AllowEdit = false;
            this.ColPrixVente.OptionsColumn.ReadOnly = true;
            this.ColPrixVente.OptionsFilter.AllowAutoFilter = false;
            this.ColPrixVente.OptionsFilter.AllowFilter = false;
            this.ColPrixVente.Visible = true;
            this.ColPrixVente.VisibleIndex = 14;
            this.ColPrixVente.Width = 20;
            // 
            // ColPrixPromo
            // 
            this.ColPrixPromo.AppearanceCell.Options.UseTextOptions = true;
            this.ColPrixPromo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColPrixPromo.Caption = "Prix promo";
            this.ColPrixPromo.DisplayFormat.FormatString = "c2";
            this.ColPrixPromo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColPrixPromo.FieldName = "PrixModifie";
            this.ColPrixPromo.GroupFormat.FormatString = "c2";
            this.ColPrixPromo.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColPrixPromo.MaxWidth = 70;
            this.ColPrixPromo.Name = "ColPrixPromo";
            this.ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
            this.ColPrixPromo.OptionsFilter.AllowAutoFilter = false;
            this.ColPrixPromo.OptionsFilter.AllowFilter = false;
            this.ColPrixPromo.Visible = true;
            this.ColPrixPromo.VisibleIndex = 15;
            this.ColPrixPromo.Width = 20;
            // 
            // ColCoutOriginal
            // 
            this.ColCoutOriginal.Caption = "Coût original";
            this.ColCoutOriginal.DisplayFormat.FormatString = "c2";
            this.ColCoutOriginal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColCoutOriginal.FieldName = "CoutUpdate";
            this.ColCoutOriginal.GroupFormat.FormatString = "c2";
            this.ColCoutOriginal.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColCoutOriginal.MaxWidth = 70;
            this.ColCoutOriginal.Name = "ColCoutOriginal";
            this.ColCoutOriginal.OptionsColumn.AllowEdit = false;
            this.ColCoutOriginal.OptionsColumn.ReadOnly = true;
            this.ColCoutOriginal.OptionsFilter.AllowAutoFilter = false;
            this.ColCoutOriginal.OptionsFilter.AllowFilter = false;
            this.ColCoutOriginal.Visible = true;
            this.ColCoutOriginal.VisibleIndex = 12;
            this.ColCoutOriginal.Width = 20;
            // 
            // ColCout
            // 
            this.ColCout.AppearanceCell.Options.UseTextOptions = true;
            this.ColCout.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColCout.Caption = "Coûtant";
            this.ColCout.DisplayFormat.FormatString = "c2";
            this.ColCout.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColCout.FieldName = "CoutModifie";
            this.ColCout.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColCout.MaxWidth = 70;
            this.ColCout.Name = "ColCout";
            this.ColCout.OptionsFilter.AllowAutoFilter = false;
            this.ColCout.OptionsFilter.AllowFilter = false;
            this.ColCout.Visible = true;
            this.ColCout.VisibleIndex = 13;
            this.ColCout.Width = 20;
            // 
            // ColActif
            // 
            this.ColActif.Caption = "Actif";
            this.ColActif.ColumnEdit = this.chkActif;
            this.ColActif.FieldName = "actif";
            this.ColActif.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColActif.MaxWidth = 50;
            this.ColActif.MinWidth = 40;
            this.ColActif.Name = "ColActif";
            this.ColActif.Width = 40;
            // 
            // ColRetire
            // 
            this.ColRetire.Caption = "Retiré";
            this.ColRetire.ColumnEdit = this.chkRetire;
            this.ColRetire.FieldName = "Retire";
            this.ColRetire.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColRetire.MaxWidth = 50;
            this.ColRetire.MinWidth = 40;
            this.ColRetire.Name = "ColRetire";
            this.ColRetire.Visible = true;
            this.ColRetire.VisibleIndex = 39;
            this.ColRetire.Width = 40;
            // 
            // chkRetire
            // 
            this.chkRetire.AutoHeight = false;
            this.chkRetire.Name = "chkRetire";
            this.chkRetire.EditValueChanged += new System.EventHandler(this.chkRetire_EditValueChanged);
            // 
            // ColDiscontinue
            // 
            this.ColDiscontinue.Caption = "Discontinué";
            this.ColDiscontinue.ColumnEdit = this.chkDiscontinue;
            this.ColDiscontinue.FieldName = "Discontinue";
            this.ColDiscontinue.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColDiscontinue.MaxWidth = 50;
            this.ColDiscontinue.MinWidth = 40;
            this.ColDiscontinue.Name = "ColDiscontinue";
            this.ColDiscontinue.Visible = true;
            this.ColDiscontinue.VisibleIndex = 40;
            this.ColDiscontinue.Width = 40;
            // 
            // chkDiscontinue
            // 
            this.chkDiscontinue.AutoHeight = false;
            this.chkDiscontinue.Name = "chkDiscontinue";
            this.chkDiscontinue.EditValueChanged += new System.EventHandler(this.chkDiscontinue_EditValueChanged);
            // 
            // ColNouveau
            // 
            this.ColNouveau.Caption = "Nouveau produit";
            this.ColNouveau.ColumnEdit = this.chkNouveau;
            this.ColNouveau.FieldName = "NouveauProduit";
            this.ColNouveau.MaxWidth = 85;
            this.ColNouveau.MinWidth = 75;
            this.ColNouveau.Name = "ColNouveau";
            this.ColNouveau.Visible = true;
            this.ColNouveau.VisibleIndex = 41;
            // 
            // chkNouveau
            // 
            this.chkNouveau.AutoHeight = false;
            this.chkNouveau.Name = "chkNouveau";
            this.chkNouveau.EditValueChanged += new System.EventHandler(this.chkNouveau_EditValueChanged);
            // 
            // ColSelectionPartiel
            // 
            this.ColSelectionPartiel.Caption = "Sélectionner produits à transférer";
            this.ColSelectionPartiel.ColumnEdit = this.chkSelectionPartiel;
            this.ColSelectionPartiel.FieldName = "SelectionnePartiel";
            this.ColSelectionPartiel.MaxWidth = 80;
            this.ColSelectionPartiel.MinWidth = 75;
            this.ColSelectionPartiel.Name = "ColSelectionPartiel";
            this.ColSelectionPartiel.Visible = true;
            this.ColSelectionPartiel.VisibleIndex = 42;
            // 
            // chkSelectionPartiel
            // 
            this.chkSelectionPartiel.AutoHeight = false;
            this.chkSelectionPartiel.Name = "chkSelectionPartiel";
            this.chkSelectionPartiel.EditValueChanged += new System.EventHandler(this.chkSelectionPartiel_EditValueChanged);
            // 
            // ColModifieFiche
            // 
            this.ColModifieFiche.Caption = "Modifié dans la fiche de l\'inventaire";
            this.ColModifieFiche.ColumnEdit = this.chkModifieFiche;
            this.ColModifieFiche.FieldName = "ModifieDansFiche";
            this.ColModifieFiche.Name = "ColModifieFiche";
            this.ColModifieFiche.OptionsColumn.AllowEdit = false;
            this.ColModifieFiche.OptionsColumn.ReadOnly = true;
            this.ColModifieFiche.Visible = true;
            this.ColModifieFiche.VisibleIndex = 13;
            // 
            // chkModifieFiche
            // 
            this.chkModifieFiche.AutoHeight = false;
            this.chkModifieFiche.DisplayValueChecked = "Oui";
            this.chkModifieFiche.DisplayValueUnchecked = "Non";
            this.chkModifieFiche.Name = "chkModifieFiche";
            this.chkModifieFiche.ValueGrayed = false;
            // 
            // ColLongueur
            // 
            this.ColLongueur.Caption = "Longueur";
            this.ColLongueur.DisplayFormat.FormatString = "n2";
            this.ColLongueur.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColLongueur.FieldName = "LongueurModifie";
            this.ColLongueur.MaxWidth = 40;
            this.ColLongueur.MinWidth = 35;
            this.ColLongueur.Name = "ColLongueur";
            this.ColLongueur.Visible = true;
            this.ColLongueur.VisibleIndex = 16;
            this.ColLongueur.Width = 35;
            // 
            // ColLargeur
            // 
            this.ColLargeur.Caption = "Largeur";
            this.ColLargeur.DisplayFormat.FormatString = "n2";
            this.ColLargeur.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColLargeur.FieldName = "LargeurModifie";
            this.ColLargeur.MaxWidth = 40;
            this.ColLargeur.MinWidth = 35;
            this.ColLargeur.Name = "ColLargeur";
            this.ColLargeur.Visible = true;
            this.ColLargeur.VisibleIndex = 17;
            this.ColLargeur.Width = 35;
            // 
            // ColEpaisseur
            // 
            this.ColEpaisseur.Caption = "Épaisseur";
            this.ColEpaisseur.DisplayFormat.FormatString = "n2";
            this.ColEpaisseur.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColEpaisseur.FieldName = "EpaisseurModifie";
            this.ColEpaisseur.MaxWidth = 75;
            this.ColEpaisseur.MinWidth = 40;
            this.ColEpaisseur.Name = "ColEpaisseur";
            this.ColEpaisseur.Visible = true;
            this.ColEpaisseur.VisibleIndex = 18;
            this.ColEpaisseur.Width = 40;
            // 
            // ColCouleur
            // 
            this.ColCouleur.Caption = "Couleur";
            this.ColCouleur.FieldName = "CouleurModifie";
            this.ColCouleur.MaxWidth = 80;
            this.ColCouleur.MinWidth = 45;
            this.ColCouleur.Name = "ColCouleur";
            this.ColCouleur.Visible = true;
            this.ColCouleur.VisibleIndex = 19;
            this.ColCouleur.Width = 45;
            // 
            // ColStyle
            // 
            this.ColStyle.Caption = "Style";
            this.ColStyle.FieldName = "StyleModifie";
            this.ColStyle.MaxWidth = 80;
            this.ColStyle.MinWidth = 45;
            this.ColStyle.Name = "ColStyle";
            this.ColStyle.Visible = true;
            this.ColStyle.VisibleIndex = 20;
            this.ColStyle.Width = 45;
            // 
            // ColCollection
            // 
            this.ColCollection.Caption = "Collection";
            this.ColCollection.FieldName = "CollectionModifie";
            this.ColCollection.MaxWidth = 100;
            this.ColCollection.MinWidth = 30;
            this.ColCollection.Name = "ColCollection";
            this.ColCollection.Visible = true;
            this.ColCollection.VisibleIndex = 21;
            this.ColCollection.Width = 30;
            // 
            // ColNbrUnite
            // 
            this.ColNbrUnite.Caption = "Nbre d\'unité / Emballage";
            this.ColNbrUnite.DisplayFormat.FormatString = "n4";
            this.ColNbrUnite.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColNbrUnite.FieldName = "NbrUniteModifie";
            this.ColNbrUnite.MaxWidth = 75;
            this.ColNbrUnite.MinWidth = 45;
            this.ColNbrUnite.Name = "ColNbrUnite";
            this.ColNbrUnite.Visible = true;
            this.ColNbrUnite.VisibleIndex = 22;
            this.ColNbrUnite.Width = 45;
            // 
            // ColUniteAchat
            // 
            this.ColUniteAchat.Caption = "Emballage";
            this.ColUniteAchat.FieldName = "UniteAchatModifie";
            this.ColUniteAchat.MaxWidth = 150;
            this.ColUniteAchat.MinWidth = 80;
            this.ColUniteAchat.Name = "ColUniteAchat";
            this.ColUniteAchat.OptionsColumn.AllowEdit = false;
            this.ColUniteAchat.OptionsColumn.ReadOnly = true;
            this.ColUniteAchat.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColUniteAchat.Visible = true;
            this.ColUniteAchat.VisibleIndex = 23;
            this.ColUniteAchat.Width = 80;
            // 
            // ColControleQteVendue
            // 
            this.ColControleQteVendue.Caption = "Contrôle quantité vendue";
            this.ColControleQteVendue.FieldName = "ControleQteVendueStringModifie";
            this.ColControleQteVendue.MaxWidth = 120;
            this.ColControleQteVendue.MinWidth = 45;
            this.ColControleQteVendue.Name = "ColControleQteVendue";
            this.ColControleQteVendue.OptionsColumn.AllowEdit = false;
            this.ColControleQteVendue.OptionsColumn.ReadOnly = true;
            this.ColControleQteVendue.Visible = true;
            this.ColControleQteVendue.VisibleIndex = 24;
            this.ColControleQteVendue.Width = 45;
            // 
            // ColPcTotal
            // 
            this.ColPcTotal.Caption = "Qté totale (Ex: en Pied carré ou Pied linéaire)";
            this.ColPcTotal.DisplayFormat.FormatString = "n4";
            this.ColPcTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColPcTotal.FieldName = "ContenantTotalModifie";
            this.ColPcTotal.MaxWidth = 80;
            this.ColPcTotal.MinWidth = 45;
            this.ColPcTotal.Name = "ColPcTotal";
            this.ColPcTotal.Visible = true;
            this.ColPcTotal.VisibleIndex = 25;
            this.ColPcTotal.Width = 45;
            // 
            // ColMultipleDe
            // 
            this.ColMultipleDe.Caption = "Qté (En multiple de)";
            this.ColMultipleDe.DisplayFormat.FormatString = "n4";
            this.ColMultipleDe.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColMultipleDe.FieldName = "EnMultipleDeModifie";
            this.ColMultipleDe.MaxWidth = 80;
            this.ColMultipleDe.MinWidth = 40;
            this.ColMultipleDe.Name = "ColMultipleDe";
            this.ColMultipleDe.Visible = true;
            this.ColMultipleDe.VisibleIndex = 26;
            this.ColMultipleDe.Width = 40;
            // 
            // ColCUP
            // 
            this.ColCUP.Caption = "CUP / Code barre";
            this.ColCUP.FieldName = "CupModifie";
            this.ColCUP.MaxWidth = 120;
            this.ColCUP.MinWidth = 70;
            this.ColCUP.Name = "ColCUP";
            this.ColCUP.OptionsColumn.AllowEdit = false;
            this.ColCUP.OptionsColumn.ReadOnly = true;
            this.ColCUP.Visible = true;
            this.ColCUP.VisibleIndex = 28;
            this.ColCUP.Width = 70;
            // 
            // ColBoiteParPalette
            // 
            this.ColBoiteParPalette.Caption = "Boîte(s) / Palette (s)";
            this.ColBoiteParPalette.DisplayFormat.FormatString = "n2";
            this.ColBoiteParPalette.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColBoiteParPalette.FieldName = "BoiteParPaletteModifie";
            this.ColBoiteParPalette.MaxWidth = 40;
            this.ColBoiteParPalette.MinWidth = 35;
            this.ColBoiteParPalette.Name = "ColBoiteParPalette";
            this.ColBoiteParPalette.OptionsColumn.AllowEdit = false;
            this.ColBoiteParPalette.OptionsColumn.ReadOnly = true;
            this.ColBoiteParPalette.Visible = true;
            this.ColBoiteParPalette.VisibleIndex = 29;
            this.ColBoiteParPalette.Width = 35;
            // 
            // ColVenduEnLigne
            // 
            this.ColVenduEnLigne.Caption = "Se vend en ligne";
            this.ColVenduEnLigne.ColumnEdit = this.chkVenduEnLigne;
            this.ColVenduEnLigne.FieldName = "VenduEnLigneModifie";
            this.ColVenduEnLigne.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColVenduEnLigne.MaxWidth = 60;
            this.ColVenduEnLigne.MinWidth = 40;
            this.ColVenduEnLigne.Name = "ColVenduEnLigne";
            this.ColVenduEnLigne.OptionsColumn.AllowEdit = false;
            this.ColVenduEnLigne.OptionsColumn.ReadOnly = true;
            this.ColVenduEnLigne.Visible = true;
            this.ColVenduEnLigne.VisibleIndex = 30;
            this.ColVenduEnLigne.Width = 40;
            // 
            // chkVenduEnLigne
            // 
            this.chkVenduEnLigne.AutoHeight = false;
            this.chkVenduEnLigne.Name = "chkVenduEnLigne";
            this.chkVenduEnLigne.EditValueChanged += new System.EventHandler(this.chkVenduEnLigne_EditValueChanged);
            // 
            // colRetarderSynchro
            // 
            this.colRetarderSynchro.Caption = "Retarder la synchro en ligne";
            this.colRetarderSynchro.ColumnEdit = this.chkRetarderSynchroEnLigne;
            this.colRetarderSynchro.FieldName = "RetarderLaSynchro";
            this.colRetarderSynchro.MaxWidth = 60;
            this.colRetarderSynchro.MinWidth = 40;
            this.colRetarderSynchro.Name = "colRetarderSynchro";
            this.colRetarderSynchro.Visible = true;
            this.colRetarderSynchro.VisibleIndex = 31;
            this.colRetarderSynchro.Width = 40;
            // 
            // chkRetarderSynchroEnLigne
            // 
            this.chkRetarderSynchroEnLigne.AutoHeight = false;
            this.chkRetarderSynchroEnLigne.Name = "chkRetarderSynchroEnLigne";
            this.chkRetarderSynchroEnLigne.EditValueChanged += new System.EventHandler(this.chkRetarderSynchroEnLigne_EditValueChanged);
            // 
            // colDateEnVigueurEnLigne
            // 
            this.colDateEnVigueurEnLigne.Caption = "Date d\'entrée en vigueur en ligne";
            this.colDateEnVigueurEnLigne.ColumnEdit = this.dtpDateEntreeEnVigueur;
            this.colDateEnVigueurEnLigne.DisplayFormat.FormatString = "d";
            this.colDateEnVigueurEnLigne.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateEnVigueurEnLigne.FieldName = "DateEntreeEnVigueurEnLigne";
            this.colDateEnVigueurEnLigne.MaxWidth = 80;
            this.colDateEnVigueurEnLigne.MinWidth = 40;
            this.colDateEnVigueurEnLigne.Name = "colDateEnVigueurEnLigne";
            this.colDateEnVigueurEnLigne.Visible = true;
            this.colDateEnVigueurEnLigne.VisibleIndex = 32;
            this.colDateEnVigueurEnLigne.Width = 40;
            // 
            // dtpDateEntreeEnVigueur
            // 
            this.dtpDateEntreeEnVigueur.AutoHeight = false;
            this.dtpDateEntreeEnVigueur.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpDateEntreeEnVigueur.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpDateEntreeEnVigueur.Name = "dtpDateEntreeEnVigueur";
            this.dtpDateEntreeEnVigueur.EditValueChanged += new System.EventHandler(this.dtpDateEntreeEnVigueur_EditValueChanged);
            // 
            // ColHorsProgramme
            // 
            this.ColHorsProgramme.Caption = "Hors programme";
            this.ColHorsProgramme.ColumnEdit = this.chkHorsProgramme;
            this.ColHorsProgramme.FieldName = "HorsProgrammeModifie";
            this.ColHorsProgramme.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColHorsProgramme.MaxWidth = 60;
            this.ColHorsProgramme.MinWidth = 40;
            this.ColHorsProgramme.Name = "ColHorsProgramme";
            this.ColHorsProgramme.OptionsColumn.AllowEdit = false;
            this.ColHorsProgramme.OptionsColumn.ReadOnly = true;
            this.ColHorsProgramme.Visible = true;
            this.ColHorsProgramme.VisibleIndex = 33;
            this.ColHorsProgramme.Width = 40;
            // 
            // chkHorsProgramme
            // 
            this.chkHorsProgramme.AutoHeight = false;
            this.chkHorsProgramme.Name = "chkHorsProgramme";
            // 
            // ColConceptF
            // 
            this.ColConceptF.Caption = "Concept F";
            this.ColConceptF.ColumnEdit = this.chkConceptF;
            this.ColConceptF.FieldName = "ConceptFModifie";
            this.ColConceptF.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColConceptF.MaxWidth = 60;
            this.ColConceptF.MinWidth = 40;
            this.ColConceptF.Name = "ColConceptF";
            this.ColConceptF.OptionsColumn.AllowEdit = false;
            this.ColConceptF.OptionsColumn.ReadOnly = true;
            this.ColConceptF.Visible = true;
            this.ColConceptF.VisibleIndex = 34;
            this.ColConceptF.Width = 40;
            // 
            // chkConceptF
            // 
            this.chkConceptF.AutoHeight = false;
            this.chkConceptF.Name = "chkConceptF";
            // 
            // ColPoids
            // 
            this.ColPoids.Caption = "Poids";
            this.ColPoids.DisplayFormat.FormatString = "n2";
            this.ColPoids.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColPoids.FieldName = "PoidsModifie";
            this.ColPoids.MaxWidth = 70;
            this.ColPoids.MinWidth = 35;
            this.ColPoids.Name = "ColPoids";
            this.ColPoids.Visible = true;
            this.ColPoids.VisibleIndex = 35;
            this.ColPoids.Width = 35;
            // 
            // ColUmPoids
            // 
            this.ColUmPoids.Caption = "U.M. Poids";
            this.ColUmPoids.ColumnEdit = this.cmbUmPoids;
            this.ColUmPoids.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColUmPoids.FieldName = "ValeurUniteMesurePoids";
            this.ColUmPoids.MaxWidth = 70;
            this.ColUmPoids.MinWidth = 35;
            this.ColUmPoids.Name = "ColUmPoids";
            this.ColUmPoids.Visible = true;
            this.ColUmPoids.VisibleIndex = 36;
            this.ColUmPoids.Width = 35;
            // 
            // cmbUmPoids
            // 
            this.cmbUmPoids.AutoHeight = false;
            this.cmbUmPoids.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbUmPoids.Name = "cmbUmPoids";
            // 
            // ColNonTaxable
            // 
            this.ColNonTaxable.Caption = "Non taxable";
            this.ColNonTaxable.ColumnEdit = this.chkNonTaxable;
            this.ColNonTaxable.FieldName = "NonTaxableModifie";
            this.ColNonTaxable.MaxWidth = 70;
            this.ColNonTaxable.MinWidth = 40;
            this.ColNonTaxable.Name = "ColNonTaxable";
            this.ColNonTaxable.Visible = true;
            this.ColNonTaxable.VisibleIndex = 37;
            this.ColNonTaxable.Width = 40;
            // 
            // chkNonTaxable
            // 
            this.chkNonTaxable.AutoHeight = false;
            this.chkNonTaxable.Name = "chkNonTaxable";
            // 
            // ColPDSF
            // 
            this.ColPDSF.Caption = "PDSF";
            this.ColPDSF.DisplayFormat.FormatString = "c2";
            this.ColPDSF.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ColPDSF.FieldName = "PDSFModifie";
            this.ColPDSF.MaxWidth = 70;
            this.ColPDSF.Name = "ColPDSF";
            this.ColPDSF.Visible = true;
            this.ColPDSF.VisibleIndex = 38;
            this.ColPDSF.Width = 20;
            // 
            // btnChangementsDisable
            // 
            this.btnChangementsDisable.AutoHeight = false;
            this.btnChangementsDisable.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.btnChangementsDisable.Name = "btnChangementsDisable";
            this.btnChangementsDisable.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // customPanel1
            // 
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.customPanel1.Location = new System.Drawing.Point(1228, 58);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(10, 749);
            this.customPanel1.TabIndex = 280;
            // 
            // btnSelectionneTous
            // 
            this.btnSelectionneTous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectionneTous.Enabled = false;
            this.btnSelectionneTous.Location = new System.Drawing.Point(1128, 33);
            this.btnSelectionneTous.Name = "btnSelectionneTous";
            this.btnSelectionneTous.Size = new System.Drawing.Size(100, 23);
            this.btnSelectionneTous.TabIndex = 284;
            this.btnSelectionneTous.Text = "Sélectionner tous";
            this.btnSelectionneTous.Visible = false;
            this.btnSelectionneTous.Click += new System.EventHandler(this.btnSelectionneTous_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.customPanel3);
            this.panelControl1.Controls.Add(this.pnlDonnees);
            this.panelControl1.Controls.Add(this.pnlDashboardsEnregistres);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(25, 58);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(354, 749);
            this.panelControl1.TabIndex = 200;
            // 
            // pnlDashboardsEnregistres
            // 
            this.pnlDashboardsEnregistres.BackColor = System.Drawing.Color.Transparent;
            this.pnlDashboardsEnregistres.Controls.Add(this.dgvConfiguration);
            this.pnlDashboardsEnregistres.Controls.Add(this.label13);
            this.pnlDashboardsEnregistres.Controls.Add(this.btnEnregistrerConfiguration);
            this.pnlDashboardsEnregistres.Controls.Add(this.txtNomConfiguration);
            this.pnlDashboardsEnregistres.Controls.Add(this.label14);
            this.pnlDashboardsEnregistres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDashboardsEnregistres.Location = new System.Drawing.Point(3, 3);
            this.pnlDashboardsEnregistres.Name = "pnlDashboardsEnregistres";
            this.pnlDashboardsEnregistres.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlDashboardsEnregistres.Size = new System.Drawing.Size(348, 743);
            this.pnlDashboardsEnregistres.TabIndex = 285;
            // 
            // dgvConfiguration
            // 
            this.dgvConfiguration.AllowUserToAddRows = false;
            this.dgvConfiguration.AllowUserToDeleteRows = false;
            this.dgvConfiguration.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvConfiguration.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConfiguration.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConfiguration.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConfiguration.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfiguration.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfiguration.ColumnHeadersVisible = false;
            this.dgvConfiguration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom,
            this.ColDefault,
            this.ColSupprimer});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfiguration.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvConfiguration.EnableHeadersVisualStyles = false;
            this.dgvConfiguration.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvConfiguration.Location = new System.Drawing.Point(6, 197);
            this.dgvConfiguration.MultiSelect = false;
            this.dgvConfiguration.Name = "dgvConfiguration";
            this.dgvConfiguration.RowHeadersVisible = false;
            this.dgvConfiguration.RowHeadersWidth = 51;
            this.dgvConfiguration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfiguration.Size = new System.Drawing.Size(337, 537);
            this.dgvConfiguration.TabIndex = 0;
            this.dgvConfiguration.TabStop = false;
            this.dgvConfiguration.VirtualMode = true;
            this.dgvConfiguration.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfiguration_CellClick);
            this.dgvConfiguration.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfiguration_CellDoubleClick);
            this.dgvConfiguration.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvConfiguration_CellValueNeeded);
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColNom.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.MinimumWidth = 6;
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColDefault
            // 
            this.ColDefault.HeaderText = "Default";
            this.ColDefault.MinimumWidth = 6;
            this.ColDefault.Name = "ColDefault";
            this.ColDefault.Width = 30;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.MinimumWidth = 6;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Width = 30;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(3, 179);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(233, 17);
            this.label13.TabIndex = 3;
            this.label13.Text = "Charger une configuration existante";
            // 
            // btnEnregistrerConfiguration
            // 
            this.btnEnregistrerConfiguration.Image = null;
            this.btnEnregistrerConfiguration.Location = new System.Drawing.Point(6, 109);
            this.btnEnregistrerConfiguration.Name = "btnEnregistrerConfiguration";
            this.btnEnregistrerConfiguration.Size = new System.Drawing.Size(336, 23);
            this.btnEnregistrerConfiguration.TabIndex = 2;
            this.btnEnregistrerConfiguration.Text = "Enregistrer";
            this.btnEnregistrerConfiguration.Click += new System.EventHandler(this.btnEnregistrerConfiguration_Click);
            // 
            // txtNomConfiguration
            // 
            this.txtNomConfiguration.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomConfiguration.Location = new System.Drawing.Point(6, 82);
            this.txtNomConfiguration.MaxLength = 245;
            this.txtNomConfiguration.Name = "txtNomConfiguration";
            this.txtNomConfiguration.Size = new System.Drawing.Size(336, 20);
            this.txtNomConfiguration.TabIndex = 1;
            this.txtNomConfiguration.TextChanged += new System.EventHandler(this.txtNomConfiguration_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(3, 65);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(158, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "Nom de la configuration";
            // 
            // btnRetireTout
            // 
            this.btnRetireTout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetireTout.Enabled = false;
            this.btnRetireTout.Location = new System.Drawing.Point(1022, 33);
            this.btnRetireTout.Name = "btnRetireTout";
            this.btnRetireTout.Size = new System.Drawing.Size(100, 23);
            this.btnRetireTout.TabIndex = 285;
            this.btnRetireTout.Text = "Retirer tous";
            this.btnRetireTout.Visible = false;
            this.btnRetireTout.Click += new System.EventHandler(this.btnRetireTout_Click);
            // 
            // frmInventaireUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 807);
            this.Controls.Add(this.btnRetireTout);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnSelectionneTous);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lblNumero);
            this.Controls.Add(this.pnlFerme);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.qrAppelService);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInventaireUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchronisation des produits marchands";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInventaireUpdate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.chkActif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            this.pnlFerme.ResumeLayout(false);
            this.pnlDonnees.ResumeLayout(false);
            this.pnlDonnees.PerformLayout();
            this.pnlDescriptionFiltres.ResumeLayout(false);
            this.pnlDescriptionFiltres.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlTecsar.ResumeLayout(false);
            this.pnlTecsar.PerformLayout();
            this.pnlPromotion.ResumeLayout(false);
            this.pnlPromotion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherUpdateInventaire)).EndInit();
            this.customPanel3.ResumeLayout(false);
            this.customPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.produitBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscontinue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNouveau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectionPartiel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkModifieFiche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVenduEnLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetarderSynchroEnLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateEntreeEnVigueur.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateEntreeEnVigueur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHorsProgramme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConceptF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUmPoids)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNonTaxable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangementsDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.pnlDashboardsEnregistres.ResumeLayout(false);
            this.pnlDashboardsEnregistres.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
