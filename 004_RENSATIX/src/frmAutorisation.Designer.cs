namespace RENSATIX
{
    partial class frmAutorisation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutorisation));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblAutorisationRequise = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNomUtilisateur = new System.Windows.Forms.Label();
            this.txtMotDePasse = new System.Windows.Forms.TextBox();
            this.cboNomUtilisateur = new System.Windows.Forms.ComboBox();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnSeConnecter = new Qios.DevSuite.Components.QButton();
            this.btnIdentificationMethode = new Qios.DevSuite.Components.QButton();
            this.pnlNip = new RENSATIX.Flickering.CustomPanel();
            this.txtNIP = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlNip.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(421, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Autorisation requise";
            // 
            // lblAutorisationRequise
            // 
            this.lblAutorisationRequise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutorisationRequise.Location = new System.Drawing.Point(32, 36);
            this.lblAutorisationRequise.Name = "lblAutorisationRequise";
            this.lblAutorisationRequise.Size = new System.Drawing.Size(367, 39);
            this.lblAutorisationRequise.TabIndex = 85;
            this.lblAutorisationRequise.Text = "Une autorisation spéciale est requise pour effectuer cette action.  Demandez à une personne autorisée.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(58, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 15);
            this.label2.TabIndex = 90;
            this.label2.Text = "Mot de passe";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNomUtilisateur
            // 
            this.lblNomUtilisateur.AutoSize = true;
            this.lblNomUtilisateur.Location = new System.Drawing.Point(58, 93);
            this.lblNomUtilisateur.Name = "lblNomUtilisateur";
            this.lblNomUtilisateur.Size = new System.Drawing.Size(100, 15);
            this.lblNomUtilisateur.TabIndex = 89;
            this.lblNomUtilisateur.Text = "Nom d'utilisateur";
            this.lblNomUtilisateur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMotDePasse
            // 
            this.txtMotDePasse.Location = new System.Drawing.Point(182, 119);
            this.txtMotDePasse.Name = "txtMotDePasse";
            this.txtMotDePasse.Size = new System.Drawing.Size(206, 21);
            this.txtMotDePasse.TabIndex = 1;
            this.txtMotDePasse.UseSystemPasswordChar = true;
            this.txtMotDePasse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMotDePasse_KeyDown);
            // 
            // cboNomUtilisateur
            // 
            this.cboNomUtilisateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNomUtilisateur.FormattingEnabled = true;
            this.cboNomUtilisateur.Location = new System.Drawing.Point(182, 90);
            this.cboNomUtilisateur.Name = "cboNomUtilisateur";
            this.cboNomUtilisateur.Size = new System.Drawing.Size(206, 23);
            this.cboNomUtilisateur.TabIndex = 0;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(192, 160);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(87, 27);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnSeConnecter
            // 
            this.btnSeConnecter.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnSeConnecter.Image = null;
            this.btnSeConnecter.Location = new System.Drawing.Point(284, 160);
            this.btnSeConnecter.Name = "btnSeConnecter";
            this.btnSeConnecter.Size = new System.Drawing.Size(104, 27);
            this.btnSeConnecter.TabIndex = 2;
            this.btnSeConnecter.Text = "Autoriser";
            this.btnSeConnecter.Click += new System.EventHandler(this.btnSeConnecter_Click);
            // 
            // btnIdentificationMethode
            // 
            this.btnIdentificationMethode.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnIdentificationMethode.Image = null;
            this.btnIdentificationMethode.Location = new System.Drawing.Point(12, 160);
            this.btnIdentificationMethode.Name = "btnIdentificationMethode";
            this.btnIdentificationMethode.Size = new System.Drawing.Size(163, 27);
            this.btnIdentificationMethode.TabIndex = 92;
            this.btnIdentificationMethode.Text = "Autoriser avec mot de passe";
            this.btnIdentificationMethode.Click += new System.EventHandler(this.btnIdentificationMethode_Click);
            // 
            // pnlNip
            // 
            this.pnlNip.Controls.Add(this.txtNIP);
            this.pnlNip.Location = new System.Drawing.Point(167, 112);
            this.pnlNip.Name = "pnlNip";
            this.pnlNip.Size = new System.Drawing.Size(232, 34);
            this.pnlNip.TabIndex = 91;
            // 
            // txtNIP
            // 
            this.txtNIP.Location = new System.Drawing.Point(15, 7);
            this.txtNIP.MaxLength = 4;
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.Size = new System.Drawing.Size(206, 21);
            this.txtNIP.TabIndex = 282;
            this.txtNIP.UseSystemPasswordChar = true;
            this.txtNIP.TextChanged += new System.EventHandler(this.txtNIP_TextChanged);
            this.txtNIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNIP_KeyPress);
            // 
            // frmAutorisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 195);
            this.Controls.Add(this.btnIdentificationMethode);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnSeConnecter);
            this.Controls.Add(this.cboNomUtilisateur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblNomUtilisateur);
            this.Controls.Add(this.txtMotDePasse);
            this.Controls.Add(this.lblAutorisationRequise);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.pnlNip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutorisation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Autorisation requise";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAutorisation_FormClosing);
            this.Shown += new System.EventHandler(this.frmAutorisation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlNip.ResumeLayout(false);
            this.pnlNip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblAutorisationRequise;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNomUtilisateur;
        private System.Windows.Forms.TextBox txtMotDePasse;
        private System.Windows.Forms.ComboBox cboNomUtilisateur;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnSeConnecter;
        private RENSATIX.Flickering.CustomPanel pnlNip;
        private System.Windows.Forms.TextBox txtNIP;
        private Qios.DevSuite.Components.QButton btnIdentificationMethode;
    }
}
