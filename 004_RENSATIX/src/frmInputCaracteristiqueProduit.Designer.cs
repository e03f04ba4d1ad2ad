namespace RENSATIX
{
    partial class frmInputCaracteristiqueProduit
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
            this.btnSupprimer = new Qios.DevSuite.Components.QButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOrdre = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOptionAn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOptionFr = new System.Windows.Forms.TextBox();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnConfirmer = new Qios.DevSuite.Components.QButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCaracteristique = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(507, 23);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.Text = "Caractéristique";
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Image = null;
            this.btnSupprimer.Location = new System.Drawing.Point(72, 212);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(92, 23);
            this.btnSupprimer.TabIndex = 18;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Text = "Supprimer";
            this.btnSupprimer.Visible = false;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 176);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "Ordre";
            this.label4.Visible = false;
            // 
            // cmbOrdre
            // 
            this.cmbOrdre.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbOrdre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdre.FormattingEnabled = true;
            this.cmbOrdre.Location = new System.Drawing.Point(124, 173);
            this.cmbOrdre.MaxLength = 45;
            this.cmbOrdre.Name = "cmbOrdre";
            this.cmbOrdre.Size = new System.Drawing.Size(40, 23);
            this.cmbOrdre.TabIndex = 3;
            this.cmbOrdre.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 16;
            this.label3.Text = "Anglais";
            // 
            // txtOptionAn
            // 
            this.txtOptionAn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionAn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionAn.Location = new System.Drawing.Point(124, 144);
            this.txtOptionAn.MaxLength = 45;
            this.txtOptionAn.Name = "txtOptionAn";
            this.txtOptionAn.Size = new System.Drawing.Size(366, 21);
            this.txtOptionAn.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Français";
            // 
            // txtOptionFr
            // 
            this.txtOptionFr.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionFr.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionFr.Location = new System.Drawing.Point(124, 115);
            this.txtOptionFr.MaxLength = 45;
            this.txtOptionFr.Name = "txtOptionFr";
            this.txtOptionFr.Size = new System.Drawing.Size(366, 21);
            this.txtOptionFr.TabIndex = 1;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(415, 212);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 15;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.Image = null;
            this.btnConfirmer.Location = new System.Drawing.Point(334, 212);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmer.TabIndex = 4;
            this.btnConfirmer.Text = "Enregistrer";
            this.btnConfirmer.Click += new System.EventHandler(this.btnConfirmer_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "Veuillez saisir la caractéristique désirée";
            // 
            // cmbCaracteristique
            // 
            this.cmbCaracteristique.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCaracteristique.FormattingEnabled = true;
            this.cmbCaracteristique.Location = new System.Drawing.Point(124, 76);
            this.cmbCaracteristique.Name = "cmbCaracteristique";
            this.cmbCaracteristique.Size = new System.Drawing.Size(366, 23);
            this.cmbCaracteristique.TabIndex = 0;
            this.cmbCaracteristique.SelectedIndexChanged += new System.EventHandler(this.cmbCaracteristique_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "Caractéristique";
            // 
            // frmInputCaracteristiqueProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 244);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbCaracteristique);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbOrdre);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOptionAn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOptionFr);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnConfirmer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmInputCaracteristiqueProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Caractéristique";
            this.Shown += new System.EventHandler(this.frmInputCaracteristiqueProduit_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton btnSupprimer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbOrdre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtOptionAn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOptionFr;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCaracteristique;
        private System.Windows.Forms.Label label5;
    }
}
