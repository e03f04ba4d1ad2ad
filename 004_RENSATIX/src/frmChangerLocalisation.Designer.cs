namespace RENSATIX
{
    partial class frmChangerLocalisation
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangerLocalisation));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.cmbLocalisation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtQte = new System.Windows.Forms.TextBox();
            this.lblQuantite = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(473, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Ajouter une quantité";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.qToolBar1.Location = new System.Drawing.Point(-1, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("b2d9791c-1fa4-426f-9554-9485b2511618");
            this.qToolBar1.Size = new System.Drawing.Size(170, 30);
            this.qToolBar1.TabIndex = 2;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(12, 85);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(157, 23);
            this.cmbSuccursale.TabIndex = 4;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // cmbLocalisation
            // 
            this.cmbLocalisation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbLocalisation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbLocalisation.FormattingEnabled = true;
            this.cmbLocalisation.Location = new System.Drawing.Point(175, 85);
            this.cmbLocalisation.Name = "cmbLocalisation";
            this.cmbLocalisation.Size = new System.Drawing.Size(157, 23);
            this.cmbLocalisation.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(172, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Localisation";
            // 
            // txtQte
            // 
            this.txtQte.Location = new System.Drawing.Point(338, 86);
            this.txtQte.Name = "txtQte";
            this.txtQte.Size = new System.Drawing.Size(100, 21);
            this.txtQte.TabIndex = 7;
            this.txtQte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQte.Validating += new System.ComponentModel.CancelEventHandler(this.txtQte_Validating);
            // 
            // lblQuantite
            // 
            this.lblQuantite.AutoSize = true;
            this.lblQuantite.Location = new System.Drawing.Point(338, 70);
            this.lblQuantite.Name = "lblQuantite";
            this.lblQuantite.Size = new System.Drawing.Size(53, 15);
            this.lblQuantite.TabIndex = 8;
            this.lblQuantite.Text = "Quantité";
            this.lblQuantite.Click += new System.EventHandler(this.lblQuantite_Click);
            // 
            // frmChangerLocalisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 126);
            this.Controls.Add(this.lblQuantite);
            this.Controls.Add(this.txtQte);
            this.Controls.Add(this.cmbLocalisation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmChangerLocalisation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ajouter une quantité";
            this.Shown += new System.EventHandler(this.frmChangerLocalisation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.ComboBox cmbLocalisation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtQte;
        private System.Windows.Forms.Label lblQuantite;
    }
}
