namespace RENSATIX
{
    partial class frmLivraisonTraite
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLivraisonTraite));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem();
            this.qitmEtiquette = new Qios.DevSuite.Components.QToolItem();
            this.qitmNotifDeSuivi = new Qios.DevSuite.Components.QToolItem();
            this.qitmRenverserTout = new Qios.DevSuite.Components.QToolItem();
            this.qitmParamImprimante = new Qios.DevSuite.Components.QToolItem();
            this.qitmHistorique = new Qios.DevSuite.Components.QToolItem();
            this.lblEtape1 = new System.Windows.Forms.Label();
            this.dtpDateIns = new ControlesRensatix.ChoixDate();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDateDeReport = new ControlesRensatix.ChoixDate();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvLigneLivraison = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProduit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteLivreParVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteReellePrepare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEmpl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerEmpl = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColSelectionnerQtePrepare = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColQteExp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qitmLivraisonModifie = new Qios.DevSuite.Components.QToolItem();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSolde = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.btnConfirmer = new Qios.DevSuite.Components.QButton();
            this.lblNumLivraison = new System.Windows.Forms.Label();
            this.lblEtape2 = new System.Windows.Forms.Label();
            this.lblEtape3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblEtape4 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblDateLivraison = new System.Windows.Forms.Label();
            this.lblInfoLivraison = new System.Windows.Forms.Label();
            this.lblDateLiv = new System.Windows.Forms.Label();
            this.lblDateIns = new System.Windows.Forms.Label();
            this.lblDateInstallation = new System.Windows.Forms.Label();
            this.lblTypeLivraison = new System.Windows.Forms.Label();
            this.chkExclureCompletees = new System.Windows.Forms.CheckBox();
            this.lblStatutFlag = new System.Windows.Forms.Label();
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbEmplacementExpedition = new System.Windows.Forms.ComboBox();
            this.lblPoidTotalKG = new System.Windows.Forms.Label();
            this.lblPoidTotalLB = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblCommandeClient = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneLivraison)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.AllowCornerRounding = false;
            this.qRibbonCaption1.AppearanceKey = "ribbonTab";
            this.qRibbonCaption1.BackColor = System.Drawing.Color.Transparent;
            this.qRibbonCaption1.DoubleClickMaximizesForm = true;
            this.qRibbonCaption1.DrawEmbossed = false;
            this.qRibbonCaption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qRibbonCaption1.GlassPanel = Qios.DevSuite.Components.GlassPanelStyle.NonClicablePanels;
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Size = new System.Drawing.Size(1172, 21);
            this.qRibbonCaption1.Text = "Traiter cette préparation";
            // 
            // qToolBar1
            // 
            this.qToolBar1.AllowCornerRounding = false;
            this.qToolBar1.AnchorAlignment = Qios.DevSuite.Components.AnchorAlignment.BottomCenter;
            this.qToolBar1.AppearanceKey = "toolBar";
            this.qToolBar1.AutoSize = true;
            this.qToolBar1.BackColor = System.Drawing.Color.Transparent;
            this.qToolBar1.ButtonHorizontalPadding = new System.Windows.Forms.Padding(0);
            this.qToolBar1.ButtonVerticalPadding = new System.Windows.Forms.Padding(0);
            this.qToolBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.qToolBar1.GlassPanel = Qios.DevSuite.Components.GlassPanelStyle.DockedToTopBorder;
            this.qToolBar1.ImageMarginColor = System.Drawing.SystemColors.ControlLight;
            this.qToolBar1.Items.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmQuitter)),
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmEtiquette)),
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmNotifDeSuivi)),
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmRenverserTout)),
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmParamImprimante)),
            ((Qios.DevSuite.Components.QMenuItem)(this.qitmHistorique))});
            this.qToolBar1.ItemSpacing = 0;
            this.qToolBar1.Location = new System.Drawing.Point(0, 21);
            this.qToolBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.qToolBar1.Size = new System.Drawing.Size(891, 70);
            this.qToolBar1.Visible = false;
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.ImageIndex = 4;
            this.qitmQuitter.ImageWidth = 48;
            this.qitmQuitter.AccessibleName = "Fermer";
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEtiquette
            // 
            this.qitmEtiquette.ImageIndex = 6;
            this.qitmEtiquette.ImageWidth = 48;
            this.qitmEtiquette.AccessibleName = "Étiquette";
            this.qitmEtiquette.Title = "Étiquette";
            this.qitmEtiquette.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEtiquette_MenuItemActivated);
            // 
            // qitmNotifDeSuivi
            // 
            this.qitmNotifDeSuivi.ImageIndex = 30;
            this.qitmNotifDeSuivi.ImageWidth = 48;
            this.qitmNotifDeSuivi.AccessibleName = "Notification de suivi au vendeur";
            this.qitmNotifDeSuivi.Title = "Notification de suivi au vendeur";
            // 
            // qitmRenverserTout
            // 
            this.qitmRenverserTout.ImageIndex = 9;
            this.qitmRenverserTout.ImageWidth = 48;
            this.qitmRenverserTout.AccessibleName = "Tout renverser";
            this.qitmRenverserTout.Title = "Tout renverser";
            this.qitmRenverserTout.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRenverserTout_MenuItemActivated);
            // 
            // qitmParamImprimante
            // 
            this.qitmParamImprimante.BeginGroup = true;
            this.qitmParamImprimante.ImageIndex = 2;
            this.qitmParamImprimante.ImageWidth = 48;
            this.qitmParamImprimante.AccessibleName = "Param. impression";
            this.qitmParamImprimante.Title = "Param. impression";
            // 
            // qitmHistorique
            // 
            this.qitmHistorique.BeginGroup = true;
            this.qitmHistorique.ImageIndex = 29;
            this.qitmHistorique.ImageWidth = 48;
            this.qitmHistorique.AccessibleName = "Historique";
            this.qitmHistorique.Title = "Historique";
            // 
            // lblEtape1
            // 
            this.lblEtape1.AutoSize = true;
            this.lblEtape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEtape1.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblEtape1.Location = new System.Drawing.Point(240, 30);
            this.lblEtape1.Name = "lblEtape1";
            this.lblEtape1.Size = new System.Drawing.Size(78, 24);
            this.lblEtape1.TabIndex = 6;
            this.lblEtape1.Text = "Étape 1 :";
            // 
            // dtpDateIns
            // 
            this.dtpDateIns.AnneeMaxi = 2050;
            this.dtpDateIns.AnneeMini = 2000;
            this.dtpDateIns.AppearanceKey = "getDayWeek";
            this.dtpDateIns.Date = new System.DateTime(2007, 7, 24, 0, 0, 0, 0);
            this.dtpDateIns.Location = new System.Drawing.Point(706, 124);
            this.dtpDateIns.Name = "dtpDateIns";
            this.dtpDateIns.Size = new System.Drawing.Size(106, 20);
            this.dtpDateIns.TabIndex = 241;
            this.dtpDateIns.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(601, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 13);
            this.label4.TabIndex = 240;
            this.label4.Text = "Reporter l\'installation ";
            this.label4.Visible = false;
            // 
            // dtpDateDeReport
            // 
            this.dtpDateDeReport.AnneeMaxi = 2050;
            this.dtpDateDeReport.AnneeMini = 2000;
            this.dtpDateDeReport.AppearanceKey = "getDayWeek";
            this.dtpDateDeReport.Date = new System.DateTime(2007, 7, 24, 0, 0, 0, 0);
            this.dtpDateDeReport.Location = new System.Drawing.Point(706, 98);
            this.dtpDateDeReport.Name = "dtpDateDeReport";
            this.dtpDateDeReport.Size = new System.Drawing.Size(106, 20);
            this.dtpDateDeReport.TabIndex = 239;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(601, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 238;
            this.label2.Text = "Reporter la livraison ";
            // 
            // dgvLigneLivraison
            // 
            this.dgvLigneLivraison.AllowUserToAddRows = false;
            this.dgvLigneLivraison.AllowUserToDeleteRows = false;
            this.dgvLigneLivraison.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Desktop;
            this.dgvLigneLivraison.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLigneLivraison.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLigneLivraison.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLigneLivraison.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLigneLivraison.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLigneLivraison.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvLigneLivraison.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.dgvLigneLivraison.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLigneLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLigneLivraison.ColumnHeadersHeight = 30;
            this.dgvLigneLivraison.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLigne,
            this.ColProduit,
            this.ColDescription,
            this.ColQteLivreParVendeur,
            this.ColLocalisation,
            this.ColQteReellePrepare,
            this.ColEmpl,
            this.ColSupprimerEmpl,
            this.ColSelectionnerQtePrepare,
            this.ColQteExp,
            this.ColSelectionner,
            this.ColStatut});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLigneLivraison.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLigneLivraison.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLigneLivraison.Location = new System.Drawing.Point(0, 210);
            this.dgvLigneLivraison.MultiSelect = false;
            this.dgvLigneLivraison.Name = "dgvLigneLivraison";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Yellow;
            this.dgvLigneLivraison.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvLigneLivraison.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLigneLivraison.Size = new System.Drawing.Size(1044, 98);
            this.dgvLigneLivraison.TabIndex = 242;
            this.dgvLigneLivraison.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLigneLivraison_CellContentClick);
            this.dgvLigneLivraison.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLigneLivraison_DataError);
            // 
            // ColLigne
            // 
            this.ColLigne.HeaderText = "Ligne";
            this.ColLigne.Name = "ColLigne";
            this.ColLigne.ReadOnly = true;
            this.ColLigne.Width = 90;
            // 
            // ColProduit
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial Narrow", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.ColProduit.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColProduit.HeaderText = "Produit/Stock";
            this.ColProduit.MaxInputLength = 150;
            this.ColProduit.Name = "ColProduit";
            this.ColProduit.Width = 200;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.Width = 285;
            // 
            // ColQteLivreParVendeur
            // 
            this.ColQteLivreParVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.ColQteLivreParVendeur.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColQteLivreParVendeur.HeaderText = " Qté à préparer";
            this.ColQteLivreParVendeur.Name = "ColQteLivreParVendeur";
            this.ColQteLivreParVendeur.ReadOnly = true;
            this.ColQteLivreParVendeur.Width = 70;
            // 
            // ColLocalisation
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.ColLocalisation.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.Width = 90;
            // 
            // ColQteReellePrepare
            // 
            this.ColQteReellePrepare.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.ColQteReellePrepare.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColQteReellePrepare.HeaderText = "Qté réelle préparée";
            this.ColQteReellePrepare.MaxInputLength = 6;
            this.ColQteReellePrepare.Name = "ColQteReellePrepare";
            this.ColQteReellePrepare.Width = 70;
            // 
            // ColEmpl
            // 
            this.ColEmpl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColEmpl.HeaderText = "Emplacement de la commande préparée";
            this.ColEmpl.Name = "ColEmpl";
            this.ColEmpl.Width = 150;
            // 
            // ColSupprimerEmpl
            // 
            this.ColSupprimerEmpl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColSupprimerEmpl.HeaderText = "";
            this.ColSupprimerEmpl.Image = global::RENSATIX.Properties.Resources._1309906615_test_fail_16;
            this.ColSupprimerEmpl.Name = "ColSupprimerEmpl";
            this.ColSupprimerEmpl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColSelectionnerQtePrepare
            // 
            this.ColSelectionnerQtePrepare.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.ColSelectionnerQtePrepare.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColSelectionnerQtePrepare.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // Popup: refused by Mono's check-box cells
            this.ColSelectionnerQtePrepare.HeaderText = "Sélectionner la qté préparée ";
            this.ColSelectionnerQtePrepare.Name = "ColSelectionnerQtePrepare";
            this.ColSelectionnerQtePrepare.ReadOnly = true;
            this.ColSelectionnerQtePrepare.Width = 46;
            // 
            // ColQteExp
            // 
            this.ColQteExp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteExp.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteExp.HeaderText = "Qté réelle expédiée";
            this.ColQteExp.MaxInputLength = 150;
            this.ColQteExp.Name = "ColQteExp";
            this.ColQteExp.Width = 70;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.PaleTurquoise;
            this.ColSelectionner.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColSelectionner.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // Popup: refused by Mono's check-box cells
            this.ColSelectionner.HeaderText = "Sélectionner la qté expédiée ";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.ReadOnly = true;
            this.ColSelectionner.Width = 110;
            // 
            // ColStatut
            // 
            this.ColStatut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // qitmLivraisonModifie
            // 
            this.qitmLivraisonModifie.AccessibleName = ".";
            this.qitmLivraisonModifie.Title = ".";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.BackColor = System.Drawing.Color.PaleTurquoise;
            this.cmbSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(318, 47);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(225, 24);
            this.cmbSuccursale.Sorted = true;
            this.cmbSuccursale.TabIndex = 244;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(217, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 245;
            this.label1.Text = "Succursale/Stock";
            // 
            // lblSolde
            // 
            this.lblSolde.AutoSize = true;
            this.lblSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblSolde.Location = new System.Drawing.Point(609, 151);
            this.lblSolde.Name = "lblSolde";
            this.lblSolde.Size = new System.Drawing.Size(58, 13);
            this.lblSolde.TabIndex = 248;
            this.lblSolde.Text = "$1000.00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(565, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 249;
            this.label5.Text = "Solde";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.MediumBlue;
            this.label6.Location = new System.Drawing.Point(523, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 29);
            this.label6.TabIndex = 251;
            this.label6.Text = "Préparation";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(240, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(170, 24);
            this.label7.TabIndex = 252;
            this.label7.Text = "Traiter l\'expédition";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.MediumBlue;
            this.label8.Location = new System.Drawing.Point(523, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 29);
            this.label8.TabIndex = 253;
            this.label8.Text = "Expédition";
            // 
            // qToolBar2
            // 
            this.qToolBar2.AllowCornerRounding = false;
            this.qToolBar2.AppearanceKey = "toolBar";
            this.qToolBar2.BackColor = System.Drawing.Color.Transparent;
            this.qToolBar2.ButtonHorizontalPadding = new System.Windows.Forms.Padding(2);
            this.qToolBar2.ButtonVerticalPadding = new System.Windows.Forms.Padding(2);
            this.qToolBar2.Location = new System.Drawing.Point(0, 0);
            this.qToolBar2.Size = new System.Drawing.Size(100, 25);
            // 
            // qToolBar3
            // 
            this.qToolBar3.AllowCornerRounding = false;
            this.qToolBar3.AppearanceKey = "toolBar";
            this.qToolBar3.BackColor = System.Drawing.Color.Transparent;
            this.qToolBar3.ButtonHorizontalPadding = new System.Windows.Forms.Padding(2);
            this.qToolBar3.ButtonVerticalPadding = new System.Windows.Forms.Padding(2);
            this.qToolBar3.Location = new System.Drawing.Point(0, 0);
            this.qToolBar3.Size = new System.Drawing.Size(100, 25);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "Disk 16px");
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.AccessibleName = "&Confirmer";
            this.btnConfirmer.AppearanceKey = "toolBar";
            this.btnConfirmer.ButtonType = Qios.DevSuite.Components.AccessoryButtonTypes.None;
            this.btnConfirmer.DropDownArrows = false;
            this.btnConfirmer.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnConfirmer.Image = global::RENSATIX.Properties.Resources.accept;
            this.btnConfirmer.ImageScaling = new System.Drawing.Size(32, 32);
            this.btnConfirmer.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.btnConfirmer.Location = new System.Drawing.Point(521, 314);
            this.btnConfirmer.MinimumSize = new System.Drawing.Size(75, 50);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.btnConfirmer.Size = new System.Drawing.Size(223, 50);
            this.btnConfirmer.SubItemLayout = Qios.DevSuite.Components.SubItemLayout.Horizontal;
            this.btnConfirmer.TabIndex = 0;
            this.btnConfirmer.Title = "Confirmer";
            this.btnConfirmer.ToolTipText = "Confirmer la modification (ctlr + shift +F12)";
            this.btnConfirmer.Click += new System.EventHandler(this.btnConfirmer_Click);
            // 
            // lblNumLivraison
            // 
            this.lblNumLivraison.AutoSize = true;
            this.lblNumLivraison.BackColor = System.Drawing.Color.Transparent;
            this.lblNumLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumLivraison.ForeColor = System.Drawing.Color.Black;
            this.lblNumLivraison.Location = new System.Drawing.Point(34, 5);
            this.lblNumLivraison.Name = "lblNumLivraison";
            this.lblNumLivraison.Size = new System.Drawing.Size(101, 20);
            this.lblNumLivraison.TabIndex = 6;
            this.lblNumLivraison.Text = "Numéro #";
            // 
            // lblEtape2
            // 
            this.lblEtape2.AutoSize = true;
            this.lblEtape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.lblEtape2.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblEtape2.Location = new System.Drawing.Point(240, 54);
            this.lblEtape2.Name = "lblEtape2";
            this.lblEtape2.Size = new System.Drawing.Size(78, 24);
            this.lblEtape2.TabIndex = 6;
            this.lblEtape2.Text = "Étape 2 :";
            // 
            // lblEtape3
            // 
            this.lblEtape3.AutoSize = true;
            this.lblEtape3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
            this.lblEtape3.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblEtape3.Location = new System.Drawing.Point(240, 80);
            this.lblEtape3.Name = "lblEtape3";
            this.lblEtape3.Size = new System.Drawing.Size(78, 24);
            this.lblEtape3.TabIndex = 6;
            this.lblEtape3.Text = "Étape 3 :";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label10.ForeColor = System.Drawing.Color.SlateBlue;
            this.label10.Location = new System.Drawing.Point(327, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(351, 13);
            this.label10.TabIndex = 254;
            this.label10.Text = "Les quantités préparées et les détails des items doivent être complétés par l\'usag" +
                "er.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label11.ForeColor = System.Drawing.Color.SlateBlue;
            this.label11.Location = new System.Drawing.Point(327, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(494, 13);
            this.label11.TabIndex = 255;
            this.label11.Text = "Par défaut la quantité préparée est égale à la quantité en inventaire, sinon le c" +
                "hamp doit être complété par l\'usager.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label12.ForeColor = System.Drawing.Color.SlateBlue;
            this.label12.Location = new System.Drawing.Point(327, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(142, 13);
            this.label12.TabIndex = 256;
            this.label12.Text = "Les quantités expédiées.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label13.ForeColor = System.Drawing.Color.SlateBlue;
            this.label13.Location = new System.Drawing.Point(335, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 13);
            this.label13.TabIndex = 256;
            this.label13.Text = "Client";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(477, 183);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(158, 20);
            this.label14.TabIndex = 256;
            this.label14.Text = "Date de livraison";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label15.ForeColor = System.Drawing.Color.SlateBlue;
            this.label15.Location = new System.Drawing.Point(343, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 13);
            this.label15.TabIndex = 256;
            this.label15.Text = "Lignes :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label3.ForeColor = System.Drawing.Color.SlateBlue;
            this.label3.Location = new System.Drawing.Point(569, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(209, 13);
            this.label3.TabIndex = 257;
            this.label3.Text = "Type de livraison• et date figurant sur le BL :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label9.ForeColor = System.Drawing.Color.SlateBlue;
            this.label9.Location = new System.Drawing.Point(525, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(254, 13);
            this.label9.TabIndex = 258;
            this.label9.Text = "Livraison *prévue/installation **prioritaire avant 23:59:59";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label16.ForeColor = System.Drawing.Color.SlateBlue;
            this.label16.Location = new System.Drawing.Point(525, 51);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 259;
            this.label16.Text = "Légende :";
            // 
            // lblEtape4
            // 
            this.lblEtape4.AutoSize = true;
            this.lblEtape4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lblEtape4.ForeColor = System.Drawing.Color.Blue;
            this.lblEtape4.Location = new System.Drawing.Point(363, 314);
            this.lblEtape4.Name = "lblEtape4";
            this.lblEtape4.Size = new System.Drawing.Size(152, 29);
            this.lblEtape4.TabIndex = 260;
            this.lblEtape4.Text = "Étape 4------->";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.SlateBlue;
            this.label17.Location = new System.Drawing.Point(342, 128);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(183, 13);
            this.label17.TabIndex = 256;
            this.label17.Text = "Balance due     ---->     pour la transaction";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(365, 183);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 20);
            this.label18.TabIndex = 261;
            this.label18.Text = "Liv. prévue * :";
            // 
            // lblDateLivraison
            // 
            this.lblDateLivraison.AutoSize = true;
            this.lblDateLivraison.BackColor = System.Drawing.Color.Transparent;
            this.lblDateLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblDateLivraison.Location = new System.Drawing.Point(701, 183);
            this.lblDateLivraison.Name = "lblDateLivraison";
            this.lblDateLivraison.Size = new System.Drawing.Size(191, 20);
            this.lblDateLivraison.TabIndex = 256;
            this.lblDateLivraison.Text = "Un time of Thursday";
            // 
            // lblInfoLivraison
            // 
            this.lblInfoLivraison.AutoEllipsis = true;
            this.lblInfoLivraison.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblInfoLivraison.Location = new System.Drawing.Point(-1, 313);
            this.lblInfoLivraison.Name = "lblInfoLivraison";
            this.lblInfoLivraison.Size = new System.Drawing.Size(351, 51);
            this.lblInfoLivraison.TabIndex = 256;
            this.lblInfoLivraison.Text = "Un time of Thursday";
            // 
            // lblDateLiv
            // 
            this.lblDateLiv.AutoSize = true;
            this.lblDateLiv.BackColor = System.Drawing.Color.Transparent;
            this.lblDateLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblDateLiv.Location = new System.Drawing.Point(603, 182);
            this.lblDateLiv.Name = "lblDateLiv";
            this.lblDateLiv.Size = new System.Drawing.Size(95, 20);
            this.lblDateLiv.TabIndex = 262;
            this.lblDateLiv.Text = "Ins. prévue";
            // 
            // lblDateIns
            // 
            this.lblDateIns.AutoSize = true;
            this.lblDateIns.BackColor = System.Drawing.Color.Transparent;
            this.lblDateIns.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblDateIns.Location = new System.Drawing.Point(477, 220);
            this.lblDateIns.Name = "lblDateIns";
            this.lblDateIns.Size = new System.Drawing.Size(218, 20);
            this.lblDateIns.TabIndex = 256;
            this.lblDateIns.Text = "Date prévue installation";
            // 
            // lblDateInstallation
            // 
            this.lblDateInstallation.AutoSize = true;
            this.lblDateInstallation.BackColor = System.Drawing.Color.Transparent;
            this.lblDateInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblDateInstallation.Location = new System.Drawing.Point(701, 220);
            this.lblDateInstallation.Name = "lblDateInstallation";
            this.lblDateInstallation.Size = new System.Drawing.Size(191, 20);
            this.lblDateInstallation.TabIndex = 256;
            this.lblDateInstallation.Text = "Un time of Thursday";
            this.lblDateInstallation.Visible = false;
            // 
            // lblTypeLivraison
            // 
            this.lblTypeLivraison.AutoSize = true;
            this.lblTypeLivraison.BackColor = System.Drawing.Color.Transparent;
            this.lblTypeLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblTypeLivraison.Location = new System.Drawing.Point(773, 2);
            this.lblTypeLivraison.Name = "lblTypeLivraison";
            this.lblTypeLivraison.Size = new System.Drawing.Size(191, 20);
            this.lblTypeLivraison.TabIndex = 256;
            this.lblTypeLivraison.Text = "Un time of Thursday";
            // 
            // chkExclureCompletees
            // 
            this.chkExclureCompletees.AutoSize = true;
            this.chkExclureCompletees.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.chkExclureCompletees.Location = new System.Drawing.Point(758, 403);
            this.chkExclureCompletees.Name = "chkExclureCompletees";
            this.chkExclureCompletees.Size = new System.Drawing.Size(265, 17);
            this.chkExclureCompletees.TabIndex = 263;
            this.chkExclureCompletees.Text = "Masquer les items des commandes déjà complétées";
            this.chkExclureCompletees.UseVisualStyleBackColor = true;
            this.chkExclureCompletees.CheckedChanged += new System.EventHandler(this.chkExclureCompletees_CheckedChanged);
            // 
            // lblStatutFlag
            // 
            this.lblStatutFlag.AutoSize = true;
            this.lblStatutFlag.BackColor = System.Drawing.Color.Magenta;
            this.lblStatutFlag.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblStatutFlag.ForeColor = System.Drawing.Color.White;
            this.lblStatutFlag.Location = new System.Drawing.Point(751, 371);
            this.lblStatutFlag.Name = "lblStatutFlag";
            this.lblStatutFlag.Size = new System.Drawing.Size(280, 18);
            this.lblStatutFlag.TabIndex = 264;
            this.lblStatutFlag.Text = "Attente d\'une nouvelle date de livraison";
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.label22);
            this.customPanel1.Controls.Add(this.cmbEmplacementExpedition);
            this.customPanel1.Controls.Add(this.lblPoidTotalKG);
            this.customPanel1.Controls.Add(this.lblPoidTotalLB);
            this.customPanel1.Controls.Add(this.label21);
            this.customPanel1.Controls.Add(this.label20);
            this.customPanel1.Controls.Add(this.lblCommandeClient);
            this.customPanel1.Controls.Add(this.label19);
            this.customPanel1.Controls.Add(this.label13);
            this.customPanel1.Controls.Add(this.label17);
            this.customPanel1.Controls.Add(this.label10);
            this.customPanel1.Controls.Add(this.label15);
            this.customPanel1.Controls.Add(this.label9);
            this.customPanel1.Controls.Add(this.label3);
            this.customPanel1.Controls.Add(this.lblTypeLivraison);
            this.customPanel1.Controls.Add(this.label16);
            this.customPanel1.Controls.Add(this.label11);
            this.customPanel1.Controls.Add(this.label12);
            this.customPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.customPanel1.Location = new System.Drawing.Point(220, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(887, 170);
            this.customPanel1.TabIndex = 265;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(45, 151);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(111, 13);
            this.label22.TabIndex = 291;
            this.label22.Text = "Emplacement expédition";
            // 
            // cmbEmplacementExpedition
            // 
            this.cmbEmplacementExpedition.BackColor = System.Drawing.Color.PaleTurquoise;
            this.cmbEmplacementExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbEmplacementExpedition.FormattingEnabled = true;
            this.cmbEmplacementExpedition.Location = new System.Drawing.Point(162, 144);
            this.cmbEmplacementExpedition.Name = "cmbEmplacementExpedition";
            this.cmbEmplacementExpedition.Size = new System.Drawing.Size(164, 21);
            this.cmbEmplacementExpedition.Sorted = true;
            this.cmbEmplacementExpedition.TabIndex = 290;
            this.cmbEmplacementExpedition.SelectedIndexChanged += new System.EventHandler(this.cmbEmplacementExpedition_SelectedIndexChanged);
            // 
            // lblPoidTotalKG
            // 
            this.lblPoidTotalKG.AutoSize = true;
            this.lblPoidTotalKG.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblPoidTotalKG.Location = new System.Drawing.Point(86, 118);
            this.lblPoidTotalKG.Name = "lblPoidTotalKG";
            this.lblPoidTotalKG.Size = new System.Drawing.Size(22, 17);
            this.lblPoidTotalKG.TabIndex = 273;
            this.lblPoidTotalKG.Text = "....";
            // 
            // lblPoidTotalLB
            // 
            this.lblPoidTotalLB.AutoSize = true;
            this.lblPoidTotalLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblPoidTotalLB.Location = new System.Drawing.Point(45, 101);
            this.lblPoidTotalLB.Name = "lblPoidTotalLB";
            this.lblPoidTotalLB.Size = new System.Drawing.Size(22, 17);
            this.lblPoidTotalLB.TabIndex = 272;
            this.lblPoidTotalLB.Text = "....";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 121);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(37, 13);
            this.label21.TabIndex = 271;
            this.label21.Text = "... en kg";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(2, 103);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(39, 13);
            this.label20.TabIndex = 270;
            this.label20.Text = "... en lb";
            // 
            // lblCommandeClient
            // 
            this.lblCommandeClient.AutoSize = true;
            this.lblCommandeClient.BackColor = System.Drawing.Color.Transparent;
            this.lblCommandeClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCommandeClient.Location = new System.Drawing.Point(369, 15);
            this.lblCommandeClient.Name = "lblCommandeClient";
            this.lblCommandeClient.Size = new System.Drawing.Size(25, 20);
            this.lblCommandeClient.TabIndex = 269;
            this.lblCommandeClient.Text = "...";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label19.Location = new System.Drawing.Point(237, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(134, 17);
            this.label19.TabIndex = 268;
            this.label19.Text = "Commande client :";
            // 
            // RENSATIX.frmLivraisonTraite
            this.ClientSize = new System.Drawing.Size(1172, 329);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpDateIns);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpDateDeReport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lblStatutFlag);
            this.Controls.Add(this.chkExclureCompletees);
            this.Controls.Add(this.lblInfoLivraison);
            this.Controls.Add(this.lblDateInstallation);
            this.Controls.Add(this.lblDateLiv);
            this.Controls.Add(this.lblDateIns);
            this.Controls.Add(this.lblDateLivraison);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblEtape4);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblSolde);
            this.Controls.Add(this.lblEtape3);
            this.Controls.Add(this.lblEtape2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.dgvLigneLivraison);
            this.Controls.Add(this.lblEtape1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.lblNumLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmLivraisonTraite";
            this.Text = "Traiter cette préparation";
            this.Shown += new System.EventHandler(this.frmLivraisonTraite_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLivraisonTraite_FormClosing);
            this.SizeChanged += new System.EventHandler(this.frmLivraisonTraite_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigneLivraison)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblEtape1;
        private ControlesRensatix.ChoixDate dtpDateIns;
        private System.Windows.Forms.Label label4;
        private ControlesRensatix.ChoixDate dtpDateDeReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteLivreParVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteReellePrepare;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEmpl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionnerQtePrepare;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private Qios.DevSuite.Components.QToolItem qitmLivraisonModifie;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSolde;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmRenverserTout;
        private Qios.DevSuite.Components.QToolItem qitmEtiquette;
        private Qios.DevSuite.Components.QButton btnConfirmer;
        private System.Windows.Forms.Label lblNumLivraison;
        private System.Windows.Forms.Label lblEtape2;
        private System.Windows.Forms.Label lblEtape3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblEtape4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblDateLivraison;
        private System.Windows.Forms.Label lblInfoLivraison;
        private System.Windows.Forms.Label lblDateLiv;
        private System.Windows.Forms.Label lblDateIns;
        private System.Windows.Forms.Label lblDateInstallation;
        private System.Windows.Forms.Label lblTypeLivraison;
        private System.Windows.Forms.CheckBox chkExclureCompletees;
        private System.Windows.Forms.Label lblStatutFlag;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmNotifDeSuivi;
        private Qios.DevSuite.Components.QToolItem qitmParamImprimante;
        private Qios.DevSuite.Components.QToolItem qitmHistorique;
        private CustomCtrl.CustomDataGridView dgvLigneLivraison;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerEmpl;
        private Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.ComboBox cmbEmplacementExpedition;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblCommandeClient;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblPoidTotalLB;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblPoidTotalKG;
    }
}
