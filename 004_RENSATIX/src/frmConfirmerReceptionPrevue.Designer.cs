namespace RENSATIX
{
	partial class frmConfirmerReceptionPrevue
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

		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmerReceptionPrevue));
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
			this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
			this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.dtpDate = new ControlesRensatix.ChoixDate();
			this.label2 = new System.Windows.Forms.Label();
			this.chkBackorder = new System.Windows.Forms.CheckBox();
			this.chkAvisera = new System.Windows.Forms.CheckBox();
			this.grpRappel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lblCommentaireRappel = new System.Windows.Forms.Label();
			this.txtCommentaireRappel = new System.Windows.Forms.RichTextBox();
			this.dtpRappel = new ControlesRensatix.ChoixDate();
			this.lblDateRappel = new System.Windows.Forms.Label();
			this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
			this.dgvDetail = new RENSATIX.CustomCtrl.CustomDataGridView();
			this.ColRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColLigne = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColQteComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColCoutUnitaire = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColPrixDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColDatePrevue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColBackorder = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColAvisera = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
			this.grpRappel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
			this.qRibbonCaption1.TabIndex = 33;
			this.qRibbonCaption1.Text = "Confirmer les dates de réception (Envoie une notification au vendeur)";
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
			this.qToolBar1.Size = new System.Drawing.Size(168, 30);
			this.qToolBar1.TabIndex = 34;
			this.qToolBar1.Text = "Outils";
			this.qToolBar1.ToolBarIndex = 0;
			this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
			this.qitmAnnuler,
			this.qitmConfirmer});
			// 
			// qitmAnnuler
			// 
			this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
			this.qitmAnnuler.Title = "Annuler";
			this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
			// 
			// qitmConfirmer
			// 
			this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
			this.qitmConfirmer.Title = "Confirmer";
			this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 100);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(193, 15);
			this.label1.TabIndex = 36;
			this.label1.Text = "Nouvelle date de réception prévue";
			// 
			// dtpDate
			// 
			this.dtpDate.CalendrierOuvert = false;
			this.dtpDate.Date = new System.DateTime(2015, 8, 12, 0, 0, 0, 0);
			this.dtpDate.DateSaisie = null;
			this.dtpDate.DateTexte = null;
			this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtpDate.FormatAfficheDate = null;
			this.dtpDate.Location = new System.Drawing.Point(218, 99);
			this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(140, 23);
			this.dtpDate.TabIndex = 1;
			this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpDate_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(9, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 15);
			this.label2.TabIndex = 37;
			this.label2.Text = "Optionnel";
			// 
			// chkBackorder
			// 
			this.chkBackorder.AutoSize = true;
			this.chkBackorder.Location = new System.Drawing.Point(22, 131);
			this.chkBackorder.Name = "chkBackorder";
			this.chkBackorder.Size = new System.Drawing.Size(82, 19);
			this.chkBackorder.TabIndex = 38;
			this.chkBackorder.TabStop = false;
			this.chkBackorder.Text = "Backorder";
			this.chkBackorder.UseVisualStyleBackColor = true;
			this.chkBackorder.CheckedChanged += new System.EventHandler(this.chkBackorder_CheckedChanged);
			// 
			// chkAvisera
			// 
			this.chkAvisera.AutoSize = true;
			this.chkAvisera.Location = new System.Drawing.Point(130, 131);
			this.chkAvisera.Name = "chkAvisera";
			this.chkAvisera.Size = new System.Drawing.Size(65, 19);
			this.chkAvisera.TabIndex = 39;
			this.chkAvisera.TabStop = false;
			this.chkAvisera.Text = "Avisera";
			this.chkAvisera.UseVisualStyleBackColor = true;
			this.chkAvisera.CheckedChanged += new System.EventHandler(this.chkAvisera_CheckedChanged);
			// 
			// grpRappel
			// 
			this.grpRappel.Controls.Add(this.label3);
			this.grpRappel.Controls.Add(this.lblCommentaireRappel);
			this.grpRappel.Controls.Add(this.txtCommentaireRappel);
			this.grpRappel.Controls.Add(this.dtpRappel);
			this.grpRappel.Controls.Add(this.lblDateRappel);
			this.grpRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpRappel.Location = new System.Drawing.Point(428, 71);
			this.grpRappel.Name = "grpRappel";
			this.grpRappel.Size = new System.Drawing.Size(430, 121);
			this.grpRappel.TabIndex = 217;
			this.grpRappel.Text = "Rappel";
			this.grpRappel.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 15);
			this.label3.TabIndex = 218;
			this.label3.Text = "Rappel";
			// 
			// lblCommentaireRappel
			// 
			this.lblCommentaireRappel.AutoSize = true;
			this.lblCommentaireRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCommentaireRappel.Location = new System.Drawing.Point(9, 61);
			this.lblCommentaireRappel.Name = "lblCommentaireRappel";
			this.lblCommentaireRappel.Size = new System.Drawing.Size(82, 15);
			this.lblCommentaireRappel.TabIndex = 199;
			this.lblCommentaireRappel.Text = "Commentaire";
			// 
			// txtCommentaireRappel
			// 
			this.txtCommentaireRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCommentaireRappel.Location = new System.Drawing.Point(12, 76);
			this.txtCommentaireRappel.MaxLength = 255;
			this.txtCommentaireRappel.Name = "txtCommentaireRappel";
			this.txtCommentaireRappel.Size = new System.Drawing.Size(406, 40);
			this.txtCommentaireRappel.TabIndex = 3;
			this.txtCommentaireRappel.TabStop = false;
			this.txtCommentaireRappel.Text = "";
			// 
			// dtpRappel
			// 
			this.dtpRappel.CalendrierOuvert = false;
			this.dtpRappel.Date = new System.DateTime(2015, 7, 6, 0, 0, 0, 0);
			this.dtpRappel.DateSaisie = null;
			this.dtpRappel.DateTexte = null;
			this.dtpRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtpRappel.FormatAfficheDate = "";
			this.dtpRappel.Location = new System.Drawing.Point(103, 28);
			this.dtpRappel.MinimumSize = new System.Drawing.Size(27, 27);
			this.dtpRappel.Name = "dtpRappel";
			this.dtpRappel.Size = new System.Drawing.Size(140, 27);
			this.dtpRappel.TabIndex = 1;
			this.dtpRappel.TabStop = false;
			// 
			// lblDateRappel
			// 
			this.lblDateRappel.AutoSize = true;
			this.lblDateRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDateRappel.Location = new System.Drawing.Point(9, 29);
			this.lblDateRappel.Name = "lblDateRappel";
			this.lblDateRappel.Size = new System.Drawing.Size(88, 15);
			this.lblDateRappel.TabIndex = 0;
			this.lblDateRappel.Text = "Date de rappel";
			// 
			// imgColumnHeader
			// 
			this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
			this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
			this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
			// 
			// dgvDetail
			// 
			this.dgvDetail.AllowUserToAddRows = false;
			this.dgvDetail.AllowUserToDeleteRows = false;
			this.dgvDetail.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColRef,
			this.ColLigne,
			this.ColDescription,
			this.ColQteComm,
			this.ColCoutUnitaire,
			this.ColPrixDetail,
			this.ColDatePrevue,
			this.ColBackorder,
			this.ColAvisera,
			this.ColSelectionner});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle3;
			this.dgvDetail.EnableHeadersVisualStyles = false;
			this.dgvDetail.GridColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvDetail.Location = new System.Drawing.Point(12, 198);
			this.dgvDetail.MultiSelect = false;
			this.dgvDetail.Name = "dgvDetail";
			this.dgvDetail.RowHeadersVisible = false;
			this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvDetail.Size = new System.Drawing.Size(870, 338);
			this.dgvDetail.TabIndex = 0;
			this.dgvDetail.TabStop = false;
			this.dgvDetail.VirtualMode = true;
			this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
			this.dgvDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellContentClick);
			this.dgvDetail.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvDetail_CellPainting);
			this.dgvDetail.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValueNeeded);
			this.dgvDetail.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvDetail_CellValuePushed);
			this.dgvDetail.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseClick);
			this.dgvDetail.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDetail_ColumnHeaderMouseDoubleClick);
			// 
			// ColRef
			// 
			this.ColRef.HeaderText = "Référence";
			this.ColRef.Name = "ColRef";
			this.ColRef.ReadOnly = true;
			this.ColRef.Width = 70;
			// 
			// ColLigne
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ColLigne.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColLigne.HeaderText = "Ligne";
			this.ColLigne.Name = "ColLigne";
			this.ColLigne.ReadOnly = true;
			this.ColLigne.Width = 45;
			// 
			// ColDescription
			// 
			this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColDescription.DefaultCellStyle = dataGridViewCellStyle5;
			this.ColDescription.HeaderText = "Description";
			this.ColDescription.Name = "ColDescription";
			this.ColDescription.ReadOnly = true;
			// 
			// ColQteComm
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.ColQteComm.DefaultCellStyle = dataGridViewCellStyle6;
			this.ColQteComm.HeaderText = "Qté commandée";
			this.ColQteComm.Name = "ColQteComm";
			this.ColQteComm.ReadOnly = true;
			this.ColQteComm.Width = 90;
			// 
			// ColCoutUnitaire
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.ColCoutUnitaire.DefaultCellStyle = dataGridViewCellStyle7;
			this.ColCoutUnitaire.HeaderText = "Coût unitaire";
			this.ColCoutUnitaire.Name = "ColCoutUnitaire";
			this.ColCoutUnitaire.Width = 90;
			// 
			// ColPrixDetail
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.ColPrixDetail.DefaultCellStyle = dataGridViewCellStyle8;
			this.ColPrixDetail.HeaderText = "Prix de détail";
			this.ColPrixDetail.Name = "ColPrixDetail";
			this.ColPrixDetail.Width = 90;
			// 
			// ColDatePrevue
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ColDatePrevue.DefaultCellStyle = dataGridViewCellStyle9;
			this.ColDatePrevue.HeaderText = "Réception prévue le";
			this.ColDatePrevue.Name = "ColDatePrevue";
			this.ColDatePrevue.ReadOnly = true;
			this.ColDatePrevue.Width = 125;
			// 
			// ColBackorder
			// 
			this.ColBackorder.HeaderText = "Backorder";
			this.ColBackorder.Name = "ColBackorder";
			this.ColBackorder.Width = 50;
			// 
			// ColAvisera
			// 
			this.ColAvisera.HeaderText = "Avisera";
			this.ColAvisera.Name = "ColAvisera";
			this.ColAvisera.Width = 50;
			// 
			// ColSelectionner
			// 
			this.ColSelectionner.HeaderText = "";
			this.ColSelectionner.Name = "ColSelectionner";
			this.ColSelectionner.Width = 30;
			// 
			// frmConfirmerReceptionPrevue
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(894, 544);
			this.Controls.Add(this.grpRappel);
			this.Controls.Add(this.chkAvisera);
			this.Controls.Add(this.chkBackorder);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dgvDetail);
			this.Controls.Add(this.qRibbonCaption1);
			this.Controls.Add(this.qToolBar1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmConfirmerReceptionPrevue";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Confirmer les dates de réception (Envoie une notification au vendeur)";
			this.Shown += new System.EventHandler(this.frmConfirmerReceptionPrevue_Shown);
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
			this.grpRappel.ResumeLayout(false);
			this.grpRappel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private Qios.DevSuite.Components.QToolBar qToolBar1;
		private Qios.DevSuite.Components.QToolItem qitmAnnuler;
		private Qios.DevSuite.Components.QToolItem qitmConfirmer;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvDetail;
		private System.Windows.Forms.Label label1;
		private ControlesRensatix.ChoixDate dtpDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkBackorder;
		private System.Windows.Forms.CheckBox chkAvisera;
		private System.Windows.Forms.Panel grpRappel;
		private System.Windows.Forms.Label lblCommentaireRappel;
		private System.Windows.Forms.RichTextBox txtCommentaireRappel;
		private ControlesRensatix.ChoixDate dtpRappel;
		private System.Windows.Forms.Label lblDateRappel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ImageList imgColumnHeader;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColRef;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutUnitaire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrixDetail;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePrevue;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColBackorder;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColAvisera;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
	}
}
