namespace RENSATIX
{
    partial class frmCreationPosteFabrication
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreationPosteFabrication));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvPostes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.lblInfoMsg = new System.Windows.Forms.Label();
            this.txtNomDuPoste = new System.Windows.Forms.TextBox();
            this.btnEnregistrerPoste = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ColOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPostes)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(591, 28);
            this.qRibbonCaption1.TabIndex = 115;
            this.qRibbonCaption1.Text = "Postes de fabrication";
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(0, 27);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(87, 30);
            this.qtbASQuitter.TabIndex = 116;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.AppelDeService.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // dgvPostes
            // 
            this.dgvPostes.AllowUserToAddRows = false;
            this.dgvPostes.AllowUserToDeleteRows = false;
            this.dgvPostes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPostes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPostes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPostes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPostes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPostes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPostes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPostes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPostes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPostes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdre,
            this.ColNom,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPostes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPostes.EnableHeadersVisualStyles = false;
            this.dgvPostes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPostes.Location = new System.Drawing.Point(12, 110);
            this.dgvPostes.MultiSelect = false;
            this.dgvPostes.Name = "dgvPostes";
            this.dgvPostes.RowHeadersVisible = false;
            this.dgvPostes.RowHeadersWidth = 20;
            this.dgvPostes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPostes.Size = new System.Drawing.Size(565, 284);
            this.dgvPostes.TabIndex = 263;
            this.dgvPostes.TabStop = false;
            this.dgvPostes.VirtualMode = true;
            this.dgvPostes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPostes_CellClick);
            this.dgvPostes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPostes_CellValueNeeded);
            this.dgvPostes.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPostes_CellValuePushed);
            // 
            // lblInfoMsg
            // 
            this.lblInfoMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfoMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoMsg.ForeColor = System.Drawing.Color.Black;
            this.lblInfoMsg.Location = new System.Drawing.Point(9, 61);
            this.lblInfoMsg.Name = "lblInfoMsg";
            this.lblInfoMsg.Size = new System.Drawing.Size(566, 39);
            this.lblInfoMsg.TabIndex = 341;
            this.lblInfoMsg.Visible = false;
            // 
            // txtNomDuPoste
            // 
            this.txtNomDuPoste.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNomDuPoste.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomDuPoste.Location = new System.Drawing.Point(12, 145);
            this.txtNomDuPoste.MaxLength = 250;
            this.txtNomDuPoste.Name = "txtNomDuPoste";
            this.txtNomDuPoste.Size = new System.Drawing.Size(530, 21);
            this.txtNomDuPoste.TabIndex = 0;
            this.txtNomDuPoste.Visible = false;
            this.txtNomDuPoste.TextChanged += new System.EventHandler(this.txtNomDuPoste_TextChanged);
            // 
            // btnEnregistrerPoste
            // 
            this.btnEnregistrerPoste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnregistrerPoste.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerPoste.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerPoste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerPoste.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerPoste.Image")));
            this.btnEnregistrerPoste.Location = new System.Drawing.Point(547, 144);
            this.btnEnregistrerPoste.Name = "btnEnregistrerPoste";
            this.btnEnregistrerPoste.Size = new System.Drawing.Size(28, 23);
            this.btnEnregistrerPoste.TabIndex = 1;
            this.btnEnregistrerPoste.UseVisualStyleBackColor = true;
            this.btnEnregistrerPoste.Visible = false;
            this.btnEnregistrerPoste.Click += new System.EventHandler(this.btnEnregistrerPoste_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(22, 126);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(161, 15);
            this.label17.TabIndex = 344;
            this.label17.Text = "Nom du poste de fabrication";
            this.label17.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(10, 128);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 20);
            this.label14.TabIndex = 345;
            this.label14.Text = "*";
            this.label14.Visible = false;
            // 
            // ColOrdre
            // 
            this.ColOrdre.HeaderText = "";
            this.ColOrdre.Name = "ColOrdre";
            this.ColOrdre.Width = 30;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.HeaderText = "Nom du poste";
            this.ColNom.Name = "ColNom";
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.Visible = false;
            this.ColSupprimer.Width = 30;
            // 
            // frmCreationPosteFabrication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 406);
            this.Controls.Add(this.dgvPostes);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btnEnregistrerPoste);
            this.Controls.Add(this.txtNomDuPoste);
            this.Controls.Add(this.lblInfoMsg);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qtbASQuitter);
            this.Controls.Add(this.label14);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmCreationPosteFabrication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Postes de fabrication";
            this.Shown += new System.EventHandler(this.frmCreationPosteFabrication_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPostes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPostes;
        private System.Windows.Forms.Label lblInfoMsg;
        private System.Windows.Forms.TextBox txtNomDuPoste;
        private System.Windows.Forms.Button btnEnregistrerPoste;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOrdre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
    }
}
