namespace RENSATIX
{
    partial class frmInputOptionProduit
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
            this.btnConfirmer = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.txtOptionFr = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOptionAn = new System.Windows.Forms.ComboBox();
            this.cmbOrdre = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSupprimer = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(507, 23);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Option";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Veuillez saisir le nom de l'option désirée";
            // 
            // btnConfirmer
            // 
            this.btnConfirmer.Image = null;
            this.btnConfirmer.Location = new System.Drawing.Point(334, 174);
            this.btnConfirmer.Name = "btnConfirmer";
            this.btnConfirmer.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmer.TabIndex = 3;
            this.btnConfirmer.Text = "Enregistrer";
            this.btnConfirmer.Click += new System.EventHandler(this.btnConfirmer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(415, 174);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // txtOptionFr
            // 
            this.txtOptionFr.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionFr.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionFr.FormattingEnabled = true;
            this.txtOptionFr.Location = new System.Drawing.Point(90, 80);
            this.txtOptionFr.MaxLength = 45;
            this.txtOptionFr.Name = "txtOptionFr";
            this.txtOptionFr.Size = new System.Drawing.Size(400, 23);
            this.txtOptionFr.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Français";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Anglais";
            // 
            // txtOptionAn
            // 
            this.txtOptionAn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtOptionAn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtOptionAn.FormattingEnabled = true;
            this.txtOptionAn.Location = new System.Drawing.Point(90, 109);
            this.txtOptionAn.MaxLength = 45;
            this.txtOptionAn.Name = "txtOptionAn";
            this.txtOptionAn.Size = new System.Drawing.Size(400, 23);
            this.txtOptionAn.TabIndex = 1;
            // 
            // cmbOrdre
            // 
            this.cmbOrdre.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbOrdre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdre.FormattingEnabled = true;
            this.cmbOrdre.Location = new System.Drawing.Point(90, 138);
            this.cmbOrdre.MaxLength = 45;
            this.cmbOrdre.Name = "cmbOrdre";
            this.cmbOrdre.Size = new System.Drawing.Size(40, 23);
            this.cmbOrdre.TabIndex = 2;
            this.cmbOrdre.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Ordre";
            this.label4.Visible = false;
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Image = null;
            this.btnSupprimer.Location = new System.Drawing.Point(38, 174);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(92, 23);
            this.btnSupprimer.TabIndex = 8;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Text = "Supprimer";
            this.btnSupprimer.Visible = false;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // frmInputOptionProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 206);
            this.ControlBox = false;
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
            this.Name = "frmInputOptionProduit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Option";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnConfirmer;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private System.Windows.Forms.ComboBox txtOptionFr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox txtOptionAn;
        private System.Windows.Forms.ComboBox cmbOrdre;
        private System.Windows.Forms.Label label4;
        private Qios.DevSuite.Components.QButton btnSupprimer;
    }
}
