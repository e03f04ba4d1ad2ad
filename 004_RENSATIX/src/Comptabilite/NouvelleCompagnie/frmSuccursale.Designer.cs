namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmSuccursale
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cmbLangueSuccursale = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtCodePostalSuccursale = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cmbProvinceSuccursale = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbPaysSuccursale = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtVilleSuccursale = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.dgvTelephonesSuccursale = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colTypeTelephoneSuccursale = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColNumeroTelephoneSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPosteTelephoneSuccursale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimerTelephoneSuccursale = new System.Windows.Forms.DataGridViewImageColumn();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtAdresseSuccursale = new System.Windows.Forms.RichTextBox();
            this.txtNomSuccursale = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.btnSelectionerLogo = new System.Windows.Forms.Label();
            this.picLogoSuccursale = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephonesSuccursale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSuccursale)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Succursale";
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label58.Location = new System.Drawing.Point(29, 64);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(20, 17);
            this.label58.TabIndex = 333;
            this.label58.Text = "*";
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label57.Location = new System.Drawing.Point(29, 92);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(20, 17);
            this.label57.TabIndex = 332;
            this.label57.Text = "*";
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label49.Location = new System.Drawing.Point(29, 189);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(20, 17);
            this.label49.TabIndex = 330;
            this.label49.Text = "*";
            // 
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label50.Location = new System.Drawing.Point(29, 160);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(20, 17);
            this.label50.TabIndex = 329;
            this.label50.Text = "*";
            // 
            // label51
            // 
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label51.Location = new System.Drawing.Point(29, 133);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(20, 17);
            this.label51.TabIndex = 328;
            this.label51.Text = "*";
            // 
            // cmbLangueSuccursale
            // 
            this.cmbLangueSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLangueSuccursale.FormattingEnabled = true;
            this.cmbLangueSuccursale.Location = new System.Drawing.Point(320, 214);
            this.cmbLangueSuccursale.Name = "cmbLangueSuccursale";
            this.cmbLangueSuccursale.Size = new System.Drawing.Size(117, 23);
            this.cmbLangueSuccursale.TabIndex = 317;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(258, 217);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(49, 15);
            this.label52.TabIndex = 327;
            this.label52.Text = "Langue";
            // 
            // txtCodePostalSuccursale
            // 
            this.txtCodePostalSuccursale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodePostalSuccursale.Location = new System.Drawing.Point(137, 214);
            this.txtCodePostalSuccursale.MaxLength = 45;
            this.txtCodePostalSuccursale.Name = "txtCodePostalSuccursale";
            this.txtCodePostalSuccursale.Size = new System.Drawing.Size(100, 21);
            this.txtCodePostalSuccursale.TabIndex = 316;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(47, 217);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(72, 15);
            this.label53.TabIndex = 326;
            this.label53.Text = "Code postal";
            // 
            // cmbProvinceSuccursale
            // 
            this.cmbProvinceSuccursale.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvinceSuccursale.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvinceSuccursale.FormattingEnabled = true;
            this.cmbProvinceSuccursale.Location = new System.Drawing.Point(137, 185);
            this.cmbProvinceSuccursale.Name = "cmbProvinceSuccursale";
            this.cmbProvinceSuccursale.Size = new System.Drawing.Size(300, 23);
            this.cmbProvinceSuccursale.TabIndex = 315;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(47, 188);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(84, 15);
            this.label54.TabIndex = 325;
            this.label54.Text = "Province / État";
            // 
            // cmbPaysSuccursale
            // 
            this.cmbPaysSuccursale.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPaysSuccursale.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPaysSuccursale.FormattingEnabled = true;
            this.cmbPaysSuccursale.Location = new System.Drawing.Point(137, 156);
            this.cmbPaysSuccursale.Name = "cmbPaysSuccursale";
            this.cmbPaysSuccursale.Size = new System.Drawing.Size(300, 23);
            this.cmbPaysSuccursale.TabIndex = 314;
            this.cmbPaysSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbPaysSuccursale_SelectedIndexChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(47, 159);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(33, 15);
            this.label55.TabIndex = 324;
            this.label55.Text = "Pays";
            // 
            // txtVilleSuccursale
            // 
            this.txtVilleSuccursale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVilleSuccursale.Location = new System.Drawing.Point(137, 129);
            this.txtVilleSuccursale.MaxLength = 245;
            this.txtVilleSuccursale.Name = "txtVilleSuccursale";
            this.txtVilleSuccursale.Size = new System.Drawing.Size(300, 21);
            this.txtVilleSuccursale.TabIndex = 313;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(47, 132);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(30, 15);
            this.label56.TabIndex = 323;
            this.label56.Text = "Ville";
            // 
            // dgvTelephonesSuccursale
            // 
            this.dgvTelephonesSuccursale.AllowUserToDeleteRows = false;
            this.dgvTelephonesSuccursale.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTelephonesSuccursale.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTelephonesSuccursale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvTelephonesSuccursale.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTelephonesSuccursale.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephonesSuccursale.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTelephonesSuccursale.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephonesSuccursale.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTelephonesSuccursale.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTelephonesSuccursale.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTypeTelephoneSuccursale,
            this.ColNumeroTelephoneSuccursale,
            this.ColPosteTelephoneSuccursale,
            this.ColSupprimerTelephoneSuccursale});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTelephonesSuccursale.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTelephonesSuccursale.EnableHeadersVisualStyles = false;
            this.dgvTelephonesSuccursale.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTelephonesSuccursale.Location = new System.Drawing.Point(137, 249);
            this.dgvTelephonesSuccursale.MultiSelect = false;
            this.dgvTelephonesSuccursale.Name = "dgvTelephonesSuccursale";
            this.dgvTelephonesSuccursale.RowHeadersVisible = false;
            this.dgvTelephonesSuccursale.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTelephonesSuccursale.Size = new System.Drawing.Size(300, 179);
            this.dgvTelephonesSuccursale.TabIndex = 318;
            this.dgvTelephonesSuccursale.TabStop = false;
            this.dgvTelephonesSuccursale.VirtualMode = true;
            this.dgvTelephonesSuccursale.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTelephonesSuccursale_CellClick);
            this.dgvTelephonesSuccursale.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephonesSuccursale_CellValueNeeded);
            this.dgvTelephonesSuccursale.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTelephonesSuccursale_CellValuePushed);
            this.dgvTelephonesSuccursale.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvTelephonesSuccursale_UserAddedRow);
            // 
            // colTypeTelephoneSuccursale
            // 
            this.colTypeTelephoneSuccursale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTypeTelephoneSuccursale.HeaderText = "Type";
            this.colTypeTelephoneSuccursale.Name = "colTypeTelephoneSuccursale";
            this.colTypeTelephoneSuccursale.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColNumeroTelephoneSuccursale
            // 
            this.ColNumeroTelephoneSuccursale.HeaderText = "Numéro";
            this.ColNumeroTelephoneSuccursale.Name = "ColNumeroTelephoneSuccursale";
            this.ColNumeroTelephoneSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColNumeroTelephoneSuccursale.Width = 110;
            // 
            // ColPosteTelephoneSuccursale
            // 
            this.ColPosteTelephoneSuccursale.HeaderText = "Poste";
            this.ColPosteTelephoneSuccursale.Name = "ColPosteTelephoneSuccursale";
            this.ColPosteTelephoneSuccursale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPosteTelephoneSuccursale.Width = 60;
            // 
            // ColSupprimerTelephoneSuccursale
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColSupprimerTelephoneSuccursale.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColSupprimerTelephoneSuccursale.HeaderText = "";
            this.ColSupprimerTelephoneSuccursale.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerTelephoneSuccursale.Name = "ColSupprimerTelephoneSuccursale";
            this.ColSupprimerTelephoneSuccursale.ReadOnly = true;
            this.ColSupprimerTelephoneSuccursale.Width = 30;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(47, 259);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(72, 15);
            this.label47.TabIndex = 322;
            this.label47.Text = "Téléphones";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(47, 91);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(51, 15);
            this.label46.TabIndex = 320;
            this.label46.Text = "Adresse";
            // 
            // txtAdresseSuccursale
            // 
            this.txtAdresseSuccursale.Location = new System.Drawing.Point(137, 88);
            this.txtAdresseSuccursale.MaxLength = 1000;
            this.txtAdresseSuccursale.Name = "txtAdresseSuccursale";
            this.txtAdresseSuccursale.Size = new System.Drawing.Size(300, 35);
            this.txtAdresseSuccursale.TabIndex = 312;
            this.txtAdresseSuccursale.Text = "";
            this.txtAdresseSuccursale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdresseSuccursale_KeyDown);
            // 
            // txtNomSuccursale
            // 
            this.txtNomSuccursale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomSuccursale.Location = new System.Drawing.Point(137, 61);
            this.txtNomSuccursale.MaxLength = 255;
            this.txtNomSuccursale.Name = "txtNomSuccursale";
            this.txtNomSuccursale.Size = new System.Drawing.Size(300, 21);
            this.txtNomSuccursale.TabIndex = 311;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(46, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(34, 15);
            this.label36.TabIndex = 319;
            this.label36.Text = "Nom";
            // 
            // label48
            // 
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label48.Location = new System.Drawing.Point(244, 218);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(20, 17);
            this.label48.TabIndex = 331;
            this.label48.Text = "*";
            // 
            // btnSelectionerLogo
            // 
            this.btnSelectionerLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectionerLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectionerLogo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnSelectionerLogo.Location = new System.Drawing.Point(455, 217);
            this.btnSelectionerLogo.Name = "btnSelectionerLogo";
            this.btnSelectionerLogo.Size = new System.Drawing.Size(466, 82);
            this.btnSelectionerLogo.TabIndex = 335;
            this.btnSelectionerLogo.Text = "Sélectionner un logo";
            this.btnSelectionerLogo.Click += new System.EventHandler(this.btnSelectionerLogo_Click);
            // 
            // picLogoSuccursale
            // 
            this.picLogoSuccursale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogoSuccursale.Location = new System.Drawing.Point(458, 61);
            this.picLogoSuccursale.Name = "picLogoSuccursale";
            this.picLogoSuccursale.Size = new System.Drawing.Size(400, 150);
            this.picLogoSuccursale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogoSuccursale.TabIndex = 334;
            this.picLogoSuccursale.TabStop = false;
            // 
            // frmSuccursale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.ColorScheme.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.ControlBox = false;
            this.Controls.Add(this.btnSelectionerLogo);
            this.Controls.Add(this.picLogoSuccursale);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.cmbLangueSuccursale);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.txtCodePostalSuccursale);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.cmbProvinceSuccursale);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.cmbPaysSuccursale);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.txtVilleSuccursale);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.dgvTelephonesSuccursale);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.txtAdresseSuccursale);
            this.Controls.Add(this.txtNomSuccursale);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label58);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSuccursale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Succursale";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTelephonesSuccursale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSuccursale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cmbLangueSuccursale;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtCodePostalSuccursale;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cmbProvinceSuccursale;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbPaysSuccursale;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtVilleSuccursale;
        private System.Windows.Forms.Label label56;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTelephonesSuccursale;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTypeTelephoneSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroTelephoneSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPosteTelephoneSuccursale;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerTelephoneSuccursale;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.RichTextBox txtAdresseSuccursale;
        private System.Windows.Forms.TextBox txtNomSuccursale;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label btnSelectionerLogo;
        private System.Windows.Forms.PictureBox picLogoSuccursale;
    }
}
