namespace RENSATIX
{
    partial class frmFiltrerShippingDashboard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFiltrerShippingDashboard));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.chkJourSuivantActif = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numJourSuivant = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numDernierMois = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkExclurePrepare = new System.Windows.Forms.CheckBox();
            this.chkExclureBLEmis = new System.Windows.Forms.CheckBox();
            this.chkExclurePrepFact = new System.Windows.Forms.CheckBox();
            this.chkExclureLivSorties = new System.Windows.Forms.CheckBox();
            this.chkExclureCueillette = new System.Windows.Forms.CheckBox();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkNonLivre = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(685, 28);
            this.qRibbonCaption1.TabIndex = 103;
            this.qRibbonCaption1.Text = "Filtrer le tableau de bord des expéditions";
            // 
            // chkJourSuivantActif
            // 
            this.chkJourSuivantActif.AutoSize = true;
            this.chkJourSuivantActif.Location = new System.Drawing.Point(341, 44);
            this.chkJourSuivantActif.Name = "chkJourSuivantActif";
            this.chkJourSuivantActif.Size = new System.Drawing.Size(15, 14);
            this.chkJourSuivantActif.TabIndex = 130;
            this.chkJourSuivantActif.TabStop = false;
            this.chkJourSuivantActif.UseVisualStyleBackColor = true;
            this.chkJourSuivantActif.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(483, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 15);
            this.label4.TabIndex = 129;
            this.label4.Text = "Jour(s) suivant la date du jour";
            // 
            // numJourSuivant
            // 
            this.numJourSuivant.Location = new System.Drawing.Point(435, 42);
            this.numJourSuivant.Name = "numJourSuivant";
            this.numJourSuivant.Size = new System.Drawing.Size(42, 21);
            this.numJourSuivant.TabIndex = 128;
            this.numJourSuivant.TabStop = false;
            this.numJourSuivant.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(363, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 15);
            this.label5.TabIndex = 127;
            this.label5.Text = "Afficher les";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 15);
            this.label3.TabIndex = 126;
            this.label3.Text = "Dernier(s) mois";
            // 
            // numDernierMois
            // 
            this.numDernierMois.Location = new System.Drawing.Point(100, 42);
            this.numDernierMois.Name = "numDernierMois";
            this.numDernierMois.Size = new System.Drawing.Size(42, 21);
            this.numDernierMois.TabIndex = 125;
            this.numDernierMois.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 124;
            this.label2.Text = "Afficher les";
            // 
            // chkExclurePrepare
            // 
            this.chkExclurePrepare.AutoSize = true;
            this.chkExclurePrepare.Location = new System.Drawing.Point(364, 114);
            this.chkExclurePrepare.Name = "chkExclurePrepare";
            this.chkExclurePrepare.Size = new System.Drawing.Size(226, 19);
            this.chkExclurePrepare.TabIndex = 134;
            this.chkExclurePrepare.TabStop = false;
            this.chkExclurePrepare.Text = "Exclure les livraisons « Prêt à partir »";
            this.chkExclurePrepare.UseVisualStyleBackColor = true;
            this.chkExclurePrepare.CheckedChanged += new System.EventHandler(this.chkExclurePrepare_CheckedChanged);
            // 
            // chkExclureBLEmis
            // 
            this.chkExclureBLEmis.AutoSize = true;
            this.chkExclureBLEmis.Location = new System.Drawing.Point(364, 87);
            this.chkExclureBLEmis.Name = "chkExclureBLEmis";
            this.chkExclureBLEmis.Size = new System.Drawing.Size(214, 19);
            this.chkExclureBLEmis.TabIndex = 133;
            this.chkExclureBLEmis.TabStop = false;
            this.chkExclureBLEmis.Text = "Exclure les livraisons « B.L. émis »";
            this.chkExclureBLEmis.UseVisualStyleBackColor = true;
            this.chkExclureBLEmis.CheckedChanged += new System.EventHandler(this.chkExclureBLEmis_CheckedChanged);
            // 
            // chkExclurePrepFact
            // 
            this.chkExclurePrepFact.AutoSize = true;
            this.chkExclurePrepFact.Location = new System.Drawing.Point(31, 114);
            this.chkExclurePrepFact.Name = "chkExclurePrepFact";
            this.chkExclurePrepFact.Size = new System.Drawing.Size(292, 19);
            this.chkExclurePrepFact.TabIndex = 132;
            this.chkExclurePrepFact.TabStop = false;
            this.chkExclurePrepFact.Text = "Exclure les livraisons « Prêt à partir » et facturées";
            this.chkExclurePrepFact.UseVisualStyleBackColor = true;
            this.chkExclurePrepFact.CheckedChanged += new System.EventHandler(this.chkExclurePrepFact_CheckedChanged);
            // 
            // chkExclureLivSorties
            // 
            this.chkExclureLivSorties.AutoSize = true;
            this.chkExclureLivSorties.Checked = true;
            this.chkExclureLivSorties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExclureLivSorties.Location = new System.Drawing.Point(31, 87);
            this.chkExclureLivSorties.Name = "chkExclureLivSorties";
            this.chkExclureLivSorties.Size = new System.Drawing.Size(200, 19);
            this.chkExclureLivSorties.TabIndex = 131;
            this.chkExclureLivSorties.TabStop = false;
            this.chkExclureLivSorties.Text = "Exclure les livraisons expédiées";
            this.chkExclureLivSorties.UseVisualStyleBackColor = true;
            this.chkExclureLivSorties.CheckedChanged += new System.EventHandler(this.chkExclureLivSorties_CheckedChanged);
            // 
            // chkExclureCueillette
            // 
            this.chkExclureCueillette.AutoSize = true;
            this.chkExclureCueillette.Location = new System.Drawing.Point(31, 156);
            this.chkExclureCueillette.Name = "chkExclureCueillette";
            this.chkExclureCueillette.Size = new System.Drawing.Size(204, 19);
            this.chkExclureCueillette.TabIndex = 135;
            this.chkExclureCueillette.TabStop = false;
            this.chkExclureCueillette.Text = "Afficher seulement les cueillettes";
            this.chkExclureCueillette.UseVisualStyleBackColor = true;
            this.chkExclureCueillette.CheckedChanged += new System.EventHandler(this.chkExclureCueillette_CheckedChanged);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(102, 205);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(221, 23);
            this.cmbSuccursale.TabIndex = 137;
            this.cmbSuccursale.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 137;
            this.label1.Text = "Succursale";
            // 
            // chkNonLivre
            // 
            this.chkNonLivre.Location = new System.Drawing.Point(364, 145);
            this.chkNonLivre.Name = "chkNonLivre";
            this.chkNonLivre.Size = new System.Drawing.Size(309, 45);
            this.chkNonLivre.TabIndex = 136;
            this.chkNonLivre.TabStop = false;
            this.chkNonLivre.Text = "Afficher les matériaux non livrés des camions de livraisons";
            this.chkNonLivre.UseVisualStyleBackColor = true;
            this.chkNonLivre.CheckedChanged += new System.EventHandler(this.chkNonLivre_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(361, 208);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 15);
            this.label6.TabIndex = 139;
            this.label6.Text = "Client";
            this.label6.Visible = false;
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(405, 205);
            this.txtClient.MaxLength = 245;
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(261, 21);
            this.txtClient.TabIndex = 140;
            this.txtClient.TabStop = false;
            this.txtClient.Visible = false;
            // 
            // frmFiltrerShippingDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 245);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkNonLivre);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.chkExclureCueillette);
            this.Controls.Add(this.chkExclurePrepare);
            this.Controls.Add(this.chkExclureBLEmis);
            this.Controls.Add(this.chkExclurePrepFact);
            this.Controls.Add(this.chkExclureLivSorties);
            this.Controls.Add(this.chkJourSuivantActif);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numJourSuivant);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numDernierMois);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFiltrerShippingDashboard";
            this.Text = "Filtrer le tableau de bord des expéditions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFiltrerShippingDashboard_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJourSuivant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDernierMois)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.CheckBox chkJourSuivantActif;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numJourSuivant;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numDernierMois;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkExclurePrepare;
        private System.Windows.Forms.CheckBox chkExclureBLEmis;
        private System.Windows.Forms.CheckBox chkExclurePrepFact;
        private System.Windows.Forms.CheckBox chkExclureLivSorties;
        private System.Windows.Forms.CheckBox chkExclureCueillette;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkNonLivre;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtClient;
    }
}
