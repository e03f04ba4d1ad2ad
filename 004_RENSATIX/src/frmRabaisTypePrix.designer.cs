namespace RENSATIX
{
    partial class frmRabaisTypePrix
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
            this.label1 = new System.Windows.Forms.Label();
            this.qrRabais = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.rdnPrix1 = new System.Windows.Forms.RadioButton();
            this.rdnPrix2 = new System.Windows.Forms.RadioButton();
            this.rdnPrix3 = new System.Windows.Forms.RadioButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnEnregistrer = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(630, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "Veuillez sélectionner un prix";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // qrRabais
            // 
            this.qrRabais.Location = new System.Drawing.Point(0, 0);
            this.qrRabais.Name = "qrRabais";
            this.qrRabais.Size = new System.Drawing.Size(630, 23);
            this.qrRabais.TabIndex = 5;
            this.qrRabais.Text = "Enregistrer un prix aux produits sélectionnés";
            // 
            // rdnPrix1
            // 
            this.rdnPrix1.AutoSize = true;
            this.rdnPrix1.Location = new System.Drawing.Point(82, 102);
            this.rdnPrix1.Name = "rdnPrix1";
            this.rdnPrix1.Size = new System.Drawing.Size(56, 19);
            this.rdnPrix1.TabIndex = 7;
            this.rdnPrix1.TabStop = true;
            this.rdnPrix1.Text = "Prix 1";
            this.rdnPrix1.UseVisualStyleBackColor = true;
            // 
            // rdnPrix2
            // 
            this.rdnPrix2.AutoSize = true;
            this.rdnPrix2.Location = new System.Drawing.Point(282, 102);
            this.rdnPrix2.Name = "rdnPrix2";
            this.rdnPrix2.Size = new System.Drawing.Size(56, 19);
            this.rdnPrix2.TabIndex = 8;
            this.rdnPrix2.TabStop = true;
            this.rdnPrix2.Text = "Prix 2";
            this.rdnPrix2.UseVisualStyleBackColor = true;
            // 
            // rdnPrix3
            // 
            this.rdnPrix3.AutoSize = true;
            this.rdnPrix3.Location = new System.Drawing.Point(503, 102);
            this.rdnPrix3.Name = "rdnPrix3";
            this.rdnPrix3.Size = new System.Drawing.Size(56, 19);
            this.rdnPrix3.TabIndex = 9;
            this.rdnPrix3.TabStop = true;
            this.rdnPrix3.Text = "Prix 3";
            this.rdnPrix3.UseVisualStyleBackColor = true;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
            this.btnAnnuler.Image = null;
            this.btnAnnuler.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnuler.Location = new System.Drawing.Point(391, 166);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(104, 33);
            this.btnAnnuler.TabIndex = 14;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.FontScope = Qios.DevSuite.Components.QFontScope.ControlOnly;
            this.btnEnregistrer.Image = null;
            this.btnEnregistrer.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnregistrer.Location = new System.Drawing.Point(501, 166);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(104, 33);
            this.btnEnregistrer.TabIndex = 13;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // frmRabaisTypePrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 212);
            this.ControlBox = false;
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.rdnPrix3);
            this.Controls.Add(this.rdnPrix2);
            this.Controls.Add(this.rdnPrix1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qrRabais);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmRabaisTypePrix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enregistrer un prix aux produits sélectionnés";
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrRabais;
        private System.Windows.Forms.RadioButton rdnPrix1;
        private System.Windows.Forms.RadioButton rdnPrix2;
        private System.Windows.Forms.RadioButton rdnPrix3;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnEnregistrer;
    }
}
