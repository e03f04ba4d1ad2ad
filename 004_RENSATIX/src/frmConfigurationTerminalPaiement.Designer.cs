namespace RENSATIX
{
    partial class frmConfigurationTerminalPaiement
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurationTerminalPaiement));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblTypeTerminal = new System.Windows.Forms.Label();
            this.label174 = new System.Windows.Forms.Label();
            this.lblSuccursale = new System.Windows.Forms.Label();
            this.cmbSuccTerminal = new System.Windows.Forms.ComboBox();
            this.txtAuthKey = new System.Windows.Forms.TextBox();
            this.label210 = new System.Windows.Forms.Label();
            this.label209 = new System.Windows.Forms.Label();
            this.label207 = new System.Windows.Forms.Label();
            this.label208 = new System.Windows.Forms.Label();
            this.txtTerminalID = new System.Windows.Forms.TextBox();
            this.label206 = new System.Windows.Forms.Label();
            this.label177 = new System.Windows.Forms.Label();
            this.label178 = new System.Windows.Forms.Label();
            this.txtNomTerminal = new System.Windows.Forms.TextBox();
            this.cmbTypeTerminal = new System.Windows.Forms.ComboBox();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.pnlDejaVooMonarks = new RENSATIX.Flickering.CustomPanel();
            this.pnlVerifoneMonarks = new RENSATIX.Flickering.CustomPanel();
            this.txtRegisterID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlVerifoneMonarks2 = new RENSATIX.Flickering.CustomPanel();
            this.txtMerchandID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlDejaVooMonarks.SuspendLayout();
            this.pnlVerifoneMonarks.SuspendLayout();
            this.pnlVerifoneMonarks2.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(802, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Terminal de paiement";
            // 
            // lblTypeTerminal
            // 
            this.lblTypeTerminal.AutoSize = true;
            this.lblTypeTerminal.Location = new System.Drawing.Point(452, 103);
            this.lblTypeTerminal.Name = "lblTypeTerminal";
            this.lblTypeTerminal.Size = new System.Drawing.Size(33, 15);
            this.lblTypeTerminal.TabIndex = 325;
            this.lblTypeTerminal.Text = "Type";
            // 
            // label174
            // 
            this.label174.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label174.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label174.Location = new System.Drawing.Point(434, 76);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(20, 17);
            this.label174.TabIndex = 324;
            this.label174.Text = "*";
            // 
            // lblSuccursale
            // 
            this.lblSuccursale.AutoSize = true;
            this.lblSuccursale.Location = new System.Drawing.Point(452, 76);
            this.lblSuccursale.Name = "lblSuccursale";
            this.lblSuccursale.Size = new System.Drawing.Size(68, 15);
            this.lblSuccursale.TabIndex = 323;
            this.lblSuccursale.Text = "Succursale";
            // 
            // cmbSuccTerminal
            // 
            this.cmbSuccTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccTerminal.FormattingEnabled = true;
            this.cmbSuccTerminal.Location = new System.Drawing.Point(553, 72);
            this.cmbSuccTerminal.Name = "cmbSuccTerminal";
            this.cmbSuccTerminal.Size = new System.Drawing.Size(232, 23);
            this.cmbSuccTerminal.TabIndex = 4;
            // 
            // txtAuthKey
            // 
            this.txtAuthKey.Location = new System.Drawing.Point(152, 3);
            this.txtAuthKey.MaxLength = 50;
            this.txtAuthKey.Name = "txtAuthKey";
            this.txtAuthKey.Size = new System.Drawing.Size(242, 21);
            this.txtAuthKey.TabIndex = 2;
            // 
            // label210
            // 
            this.label210.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label210.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label210.Location = new System.Drawing.Point(2, 5);
            this.label210.Name = "label210";
            this.label210.Size = new System.Drawing.Size(20, 17);
            this.label210.TabIndex = 320;
            this.label210.Text = "*";
            // 
            // label209
            // 
            this.label209.AutoSize = true;
            this.label209.Location = new System.Drawing.Point(19, 6);
            this.label209.Name = "label209";
            this.label209.Size = new System.Drawing.Size(121, 15);
            this.label209.TabIndex = 319;
            this.label209.Text = "Clé d\'authentification";
            // 
            // label207
            // 
            this.label207.AutoSize = true;
            this.label207.Location = new System.Drawing.Point(25, 76);
            this.label207.Name = "label207";
            this.label207.Size = new System.Drawing.Size(84, 15);
            this.label207.TabIndex = 318;
            this.label207.Text = "ID du terminal";
            // 
            // label208
            // 
            this.label208.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label208.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label208.Location = new System.Drawing.Point(7, 75);
            this.label208.Name = "label208";
            this.label208.Size = new System.Drawing.Size(20, 17);
            this.label208.TabIndex = 317;
            this.label208.Text = "*";
            // 
            // txtTerminalID
            // 
            this.txtTerminalID.Location = new System.Drawing.Point(158, 73);
            this.txtTerminalID.MaxLength = 255;
            this.txtTerminalID.Name = "txtTerminalID";
            this.txtTerminalID.Size = new System.Drawing.Size(242, 21);
            this.txtTerminalID.TabIndex = 0;
            // 
            // label206
            // 
            this.label206.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label206.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label206.Location = new System.Drawing.Point(434, 103);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(20, 17);
            this.label206.TabIndex = 315;
            this.label206.Text = "*";
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Location = new System.Drawing.Point(25, 103);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(34, 15);
            this.label177.TabIndex = 314;
            this.label177.Text = "Nom";
            // 
            // label178
            // 
            this.label178.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label178.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label178.Location = new System.Drawing.Point(7, 102);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(20, 17);
            this.label178.TabIndex = 313;
            this.label178.Text = "*";
            // 
            // txtNomTerminal
            // 
            this.txtNomTerminal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomTerminal.Location = new System.Drawing.Point(158, 100);
            this.txtNomTerminal.MaxLength = 255;
            this.txtNomTerminal.Name = "txtNomTerminal";
            this.txtNomTerminal.Size = new System.Drawing.Size(242, 21);
            this.txtNomTerminal.TabIndex = 1;
            // 
            // cmbTypeTerminal
            // 
            this.cmbTypeTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeTerminal.FormattingEnabled = true;
            this.cmbTypeTerminal.Location = new System.Drawing.Point(553, 100);
            this.cmbTypeTerminal.Name = "cmbTypeTerminal";
            this.cmbTypeTerminal.Size = new System.Drawing.Size(232, 23);
            this.cmbTypeTerminal.TabIndex = 5;
            this.cmbTypeTerminal.TabStop = false;
            this.cmbTypeTerminal.SelectedIndexChanged += new System.EventHandler(this.cmbTypeTerminal_SelectedIndexChanged);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(169, 30);
            this.qToolBar1.TabIndex = 326;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // pnlDejaVooMonarks
            // 
            this.pnlDejaVooMonarks.Controls.Add(this.txtAuthKey);
            this.pnlDejaVooMonarks.Controls.Add(this.label209);
            this.pnlDejaVooMonarks.Controls.Add(this.label210);
            this.pnlDejaVooMonarks.Location = new System.Drawing.Point(6, 124);
            this.pnlDejaVooMonarks.Name = "pnlDejaVooMonarks";
            this.pnlDejaVooMonarks.Size = new System.Drawing.Size(405, 30);
            this.pnlDejaVooMonarks.TabIndex = 328;
            this.pnlDejaVooMonarks.Visible = false;
            // 
            // pnlVerifoneMonarks
            // 
            this.pnlVerifoneMonarks.Controls.Add(this.txtRegisterID);
            this.pnlVerifoneMonarks.Controls.Add(this.label1);
            this.pnlVerifoneMonarks.Controls.Add(this.label2);
            this.pnlVerifoneMonarks.Location = new System.Drawing.Point(6, 151);
            this.pnlVerifoneMonarks.Name = "pnlVerifoneMonarks";
            this.pnlVerifoneMonarks.Size = new System.Drawing.Size(405, 30);
            this.pnlVerifoneMonarks.TabIndex = 329;
            this.pnlVerifoneMonarks.Visible = false;
            // 
            // txtRegisterID
            // 
            this.txtRegisterID.Location = new System.Drawing.Point(152, 3);
            this.txtRegisterID.MaxLength = 50;
            this.txtRegisterID.Name = "txtRegisterID";
            this.txtRegisterID.Size = new System.Drawing.Size(242, 21);
            this.txtRegisterID.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 15);
            this.label1.TabIndex = 319;
            this.label1.Text = "ID du registre";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Location = new System.Drawing.Point(2, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 17);
            this.label2.TabIndex = 320;
            this.label2.Text = "*";
            // 
            // pnlVerifoneMonarks2
            // 
            this.pnlVerifoneMonarks2.Controls.Add(this.txtMerchandID);
            this.pnlVerifoneMonarks2.Controls.Add(this.label3);
            this.pnlVerifoneMonarks2.Controls.Add(this.label4);
            this.pnlVerifoneMonarks2.Location = new System.Drawing.Point(433, 124);
            this.pnlVerifoneMonarks2.Name = "pnlVerifoneMonarks2";
            this.pnlVerifoneMonarks2.Size = new System.Drawing.Size(369, 30);
            this.pnlVerifoneMonarks2.TabIndex = 330;
            this.pnlVerifoneMonarks2.Visible = false;
            // 
            // txtMerchandID
            // 
            this.txtMerchandID.Location = new System.Drawing.Point(120, 4);
            this.txtMerchandID.MaxLength = 50;
            this.txtMerchandID.Name = "txtMerchandID";
            this.txtMerchandID.Size = new System.Drawing.Size(232, 21);
            this.txtMerchandID.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 15);
            this.label3.TabIndex = 319;
            this.label3.Text = "ID du marchand";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(2, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 320;
            this.label4.Text = "*";
            // 
            // frmConfigurationTerminalPaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 193);
            this.Controls.Add(this.pnlVerifoneMonarks2);
            this.Controls.Add(this.pnlVerifoneMonarks);
            this.Controls.Add(this.pnlDejaVooMonarks);
            this.Controls.Add(this.lblTypeTerminal);
            this.Controls.Add(this.label174);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.cmbSuccTerminal);
            this.Controls.Add(this.label207);
            this.Controls.Add(this.label208);
            this.Controls.Add(this.txtTerminalID);
            this.Controls.Add(this.label206);
            this.Controls.Add(this.label177);
            this.Controls.Add(this.label178);
            this.Controls.Add(this.txtNomTerminal);
            this.Controls.Add(this.cmbTypeTerminal);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmConfigurationTerminalPaiement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Terminal de paiement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfigurationTerminalPaiement_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlDejaVooMonarks.ResumeLayout(false);
            this.pnlDejaVooMonarks.PerformLayout();
            this.pnlVerifoneMonarks.ResumeLayout(false);
            this.pnlVerifoneMonarks.PerformLayout();
            this.pnlVerifoneMonarks2.ResumeLayout(false);
            this.pnlVerifoneMonarks2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblTypeTerminal;
        private System.Windows.Forms.Label label174;
        private System.Windows.Forms.Label lblSuccursale;
        private System.Windows.Forms.ComboBox cmbSuccTerminal;
        private System.Windows.Forms.TextBox txtAuthKey;
        private System.Windows.Forms.Label label210;
        private System.Windows.Forms.Label label209;
        private System.Windows.Forms.Label label207;
        private System.Windows.Forms.Label label208;
        private System.Windows.Forms.TextBox txtTerminalID;
        private System.Windows.Forms.Label label206;
        private System.Windows.Forms.Label label177;
        private System.Windows.Forms.Label label178;
        private System.Windows.Forms.TextBox txtNomTerminal;
        private System.Windows.Forms.ComboBox cmbTypeTerminal;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private RENSATIX.Flickering.CustomPanel pnlDejaVooMonarks;
        private RENSATIX.Flickering.CustomPanel pnlVerifoneMonarks;
        private System.Windows.Forms.TextBox txtRegisterID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private RENSATIX.Flickering.CustomPanel pnlVerifoneMonarks2;
        private System.Windows.Forms.TextBox txtMerchandID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
