namespace RENSATIX
{
    partial class frmSelectionnerStockExpedition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionnerStockExpedition));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblQteRestante = new System.Windows.Forms.Label();
            this.lblQteDistribuee = new System.Windows.Forms.Label();
            this.lblQteAPreparer = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblInfoProduit = new System.Windows.Forms.Label();
            this.lblStockEnCours = new System.Windows.Forms.Label();
            this.lblLegende = new System.Windows.Forms.Label();
            this.dgvInventaire = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColIdLocStck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLotTeinture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteReserve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteDisponible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLocalisation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQteEnMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(809, 28);
            this.qRibbonCaption1.TabIndex = 18;
            this.qRibbonCaption1.Text = "Sélectionner un stock";
            // 
            // lblQteRestante
            // 
            this.lblQteRestante.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteRestante.Location = new System.Drawing.Point(607, 103);
            this.lblQteRestante.Name = "lblQteRestante";
            this.lblQteRestante.Size = new System.Drawing.Size(190, 17);
            this.lblQteRestante.TabIndex = 32;
            this.lblQteRestante.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQteDistribuee
            // 
            this.lblQteDistribuee.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteDistribuee.Location = new System.Drawing.Point(607, 80);
            this.lblQteDistribuee.Name = "lblQteDistribuee";
            this.lblQteDistribuee.Size = new System.Drawing.Size(190, 17);
            this.lblQteDistribuee.TabIndex = 31;
            this.lblQteDistribuee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQteAPreparer
            // 
            this.lblQteAPreparer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteAPreparer.Location = new System.Drawing.Point(607, 57);
            this.lblQteAPreparer.Name = "lblQteAPreparer";
            this.lblQteAPreparer.Size = new System.Drawing.Size(190, 17);
            this.lblQteAPreparer.TabIndex = 30;
            this.lblQteAPreparer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(418, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = "Quantité distribuée";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(418, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 17);
            this.label2.TabIndex = 28;
            this.label2.Text = "Quantité restante";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(418, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 17);
            this.label1.TabIndex = 27;
            this.label1.Text = "Quantité à préparer";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(180, 30);
            this.qToolBar1.TabIndex = 33;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmSelectionner});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // lblInfoProduit
            // 
            this.lblInfoProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoProduit.Location = new System.Drawing.Point(12, 135);
            this.lblInfoProduit.Name = "lblInfoProduit";
            this.lblInfoProduit.Size = new System.Drawing.Size(785, 15);
            this.lblInfoProduit.TabIndex = 35;
            // 
            // lblStockEnCours
            // 
            this.lblStockEnCours.AutoSize = true;
            this.lblStockEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStockEnCours.Location = new System.Drawing.Point(11, 113);
            this.lblStockEnCours.Name = "lblStockEnCours";
            this.lblStockEnCours.Size = new System.Drawing.Size(0, 17);
            this.lblStockEnCours.TabIndex = 36;
            // 
            // lblLegende
            // 
            this.lblLegende.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLegende.ForeColor = System.Drawing.Color.Red;
            this.lblLegende.Location = new System.Drawing.Point(11, 58);
            this.lblLegende.Name = "lblLegende";
            this.lblLegende.Size = new System.Drawing.Size(387, 49);
            this.lblLegende.TabIndex = 290;
            this.lblLegende.Text = "Le coût des stocks sur les lignes en rouge est supérieur de celui dans la transaction. Il est donc impossible de sélectionner ces stocks.";
            this.lblLegende.Visible = false;
            // 
            // dgvInventaire
            // 
            this.dgvInventaire.AllowUserToAddRows = false;
            this.dgvInventaire.AllowUserToDeleteRows = false;
            this.dgvInventaire.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInventaire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInventaire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInventaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInventaire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInventaire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInventaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIdLocStck,
            this.ColStock,
            this.ColCout,
            this.ColLotTeinture,
            this.ColQteReserve,
            this.ColQteDisponible,
            this.ColLocalisation,
            this.ColQteEnMain,
            this.ColQte,
            this.ColSelectionne});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInventaire.EnableHeadersVisualStyles = false;
            this.dgvInventaire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.Location = new System.Drawing.Point(14, 153);
            this.dgvInventaire.MultiSelect = false;
            this.dgvInventaire.Name = "dgvInventaire";
            this.dgvInventaire.RowHeadersVisible = false;
            this.dgvInventaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInventaire.Size = new System.Drawing.Size(783, 272);
            this.dgvInventaire.TabIndex = 34;
            this.dgvInventaire.TabStop = false;
            this.dgvInventaire.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInventaire_CellContentClick);
            this.dgvInventaire.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInventaire_CellEndEdit);
            this.dgvInventaire.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvInventaire_DataError);
            // 
            // ColIdLocStck
            // 
            this.ColIdLocStck.HeaderText = "IdLocStck";
            this.ColIdLocStck.Name = "ColIdLocStck";
            this.ColIdLocStck.ReadOnly = true;
            this.ColIdLocStck.Visible = false;
            // 
            // ColStock
            // 
            this.ColStock.HeaderText = "Stock";
            this.ColStock.Name = "ColStock";
            this.ColStock.ReadOnly = true;
            this.ColStock.Width = 80;
            // 
            // ColCout
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCout.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCout.HeaderText = "Coût";
            this.ColCout.Name = "ColCout";
            this.ColCout.ReadOnly = true;
            this.ColCout.Width = 80;
            // 
            // ColLotTeinture
            // 
            this.ColLotTeinture.HeaderText = "Lot de teinture";
            this.ColLotTeinture.Name = "ColLotTeinture";
            this.ColLotTeinture.ReadOnly = true;
            // 
            // ColQteReserve
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteReserve.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColQteReserve.HeaderText = "Qté reservée";
            this.ColQteReserve.Name = "ColQteReserve";
            this.ColQteReserve.ReadOnly = true;
            // 
            // ColQteDisponible
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQteDisponible.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColQteDisponible.HeaderText = "Qté disponible";
            this.ColQteDisponible.Name = "ColQteDisponible";
            this.ColQteDisponible.ReadOnly = true;
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColLocalisation.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            // 
            // ColQteEnMain
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ColQteEnMain.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColQteEnMain.HeaderText = "Qté en main";
            this.ColQteEnMain.Name = "ColQteEnMain";
            this.ColQteEnMain.ReadOnly = true;
            this.ColQteEnMain.Width = 110;
            // 
            // ColQte
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.ColQte.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColQte.HeaderText = "Qté à saisir";
            this.ColQte.Name = "ColQte";
            this.ColQte.Width = 110;
            // 
            // ColSelectionne
            // 
            this.ColSelectionne.HeaderText = "";
            this.ColSelectionne.Name = "ColSelectionne";
            this.ColSelectionne.Width = 30;
            // 
            // frmSelectionnerStockExpedition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 436);
            this.Controls.Add(this.lblStockEnCours);
            this.Controls.Add(this.lblInfoProduit);
            this.Controls.Add(this.dgvInventaire);
            this.Controls.Add(this.lblQteRestante);
            this.Controls.Add(this.lblQteDistribuee);
            this.Controls.Add(this.lblQteAPreparer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.lblLegende);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectionnerStockExpedition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélectionner un stock";
            this.Shown += new System.EventHandler(this.frmSelectionnerStockExpedition_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventaire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblQteRestante;
        private System.Windows.Forms.Label lblQteDistribuee;
        private System.Windows.Forms.Label lblQteAPreparer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private System.Windows.Forms.Label lblInfoProduit;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvInventaire;
        private System.Windows.Forms.Label lblStockEnCours;
        private System.Windows.Forms.Label lblLegende;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdLocStck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLotTeinture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteReserve;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteDisponible;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLocalisation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteEnMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionne;
    }
}
