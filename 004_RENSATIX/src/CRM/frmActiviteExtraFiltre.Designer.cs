namespace RENSATIX.CRM
{
    partial class frmActiviteExtraFiltre
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActiviteExtraFiltre));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qitmOK = new Qios.DevSuite.Components.QButton();
            this.lblUsager = new System.Windows.Forms.Label();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(523, 28);
            this.qRibbonCaption1.TabIndex = 137;
            this.qRibbonCaption1.Text = "Extra filtre";
            // 
            // qitmOK
            // 
            this.qitmOK.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
            this.qitmOK.Image = null;
            this.qitmOK.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qitmOK.Location = new System.Drawing.Point(198, 227);
            this.qitmOK.Name = "qitmOK";
            this.qitmOK.Size = new System.Drawing.Size(100, 32);
            this.qitmOK.TabIndex = 141;
            this.qitmOK.Text = "OK";
            this.qitmOK.Click += new System.EventHandler(this.qitmOK_Click);
            // 
            // lblUsager
            // 
            this.lblUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsager.Location = new System.Drawing.Point(228, 78);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(282, 21);
            this.lblUsager.TabIndex = 145;
            this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(199, 77);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherUsager.TabIndex = 144;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(97, 78);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(96, 21);
            this.txtUsager.TabIndex = 142;
            this.txtUsager.TabStop = false;
            this.txtUsager.TextChanged += new System.EventHandler(this.txtUsager_TextChanged);
            this.txtUsager.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsager_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 143;
            this.label1.Text = "Usager";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(11, 50);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(251, 15);
            this.lblInfo.TabIndex = 281;
            this.lblInfo.Text = "Afficher les commandes de cet usager";
            // 
            // frmActiviteExtraFiltre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 293);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblUsager);
            this.Controls.Add(this.btnRechercherUsager);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qitmOK);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActiviteExtraFiltre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extra filtre";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton qitmOK;
        private System.Windows.Forms.Label lblUsager;
        private System.Windows.Forms.Button btnRechercherUsager;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInfo;
    }
}
