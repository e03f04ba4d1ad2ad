namespace RENSATIX
{
    partial class frmFiltrerHoraire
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFiltrerHoraire));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.btnRechercherFourn = new System.Windows.Forms.Button();
            this.lblFS = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.btnRechercherClient = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.btnRechercherVendeur = new System.Windows.Forms.Button();
            this.txtVendeur = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRetirerFs = new System.Windows.Forms.Button();
            this.btnRetirerClient = new System.Windows.Forms.Button();
            this.btnRetirerVendeur = new System.Windows.Forms.Button();
            this.chkAfficherAnnule = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkTypeInstallateur = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(337, 28);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.Text = "Filtrer l'horaire";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 15);
            this.label1.TabIndex = 103;
            this.label1.Text = "Fourn. de service";
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(118, 81);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(140, 21);
            this.txtFs.TabIndex = 104;
            this.txtFs.TextChanged += new System.EventHandler(this.txtFs_TextChanged);
            this.txtFs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFs_KeyDown);
            this.txtFs.Validating += new System.ComponentModel.CancelEventHandler(this.txtFs_Validating);
            // 
            // btnRechercherFourn
            // 
            this.btnRechercherFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFourn.FlatAppearance.BorderSize = 0;
            this.btnRechercherFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFourn.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFourn.Location = new System.Drawing.Point(264, 80);
            this.btnRechercherFourn.Name = "btnRechercherFourn";
            this.btnRechercherFourn.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherFourn.TabIndex = 105;
            this.btnRechercherFourn.TabStop = false;
            this.btnRechercherFourn.UseVisualStyleBackColor = true;
            this.btnRechercherFourn.Click += new System.EventHandler(this.btnRechercherFourn_Click);
            // 
            // lblFS
            // 
            this.lblFS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFS.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFS.Location = new System.Drawing.Point(12, 107);
            this.lblFS.Name = "lblFS";
            this.lblFS.Size = new System.Drawing.Size(313, 21);
            this.lblFS.TabIndex = 106;
            this.lblFS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(12, 170);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(313, 21);
            this.lblClient.TabIndex = 110;
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherClient
            // 
            this.btnRechercherClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherClient.FlatAppearance.BorderSize = 0;
            this.btnRechercherClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherClient.Location = new System.Drawing.Point(264, 143);
            this.btnRechercherClient.Name = "btnRechercherClient";
            this.btnRechercherClient.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherClient.TabIndex = 109;
            this.btnRechercherClient.TabStop = false;
            this.btnRechercherClient.UseVisualStyleBackColor = true;
            this.btnRechercherClient.Click += new System.EventHandler(this.btnRechercherClient_Click);
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(118, 144);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(140, 21);
            this.txtClient.TabIndex = 108;
            this.txtClient.TextChanged += new System.EventHandler(this.txtClient_TextChanged);
            this.txtClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClient_KeyDown);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 15);
            this.label3.TabIndex = 107;
            this.label3.Text = "Client";
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(12, 232);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(313, 21);
            this.lblVendeur.TabIndex = 114;
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(264, 205);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(30, 23);
            this.btnRechercherVendeur.TabIndex = 113;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(118, 206);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(140, 21);
            this.txtVendeur.TabIndex = 112;
            this.txtVendeur.TextChanged += new System.EventHandler(this.txtVendeur_TextChanged);
            this.txtVendeur.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVendeur_KeyDown);
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 15);
            this.label4.TabIndex = 111;
            this.label4.Text = "Vendeur";
            // 
            // btnRetirerFs
            // 
            this.btnRetirerFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerFs.FlatAppearance.BorderSize = 0;
            this.btnRetirerFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerFs.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerFs.Location = new System.Drawing.Point(293, 80);
            this.btnRetirerFs.Name = "btnRetirerFs";
            this.btnRetirerFs.Size = new System.Drawing.Size(30, 23);
            this.btnRetirerFs.TabIndex = 115;
            this.btnRetirerFs.TabStop = false;
            this.btnRetirerFs.UseVisualStyleBackColor = true;
            this.btnRetirerFs.Click += new System.EventHandler(this.btnRetirerFs_Click);
            // 
            // btnRetirerClient
            // 
            this.btnRetirerClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerClient.FlatAppearance.BorderSize = 0;
            this.btnRetirerClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerClient.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerClient.Location = new System.Drawing.Point(293, 143);
            this.btnRetirerClient.Name = "btnRetirerClient";
            this.btnRetirerClient.Size = new System.Drawing.Size(30, 23);
            this.btnRetirerClient.TabIndex = 116;
            this.btnRetirerClient.TabStop = false;
            this.btnRetirerClient.UseVisualStyleBackColor = true;
            this.btnRetirerClient.Click += new System.EventHandler(this.btnRetirerClient_Click);
            // 
            // btnRetirerVendeur
            // 
            this.btnRetirerVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetirerVendeur.FlatAppearance.BorderSize = 0;
            this.btnRetirerVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRetirerVendeur.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.btnRetirerVendeur.Location = new System.Drawing.Point(293, 205);
            this.btnRetirerVendeur.Name = "btnRetirerVendeur";
            this.btnRetirerVendeur.Size = new System.Drawing.Size(30, 23);
            this.btnRetirerVendeur.TabIndex = 117;
            this.btnRetirerVendeur.TabStop = false;
            this.btnRetirerVendeur.UseVisualStyleBackColor = true;
            this.btnRetirerVendeur.Click += new System.EventHandler(this.btnRetirerVendeur_Click);
            // 
            // chkAfficherAnnule
            // 
            this.chkAfficherAnnule.AutoSize = true;
            this.chkAfficherAnnule.Location = new System.Drawing.Point(12, 47);
            this.chkAfficherAnnule.Name = "chkAfficherAnnule";
            this.chkAfficherAnnule.Size = new System.Drawing.Size(244, 19);
            this.chkAfficherAnnule.TabIndex = 118;
            this.chkAfficherAnnule.TabStop = false;
            this.chkAfficherAnnule.Text = "Afficher les dates annulées ou reportées";
            this.chkAfficherAnnule.UseVisualStyleBackColor = true;
            this.chkAfficherAnnule.CheckedChanged += new System.EventHandler(this.chkAfficherAnnule_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 274);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 15);
            this.label2.TabIndex = 119;
            this.label2.Text = "Type d'installateur";
            // 
            // chkTypeInstallateur
            // 
            this.chkTypeInstallateur.CheckOnClick = true;
            this.chkTypeInstallateur.FormattingEnabled = true;
            this.chkTypeInstallateur.Location = new System.Drawing.Point(12, 292);
            this.chkTypeInstallateur.Name = "chkTypeInstallateur";
            this.chkTypeInstallateur.Size = new System.Drawing.Size(313, 148);
            this.chkTypeInstallateur.TabIndex = 120;
            this.chkTypeInstallateur.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkTypeInstallateur_ItemCheck);
            // 
            // frmFiltrerHoraire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 444);
            this.Controls.Add(this.chkTypeInstallateur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkAfficherAnnule);
            this.Controls.Add(this.btnRetirerVendeur);
            this.Controls.Add(this.btnRetirerClient);
            this.Controls.Add(this.btnRetirerFs);
            this.Controls.Add(this.lblVendeur);
            this.Controls.Add(this.btnRechercherVendeur);
            this.Controls.Add(this.txtVendeur);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.btnRechercherClient);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblFS);
            this.Controls.Add(this.btnRechercherFourn);
            this.Controls.Add(this.txtFs);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFiltrerHoraire";
            this.Text = "Filtrer l'horaire";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFiltrerHoraire_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.Button btnRechercherFourn;
        private System.Windows.Forms.Label lblFS;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Button btnRechercherClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Button btnRechercherVendeur;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRetirerFs;
        private System.Windows.Forms.Button btnRetirerClient;
        private System.Windows.Forms.Button btnRetirerVendeur;
        private System.Windows.Forms.CheckBox chkAfficherAnnule;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox chkTypeInstallateur;
    }
}
