namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmExerciceFinancier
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.dtpExerciceDebut = new ControlesRensatix.ChoixDate();
            this.dtpExerciceFin = new ControlesRensatix.ChoixDate();
            this.label5 = new System.Windows.Forms.Label();
            this.dgvPeriodes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFermer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Exercice financier (en cours)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(121, 61);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(360, 21);
            this.txtDescription.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Périodes";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(46, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 34);
            this.label4.TabIndex = 6;
            this.label4.Text = "Début de l'exercice";
            // 
            // dtpExerciceDebut
            // 
            this.dtpExerciceDebut.CalendrierOuvert = false;
            this.dtpExerciceDebut.Date = new System.DateTime(2019, 4, 26, 0, 0, 0, 0);
            this.dtpExerciceDebut.DateSaisie = null;
            this.dtpExerciceDebut.DateTexte = null;
            this.dtpExerciceDebut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpExerciceDebut.FormatAfficheDate = null;
            this.dtpExerciceDebut.Location = new System.Drawing.Point(121, 92);
            this.dtpExerciceDebut.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpExerciceDebut.Name = "dtpExerciceDebut";
            this.dtpExerciceDebut.Size = new System.Drawing.Size(146, 23);
            this.dtpExerciceDebut.TabIndex = 7;
            // 
            // dtpExerciceFin
            // 
            this.dtpExerciceFin.CalendrierOuvert = false;
            this.dtpExerciceFin.Date = new System.DateTime(2019, 4, 26, 0, 0, 0, 0);
            this.dtpExerciceFin.DateSaisie = null;
            this.dtpExerciceFin.DateTexte = null;
            this.dtpExerciceFin.Enabled = false;
            this.dtpExerciceFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpExerciceFin.FormatAfficheDate = null;
            this.dtpExerciceFin.Location = new System.Drawing.Point(339, 92);
            this.dtpExerciceFin.MinimumSize = new System.Drawing.Size(27, 23);
            this.dtpExerciceFin.Name = "dtpExerciceFin";
            this.dtpExerciceFin.Size = new System.Drawing.Size(146, 23);
            this.dtpExerciceFin.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(273, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 34);
            this.label5.TabIndex = 8;
            this.label5.Text = "Fin de l'exercice";
            // 
            // dgvPeriodes
            // 
            this.dgvPeriodes.AllowUserToAddRows = false;
            this.dgvPeriodes.AllowUserToDeleteRows = false;
            this.dgvPeriodes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPeriodes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPeriodes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPeriodes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPeriodes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriodes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPeriodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPeriodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPeriode,
            this.ColDebut,
            this.ColFin,
            this.ColDescription,
            this.ColFermer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriodes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPeriodes.EnableHeadersVisualStyles = false;
            this.dgvPeriodes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriodes.Location = new System.Drawing.Point(121, 149);
            this.dgvPeriodes.MultiSelect = false;
            this.dgvPeriodes.Name = "dgvPeriodes";
            this.dgvPeriodes.RowHeadersVisible = false;
            this.dgvPeriodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPeriodes.Size = new System.Drawing.Size(420, 318);
            this.dgvPeriodes.TabIndex = 0;
            this.dgvPeriodes.TabStop = false;
            this.dgvPeriodes.VirtualMode = true;
            this.dgvPeriodes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPeriodes_CellContentClick);
            this.dgvPeriodes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPeriodes_CellValueNeeded);
            this.dgvPeriodes.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPeriodes_CellValuePushed);
            // 
            // ColPeriode
            // 
            this.ColPeriode.HeaderText = "";
            this.ColPeriode.Name = "ColPeriode";
            this.ColPeriode.ReadOnly = true;
            this.ColPeriode.Width = 30;
            // 
            // ColDebut
            // 
            this.ColDebut.HeaderText = "Début";
            this.ColDebut.Name = "ColDebut";
            this.ColDebut.ReadOnly = true;
            this.ColDebut.Width = 80;
            // 
            // ColFin
            // 
            this.ColFin.HeaderText = "Fin";
            this.ColFin.Name = "ColFin";
            this.ColFin.ReadOnly = true;
            this.ColFin.Width = 80;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            // 
            // ColFermer
            // 
            this.ColFermer.HeaderText = "Fermer";
            this.ColFermer.Name = "ColFermer";
            this.ColFermer.Width = 60;
            // 
            // frmExerciceFinancier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.dtpExerciceFin);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpExerciceDebut);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgvPeriodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmExerciceFinancier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Exercice financier";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label3;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPeriodes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        private ControlesRensatix.ChoixDate dtpExerciceDebut;
        private ControlesRensatix.ChoixDate dtpExerciceFin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPeriode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFermer;
    }
}
