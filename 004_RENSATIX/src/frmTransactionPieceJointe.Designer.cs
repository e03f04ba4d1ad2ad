namespace RENSATIX
{
    partial class frmTransactionPieceJointe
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransactionPieceJointe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnAjouter = new Qios.DevSuite.Components.QButton();
            this.btnAnnuler = new Qios.DevSuite.Components.QButton();
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.btnNouvellePieceJointe = new Qios.DevSuite.Components.QButton();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvPieceJointe = new CustomCtrl.CustomDataGridView();
            this.ColNomFichier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColChemin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(674, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Pièce jointe";
            // 
            // btnAjouter
            // 
            this.btnAjouter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAjouter.ColorScheme.ButtonBackground1.SetColor("Default", System.Drawing.SystemColors.GradientInactiveCaption, false);
            this.btnAjouter.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAjouter.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAjouter.Image = null;
            this.btnAjouter.Location = new System.Drawing.Point(496, 488);
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.Size = new System.Drawing.Size(80, 27);
            this.btnAjouter.TabIndex = 44;
            this.btnAjouter.Text = "Ajouter";
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAnnuler.Image = null;
            this.btnAnnuler.Location = new System.Drawing.Point(582, 488);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(80, 27);
            this.btnAnnuler.TabIndex = 45;
            this.btnAnnuler.TabStop = false;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // btnNouvellePieceJointe
            // 
            this.btnNouvellePieceJointe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNouvellePieceJointe.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnNouvellePieceJointe.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnNouvellePieceJointe.Image = null;
            this.btnNouvellePieceJointe.Location = new System.Drawing.Point(12, 488);
            this.btnNouvellePieceJointe.Name = "btnNouvellePieceJointe";
            this.btnNouvellePieceJointe.Size = new System.Drawing.Size(123, 27);
            this.btnNouvellePieceJointe.TabIndex = 46;
            this.btnNouvellePieceJointe.TabStop = false;
            this.btnNouvellePieceJointe.Text = "Nouvelle pièce jointe";
            this.btnNouvellePieceJointe.Click += new System.EventHandler(this.btnNouvellePieceJointe_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(650, 23);
            this.label1.TabIndex = 47;
            this.label1.Text = "Sélectionner les pièces jointes à ajouter au bon de préparation";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dgvPieceJointe
            // 
            this.dgvPieceJointe.AllowUserToAddRows = false;
            this.dgvPieceJointe.AllowUserToDeleteRows = false;
            this.dgvPieceJointe.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPieceJointe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPieceJointe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPieceJointe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPieceJointe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPieceJointe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPieceJointe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPieceJointe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNomFichier,
            this.ColChemin,
            this.ColUsager,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPieceJointe.EnableHeadersVisualStyles = false;
            this.dgvPieceJointe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.Location = new System.Drawing.Point(12, 59);
            this.dgvPieceJointe.MultiSelect = false;
            this.dgvPieceJointe.Name = "dgvPieceJointe";
            this.dgvPieceJointe.RowHeadersVisible = false;
            this.dgvPieceJointe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPieceJointe.Size = new System.Drawing.Size(650, 425);
            this.dgvPieceJointe.TabIndex = 0;
            this.dgvPieceJointe.TabStop = false;
            this.dgvPieceJointe.VirtualMode = true;
            this.dgvPieceJointe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellClick);
            this.dgvPieceJointe.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellContentClick);
            this.dgvPieceJointe.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPieceJointe_CellPainting);
            this.dgvPieceJointe.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPieceJointe_CellValueNeeded);
            this.dgvPieceJointe.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPieceJointe_CellValuePushed);
            this.dgvPieceJointe.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPieceJointe_ColumnHeaderMouseDoubleClick);
            // 
            // ColNomFichier
            // 
            this.ColNomFichier.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNomFichier.FillWeight = 0.3F;
            this.ColNomFichier.HeaderText = "Nom du fichier";
            this.ColNomFichier.Name = "ColNomFichier";
            this.ColNomFichier.ReadOnly = true;
            // 
            // ColChemin
            // 
            this.ColChemin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColChemin.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColChemin.FillWeight = 0.5F;
            this.ColChemin.HeaderText = "Chemin d'accès";
            this.ColChemin.Name = "ColChemin";
            this.ColChemin.ReadOnly = true;
            // 
            // ColUsager
            // 
            this.ColUsager.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColUsager.FillWeight = 0.2F;
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmTransactionPieceJointe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 527);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNouvellePieceJointe);
            this.Controls.Add(this.btnAjouter);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.dgvPieceJointe);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmTransactionPieceJointe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pièce jointe";
            this.Shown += new System.EventHandler(this.frmTransactionPieceJointe_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).EndInit();
            this.ResumeLayout(false);
        }

        private CustomCtrl.CustomDataGridView dgvPieceJointe;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton btnAjouter;
        private Qios.DevSuite.Components.QButton btnAnnuler;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNomFichier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColChemin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private Qios.DevSuite.Components.QButton btnNouvellePieceJointe;
        private System.Windows.Forms.Label label1;
    }
}
