namespace RENSATIX
{
    partial class frmRappel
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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.lblCommentaireDuProgrammeur = new System.Windows.Forms.Label();
            this.lblCommentaireRappel = new System.Windows.Forms.Label();
            this.cmbDateRappel = new System.Windows.Forms.ComboBox();
            this.dtpRappel = new ControlesRensatix.ChoixDate();
            this.label16 = new System.Windows.Forms.Label();
            this.btnConfirmer = new Qios.DevSuite.Components.QButton();
            this.label2 = new System.Windows.Forms.Label();
            this.grpCommande = new System.Windows.Forms.GroupBox();
            this.txtAComm = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUm = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFourn = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNoComm = new System.Windows.Forms.TextBox();
            this.txtTransaction = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlTransac = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.grpCommande.SuspendLayout();
            this.pnlTransac.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(664, 23);
            this.qRibbonCaption1.TabIndex = 33;
            this.qRibbonCaption1.Text = "Rappel";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(499, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 34;
            this.label1.Text = "Usager";
            // 
            // txtUsager
            // 
            this.txtUsager.Location = new System.Drawing.Point(552, 29);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.ReadOnly = true;
            this.txtUsager.Size = new System.Drawing.Size(100, 21);
            this.txtUsager.TabIndex = 35;
            this.txtUsager.TabStop = false;
            // 
            // lblCommentaireDuProgrammeur
            // 
            this.lblCommentaireDuProgrammeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommentaireDuProgrammeur.Location = new System.Drawing.Point(12, 33);
            this.lblCommentaireDuProgrammeur.Name = "lblCommentaireDuProgrammeur";
            this.lblCommentaireDuProgrammeur.Size = new System.Drawing.Size(481, 63);
            this.lblCommentaireDuProgrammeur.TabIndex = 36;
            this.lblCommentaireDuProgrammeur.Text = "label2";
            // 
            // lblCommentaireRappel
            // 
            this.lblCommentaireRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommentaireRappel.Location = new System.Drawing.Point(12, 101);
            this.lblCommentaireRappel.Name = "lblCommentaireRappel";
            this.lblCommentaireRappel.Size = new System.Drawing.Size(481, 43);
            this.lblCommentaireRappel.TabIndex = 37;
            this.lblCommentaireRappel.Text = "label2";
            // 
            // cmbDateRappel
            // 
            this.cmbDateRappel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateRappel.FormattingEnabled = true;
            this.cmbDateRappel.Location = new System.Drawing.Point(502, 73);
            this.cmbDateRappel.Name = "cmbDateRappel";
            this.cmbDateRappel.Size = new System.Drawing.Size(150, 23);
            this.cmbDateRappel.TabIndex = 40;
            this.cmbDateRappel.TabStop = false;
            this.cmbDateRappel.SelectedIndexChanged += new System.EventHandler(this.cmbDateRappel_SelectedIndexChanged);
            // 
            // dtpRappel
            // 
            this.dtpRappel.CalendrierOuvert = false;
            this.dtpRappel.Date = new System.DateTime(2015, 7, 6, 0, 0, 0, 0);
            this.dtpRappel.DateSaisie = null;
            this.dtpRappel.DateTexte = null;
            this.dtpRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpRappel.FormatAfficheDate = "";
            this.dtpRappel.Location = new System.Drawing.Point(502, 118);
            this.dtpRappel.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpRappel.Name = "dtpRappel";
            this.dtpRappel.Size = new System.Drawing.Size(150, 23);
            this.dtpRappel.TabIndex = 39;
            this.dtpRappel.TabStop = false;
            this.dtpRappel.DateValide += new System.EventHandler(this.dtpRappel_DateValide);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(499, 101);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 15);
            this.label16.TabIndex = 38;
            this.label16.Text = "Date du rappel";
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnConfirmer.Image = null;
            this.btnConfirmer.Location = new System.Drawing.Point(502, 188);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new System.Drawing.Size(150, 24);
            this.btnConfirmer.TabIndex = 41;
            this.btnConfirmer.TabStop = false;
            this.btnConfirmer.Text = "Confirmer";
            this.btnConfirmer.Click += new System.EventHandler(this.btnConfirmer_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 15);
            this.label2.TabIndex = 42;
            this.label2.Text = "No de comm.";
            // 
            // grpCommande
            // 
            this.grpCommande.Controls.Add(this.txtAComm);
            this.grpCommande.Controls.Add(this.label6);
            this.grpCommande.Controls.Add(this.txtUm);
            this.grpCommande.Controls.Add(this.label5);
            this.grpCommande.Controls.Add(this.txtDate);
            this.grpCommande.Controls.Add(this.label4);
            this.grpCommande.Controls.Add(this.txtFourn);
            this.grpCommande.Controls.Add(this.label3);
            this.grpCommande.Controls.Add(this.txtNoComm);
            this.grpCommande.Controls.Add(this.label2);
            this.grpCommande.Location = new System.Drawing.Point(3, 151);
            this.grpCommande.Name = "grpCommande";
            this.grpCommande.Size = new System.Drawing.Size(490, 61);
            this.grpCommande.TabIndex = 43;
            this.grpCommande.TabStop = false;
            this.grpCommande.Visible = false;
            // 
            // txtAComm
            // 
            this.txtAComm.Location = new System.Drawing.Point(433, 32);
            this.txtAComm.Name = "txtAComm";
            this.txtAComm.ReadOnly = true;
            this.txtAComm.Size = new System.Drawing.Size(51, 21);
            this.txtAComm.TabIndex = 51;
            this.txtAComm.TabStop = false;
            this.txtAComm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(430, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 15);
            this.label6.TabIndex = 50;
            this.label6.Text = "À comm.";
            // 
            // txtUm
            // 
            this.txtUm.Location = new System.Drawing.Point(354, 32);
            this.txtUm.Name = "txtUm";
            this.txtUm.ReadOnly = true;
            this.txtUm.Size = new System.Drawing.Size(70, 21);
            this.txtUm.TabIndex = 49;
            this.txtUm.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(350, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 15);
            this.label5.TabIndex = 48;
            this.label5.Text = "Unité de mes.";
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(221, 32);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(127, 21);
            this.txtDate.TabIndex = 47;
            this.txtDate.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 15);
            this.label4.TabIndex = 46;
            this.label4.Text = "Date approx.";
            // 
            // txtFourn
            // 
            this.txtFourn.Location = new System.Drawing.Point(96, 32);
            this.txtFourn.Name = "txtFourn";
            this.txtFourn.ReadOnly = true;
            this.txtFourn.Size = new System.Drawing.Size(119, 21);
            this.txtFourn.TabIndex = 45;
            this.txtFourn.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(93, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 15);
            this.label3.TabIndex = 44;
            this.label3.Text = "Fournisseur";
            // 
            // txtNoComm
            // 
            this.txtNoComm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtNoComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoComm.Location = new System.Drawing.Point(9, 32);
            this.txtNoComm.Name = "txtNoComm";
            this.txtNoComm.ReadOnly = true;
            this.txtNoComm.Size = new System.Drawing.Size(80, 21);
            this.txtNoComm.TabIndex = 43;
            this.txtNoComm.TabStop = false;
            this.txtNoComm.Click += new System.EventHandler(this.txtNoComm_Click);
            // 
            // txtTransaction
            // 
            this.txtTransaction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtTransaction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTransaction.Location = new System.Drawing.Point(2, 18);
            this.txtTransaction.Name = "txtTransaction";
            this.txtTransaction.ReadOnly = true;
            this.txtTransaction.Size = new System.Drawing.Size(80, 21);
            this.txtTransaction.TabIndex = 45;
            this.txtTransaction.TabStop = false;
            this.txtTransaction.Click += new System.EventHandler(this.txtTransaction_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-1, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 15);
            this.label7.TabIndex = 44;
            this.label7.Text = "Transaction";
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(86, 18);
            this.txtClient.Name = "txtClient";
            this.txtClient.ReadOnly = true;
            this.txtClient.Size = new System.Drawing.Size(182, 21);
            this.txtClient.TabIndex = 47;
            this.txtClient.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(83, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 15);
            this.label8.TabIndex = 46;
            this.label8.Text = "Client";
            // 
            // pnlTransac
            // 
            this.pnlTransac.Controls.Add(this.txtClient);
            this.pnlTransac.Controls.Add(this.label7);
            this.pnlTransac.Controls.Add(this.label8);
            this.pnlTransac.Controls.Add(this.txtTransaction);
            this.pnlTransac.Location = new System.Drawing.Point(3, 218);
            this.pnlTransac.Name = "pnlTransac";
            this.pnlTransac.Size = new System.Drawing.Size(276, 47);
            this.pnlTransac.TabIndex = 48;
            this.pnlTransac.Visible = false;
            // 
            // frmRappel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 439);
            this.ControlBox = false;
            this.Controls.Add(this.pnlTransac);
            this.Controls.Add(this.grpCommande);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.cmbDateRappel);
            this.Controls.Add(this.dtpRappel);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblCommentaireRappel);
            this.Controls.Add(this.lblCommentaireDuProgrammeur);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmRappel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rappel";
            this.Shown += new System.EventHandler(this.frmRappel_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.grpCommande.ResumeLayout(false);
            this.grpCommande.PerformLayout();
            this.pnlTransac.ResumeLayout(false);
            this.pnlTransac.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.Label lblCommentaireDuProgrammeur;
        private System.Windows.Forms.Label lblCommentaireRappel;
        private System.Windows.Forms.ComboBox cmbDateRappel;
        private ControlesRensatix.ChoixDate dtpRappel;
        private System.Windows.Forms.Label label16;
        private Qios.DevSuite.Components.QButton btnConfirmer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpCommande;
        private System.Windows.Forms.TextBox txtUm;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFourn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNoComm;
        private System.Windows.Forms.TextBox txtAComm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTransaction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlTransac;
    }
}
