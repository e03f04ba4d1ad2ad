namespace RENSATIX
{
    partial class frmRechercheAppelService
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheAppelService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bar = new Qios.DevSuite.Components.QToolBarHost();
            this.ChkNePasAffFermer = new System.Windows.Forms.CheckBox();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qASQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvAS = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtRef = new System.Windows.Forms.TextBox();
            this.txtRep = new System.Windows.Forms.TextBox();
            this.txtNumClient = new System.Windows.Forms.TextBox();
            this.txtNomAdresse = new System.Windows.Forms.TextBox();
            this.cmbTypeAppel = new System.Windows.Forms.ComboBox();
            this.txtNoReclamation = new System.Windows.Forms.TextBox();
            this.colNumAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colnumClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeAppel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNomAdr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColReclamation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bar)).BeginInit();
            this.bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAS)).BeginInit();
            this.SuspendLayout();
            // 
            // bar
            // 
            this.bar.Controls.Add(this.ChkNePasAffFermer);
            this.bar.Controls.Add(this.qtbASRecherche);
            this.bar.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar.Location = new System.Drawing.Point(0, 28);
            this.bar.Name = "bar";
            this.bar.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.bar.Size = new System.Drawing.Size(1247, 34);
            this.bar.TabIndex = 14;
            this.bar.TabStop = false;
            // 
            // ChkNePasAffFermer
            // 
            this.ChkNePasAffFermer.AutoSize = true;
            this.ChkNePasAffFermer.Checked = true;
            this.ChkNePasAffFermer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkNePasAffFermer.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ChkNePasAffFermer.Location = new System.Drawing.Point(276, 7);
            this.ChkNePasAffFermer.Name = "ChkNePasAffFermer";
            this.ChkNePasAffFermer.Size = new System.Drawing.Size(266, 19);
            this.ChkNePasAffFermer.TabIndex = 9;
            this.ChkNePasAffFermer.TabStop = false;
            this.ChkNePasAffFermer.Text = RENSATIX.Strings.en_CA.RechercheAppelsService.NePasAppelFerme;
            this.ChkNePasAffFermer.UseVisualStyleBackColor = true;
            this.ChkNePasAffFermer.CheckedChanged += new System.EventHandler(this.ChkNePasAffFermer_CheckedChanged);
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new System.Drawing.Point(2, 2);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new System.Drawing.Size(268, 30);
            this.qtbASRecherche.TabIndex = 8;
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
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(1247, 28);
            this.qrAppelService.TabIndex = 15;
            this.qrAppelService.TabStop = false;
            this.qrAppelService.Text = RENSATIX.Strings.en_CA.RechercheAppelsService.RechercheAppelService;
            // 
            // dgvAS
            // 
            this.dgvAS.AllowUserToAddRows = false;
            this.dgvAS.AllowUserToDeleteRows = false;
            this.dgvAS.AllowUserToResizeColumns = false;
            this.dgvAS.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvAS.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAS.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvAS.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAS.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumAS,
            this.colnumClient,
            this.colClient,
            this.colRef,
            this.colRep,
            this.colTypeAppel,
            this.ColNomAdr,
            this.ColReclamation});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAS.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAS.EnableHeadersVisualStyles = false;
            this.dgvAS.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvAS.Location = new System.Drawing.Point(14, 103);
            this.dgvAS.MultiSelect = false;
            this.dgvAS.Name = "dgvAS";
            this.dgvAS.ReadOnly = true;
            this.dgvAS.RowHeadersVisible = false;
            this.dgvAS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAS.Size = new System.Drawing.Size(1224, 639);
            this.dgvAS.TabIndex = 16;
            this.dgvAS.TabStop = false;
            this.dgvAS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAS_CellDoubleClick);
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(14, 80);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(98, 21);
            this.txtNumero.TabIndex = 1;
            this.txtNumero.Enter += new System.EventHandler(this.txtNumero_Enter);
            this.txtNumero.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumero_KeyUp);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(215, 80);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(242, 21);
            this.txtClient.TabIndex = 3;
            this.txtClient.Enter += new System.EventHandler(this.txtClient_Enter);
            this.txtClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtClient_KeyUp);
            // 
            // txtRef
            // 
            this.txtRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRef.Location = new System.Drawing.Point(461, 80);
            this.txtRef.Name = "txtRef";
            this.txtRef.Size = new System.Drawing.Size(97, 21);
            this.txtRef.TabIndex = 4;
            this.txtRef.Enter += new System.EventHandler(this.txtRef_Enter);
            this.txtRef.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRef_KeyUp);
            // 
            // txtRep
            // 
            this.txtRep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRep.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRep.Location = new System.Drawing.Point(561, 80);
            this.txtRep.Name = "txtRep";
            this.txtRep.Size = new System.Drawing.Size(98, 21);
            this.txtRep.TabIndex = 5;
            this.txtRep.Enter += new System.EventHandler(this.txtRep_Enter);
            this.txtRep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRep_KeyUp);
            // 
            // txtNumClient
            // 
            this.txtNumClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumClient.Location = new System.Drawing.Point(115, 80);
            this.txtNumClient.Name = "txtNumClient";
            this.txtNumClient.Size = new System.Drawing.Size(97, 21);
            this.txtNumClient.TabIndex = 2;
            this.txtNumClient.Enter += new System.EventHandler(this.txtNumClient_Enter);
            this.txtNumClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNumClient_KeyUp);
            // 
            // txtNomAdresse
            // 
            this.txtNomAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNomAdresse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomAdresse.Location = new System.Drawing.Point(811, 80);
            this.txtNomAdresse.Name = "txtNomAdresse";
            this.txtNomAdresse.Size = new System.Drawing.Size(274, 21);
            this.txtNomAdresse.TabIndex = 17;
            // 
            // cmbTypeAppel
            // 
            this.cmbTypeAppel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeAppel.DropDownWidth = 146;
            this.cmbTypeAppel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTypeAppel.FormattingEnabled = true;
            this.cmbTypeAppel.IntegralHeight = false;
            this.cmbTypeAppel.Location = new System.Drawing.Point(662, 80);
            this.cmbTypeAppel.MaxDropDownItems = 15;
            this.cmbTypeAppel.Name = "cmbTypeAppel";
            this.cmbTypeAppel.Size = new System.Drawing.Size(146, 21);
            this.cmbTypeAppel.TabIndex = 18;
            // 
            // txtNoReclamation
            // 
            this.txtNoReclamation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoReclamation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNoReclamation.Location = new System.Drawing.Point(1089, 80);
            this.txtNoReclamation.Name = "txtNoReclamation";
            this.txtNoReclamation.Size = new System.Drawing.Size(146, 21);
            this.txtNoReclamation.TabIndex = 19;
            // 
            // colNumAS
            // 
            this.colNumAS.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.Numero;
            this.colNumAS.Name = "colNumAS";
            this.colNumAS.ReadOnly = true;
            // 
            // colnumClient
            // 
            this.colnumClient.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.NoClient;
            this.colnumClient.Name = "colnumClient";
            this.colnumClient.ReadOnly = true;
            // 
            // colClient
            // 
            this.colClient.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.Client;
            this.colClient.Name = "colClient";
            this.colClient.ReadOnly = true;
            this.colClient.Width = 246;
            // 
            // colRef
            // 
            this.colRef.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.Reference;
            this.colRef.Name = "colRef";
            this.colRef.ReadOnly = true;
            // 
            // colRep
            // 
            this.colRep.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.Representant;
            this.colRep.Name = "colRep";
            this.colRep.ReadOnly = true;
            // 
            // colTypeAppel
            // 
            this.colTypeAppel.HeaderText = "Type d'appel";
            this.colTypeAppel.Name = "colTypeAppel";
            this.colTypeAppel.ReadOnly = true;
            this.colTypeAppel.Width = 150;
            // 
            // ColNomAdr
            // 
            this.ColNomAdr.HeaderText = RENSATIX.Strings.en_CA.RechercheAppelsService.NomAdresse;
            this.ColNomAdr.Name = "ColNomAdr";
            this.ColNomAdr.ReadOnly = true;
            this.ColNomAdr.Width = 278;
            // 
            // ColReclamation
            // 
            this.ColReclamation.HeaderText = "No réclamation";
            this.ColReclamation.Name = "ColReclamation";
            this.ColReclamation.ReadOnly = true;
            this.ColReclamation.Width = 150;
            // 
            // frmRechercheAppelService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1247, 750);
            this.Controls.Add(this.txtNoReclamation);
            this.Controls.Add(this.cmbTypeAppel);
            this.Controls.Add(this.txtNomAdresse);
            this.Controls.Add(this.txtNumClient);
            this.Controls.Add(this.txtRep);
            this.Controls.Add(this.txtRef);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.dgvAS);
            this.Controls.Add(this.bar);
            this.Controls.Add(this.qrAppelService);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.Name = "frmRechercheAppelService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des appels de service";
            this.Shown += new System.EventHandler(this.frmRechercheAppelService_Shown);
            this.Resize += new System.EventHandler(this.frmRechercheAppelService_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.bar)).EndInit();
            this.bar.ResumeLayout(false);
            this.bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.QToolBarHost bar;
        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qASQuitter;
        private Qios.DevSuite.Components.QToolItem qASSelectionner;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvAS;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtRef;
        private System.Windows.Forms.TextBox txtRep;
        private Qios.DevSuite.Components.QToolItem qASVider;
        private System.Windows.Forms.TextBox txtNumClient;
        private System.Windows.Forms.TextBox txtNomAdresse;
        private System.Windows.Forms.CheckBox ChkNePasAffFermer;
        private System.Windows.Forms.ComboBox cmbTypeAppel;
        private System.Windows.Forms.TextBox txtNoReclamation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn colnumClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRep;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeAppel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNomAdr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReclamation;
    }
}
