namespace ShopifySync
{
    partial class frmTags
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTags));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.dgvTags = new System.Windows.Forms.DataGridView();
            this.ColTags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtValeurs = new System.Windows.Forms.RichTextBox();
            this.btnCopier = new Qios.DevSuite.Components.QButton();
            this.lblcopie = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.rdnTagSimple = new System.Windows.Forms.RadioButton();
            this.rdnTagGroupe = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.lblEnregistre = new System.Windows.Forms.Label();
            this.btnSynchroniserTags = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTags)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(878, 28);
            this.qRibbonCaption1.TabIndex = 20;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Tags";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(81, 30);
            this.qToolBar1.TabIndex = 275;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = "Fermer";
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // dgvTags
            // 
            this.dgvTags.AllowUserToAddRows = false;
            this.dgvTags.AllowUserToDeleteRows = false;
            this.dgvTags.AllowUserToResizeColumns = false;
            this.dgvTags.AllowUserToResizeRows = false;
            this.dgvTags.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTags.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTags.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvTags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTags.ColumnHeadersVisible = false;
            this.dgvTags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTags});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTags.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTags.Location = new System.Drawing.Point(12, 304);
            this.dgvTags.MultiSelect = false;
            this.dgvTags.Name = "dgvTags";
            this.dgvTags.ReadOnly = true;
            this.dgvTags.RowHeadersVisible = false;
            this.dgvTags.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTags.RowTemplate.Height = 40;
            this.dgvTags.Size = new System.Drawing.Size(240, 297);
            this.dgvTags.TabIndex = 276;
            // 
            // ColTags
            // 
            this.ColTags.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ColTags.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColTags.HeaderText = "Tags";
            this.ColTags.Name = "ColTags";
            this.ColTags.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 264);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 277;
            this.label1.Text = "Tags";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(12, 290);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 2);
            this.label2.TabIndex = 278;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(847, 47);
            this.label3.TabIndex = 279;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(839, 34);
            this.label4.TabIndex = 280;
            this.label4.Text = "La section ci-bas vous permet de copier les valeurs de chacun des tags et il ne v" +
    "ous restera plus qu\'à les coller dans votre thème Shopify à l’endroit demandé (au" +
    " besoin).";
            // 
            // txtValeurs
            // 
            this.txtValeurs.Location = new System.Drawing.Point(290, 290);
            this.txtValeurs.Name = "txtValeurs";
            this.txtValeurs.ReadOnly = true;
            this.txtValeurs.Size = new System.Drawing.Size(569, 311);
            this.txtValeurs.TabIndex = 281;
            this.txtValeurs.Text = "";
            // 
            // btnCopier
            // 
            this.btnCopier.Image = ((System.Drawing.Image)(resources.GetObject("btnCopier.Image")));
            this.btnCopier.Location = new System.Drawing.Point(784, 261);
            this.btnCopier.Name = "btnCopier";
            this.btnCopier.Size = new System.Drawing.Size(75, 23);
            this.btnCopier.TabIndex = 282;
            this.btnCopier.TabStop = false;
            this.btnCopier.Text = "Copier";
            this.btnCopier.Click += new System.EventHandler(this.btnCopier_Click);
            // 
            // lblcopie
            // 
            this.lblcopie.AutoSize = true;
            this.lblcopie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcopie.Location = new System.Drawing.Point(713, 264);
            this.lblcopie.Name = "lblcopie";
            this.lblcopie.Size = new System.Drawing.Size(56, 15);
            this.lblcopie.TabIndex = 283;
            this.lblcopie.Text = "Copié ..";
            this.lblcopie.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(839, 32);
            this.label5.TabIndex = 284;
            this.label5.Text = "Dépendamment de votre thème, la façon d\'utiliser les tags pour afficher les filtr" +
    "es peut différer. Svp vous référez à la documentation de votre thème ou à un exp" +
    "ert au besoin.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 170);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 15);
            this.label6.TabIndex = 285;
            this.label6.Text = "Type de tag";
            // 
            // rdnTagSimple
            // 
            this.rdnTagSimple.AutoSize = true;
            this.rdnTagSimple.Checked = true;
            this.rdnTagSimple.Location = new System.Drawing.Point(99, 169);
            this.rdnTagSimple.Name = "rdnTagSimple";
            this.rdnTagSimple.Size = new System.Drawing.Size(128, 19);
            this.rdnTagSimple.TabIndex = 286;
            this.rdnTagSimple.TabStop = true;
            this.rdnTagSimple.Text = "Simple (Ex : blanc)";
            this.rdnTagSimple.UseVisualStyleBackColor = true;
            // 
            // rdnTagGroupe
            // 
            this.rdnTagGroupe.AutoSize = true;
            this.rdnTagGroupe.Location = new System.Drawing.Point(233, 169);
            this.rdnTagGroupe.Name = "rdnTagGroupe";
            this.rdnTagGroupe.Size = new System.Drawing.Size(178, 19);
            this.rdnTagGroupe.TabIndex = 287;
            this.rdnTagGroupe.Text = "Groupé (Ex : couleur_blanc)";
            this.rdnTagGroupe.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(12, 187);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(240, 13);
            this.label7.TabIndex = 288;
            this.label7.Text = "* Si vous en avez aucune idée, laissez le à simple";
            // 
            // lblEnregistre
            // 
            this.lblEnregistre.AutoSize = true;
            this.lblEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistre.Location = new System.Drawing.Point(258, 187);
            this.lblEnregistre.Name = "lblEnregistre";
            this.lblEnregistre.Size = new System.Drawing.Size(85, 15);
            this.lblEnregistre.TabIndex = 289;
            this.lblEnregistre.Text = "Enregistré ..";
            this.lblEnregistre.Visible = false;
            // 
            // btnSynchroniserTags
            // 
            this.btnSynchroniserTags.Image = ((System.Drawing.Image)(resources.GetObject("btnSynchroniserTags.Image")));
            this.btnSynchroniserTags.Location = new System.Drawing.Point(643, 176);
            this.btnSynchroniserTags.Name = "btnSynchroniserTags";
            this.btnSynchroniserTags.Size = new System.Drawing.Size(216, 23);
            this.btnSynchroniserTags.TabIndex = 290;
            this.btnSynchroniserTags.TabStop = false;
            this.btnSynchroniserTags.Text = "Synchroniser les tags dans Shopify";
            this.btnSynchroniserTags.Click += new System.EventHandler(this.btnSynchroniserTags_Click);
            // 
            // frmTags
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 612);
            this.ColorScheme.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ColorScheme.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.Controls.Add(this.btnSynchroniserTags);
            this.Controls.Add(this.lblEnregistre);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.rdnTagGroupe);
            this.Controls.Add(this.rdnTagSimple);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblcopie);
            this.Controls.Add(this.btnCopier);
            this.Controls.Add(this.txtValeurs);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTags);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTags";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tags";
            this.Shown += new System.EventHandler(this.frmTags_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTags)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private System.Windows.Forms.DataGridView dgvTags;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTags;
        private System.Windows.Forms.RichTextBox txtValeurs;
        private Qios.DevSuite.Components.QButton btnCopier;
        private System.Windows.Forms.Label lblcopie;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rdnTagSimple;
        private System.Windows.Forms.RadioButton rdnTagGroupe;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblEnregistre;
        private Qios.DevSuite.Components.QButton btnSynchroniserTags;
    }
}
