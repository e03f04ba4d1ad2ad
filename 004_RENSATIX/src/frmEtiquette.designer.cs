using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmEtiquette : Qios.DevSuite.Components.Ribbon.QRibbonForm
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEtiquette));
            this.cboImprimantes = new System.Windows.Forms.ComboBox();
            this.cboModeles = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnValider = new Qios.DevSuite.Components.QButton();
            this.btnNouveauModele = new Qios.DevSuite.Components.QButton();
            this.btnVisionner = new Qios.DevSuite.Components.QButton();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label3 = new System.Windows.Forms.Label();
            this.copies = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.copies)).BeginInit();
            this.SuspendLayout();
            // 
            // cboImprimantes
            // 
            this.cboImprimantes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImprimantes.FormattingEnabled = true;
            this.cboImprimantes.Location = new System.Drawing.Point(17, 106);
            this.cboImprimantes.Name = "cboImprimantes";
            this.cboImprimantes.Size = new System.Drawing.Size(388, 23);
            this.cboImprimantes.TabIndex = 0;
            // 
            // cboModeles
            // 
            this.cboModeles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModeles.FormattingEnabled = true;
            this.cboModeles.Location = new System.Drawing.Point(17, 58);
            this.cboModeles.Name = "cboModeles";
            this.cboModeles.Size = new System.Drawing.Size(388, 23);
            this.cboModeles.TabIndex = 1;
            this.cboModeles.SelectedIndexChanged += new System.EventHandler(this.cboModeles_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Choisir une imprimante";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Choisir un modèle";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(17, 205);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(87, 27);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnValider
            // 
            this.btnValider.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnValider.Image = null;
            this.btnValider.Location = new System.Drawing.Point(318, 205);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(87, 27);
            this.btnValider.TabIndex = 5;
            this.btnValider.Text = "Imprimer";
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnNouveauModele
            // 
            this.btnNouveauModele.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnNouveauModele.Image = null;
            this.btnNouveauModele.Location = new System.Drawing.Point(201, 205);
            this.btnNouveauModele.Name = "btnNouveauModele";
            this.btnNouveauModele.Size = new System.Drawing.Size(115, 27);
            this.btnNouveauModele.TabIndex = 6;
            this.btnNouveauModele.Text = "Nouveau modèle";
            this.btnNouveauModele.Click += new System.EventHandler(this.btnNouveauModele_Click);
            // 
            // btnVisionner
            // 
            this.btnVisionner.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnVisionner.Image = null;
            this.btnVisionner.Location = new System.Drawing.Point(111, 205);
            this.btnVisionner.Name = "btnVisionner";
            this.btnVisionner.Size = new System.Drawing.Size(87, 27);
            this.btnVisionner.TabIndex = 7;
            this.btnVisionner.Text = "Visionner";
            this.btnVisionner.Click += new System.EventHandler(this.btnVisionner_Click);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(429, 28);
            this.qRibbonCaption1.TabIndex = 114;
            this.qRibbonCaption1.Text = Strings.en_CA.ImpressionEtiquette.Impression;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 15);
            this.label3.TabIndex = 115;
            this.label3.Text = "Nombre de copies";
            // 
            // copies
            // 
            this.copies.Location = new System.Drawing.Point(17, 160);
            this.copies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.copies.Name = "copies";
            this.copies.Size = new System.Drawing.Size(46, 21);
            this.copies.TabIndex = 116;
            this.copies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmEtiquette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 245);
            this.Controls.Add(this.copies);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.btnVisionner);
            this.Controls.Add(this.btnNouveauModele);
            this.Controls.Add(this.btnValider);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboModeles);
            this.Controls.Add(this.cboImprimantes);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEtiquette";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impression";
            this.Load += new System.EventHandler(this.frmEtiquette_Load);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.copies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComboBox cboImprimantes;
        private ComboBox cboModeles;
        private Label label1;
        private Label label2;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnValider;
        private Qios.DevSuite.Components.QButton btnNouveauModele;
        private Qios.DevSuite.Components.QButton btnVisionner;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Label label3;
        private NumericUpDown copies;
    }
}
