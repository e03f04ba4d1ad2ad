namespace RENSATIX.Comptabilite
{
    partial class frmRechercheClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.chkAfficherInactif = new System.Windows.Forms.CheckBox();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.txtTri = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmCreerClient = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtMotsCles = new DevExpress.XtraEditors.TextEdit();
            this.cmbBanniere = new System.Windows.Forms.ComboBox();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.pnlCoordonneesClientEnLigne = new RENSATIX.Flickering.CustomPanel();
            this.txtCoordonneesClientEnLigne = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvClient = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAdresse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTelephone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCourriel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBanniere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotsCles.Properties)).BeginInit();
            this.pnlCoordonneesClientEnLigne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClient)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(994, 28);
            this.qRibbonCaption1.TabIndex = 40;
            this.qRibbonCaption1.Text = "Recherche des clients";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 41;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // chkAfficherInactif
            // 
            this.chkAfficherInactif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAfficherInactif.AutoSize = true;
            this.chkAfficherInactif.Location = new System.Drawing.Point(818, 34);
            this.chkAfficherInactif.Name = "chkAfficherInactif";
            this.chkAfficherInactif.Size = new System.Drawing.Size(164, 19);
            this.chkAfficherInactif.TabIndex = 42;
            this.chkAfficherInactif.TabStop = false;
            this.chkAfficherInactif.Text = "Afficher les clients inactifs";
            this.chkAfficherInactif.UseVisualStyleBackColor = true;
            this.chkAfficherInactif.CheckedChanged += new System.EventHandler(this.chkAfficherInactif_CheckedChanged);
            // 
            // txtNumero
            // 
            this.txtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Location = new System.Drawing.Point(12, 66);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(97, 21);
            this.txtNumero.TabIndex = 2;
            // 
            // txtTri
            // 
            this.txtTri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTri.Location = new System.Drawing.Point(111, 66);
            this.txtTri.Name = "txtTri";
            this.txtTri.Size = new System.Drawing.Size(114, 21);
            this.txtTri.TabIndex = 3;
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Location = new System.Drawing.Point(227, 66);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(209, 21);
            this.txtNom.TabIndex = 4;
            // 
            // txtAdresse
            // 
            this.txtAdresse.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAdresse.Location = new System.Drawing.Point(438, 66);
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(210, 21);
            this.txtAdresse.TabIndex = 5;
            // 
            // txtTelephone
            // 
            this.txtTelephone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTelephone.Location = new System.Drawing.Point(650, 66);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(114, 21);
            this.txtTelephone.TabIndex = 6;
            // 
            // txtCourriel
            // 
            this.txtCourriel.Location = new System.Drawing.Point(766, 66);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(113, 21);
            this.txtCourriel.TabIndex = 7;
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(263, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(168, 30);
            this.qToolBar2.TabIndex = 43;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmCreerClient});
            this.qToolBar2.Visible = false;
            // 
            // qitmCreerClient
            // 
            this.qitmCreerClient.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCreerClient.Icon")));
            this.qitmCreerClient.Title = "Créer un nouveau client";
            this.qitmCreerClient.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCreerClient_MenuItemActivated);
            // 
            // txtMotsCles
            // 
            this.txtMotsCles.EnterMoveNextControl = true;
            this.txtMotsCles.Location = new System.Drawing.Point(438, 32);
            this.txtMotsCles.Name = "txtMotsCles";
            this.txtMotsCles.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMotsCles.Properties.Appearance.Options.UseFont = true;
            this.txtMotsCles.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtMotsCles.Properties.NullText = "Mots Clés";
            this.txtMotsCles.Size = new System.Drawing.Size(210, 22);
            this.txtMotsCles.TabIndex = 1;
            // 
            // cmbBanniere
            // 
            this.cmbBanniere.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBanniere.FormattingEnabled = true;
            this.cmbBanniere.Location = new System.Drawing.Point(882, 65);
            this.cmbBanniere.Name = "cmbBanniere";
            this.cmbBanniere.Size = new System.Drawing.Size(100, 23);
            this.cmbBanniere.TabIndex = 8;
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // pnlCoordonneesClientEnLigne
            // 
            this.pnlCoordonneesClientEnLigne.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCoordonneesClientEnLigne.Controls.Add(this.txtCoordonneesClientEnLigne);
            this.pnlCoordonneesClientEnLigne.Controls.Add(this.label1);
            this.pnlCoordonneesClientEnLigne.Location = new System.Drawing.Point(4, 89);
            this.pnlCoordonneesClientEnLigne.Name = "pnlCoordonneesClientEnLigne";
            this.pnlCoordonneesClientEnLigne.Size = new System.Drawing.Size(198, 593);
            this.pnlCoordonneesClientEnLigne.TabIndex = 44;
            this.pnlCoordonneesClientEnLigne.Visible = false;
            // 
            // txtCoordonneesClientEnLigne
            // 
            this.txtCoordonneesClientEnLigne.Location = new System.Drawing.Point(14, 39);
            this.txtCoordonneesClientEnLigne.Name = "txtCoordonneesClientEnLigne";
            this.txtCoordonneesClientEnLigne.Size = new System.Drawing.Size(180, 250);
            this.txtCoordonneesClientEnLigne.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Coordonnées client";
            // 
            // dgvClient
            // 
            this.dgvClient.AllowUserToAddRows = false;
            this.dgvClient.AllowUserToDeleteRows = false;
            this.dgvClient.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvClient.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvClient.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvClient.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClient.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvClient.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClient.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClient.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClient.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColTri,
            this.ColNom,
            this.ColAdresse,
            this.ColTelephone,
            this.ColCourriel,
            this.ColBanniere,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClient.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvClient.EnableHeadersVisualStyles = false;
            this.dgvClient.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvClient.Location = new System.Drawing.Point(12, 89);
            this.dgvClient.MultiSelect = false;
            this.dgvClient.Name = "dgvClient";
            this.dgvClient.RowHeadersVisible = false;
            this.dgvClient.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClient.Size = new System.Drawing.Size(970, 593);
            this.dgvClient.TabIndex = 0;
            this.dgvClient.TabStop = false;
            this.dgvClient.VirtualMode = true;
            this.dgvClient.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvClient_CellContentClick);
            this.dgvClient.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClient_CellMouseDoubleClick);
            this.dgvClient.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvClient_CellPainting);
            this.dgvClient.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClient_CellValueNeeded);
            this.dgvClient.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvClient_CellValuePushed);
            this.dgvClient.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClient_ColumnHeaderMouseClick);
            this.dgvClient.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClient_ColumnHeaderMouseDoubleClick);
            this.dgvClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvClient_KeyDown);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Numéro";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            // 
            // ColTri
            // 
            this.ColTri.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTri.FillWeight = 15F;
            this.ColTri.HeaderText = "Clé de tri";
            this.ColTri.Name = "ColTri";
            this.ColTri.ReadOnly = true;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.FillWeight = 27.5F;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColAdresse
            // 
            this.ColAdresse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAdresse.FillWeight = 27.5F;
            this.ColAdresse.HeaderText = "Adresse";
            this.ColAdresse.Name = "ColAdresse";
            this.ColAdresse.ReadOnly = true;
            // 
            // ColTelephone
            // 
            this.ColTelephone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTelephone.FillWeight = 15F;
            this.ColTelephone.HeaderText = "Téléphone";
            this.ColTelephone.Name = "ColTelephone";
            this.ColTelephone.ReadOnly = true;
            // 
            // ColCourriel
            // 
            this.ColCourriel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCourriel.FillWeight = 15F;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            // 
            // ColBanniere
            // 
            this.ColBanniere.HeaderText = "Bannière / Région";
            this.ColBanniere.Name = "ColBanniere";
            this.ColBanniere.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmRechercheClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 694);
            this.Controls.Add(this.pnlCoordonneesClientEnLigne);
            this.Controls.Add(this.cmbBanniere);
            this.Controls.Add(this.txtMotsCles);
            this.Controls.Add(this.txtCourriel);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.txtAdresse);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtTri);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.chkAfficherInactif);
            this.Controls.Add(this.dgvClient);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des clients";
            this.Shown += new System.EventHandler(this.frmRechercheClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmRechercheClient_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotsCles.Properties)).EndInit();
            this.pnlCoordonneesClientEnLigne.ResumeLayout(false);
            this.pnlCoordonneesClientEnLigne.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClient)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvClient;
        private System.Windows.Forms.CheckBox chkAfficherInactif;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.TextBox txtTri;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.TextBox txtCourriel;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmCreerClient;
        private DevExpress.XtraEditors.TextEdit txtMotsCles;
        private System.Windows.Forms.ComboBox cmbBanniere;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTelephone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCourriel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBanniere;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private RENSATIX.Flickering.CustomPanel pnlCoordonneesClientEnLigne;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtCoordonneesClientEnLigne;
    }
}
