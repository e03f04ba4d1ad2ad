namespace RENSATIX
{
    partial class frmSaveFileDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveFileDialog));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lstFichier = new System.Windows.Forms.ListView();
            this.colNom = new System.Windows.Forms.ColumnHeader();
            this.ColDateModifie = new System.Windows.Forms.ColumnHeader();
            this.ColType = new System.Windows.Forms.ColumnHeader();
            this.ColTaille = new System.Windows.Forms.ColumnHeader();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnEnregistrer = new Qios.DevSuite.Components.QButton();
            this.lblPath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNomFichier = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTypeFichier = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdnFacture = new System.Windows.Forms.RadioButton();
            this.rdnBonDeVente = new System.Windows.Forms.RadioButton();
            this.rdnSoumission = new System.Windows.Forms.RadioButton();
            this.rdnAutre = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(684, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Enregistrer sous";
            // 
            // lstFichier
            // 
            this.lstFichier.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstFichier.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNom,
            this.ColDateModifie,
            this.ColType,
            this.ColTaille});
            this.lstFichier.Location = new System.Drawing.Point(12, 89);
            this.lstFichier.MultiSelect = false;
            this.lstFichier.Name = "lstFichier";
            this.lstFichier.OwnerDraw = true;
            this.lstFichier.Size = new System.Drawing.Size(657, 360);
            this.lstFichier.TabIndex = 42;
            this.lstFichier.TabStop = false;
            this.lstFichier.UseCompatibleStateImageBehavior = false;
            this.lstFichier.View = System.Windows.Forms.View.Details;
            this.lstFichier.VirtualMode = true;
            this.lstFichier.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstFichier_DrawItem);
            this.lstFichier.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lstFichier_RetrieveVirtualItem);
            // 
            // colNom
            // 
            this.colNom.Text = "Nom de fichier";
            this.colNom.Width = 300;
            // 
            // ColDateModifie
            // 
            this.ColDateModifie.Text = "Modifié";
            this.ColDateModifie.Width = 100;
            // 
            // ColType
            // 
            this.ColType.Text = "Type";
            this.ColType.Width = 160;
            // 
            // ColTaille
            // 
            this.ColTaille.Text = "Taille";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(589, 522);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(80, 27);
            this.btnAnnuler.TabIndex = 43;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.ColorScheme.ButtonBackground1.SetColor("Default", System.Drawing.SystemColors.GradientInactiveCaption, false);
            this.btnEnregistrer.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnEnregistrer.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnEnregistrer.Image = null;
            this.btnEnregistrer.Location = new System.Drawing.Point(503, 522);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(80, 27);
            this.btnEnregistrer.TabIndex = 2;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // lblPath
            // 
            this.lblPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPath.Location = new System.Drawing.Point(50, 40);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(619, 44);
            this.lblPath.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 467);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 15);
            this.label1.TabIndex = 46;
            this.label1.Text = "Nom de fichier";
            // 
            // txtNomFichier
            // 
            this.txtNomFichier.Location = new System.Drawing.Point(102, 464);
            this.txtNomFichier.MaxLength = 255;
            this.txtNomFichier.Name = "txtNomFichier";
            this.txtNomFichier.Size = new System.Drawing.Size(567, 21);
            this.txtNomFichier.TabIndex = 0;
            this.txtNomFichier.TextChanged += new System.EventHandler(this.txtNomFichier_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 494);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 15);
            this.label2.TabIndex = 48;
            this.label2.Text = "Type de fichier";
            // 
            // cmbTypeFichier
            // 
            this.cmbTypeFichier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeFichier.FormattingEnabled = true;
            this.cmbTypeFichier.Location = new System.Drawing.Point(102, 491);
            this.cmbTypeFichier.Name = "cmbTypeFichier";
            this.cmbTypeFichier.Size = new System.Drawing.Size(567, 23);
            this.cmbTypeFichier.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 49;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdnFacture);
            this.panel1.Controls.Add(this.rdnBonDeVente);
            this.panel1.Controls.Add(this.rdnSoumission);
            this.panel1.Controls.Add(this.rdnAutre);
            this.panel1.Location = new System.Drawing.Point(12, 520);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 29);
            this.panel1.TabIndex = 50;
            this.panel1.Visible = false;
            // 
            // rdnFacture
            // 
            this.rdnFacture.AutoSize = true;
            this.rdnFacture.Location = new System.Drawing.Point(369, 4);
            this.rdnFacture.Name = "rdnFacture";
            this.rdnFacture.Size = new System.Drawing.Size(66, 19);
            this.rdnFacture.TabIndex = 3;
            this.rdnFacture.Text = "Facture";
            this.rdnFacture.UseVisualStyleBackColor = true;
            // 
            // rdnBonDeVente
            // 
            this.rdnBonDeVente.AutoSize = true;
            this.rdnBonDeVente.Location = new System.Drawing.Point(215, 4);
            this.rdnBonDeVente.Name = "rdnBonDeVente";
            this.rdnBonDeVente.Size = new System.Drawing.Size(96, 19);
            this.rdnBonDeVente.TabIndex = 2;
            this.rdnBonDeVente.Text = "Bon de vente";
            this.rdnBonDeVente.UseVisualStyleBackColor = true;
            // 
            // rdnSoumission
            // 
            this.rdnSoumission.AutoSize = true;
            this.rdnSoumission.Location = new System.Drawing.Point(90, 4);
            this.rdnSoumission.Name = "rdnSoumission";
            this.rdnSoumission.Size = new System.Drawing.Size(90, 19);
            this.rdnSoumission.TabIndex = 1;
            this.rdnSoumission.Text = "Soumission";
            this.rdnSoumission.UseVisualStyleBackColor = true;
            // 
            // rdnAutre
            // 
            this.rdnAutre.AutoSize = true;
            this.rdnAutre.Checked = true;
            this.rdnAutre.Location = new System.Drawing.Point(3, 4);
            this.rdnAutre.Name = "rdnAutre";
            this.rdnAutre.Size = new System.Drawing.Size(53, 19);
            this.rdnAutre.TabIndex = 0;
            this.rdnAutre.TabStop = true;
            this.rdnAutre.Text = "Autre";
            this.rdnAutre.UseVisualStyleBackColor = true;
            // 
            // frmSaveFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 560);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmbTypeFichier);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNomFichier);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.lstFichier);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveFileDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enregistrer sous";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.ListView lstFichier;
        private System.Windows.Forms.ColumnHeader colNom;
        private System.Windows.Forms.ColumnHeader ColDateModifie;
        private System.Windows.Forms.ColumnHeader ColType;
        private System.Windows.Forms.ColumnHeader ColTaille;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private Qios.DevSuite.Components.QButton btnEnregistrer;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNomFichier;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTypeFichier;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdnFacture;
        private System.Windows.Forms.RadioButton rdnBonDeVente;
        private System.Windows.Forms.RadioButton rdnSoumission;
        private System.Windows.Forms.RadioButton rdnAutre;
    }
}
