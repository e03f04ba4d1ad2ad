namespace RENSATIX
{
	partial class frmRechercheReparation
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheReparation));
			this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
			this.qASQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qASSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qASVider = new Qios.DevSuite.Components.QToolItem(this.components);
			this.dgvReparations = new RENSATIX.CustomCtrl.CustomDataGridView();
			this.NumRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppelService = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FournService = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Client = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtNumero = new System.Windows.Forms.TextBox();
			this.txtAS = new System.Windows.Forms.TextBox();
			this.txtFS = new System.Windows.Forms.TextBox();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.txtClient = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvReparations)).BeginInit();
			this.SuspendLayout();
			// 
			// qrAppelService
			// 
			this.qrAppelService.Location = new System.Drawing.Point(0, 0);
			this.qrAppelService.Name = "qrAppelService";
			this.qrAppelService.Size = new System.Drawing.Size(1013, 28);
			this.qrAppelService.TabIndex = 16;
			this.qrAppelService.TabStop = false;
			this.qrAppelService.Text = "frmRechercheReparation";
			// 
			// qtbASRecherche
			// 
			this.qtbASRecherche.Configuration.CanClose = false;
			this.qtbASRecherche.Configuration.CanCustomize = false;
			this.qtbASRecherche.Configuration.CanMove = false;
			this.qtbASRecherche.Location = new System.Drawing.Point(-1, 28);
			this.qtbASRecherche.Name = "qtbASRecherche";
			this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qtbASRecherche.RequestedPosition = 2;
			this.qtbASRecherche.RowIndex = 0;
			this.qtbASRecherche.Size = new System.Drawing.Size(275, 30);
			this.qtbASRecherche.TabIndex = 17;
			this.qtbASRecherche.TabStop = false;
			this.qtbASRecherche.ToolBarIndex = 0;
			this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
			this.qASQuitter,
			this.qASSelectionner,
			this.qASVider});
			// 
			// qASQuitter
			// 
			this.qASQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qASQuitter.Icon")));
			this.qASQuitter.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.Fermer;
			this.qASQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASQuitter_MenuItemActivated);
			// 
			// qASSelectionner
			// 
			this.qASSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qASSelectionner.Icon")));
			this.qASSelectionner.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.Selectionner;
			this.qASSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASSelectionner_MenuItemActivated);
			// 
			// qASVider
			// 
			this.qASVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qASVider.Icon")));
			this.qASVider.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.ViderEcran;
			this.qASVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASVider_MenuItemActivated);
			// 
			// dgvReparations
			// 
			this.dgvReparations.AllowUserToAddRows = false;
			this.dgvReparations.AllowUserToDeleteRows = false;
			this.dgvReparations.AllowUserToResizeColumns = false;
			this.dgvReparations.AllowUserToResizeRows = false;
			this.dgvReparations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvReparations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvReparations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.NumRep,
			this.AppelService,
			this.FournService,
			this.Details,
			this.Client});
			this.dgvReparations.Location = new System.Drawing.Point(14, 97);
			this.dgvReparations.MultiSelect = false;
			this.dgvReparations.Name = "dgvReparations";
			this.dgvReparations.ReadOnly = true;
			this.dgvReparations.RowHeadersVisible = false;
			this.dgvReparations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvReparations.Size = new System.Drawing.Size(987, 569);
			this.dgvReparations.TabIndex = 18;
			this.dgvReparations.TabStop = false;
			this.dgvReparations.DoubleClick += new System.EventHandler(this.dgvReparations_DoubleClick);
			this.dgvReparations.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvReparations_KeyDown);
			// 
			// NumRep
			// 
			this.NumRep.DataPropertyName = "IdReparation";
			this.NumRep.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.Numero;
			this.NumRep.Name = "NumRep";
			this.NumRep.ReadOnly = true;
			this.NumRep.Width = 60;
			// 
			// AppelService
			// 
			this.AppelService.DataPropertyName = "NumAppelService";
			this.AppelService.HeaderText = "Appel de service";
			this.AppelService.Name = "AppelService";
			this.AppelService.ReadOnly = true;
			this.AppelService.Width = 80;
			// 
			// FournService
			// 
			this.FournService.DataPropertyName = "NomFournService";
			this.FournService.HeaderText = "Fournisseur de service";
			this.FournService.Name = "FournService";
			this.FournService.ReadOnly = true;
			this.FournService.Width = 200;
			// 
			// Details
			// 
			this.Details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Details.DataPropertyName = "Details";
			this.Details.HeaderText = "Détails";
			this.Details.Name = "Details";
			this.Details.ReadOnly = true;
			// 
			// Client
			// 
			this.Client.DataPropertyName = "NomClient";
			this.Client.HeaderText = "Client";
			this.Client.Name = "Client";
			this.Client.ReadOnly = true;
			this.Client.Width = 200;
			// 
			// txtNumero
			// 
			this.txtNumero.Location = new System.Drawing.Point(14, 74);
			this.txtNumero.Name = "txtNumero";
			this.txtNumero.Size = new System.Drawing.Size(59, 21);
			this.txtNumero.TabIndex = 20;
			this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
			// 
			// txtAS
			// 
			this.txtAS.Location = new System.Drawing.Point(75, 74);
			this.txtAS.Name = "txtAS";
			this.txtAS.Size = new System.Drawing.Size(79, 21);
			this.txtAS.TabIndex = 21;
			this.txtAS.TextChanged += new System.EventHandler(this.txtAS_TextChanged);
			// 
			// txtFS
			// 
			this.txtFS.Location = new System.Drawing.Point(156, 74);
			this.txtFS.Name = "txtFS";
			this.txtFS.Size = new System.Drawing.Size(198, 21);
			this.txtFS.TabIndex = 22;
			this.txtFS.TextChanged += new System.EventHandler(this.txtFS_TextChanged);
			// 
			// txtDetails
			// 
			this.txtDetails.Location = new System.Drawing.Point(356, 74);
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.Size = new System.Drawing.Size(442, 21);
			this.txtDetails.TabIndex = 23;
			this.txtDetails.TextChanged += new System.EventHandler(this.txtDetails_TextChanged);
			// 
			// txtClient
			// 
			this.txtClient.Location = new System.Drawing.Point(800, 74);
			this.txtClient.Name = "txtClient";
			this.txtClient.Size = new System.Drawing.Size(201, 21);
			this.txtClient.TabIndex = 24;
			this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
			// 
			// frmRechercheReparation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1013, 678);
			this.Controls.Add(this.txtClient);
			this.Controls.Add(this.txtDetails);
			this.Controls.Add(this.txtFS);
			this.Controls.Add(this.txtAS);
			this.Controls.Add(this.txtNumero);
			this.Controls.Add(this.dgvReparations);
			this.Controls.Add(this.qtbASRecherche);
			this.Controls.Add(this.qrAppelService);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmRechercheReparation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmRechercheReparation";
			this.Load += new System.EventHandler(this.frmRechercheReparation_Load);
			this.Shown += new System.EventHandler(this.frmRechercheReparation_Shown);
			((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvReparations)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
		private Qios.DevSuite.Components.QToolBar qtbASRecherche;
		private Qios.DevSuite.Components.QToolItem qASQuitter;
		private Qios.DevSuite.Components.QToolItem qASSelectionner;
		private Qios.DevSuite.Components.QToolItem qASVider;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvReparations;
		private System.Windows.Forms.TextBox txtNumero;
		private System.Windows.Forms.TextBox txtAS;
		private System.Windows.Forms.TextBox txtFS;
		private System.Windows.Forms.TextBox txtDetails;
		private System.Windows.Forms.TextBox txtClient;
		private System.Windows.Forms.DataGridViewTextBoxColumn NumRep;
		private System.Windows.Forms.DataGridViewTextBoxColumn AppelService;
		private System.Windows.Forms.DataGridViewTextBoxColumn FournService;
		private System.Windows.Forms.DataGridViewTextBoxColumn Details;
		private System.Windows.Forms.DataGridViewTextBoxColumn Client;
	}
}
