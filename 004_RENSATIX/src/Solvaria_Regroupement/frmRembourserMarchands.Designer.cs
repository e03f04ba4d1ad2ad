namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmRembourserMarchands
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrInventaireSolvaria;
        private Qios.DevSuite.Components.QToolBar qtbASRecherche;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmRapport;
        private Qios.DevSuite.Components.QToolItem qitmRembourser;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmParametres;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmModifierDate;
        private Qios.DevSuite.Components.QToolItem qitmModifierModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMarchand;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommShopify;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroCheque;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommission;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPaiementNet;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalFacture;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolItem qitmGenererInscriptionsManquantes;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RENSATIX.Solvaria_Regroupement.frmRembourserMarchands));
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
            this.qrInventaireSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASRecherche = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRapport = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRembourser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmParametres = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmModifierDate = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmModifierModePaiement = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmGenererInscriptionsManquantes = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dgvPaiements = new CustomCtrl.CustomDataGridView();
            this.ColMarchand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommShopify = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDatePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumeroCheque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModePaiement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPaiementNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCommentaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.SuspendLayout();
            // 
            // qrInventaireSolvaria
            // 
            this.qrInventaireSolvaria.Location = new System.Drawing.Point(0, 0);
            this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
            this.qrInventaireSolvaria.Size = new System.Drawing.Size(1194, 28);
            this.qrInventaireSolvaria.TabIndex = 22;
            this.qrInventaireSolvaria.TabStop = false;
            this.qrInventaireSolvaria.Text = "Rembourser les marchands";
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new System.Drawing.Point(-1, 27);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new System.Drawing.Size(248, 30);
            this.qtbASRecherche.TabIndex = 25;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmRapport,
            this.qitmRembourser});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Annuler";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmRapport
            // 
            this.qitmRapport.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRapport.Icon")));
            this.qitmRapport.Title = "Rapport";
            this.qitmRapport.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRapport_MenuItemActivated);
            // 
            // qitmRembourser
            // 
            this.qitmRembourser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRembourser.Icon")));
            this.qitmRembourser.Title = "Rembourser";
            this.qitmRembourser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRembourser_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(1072, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(110, 30);
            this.qToolBar1.TabIndex = 31;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmParametres});
            // 
            // qitmParametres
            // 
            this.qitmParametres.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmParametres.Icon")));
            this.qitmParametres.Title = "Paramètres";
            this.qitmParametres.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmParametres_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(253, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(618, 30);
            this.qToolBar2.TabIndex = 32;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmModifierDate,
            this.qitmModifierModePaiement,
            this.qitmGenererInscriptionsManquantes});
            // 
            // qitmModifierDate
            // 
            this.qitmModifierDate.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmModifierDate.Icon")));
            this.qitmModifierDate.Title = "Modifier la date de paiement";
            this.qitmModifierDate.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmModifierDate_MenuItemActivated);
            // 
            // qitmModifierModePaiement
            // 
            this.qitmModifierModePaiement.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmModifierModePaiement.Icon")));
            this.qitmModifierModePaiement.Title = "Modifier le mode de paiement";
            this.qitmModifierModePaiement.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmModifierModePaiement_MenuItemActivated);
            // 
            // qitmGenererInscriptionsManquantes
            // 
            this.qitmGenererInscriptionsManquantes.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenererInscriptionsManquantes.Icon")));
            this.qitmGenererInscriptionsManquantes.Title = "Générer les inscriptions manquantes";
            this.qitmGenererInscriptionsManquantes.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenererInscriptionsManquantes_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(862, 33);
            this.label1.TabIndex = 33;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColMarchand,
            this.ColCommShopify,
            this.ColDatePaiement,
            this.ColPaiement,
            this.ColNumeroCheque,
            this.ColModePaiement,
            this.ColCommission,
            this.ColPaiementNet,
            this.ColFacture,
            this.ColTotalFacture,
            this.ColCommentaire,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new System.Drawing.Point(12, 115);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPaiements.Size = new System.Drawing.Size(1170, 607);
            this.dgvPaiements.TabIndex = 0;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPaiements_CellContentClick);
            this.dgvPaiements.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPaiements_CellFormatting);
            this.dgvPaiements.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPaiements_CellValuePushed);
            this.dgvPaiements.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvPaiements_DataError);
            // 
            // ColMarchand
            // 
            this.ColMarchand.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColMarchand.FillWeight = 35F;
            this.ColMarchand.HeaderText = "Marchand";
            this.ColMarchand.Name = "ColMarchand";
            this.ColMarchand.ReadOnly = true;
            // 
            // ColCommShopify
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCommShopify.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCommShopify.HeaderText = "Comm. Shopify";
            this.ColCommShopify.Name = "ColCommShopify";
            this.ColCommShopify.ReadOnly = true;
            this.ColCommShopify.Width = 90;
            // 
            // ColDatePaiement
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColDatePaiement.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDatePaiement.HeaderText = "Date pmt";
            this.ColDatePaiement.Name = "ColDatePaiement";
            this.ColDatePaiement.ReadOnly = true;
            this.ColDatePaiement.Width = 85;
            // 
            // ColPaiement
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPaiement.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColPaiement.HeaderText = "Paiement";
            this.ColPaiement.Name = "ColPaiement";
            this.ColPaiement.ReadOnly = true;
            this.ColPaiement.Width = 90;
            // 
            // ColNumeroCheque
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColNumeroCheque.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColNumeroCheque.HeaderText = "# chèque";
            this.ColNumeroCheque.Name = "ColNumeroCheque";
            this.ColNumeroCheque.ReadOnly = true;
            this.ColNumeroCheque.Width = 70;
            // 
            // ColModePaiement
            // 
            this.ColModePaiement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColModePaiement.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColModePaiement.FillWeight = 30F;
            this.ColModePaiement.HeaderText = "Mode de paiement";
            this.ColModePaiement.Name = "ColModePaiement";
            this.ColModePaiement.ReadOnly = true;
            // 
            // ColCommission
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCommission.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColCommission.HeaderText = "Commission";
            this.ColCommission.Name = "ColCommission";
            this.ColCommission.ReadOnly = true;
            this.ColCommission.Width = 80;
            // 
            // ColPaiementNet
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPaiementNet.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColPaiementNet.HeaderText = "Pmt net";
            this.ColPaiementNet.Name = "ColPaiementNet";
            this.ColPaiementNet.ReadOnly = true;
            this.ColPaiementNet.Width = 90;
            // 
            // ColFacture
            // 
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColFacture.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 80;
            // 
            // ColTotalFacture
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotalFacture.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColTotalFacture.HeaderText = "Total fact.";
            this.ColTotalFacture.Name = "ColTotalFacture";
            this.ColTotalFacture.ReadOnly = true;
            this.ColTotalFacture.Width = 90;
            // 
            // ColCommentaire
            // 
            this.ColCommentaire.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCommentaire.FillWeight = 35F;
            this.ColCommentaire.HeaderText = "Commentaire";
            this.ColCommentaire.Name = "ColCommentaire";
            this.ColCommentaire.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmRembourserMarchands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1194, 734);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPaiements);
            this.Controls.Add(this.qrInventaireSolvaria);
            this.Controls.Add(this.qtbASRecherche);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRembourserMarchands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rembourser les marchands";
            this.Shown += new System.EventHandler(this.frmRembourserMarchands_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
