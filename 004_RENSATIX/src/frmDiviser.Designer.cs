namespace RENSATIX
{
    partial class frmDiviser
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
            this.button1 = new Qios.DevSuite.Components.QButton();
            this.txtLigne2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new Qios.DevSuite.Components.QButton();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblSequence = new System.Windows.Forms.Label();
            this.lblcommandeClient = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblQuantiteLivree = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkDiviserBalance = new System.Windows.Forms.CheckBox();
            this.dgvLivraisons = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQuantite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraisons)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.button1.Image = null;
            this.button1.Location = new System.Drawing.Point(632, 475);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 27);
            this.button1.TabIndex = 13;
            this.button1.TabStop = false;
            this.button1.Text = "Annuler";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtLigne2
            // 
            this.txtLigne2.Location = new System.Drawing.Point(269, 146);
            this.txtLigne2.Name = "txtLigne2";
            this.txtLigne2.Size = new System.Drawing.Size(80, 21);
            this.txtLigne2.TabIndex = 0;
            this.txtLigne2.Text = "0";
            this.txtLigne2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLigne2.Click += new System.EventHandler(this.txtLigne2_Click);
            this.txtLigne2.Validating += new System.ComponentModel.CancelEventHandler(this.txtLigne2_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "Position de la ligne à séparer";
            // 
            // btnOK
            // 
            this.btnOK.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnOK.Image = null;
            this.btnOK.Location = new System.Drawing.Point(725, 475);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(824, 23);
            this.qRibbonCaption1.TabIndex = 11;
            this.qRibbonCaption1.Text = RENSATIX.Strings.en_CA.Diviser.DiviserLigneSelectionner;
            // 
            // lblSequence
            // 
            this.lblSequence.BackColor = System.Drawing.SystemColors.Control;
            this.lblSequence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSequence.Location = new System.Drawing.Point(269, 42);
            this.lblSequence.Name = "lblSequence";
            this.lblSequence.Size = new System.Drawing.Size(80, 21);
            this.lblSequence.TabIndex = 14;
            this.lblSequence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblcommandeClient
            // 
            this.lblcommandeClient.BackColor = System.Drawing.SystemColors.Control;
            this.lblcommandeClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblcommandeClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcommandeClient.Location = new System.Drawing.Point(269, 70);
            this.lblcommandeClient.Name = "lblcommandeClient";
            this.lblcommandeClient.Size = new System.Drawing.Size(80, 21);
            this.lblcommandeClient.TabIndex = 16;
            this.lblcommandeClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "Quantité commandée par le client";
            // 
            // lblQuantiteLivree
            // 
            this.lblQuantiteLivree.BackColor = System.Drawing.SystemColors.Control;
            this.lblQuantiteLivree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQuantiteLivree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuantiteLivree.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblQuantiteLivree.Location = new System.Drawing.Point(269, 99);
            this.lblQuantiteLivree.Name = "lblQuantiteLivree";
            this.lblQuantiteLivree.Size = new System.Drawing.Size(80, 21);
            this.lblQuantiteLivree.TabIndex = 18;
            this.lblQuantiteLivree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(14, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "Quantité déjà livrée";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(218, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Quantité à inscrire sur la nouvelle ligne";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 199);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(487, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "Sélectionner la quantité à diviser selon les bons de préparation (optionnel)";
            // 
            // chkDiviserBalance
            // 
            this.chkDiviserBalance.AutoSize = true;
            this.chkDiviserBalance.Location = new System.Drawing.Point(383, 148);
            this.chkDiviserBalance.Name = "chkDiviserBalance";
            this.chkDiviserBalance.Size = new System.Drawing.Size(216, 19);
            this.chkDiviserBalance.TabIndex = 21;
            this.chkDiviserBalance.Text = "Diviser selon la balance à préparer";
            this.chkDiviserBalance.UseVisualStyleBackColor = true;
            this.chkDiviserBalance.Visible = false;
            this.chkDiviserBalance.CheckedChanged += new System.EventHandler(this.chkDiviserBalance_CheckedChanged);
            // 
            // dgvLivraisons
            // 
            this.dgvLivraisons.AllowUserToAddRows = false;
            this.dgvLivraisons.AllowUserToDeleteRows = false;
            this.dgvLivraisons.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLivraisons.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLivraisons.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLivraisons.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraisons.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLivraisons.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraisons.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLivraisons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLivraisons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumero,
            this.ColDate,
            this.ColType,
            this.ColCommentaire,
            this.ColQuantite,
            this.ColStatut,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLivraisons.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLivraisons.EnableHeadersVisualStyles = false;
            this.dgvLivraisons.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLivraisons.Location = new System.Drawing.Point(17, 219);
            this.dgvLivraisons.MultiSelect = false;
            this.dgvLivraisons.Name = "dgvLivraisons";
            this.dgvLivraisons.RowHeadersVisible = false;
            this.dgvLivraisons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLivraisons.Size = new System.Drawing.Size(795, 229);
            this.dgvLivraisons.TabIndex = 0;
            this.dgvLivraisons.TabStop = false;
            this.dgvLivraisons.VirtualMode = true;
            this.dgvLivraisons.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLivraisons_CellContentClick);
            this.dgvLivraisons.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraisons_CellValueNeeded);
            this.dgvLivraisons.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLivraisons_CellValuePushed);
            // 
            // ColNumero
            // 
            this.ColNumero.HeaderText = "Préparation";
            this.ColNumero.Name = "ColNumero";
            this.ColNumero.ReadOnly = true;
            this.ColNumero.Width = 75;
            // 
            // ColDate
            // 
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 85;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // ColQuantite
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQuantite.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColQuantite.HeaderText = "Quantité";
            this.ColQuantite.Name = "ColQuantite";
            this.ColQuantite.ReadOnly = true;
            // 
            // ColStatut
            // 
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmDiviser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 518);
            this.ControlBox = false;
            this.Controls.Add(this.chkDiviserBalance);
            this.Controls.Add(this.dgvLivraisons);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQuantiteLivree);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblcommandeClient);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblSequence);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtLigne2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmDiviser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diviser la ligne sélectionnée";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLivraisons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.QButton button1;
        private System.Windows.Forms.TextBox txtLigne2;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QButton btnOK;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblSequence;
        private System.Windows.Forms.Label lblcommandeClient;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblQuantiteLivree;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLivraisons;
        private System.Windows.Forms.CheckBox chkDiviserBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQuantite;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
    }
}
