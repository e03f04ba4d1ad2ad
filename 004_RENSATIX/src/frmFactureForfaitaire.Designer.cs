namespace RENSATIX
{
    partial class frmFactureForfaitaire
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactureForfaitaire));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMatLivresCoutant = new System.Windows.Forms.TextBox();
            this.txtInstallationsCoutant = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInstallationsFactureesCoutant = new System.Windows.Forms.TextBox();
            this.txtMatFacturesCoutant = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtInstallationVendant = new System.Windows.Forms.TextBox();
            this.txtInstallationFactureesVendant = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMatLivresVendant = new System.Windows.Forms.TextBox();
            this.txtMatFacturesVendant = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvLignes = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCoutant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVendant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColProrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label9 = new System.Windows.Forms.Label();
            this.txtInsBalance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMatBalance = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dgvLstFactures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNoFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRetrograder = new System.Windows.Forms.DataGridViewImageColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNoteMateriaux = new System.Windows.Forms.RichTextBox();
            this.txtNoteInstallation = new System.Windows.Forms.RichTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtInsBalancePrc = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMatBalancePrc = new System.Windows.Forms.TextBox();
            this.lblFacture = new System.Windows.Forms.Label();
            this.btnFacturerBalance = new System.Windows.Forms.Button();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmFacturer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtTotalIns = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTotalMat = new System.Windows.Forms.TextBox();
            this.txtBalanceFacturableInsPrc = new System.Windows.Forms.TextBox();
            this.txtBalanceFacturableMatPrc = new System.Windows.Forms.TextBox();
            this.txtBalanceFacturableIns = new System.Windows.Forms.TextBox();
            this.txtBalanceFacturableMat = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLignes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLstFactures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "Matériaux";
            // 
            // txtMatLivresCoutant
            // 
            this.txtMatLivresCoutant.Location = new System.Drawing.Point(96, 94);
            this.txtMatLivresCoutant.Name = "txtMatLivresCoutant";
            this.txtMatLivresCoutant.ReadOnly = true;
            this.txtMatLivresCoutant.Size = new System.Drawing.Size(100, 21);
            this.txtMatLivresCoutant.TabIndex = 20;
            this.txtMatLivresCoutant.TabStop = false;
            this.txtMatLivresCoutant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInstallationsCoutant
            // 
            this.txtInstallationsCoutant.Location = new System.Drawing.Point(96, 121);
            this.txtInstallationsCoutant.Name = "txtInstallationsCoutant";
            this.txtInstallationsCoutant.ReadOnly = true;
            this.txtInstallationsCoutant.Size = new System.Drawing.Size(100, 21);
            this.txtInstallationsCoutant.TabIndex = 22;
            this.txtInstallationsCoutant.TabStop = false;
            this.txtInstallationsCoutant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 15);
            this.label2.TabIndex = 21;
            this.label2.Text = "Installations";
            // 
            // txtInstallationsFactureesCoutant
            // 
            this.txtInstallationsFactureesCoutant.Location = new System.Drawing.Point(459, 121);
            this.txtInstallationsFactureesCoutant.Name = "txtInstallationsFactureesCoutant";
            this.txtInstallationsFactureesCoutant.ReadOnly = true;
            this.txtInstallationsFactureesCoutant.Size = new System.Drawing.Size(100, 21);
            this.txtInstallationsFactureesCoutant.TabIndex = 26;
            this.txtInstallationsFactureesCoutant.TabStop = false;
            this.txtInstallationsFactureesCoutant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMatFacturesCoutant
            // 
            this.txtMatFacturesCoutant.Location = new System.Drawing.Point(459, 94);
            this.txtMatFacturesCoutant.Name = "txtMatFacturesCoutant";
            this.txtMatFacturesCoutant.ReadOnly = true;
            this.txtMatFacturesCoutant.Size = new System.Drawing.Size(100, 21);
            this.txtMatFacturesCoutant.TabIndex = 24;
            this.txtMatFacturesCoutant.TabStop = false;
            this.txtMatFacturesCoutant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(456, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 15);
            this.label4.TabIndex = 23;
            this.label4.Text = "Coûtant facturé";
            // 
            // txtInstallationVendant
            // 
            this.txtInstallationVendant.Location = new System.Drawing.Point(211, 121);
            this.txtInstallationVendant.Name = "txtInstallationVendant";
            this.txtInstallationVendant.ReadOnly = true;
            this.txtInstallationVendant.Size = new System.Drawing.Size(100, 21);
            this.txtInstallationVendant.TabIndex = 22;
            this.txtInstallationVendant.TabStop = false;
            this.txtInstallationVendant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInstallationFactureesVendant
            // 
            this.txtInstallationFactureesVendant.Location = new System.Drawing.Point(574, 121);
            this.txtInstallationFactureesVendant.Name = "txtInstallationFactureesVendant";
            this.txtInstallationFactureesVendant.ReadOnly = true;
            this.txtInstallationFactureesVendant.Size = new System.Drawing.Size(100, 21);
            this.txtInstallationFactureesVendant.TabIndex = 26;
            this.txtInstallationFactureesVendant.TabStop = false;
            this.txtInstallationFactureesVendant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(208, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "Total vendant livré";
            // 
            // txtMatLivresVendant
            // 
            this.txtMatLivresVendant.Location = new System.Drawing.Point(211, 94);
            this.txtMatLivresVendant.Name = "txtMatLivresVendant";
            this.txtMatLivresVendant.ReadOnly = true;
            this.txtMatLivresVendant.Size = new System.Drawing.Size(100, 21);
            this.txtMatLivresVendant.TabIndex = 20;
            this.txtMatLivresVendant.TabStop = false;
            this.txtMatLivresVendant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMatFacturesVendant
            // 
            this.txtMatFacturesVendant.Location = new System.Drawing.Point(574, 94);
            this.txtMatFacturesVendant.Name = "txtMatFacturesVendant";
            this.txtMatFacturesVendant.ReadOnly = true;
            this.txtMatFacturesVendant.Size = new System.Drawing.Size(100, 21);
            this.txtMatFacturesVendant.TabIndex = 24;
            this.txtMatFacturesVendant.TabStop = false;
            this.txtMatFacturesVendant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(571, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 15);
            this.label8.TabIndex = 23;
            this.label8.Text = "Vendant facturé";
            // 
            // dgvLignes
            // 
            this.dgvLignes.AllowUserToAddRows = false;
            this.dgvLignes.AllowUserToDeleteRows = false;
            this.dgvLignes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLignes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLignes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLignes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLignes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLignes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLignes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLignes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLignes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDescription,
            this.ColCoutant,
            this.ColVendant,
            this.ColProrata});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLignes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLignes.EnableHeadersVisualStyles = false;
            this.dgvLignes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLignes.Location = new System.Drawing.Point(12, 191);
            this.dgvLignes.MultiSelect = false;
            this.dgvLignes.Name = "dgvLignes";
            this.dgvLignes.RowHeadersVisible = false;
            this.dgvLignes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvLignes.Size = new System.Drawing.Size(897, 120);
            this.dgvLignes.TabIndex = 0;
            this.dgvLignes.TabStop = false;
            this.dgvLignes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLignes_CellEndEdit);
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCoutant
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColCoutant.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCoutant.HeaderText = "Coûtant ($)";
            this.ColCoutant.Name = "ColCoutant";
            this.ColCoutant.ReadOnly = true;
            this.ColCoutant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColVendant
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColVendant.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColVendant.HeaderText = "Vendant ($)";
            this.ColVendant.Name = "ColVendant";
            this.ColVendant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColProrata
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColProrata.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColProrata.HeaderText = "Prorata (%)";
            this.ColProrata.Name = "ColProrata";
            this.ColProrata.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColProrata.ToolTipText = "Prorata prit à partir du sous-total de la facture";
            this.ColProrata.Width = 80;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(93, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(102, 15);
            this.label9.TabIndex = 29;
            this.label9.Text = "Total coûtant livré";
            // 
            // txtInsBalance
            // 
            this.txtInsBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInsBalance.Location = new System.Drawing.Point(699, 121);
            this.txtInsBalance.Name = "txtInsBalance";
            this.txtInsBalance.ReadOnly = true;
            this.txtInsBalance.Size = new System.Drawing.Size(100, 21);
            this.txtInsBalance.TabIndex = 32;
            this.txtInsBalance.TabStop = false;
            this.txtInsBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(696, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 15);
            this.label3.TabIndex = 30;
            this.label3.Text = "Balance de la facture";
            // 
            // txtMatBalance
            // 
            this.txtMatBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMatBalance.Location = new System.Drawing.Point(699, 94);
            this.txtMatBalance.Name = "txtMatBalance";
            this.txtMatBalance.ReadOnly = true;
            this.txtMatBalance.Size = new System.Drawing.Size(100, 21);
            this.txtMatBalance.TabIndex = 31;
            this.txtMatBalance.TabStop = false;
            this.txtMatBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 15);
            this.label6.TabIndex = 33;
            this.label6.Text = "Note à la fact.";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(96, 164);
            this.txtNote.MaxLength = 100;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(578, 21);
            this.txtNote.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 474);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 15);
            this.label7.TabIndex = 35;
            this.label7.Text = "Liste des factures";
            // 
            // dgvLstFactures
            // 
            this.dgvLstFactures.AllowUserToAddRows = false;
            this.dgvLstFactures.AllowUserToDeleteRows = false;
            this.dgvLstFactures.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLstFactures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvLstFactures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLstFactures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLstFactures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLstFactures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLstFactures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvLstFactures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLstFactures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFacture,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.ColNoFacture,
            this.ColRetrograder});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLstFactures.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvLstFactures.EnableHeadersVisualStyles = false;
            this.dgvLstFactures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLstFactures.Location = new System.Drawing.Point(12, 489);
            this.dgvLstFactures.MultiSelect = false;
            this.dgvLstFactures.Name = "dgvLstFactures";
            this.dgvLstFactures.ReadOnly = true;
            this.dgvLstFactures.RowHeadersVisible = false;
            this.dgvLstFactures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLstFactures.Size = new System.Drawing.Size(897, 259);
            this.dgvLstFactures.TabIndex = 36;
            this.dgvLstFactures.TabStop = false;
            this.dgvLstFactures.SelectionChanged += new System.EventHandler(this.dgvLstFactures_SelectionChanged);
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn2.HeaderText = "Coûtant ($)";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn3.HeaderText = "Vendant ($)";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn4.HeaderText = "Prorata (%)";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // ColNoFacture
            // 
            this.ColNoFacture.HeaderText = "NoFacture";
            this.ColNoFacture.Name = "ColNoFacture";
            this.ColNoFacture.ReadOnly = true;
            this.ColNoFacture.Visible = false;
            // 
            // ColRetrograder
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.NullValue = null;
            this.ColRetrograder.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColRetrograder.HeaderText = "";
            this.ColRetrograder.Name = "ColRetrograder";
            this.ColRetrograder.ReadOnly = true;
            this.ColRetrograder.Width = 30;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 364);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 15);
            this.label10.TabIndex = 37;
            this.label10.Text = "Matériaux";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(9, 334);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 17);
            this.label11.TabIndex = 39;
            this.label11.Text = "Note";
            // 
            // txtNoteMateriaux
            // 
            this.txtNoteMateriaux.Location = new System.Drawing.Point(96, 364);
            this.txtNoteMateriaux.Name = "txtNoteMateriaux";
            this.txtNoteMateriaux.Size = new System.Drawing.Size(813, 40);
            this.txtNoteMateriaux.TabIndex = 40;
            this.txtNoteMateriaux.TabStop = false;
            this.txtNoteMateriaux.Text = "";
            // 
            // txtNoteInstallation
            // 
            this.txtNoteInstallation.Location = new System.Drawing.Point(96, 410);
            this.txtNoteInstallation.Name = "txtNoteInstallation";
            this.txtNoteInstallation.Size = new System.Drawing.Size(813, 40);
            this.txtNoteInstallation.TabIndex = 42;
            this.txtNoteInstallation.TabStop = false;
            this.txtNoteInstallation.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 410);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 15);
            this.label12.TabIndex = 41;
            this.label12.Text = "Installations";
            // 
            // txtInsBalancePrc
            // 
            this.txtInsBalancePrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInsBalancePrc.Location = new System.Drawing.Point(829, 121);
            this.txtInsBalancePrc.Name = "txtInsBalancePrc";
            this.txtInsBalancePrc.ReadOnly = true;
            this.txtInsBalancePrc.Size = new System.Drawing.Size(80, 21);
            this.txtInsBalancePrc.TabIndex = 45;
            this.txtInsBalancePrc.TabStop = false;
            this.txtInsBalancePrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(826, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(144, 15);
            this.label13.TabIndex = 43;
            this.label13.Text = "Balance de la facture (%)";
            // 
            // txtMatBalancePrc
            // 
            this.txtMatBalancePrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMatBalancePrc.Location = new System.Drawing.Point(829, 94);
            this.txtMatBalancePrc.Name = "txtMatBalancePrc";
            this.txtMatBalancePrc.ReadOnly = true;
            this.txtMatBalancePrc.Size = new System.Drawing.Size(80, 21);
            this.txtMatBalancePrc.TabIndex = 44;
            this.txtMatBalancePrc.TabStop = false;
            this.txtMatBalancePrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFacture
            // 
            this.lblFacture.AutoSize = true;
            this.lblFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacture.Location = new System.Drawing.Point(506, 34);
            this.lblFacture.Name = "lblFacture";
            this.lblFacture.Size = new System.Drawing.Size(94, 24);
            this.lblFacture.TabIndex = 46;
            this.lblFacture.Text = "101214-1";
            // 
            // btnFacturerBalance
            // 
            this.btnFacturerBalance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFacturerBalance.Enabled = false;
            this.btnFacturerBalance.FlatAppearance.BorderSize = 0;
            this.btnFacturerBalance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturerBalance.Image = ((System.Drawing.Image)(resources.GetObject("btnFacturerBalance.Image")));
            this.btnFacturerBalance.Location = new System.Drawing.Point(769, 164);
            this.btnFacturerBalance.Name = "btnFacturerBalance";
            this.btnFacturerBalance.Size = new System.Drawing.Size(140, 23);
            this.btnFacturerBalance.TabIndex = 47;
            this.btnFacturerBalance.TabStop = false;
            this.btnFacturerBalance.Text = "Facturer la balance";
            this.btnFacturerBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFacturerBalance.UseVisualStyleBackColor = true;
            this.btnFacturerBalance.Click += new System.EventHandler(this.btnFacturerBalance_Click);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1091, 28);
            this.qRibbonCaption1.TabIndex = 48;
            this.qRibbonCaption1.Text = "Facturation forfaitaire";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(259, 30);
            this.qToolBar1.TabIndex = 49;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmViderEcran,
            this.qitmFacturer});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.transaction.Fermer;
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider l'ecran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmFacturer
            // 
            this.qitmFacturer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFacturer.Icon")));
            this.qitmFacturer.Title = "Facturer";
            this.qitmFacturer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFacturer_MenuItemActivated);
            // 
            // txtTotalIns
            // 
            this.txtTotalIns.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalIns.Location = new System.Drawing.Point(335, 121);
            this.txtTotalIns.Name = "txtTotalIns";
            this.txtTotalIns.ReadOnly = true;
            this.txtTotalIns.Size = new System.Drawing.Size(100, 21);
            this.txtTotalIns.TabIndex = 52;
            this.txtTotalIns.TabStop = false;
            this.txtTotalIns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(332, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 15);
            this.label14.TabIndex = 50;
            this.label14.Text = "Total de la facture";
            // 
            // txtTotalMat
            // 
            this.txtTotalMat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalMat.Location = new System.Drawing.Point(335, 94);
            this.txtTotalMat.Name = "txtTotalMat";
            this.txtTotalMat.ReadOnly = true;
            this.txtTotalMat.Size = new System.Drawing.Size(100, 21);
            this.txtTotalMat.TabIndex = 51;
            this.txtTotalMat.TabStop = false;
            this.txtTotalMat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBalanceFacturableInsPrc
            // 
            this.txtBalanceFacturableInsPrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBalanceFacturableInsPrc.Location = new System.Drawing.Point(1021, 234);
            this.txtBalanceFacturableInsPrc.Name = "txtBalanceFacturableInsPrc";
            this.txtBalanceFacturableInsPrc.ReadOnly = true;
            this.txtBalanceFacturableInsPrc.Size = new System.Drawing.Size(60, 21);
            this.txtBalanceFacturableInsPrc.TabIndex = 56;
            this.txtBalanceFacturableInsPrc.TabStop = false;
            this.txtBalanceFacturableInsPrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBalanceFacturableMatPrc
            // 
            this.txtBalanceFacturableMatPrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBalanceFacturableMatPrc.Location = new System.Drawing.Point(1021, 212);
            this.txtBalanceFacturableMatPrc.Name = "txtBalanceFacturableMatPrc";
            this.txtBalanceFacturableMatPrc.ReadOnly = true;
            this.txtBalanceFacturableMatPrc.Size = new System.Drawing.Size(60, 21);
            this.txtBalanceFacturableMatPrc.TabIndex = 55;
            this.txtBalanceFacturableMatPrc.TabStop = false;
            this.txtBalanceFacturableMatPrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBalanceFacturableIns
            // 
            this.txtBalanceFacturableIns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtBalanceFacturableIns.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBalanceFacturableIns.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtBalanceFacturableIns.Location = new System.Drawing.Point(915, 234);
            this.txtBalanceFacturableIns.Name = "txtBalanceFacturableIns";
            this.txtBalanceFacturableIns.ReadOnly = true;
            this.txtBalanceFacturableIns.Size = new System.Drawing.Size(100, 21);
            this.txtBalanceFacturableIns.TabIndex = 54;
            this.txtBalanceFacturableIns.TabStop = false;
            this.txtBalanceFacturableIns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBalanceFacturableIns.Click += new System.EventHandler(this.txtBalanceFacturableIns_Click);
            // 
            // txtBalanceFacturableMat
            // 
            this.txtBalanceFacturableMat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtBalanceFacturableMat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBalanceFacturableMat.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtBalanceFacturableMat.Location = new System.Drawing.Point(915, 212);
            this.txtBalanceFacturableMat.Name = "txtBalanceFacturableMat";
            this.txtBalanceFacturableMat.ReadOnly = true;
            this.txtBalanceFacturableMat.Size = new System.Drawing.Size(100, 21);
            this.txtBalanceFacturableMat.TabIndex = 53;
            this.txtBalanceFacturableMat.TabStop = false;
            this.txtBalanceFacturableMat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBalanceFacturableMat.Click += new System.EventHandler(this.txtBalanceFacturableMat_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(912, 194);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(109, 15);
            this.label15.TabIndex = 57;
            this.label15.Text = "Balance facturable";
            // 
            // frmFactureForfaitaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1091, 757);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtBalanceFacturableInsPrc);
            this.Controls.Add(this.txtBalanceFacturableMatPrc);
            this.Controls.Add(this.txtBalanceFacturableIns);
            this.Controls.Add(this.txtBalanceFacturableMat);
            this.Controls.Add(this.txtTotalIns);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtTotalMat);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.btnFacturerBalance);
            this.Controls.Add(this.lblFacture);
            this.Controls.Add(this.txtInsBalancePrc);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtMatBalancePrc);
            this.Controls.Add(this.txtNoteInstallation);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtNoteMateriaux);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dgvLstFactures);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtInsBalance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMatBalance);
            this.Controls.Add(this.txtInstallationFactureesVendant);
            this.Controls.Add(this.txtInstallationsFactureesCoutant);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtMatFacturesVendant);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtInstallationVendant);
            this.Controls.Add(this.txtMatFacturesCoutant);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtInstallationsCoutant);
            this.Controls.Add(this.dgvLignes);
            this.Controls.Add(this.txtMatLivresVendant);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMatLivresCoutant);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFactureForfaitaire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Facturation forfaitaire";
            this.Shown += new System.EventHandler(this.frmFactureForfaitaire_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmFactureForfaitaire_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLignes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLstFactures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMatLivresCoutant;
        private System.Windows.Forms.TextBox txtInstallationsCoutant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtInstallationsFactureesCoutant;
        private System.Windows.Forms.TextBox txtMatFacturesCoutant;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtInstallationVendant;
        private System.Windows.Forms.TextBox txtInstallationFactureesVendant;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMatLivresVendant;
        private System.Windows.Forms.TextBox txtMatFacturesVendant;
        private System.Windows.Forms.Label label8;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLignes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtInsBalance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMatBalance;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label label7;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvLstFactures;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RichTextBox txtNoteMateriaux;
        private System.Windows.Forms.RichTextBox txtNoteInstallation;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtInsBalancePrc;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtMatBalancePrc;
        private System.Windows.Forms.Label lblFacture;
        private System.Windows.Forms.Button btnFacturerBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoFacture;
        private System.Windows.Forms.DataGridViewImageColumn ColRetrograder;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmFacturer;
        private System.Windows.Forms.TextBox txtTotalIns;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTotalMat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProrata;
        private System.Windows.Forms.TextBox txtBalanceFacturableInsPrc;
        private System.Windows.Forms.TextBox txtBalanceFacturableMatPrc;
        private System.Windows.Forms.TextBox txtBalanceFacturableIns;
        private System.Windows.Forms.TextBox txtBalanceFacturableMat;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
