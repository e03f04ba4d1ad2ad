using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRabaisPrix : QRibbonForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.qrRabais = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPrix3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPrix2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPrix1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnEnregistrer = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).BeginInit();
            this.SuspendLayout();
            // 
            // qrRabais
            // 
            this.qrRabais.Location = new System.Drawing.Point(0, 0);
            this.qrRabais.Name = "qrRabais";
            this.qrRabais.Size = new System.Drawing.Size(630, 23);
            this.qrRabais.TabIndex = 4;
            this.qrRabais.Text = "Enregistrer un prix aux produits sélectionnés";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(630, 35);
            this.label1.TabIndex = 5;
            this.label1.Text = "Veuillez saisir les prix souhaités. Au minimum un prix doit être saisi.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtPrix3
            // 
            this.txtPrix3.Location = new System.Drawing.Point(525, 99);
            this.txtPrix3.Name = "txtPrix3";
            this.txtPrix3.Size = new System.Drawing.Size(80, 21);
            this.txtPrix3.TabIndex = 16;
            this.txtPrix3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(459, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 15);
            this.label4.TabIndex = 15;
            this.label4.Text = "Prix 3";
            // 
            // txtPrix2
            // 
            this.txtPrix2.Location = new System.Drawing.Point(305, 99);
            this.txtPrix2.Name = "txtPrix2";
            this.txtPrix2.Size = new System.Drawing.Size(80, 21);
            this.txtPrix2.TabIndex = 14;
            this.txtPrix2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(239, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Prix 2";
            // 
            // txtPrix1
            // 
            this.txtPrix1.Location = new System.Drawing.Point(86, 99);
            this.txtPrix1.Name = "txtPrix1";
            this.txtPrix1.Size = new System.Drawing.Size(80, 21);
            this.txtPrix1.TabIndex = 12;
            this.txtPrix1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 15);
            this.label2.TabIndex = 11;
            this.label2.Text = "Prix 1";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            this.btnAnnuler.Image = null;
            this.btnAnnuler.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnnuler.Location = new System.Drawing.Point(391, 166);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(104, 33);
            this.btnAnnuler.TabIndex = 18;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            this.btnEnregistrer.Image = null;
            this.btnEnregistrer.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnregistrer.Location = new System.Drawing.Point(501, 166);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(104, 33);
            this.btnEnregistrer.TabIndex = 17;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // frmRabaisPrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 212);
            this.ControlBox = false;
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.txtPrix3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPrix2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPrix1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qrRabais);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmRabaisPrix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enregistrer un prix aux produits sélectionnés";
            ((System.ComponentModel.ISupportInitialize)(this.qrRabais)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QRibbonCaption qrRabais;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPrix3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPrix2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPrix1;
        private System.Windows.Forms.Label label2;
        private QButton btnAnnuler;
        private QButton btnEnregistrer;

    }
}
