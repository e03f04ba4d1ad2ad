using RENSATIX.CustomCtrl;
using System.Drawing;

namespace RENSATIX
{
    partial class frmFacturationEDIEnvoieFTP
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton btnTerminer;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnTerminer = new Qios.DevSuite.Components.QButton();
            this.dgvBannieres = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColBanniere = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFtp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFichier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEtat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannieres)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(737, 23);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Envoie électronique";
            // 
            // btnTerminer
            // 
            this.btnTerminer.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnTerminer.Enabled = false;
            this.btnTerminer.FontScope = Qios.DevSuite.Components.QFontScope.UseParentFont;
            this.btnTerminer.Image = null;
            this.btnTerminer.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTerminer.Location = new System.Drawing.Point(640, 262);
            this.btnTerminer.Name = "btnTerminer";
            this.btnTerminer.Size = new System.Drawing.Size(85, 30);
            this.btnTerminer.TabIndex = 44;
            this.btnTerminer.Text = "Terminer";
            this.btnTerminer.Click += new System.EventHandler(this.btnTerminer_Click);
            // 
            // dgvBannieres
            // 
            this.dgvBannieres.AllowUserToAddRows = false;
            this.dgvBannieres.AllowUserToDeleteRows = false;
            this.dgvBannieres.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvBannieres.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBannieres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBannieres.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvBannieres.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvBannieres.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBannieres.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBannieres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBannieres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBannieres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColBanniere,
            this.ColFtp,
            this.ColFichier,
            this.ColEtat});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBannieres.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvBannieres.EnableHeadersVisualStyles = false;
            this.dgvBannieres.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvBannieres.Location = new System.Drawing.Point(12, 42);
            this.dgvBannieres.MultiSelect = false;
            this.dgvBannieres.Name = "dgvBannieres";
            this.dgvBannieres.ReadOnly = true;
            this.dgvBannieres.RowHeadersVisible = false;
            this.dgvBannieres.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBannieres.Size = new System.Drawing.Size(713, 196);
            this.dgvBannieres.TabIndex = 0;
            this.dgvBannieres.TabStop = false;
            this.dgvBannieres.VirtualMode = true;
            this.dgvBannieres.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBannieres_CellClick);
            this.dgvBannieres.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvBannieres_CellFormatting);
            this.dgvBannieres.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvBannieres_CellValueNeeded);
            // 
            // ColBanniere
            // 
            this.ColBanniere.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColBanniere.FillWeight = 45F;
            this.ColBanniere.HeaderText = "Bannière";
            this.ColBanniere.Name = "ColBanniere";
            this.ColBanniere.ReadOnly = true;
            // 
            // ColFtp
            // 
            this.ColFtp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFtp.FillWeight = 55F;
            this.ColFtp.HeaderText = "FTP";
            this.ColFtp.Name = "ColFtp";
            this.ColFtp.ReadOnly = true;
            // 
            // ColFichier
            // 
            this.ColFichier.HeaderText = "Fichier";
            this.ColFichier.Name = "ColFichier";
            this.ColFichier.ReadOnly = true;
            this.ColFichier.Width = 180;
            // 
            // ColEtat
            // 
            this.ColEtat.HeaderText = "État";
            this.ColEtat.Name = "ColEtat";
            this.ColEtat.ReadOnly = true;
            this.ColEtat.Width = 180;
            // 
            // frmFacturationEDIEnvoieFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 304);
            this.ControlBox = false;
            this.Controls.Add(this.btnTerminer);
            this.Controls.Add(this.dgvBannieres);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmFacturationEDIEnvoieFTP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Envoie électronique";
            this.Shown += new System.EventHandler(this.frmFacturationEDIEnvoieFTP_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBannieres)).EndInit();
            this.ResumeLayout(false);
        }

        private CustomDataGridView dgvBannieres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBanniere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFtp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFichier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEtat;
    }
}
