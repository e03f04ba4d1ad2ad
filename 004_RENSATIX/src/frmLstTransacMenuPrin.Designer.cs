namespace RENSATIX
{
    partial class frmLstTransacMenuPrin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLstTransacMenuPrin));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimer = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSuivant = new System.Windows.Forms.Button();
            this.btnPrecedent = new System.Windows.Forms.Button();
            this.dgvTransactions = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommandeClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateTransac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateRequise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLivreA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1194, 28);
            this.qRibbonCaption1.TabIndex = 238;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Transactions trouvées";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimer});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 26);
            // 
            // mnuImprimer
            // 
            this.mnuImprimer.Image = ((System.Drawing.Image)(resources.GetObject("mnuImprimer.Image")));
            this.mnuImprimer.Name = "mnuImprimer";
            this.mnuImprimer.Size = new System.Drawing.Size(123, 22);
            this.mnuImprimer.Text = "Imprimer";
            this.mnuImprimer.Click += new System.EventHandler(this.mnuImprimer_Click);
            // 
            // btnSuivant
            // 
            this.btnSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSuivant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSuivant.Enabled = false;
            this.btnSuivant.FlatAppearance.BorderSize = 0;
            this.btnSuivant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuivant.Image = ((System.Drawing.Image)(resources.GetObject("btnSuivant.Image")));
            this.btnSuivant.Location = new System.Drawing.Point(1147, 773);
            this.btnSuivant.Name = "btnSuivant";
            this.btnSuivant.Size = new System.Drawing.Size(16, 16);
            this.btnSuivant.TabIndex = 240;
            this.btnSuivant.TabStop = false;
            this.btnSuivant.UseVisualStyleBackColor = true;
            this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
            // 
            // btnPrecedent
            // 
            this.btnPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrecedent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrecedent.Enabled = false;
            this.btnPrecedent.FlatAppearance.BorderSize = 0;
            this.btnPrecedent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrecedent.Image = ((System.Drawing.Image)(resources.GetObject("btnPrecedent.Image")));
            this.btnPrecedent.Location = new System.Drawing.Point(1125, 773);
            this.btnPrecedent.Name = "btnPrecedent";
            this.btnPrecedent.Size = new System.Drawing.Size(16, 16);
            this.btnPrecedent.TabIndex = 241;
            this.btnPrecedent.TabStop = false;
            this.btnPrecedent.UseVisualStyleBackColor = true;
            this.btnPrecedent.Click += new System.EventHandler(this.btnPrecedent_Click);
            // 
            // dgvTransactions
            // 
            this.dgvTransactions.AllowUserToAddRows = false;
            this.dgvTransactions.AllowUserToDeleteRows = false;
            this.dgvTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransactions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColCommandeClient,
            this.ColDateTransac,
            this.ColDateRequise,
            this.ColFacture,
            this.ColDateFacture,
            this.ColClient,
            this.ColVendeur,
            this.ColTotal,
            this.ColType,
            this.ColLivreA});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransactions.EnableHeadersVisualStyles = false;
            this.dgvTransactions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.Location = new System.Drawing.Point(0, 27);
            this.dgvTransactions.MultiSelect = false;
            this.dgvTransactions.Name = "dgvTransactions";
            this.dgvTransactions.ReadOnly = true;
            this.dgvTransactions.RowHeadersVisible = false;
            this.dgvTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransactions.Size = new System.Drawing.Size(1194, 740);
            this.dgvTransactions.TabIndex = 239;
            this.dgvTransactions.TabStop = false;
            this.dgvTransactions.VirtualMode = true;
            this.dgvTransactions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTransactions_CellFormatting);
            this.dgvTransactions.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_CellMouseClick);
            this.dgvTransactions.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_CellMouseDoubleClick);
            this.dgvTransactions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransactions_CellValueNeeded);
            this.dgvTransactions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_ColumnHeaderMouseClick);
            this.dgvTransactions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransactions_KeyDown);
            // 
            // ColReference
            // 
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.Width = 90;
            // 
            // ColCommandeClient
            // 
            this.ColCommandeClient.HeaderText = "Comm. client";
            this.ColCommandeClient.Name = "ColCommandeClient";
            this.ColCommandeClient.ReadOnly = true;
            this.ColCommandeClient.Width = 90;
            // 
            // ColDateTransac
            // 
            this.ColDateTransac.HeaderText = "Date transaction";
            this.ColDateTransac.Name = "ColDateTransac";
            this.ColDateTransac.ReadOnly = true;
            this.ColDateTransac.Width = 90;
            // 
            // ColDateRequise
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColDateRequise.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDateRequise.HeaderText = "Date requise";
            this.ColDateRequise.Name = "ColDateRequise";
            this.ColDateRequise.ReadOnly = true;
            this.ColDateRequise.Visible = false;
            this.ColDateRequise.Width = 90;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 90;
            // 
            // ColDateFacture
            // 
            this.ColDateFacture.HeaderText = "Date facture";
            this.ColDateFacture.Name = "ColDateFacture";
            this.ColDateFacture.ReadOnly = true;
            this.ColDateFacture.Width = 90;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.FillWeight = 0.25F;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColVendeur
            // 
            this.ColVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeur.FillWeight = 0.25F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type transaction";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 120;
            // 
            // ColLivreA
            // 
            this.ColLivreA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivreA.FillWeight = 0.5F;
            this.ColLivreA.HeaderText = "Livré à / Commentaire";
            this.ColLivreA.Name = "ColLivreA";
            this.ColLivreA.ReadOnly = true;
            // 
            // frmLstTransacMenuPrin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 794);
            this.Controls.Add(this.btnPrecedent);
            this.Controls.Add(this.btnSuivant);
            this.Controls.Add(this.dgvTransactions);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLstTransacMenuPrin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transactions trouvées";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLstTransacMenuPrin_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransactions)).EndInit();
            this.ResumeLayout(false);

        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransactions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimer;
        private System.Windows.Forms.Button btnSuivant;
        private System.Windows.Forms.Button btnPrecedent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommandeClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateTransac;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLivreA;
    }
}
