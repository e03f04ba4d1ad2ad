using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRabaisEscompte : QRibbonForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon, false.</param>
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
            qrRabais = new QRibbonCaption();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtEscompte = new System.Windows.Forms.TextBox();
            txtEscompte02 = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtEscompte03 = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            btnEnregistrer = new QButton();
            btnAnnuler = new QButton();
            ((System.ComponentModel.ISupportInitialize)qrRabais).BeginInit();
            SuspendLayout();
            // 
            // qrRabais
            // 
            qrRabais.Location = new System.Drawing.Point(0, 0);
            qrRabais.Name = "qrRabais";
            qrRabais.Size = new System.Drawing.Size(630, 23);
            qrRabais.TabIndex = 3;
            qrRabais.Text = "Enregistrer un escompte aux clients sélectionnés";
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(0, 39);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(630, 21);
            label1.TabIndex = 4;
            label1.Text = "Veuillez saisir les escomptes souhaités. Au minimum un escompte doit être saisi.";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(23, 102);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 15);
            label2.TabIndex = 5;
            label2.Text = "Escompte (%)";
            // 
            // txtEscompte
            // 
            txtEscompte.Location = new System.Drawing.Point(113, 99);
            txtEscompte.Name = "txtEscompte";
            txtEscompte.Size = new System.Drawing.Size(60, 21);
            txtEscompte.TabIndex = 6;
            txtEscompte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEscompte02
            // 
            txtEscompte02.Location = new System.Drawing.Point(330, 99);
            txtEscompte02.Name = "txtEscompte02";
            txtEscompte02.Size = new System.Drawing.Size(60, 21);
            txtEscompte02.TabIndex = 8;
            txtEscompte02.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(234, 95);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(90, 30);
            label3.TabIndex = 7;
            label3.Text = "Escompte additionnel (%)";
            // 
            // txtEscompte03
            // 
            txtEscompte03.Location = new System.Drawing.Point(545, 99);
            txtEscompte03.Name = "txtEscompte03";
            txtEscompte03.Size = new System.Drawing.Size(60, 21);
            txtEscompte03.TabIndex = 10;
            txtEscompte03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(449, 95);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(90, 30);
            label4.TabIndex = 9;
            label4.Text = "Escompte additionnel (%)";
            // 
            // btnEnregistrer
            // 
            btnEnregistrer.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            btnEnregistrer.Image = null;
            btnEnregistrer.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnEnregistrer.Location = new System.Drawing.Point(501, 166);
            btnEnregistrer.Name = "btnEnregistrer";
            btnEnregistrer.Size = new System.Drawing.Size(104, 33);
            btnEnregistrer.TabIndex = 11;
            btnEnregistrer.Text = "Enregistrer";
            btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnAnnuler
            // 
            btnAnnuler.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            btnAnnuler.Image = null;
            btnAnnuler.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnAnnuler.Location = new System.Drawing.Point(391, 166);
            btnAnnuler.Name = "btnAnnuler";
            btnAnnuler.Size = new System.Drawing.Size(104, 33);
            btnAnnuler.TabIndex = 12;
            btnAnnuler.TabStop = false;
            btnAnnuler.Text = "Annuler";
            btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // frmRabaisEscompte
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(630, 212);
            ControlBox = false;
            Controls.Add(btnAnnuler);
            Controls.Add(btnEnregistrer);
            Controls.Add(txtEscompte03);
            Controls.Add(label4);
            Controls.Add(txtEscompte02);
            Controls.Add(label3);
            Controls.Add(txtEscompte);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(qrRabais);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "frmRabaisEscompte";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Enregistrer un escompte aux clients sélectionnés";
            ((System.ComponentModel.ISupportInitialize)qrRabais).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private QRibbonCaption qrRabais;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEscompte;
        private System.Windows.Forms.TextBox txtEscompte02;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEscompte03;
        private System.Windows.Forms.Label label4;
        private QButton btnEnregistrer;
        private QButton btnAnnuler;

    }
}
