using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Strings.en_CA;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        /// <summary>
        /// Must run last, since it ends every container's BeginInit and SuspendLayout.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvExceptionCat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvExceptionCat.Size = new System.Drawing.Size(240, 161);
            this.dgvExceptionCat.TabIndex = 215;
            this.dgvExceptionCat.TabStop = false;
            this.dgvExceptionCat.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvExceptionCat_CellBeginEdit);
            this.dgvExceptionCat.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExceptionCat_CellClick);
            this.dgvExceptionCat.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExceptionCat_CellEndEdit);
            // 
            // ColCat
            // 
            this.ColCat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCat.HeaderText = ParametreUsagers.Categorie;
            this.ColCat.Name = "ColCat";
            this.ColCat.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColCat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColTauxException
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTauxException.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColTauxException.HeaderText = ParametreUsagers.Taux;
            this.ColTauxException.Name = "ColTauxException";
            this.ColTauxException.Width = 50;
            // 
            // ColDelete
            // 
            this.ColDelete.HeaderText = "";
            this.ColDelete.Image = global::RENSATIX.Properties.Resources.rangee_supprimer;
            this.ColDelete.Name = "ColDelete";
            this.ColDelete.Width = 30;
            // 
            // lblExceptionCategorie
            // 
            this.lblExceptionCategorie.AutoSize = true;
            this.lblExceptionCategorie.Location = new System.Drawing.Point(252, 23);
            this.lblExceptionCategorie.Name = "lblExceptionCategorie";
            this.lblExceptionCategorie.Size = new System.Drawing.Size(136, 15);
            this.lblExceptionCategorie.TabIndex = 216;
            this.lblExceptionCategorie.Text = "Exception par catégorie";
            // 
            // cmdAjouterException
            // 
            this.cmdAjouterException.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAjouterException.FlatAppearance.BorderSize = 0;
            this.cmdAjouterException.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAjouterException.Image = global::RENSATIX.Properties.Resources.add;
            this.cmdAjouterException.Location = new System.Drawing.Point(501, 38);
            this.cmdAjouterException.Name = "cmdAjouterException";
            this.cmdAjouterException.Size = new System.Drawing.Size(28, 27);
            this.cmdAjouterException.TabIndex = 81;
            this.cmdAjouterException.UseVisualStyleBackColor = true;
            this.cmdAjouterException.Click += new System.EventHandler(this.cmdAjouterException_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radSurVente);
            this.groupBox5.Controls.Add(this.radSurProf);
            this.groupBox5.Location = new System.Drawing.Point(36, 76);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(123, 53);
            this.groupBox5.TabIndex = 214;
            // 
            // radSurVente
            // 
            this.radSurVente.AutoSize = true;
            this.radSurVente.Checked = true;
            this.radSurVente.Location = new System.Drawing.Point(7, 5);
            this.radSurVente.Name = "radSurVente";
            this.radSurVente.Size = new System.Drawing.Size(89, 19);
            this.radSurVente.TabIndex = 212;
            this.radSurVente.TabStop = true;
            this.radSurVente.Text = ParametreUsagers.SurVente;
            this.radSurVente.UseVisualStyleBackColor = true;
            this.radSurVente.CheckedChanged += new System.EventHandler(this.radSurVente_CheckedChanged);
            // 
            // radSurProf
            // 
            this.radSurProf.AutoSize = true;
            this.radSurProf.Location = new System.Drawing.Point(7, 23);
            this.radSurProf.Name = "radSurProf";
            this.radSurProf.Size = new System.Drawing.Size(87, 19);
            this.radSurProf.TabIndex = 210;
            this.radSurProf.Text = ParametreUsagers.SurProfit;
            this.radSurProf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radSurProf.UseVisualStyleBackColor = true;
            this.radSurProf.CheckedChanged += new System.EventHandler(this.radSurProf_CheckedChanged);
            // 
            // lblTauxCommission
            // 
            this.lblTauxCommission.AutoSize = true;
            this.lblTauxCommission.Location = new System.Drawing.Point(17, 24);
            this.lblTauxCommission.Name = "lblTauxCommission";
            this.lblTauxCommission.Size = new System.Drawing.Size(121, 15);
            this.lblTauxCommission.TabIndex = 84;
            this.lblTauxCommission.Text = "Taux de commission";
            // 
            // lblPC
            // 
            this.lblPC.AutoSize = true;
            this.lblPC.Location = new System.Drawing.Point(201, 24);
            this.lblPC.Name = "lblPC";
            this.lblPC.Size = new System.Drawing.Size(18, 15);
            this.lblPC.TabIndex = 86;
            this.lblPC.Text = "%";
            // 
            // qtabEquipe
            // 
            this.qtabEquipe.Controls.Add(this.grpRedirectionNotifEquipe);
            this.qtabEquipe.Controls.Add(this.lblNomEquipe);
            this.qtabEquipe.Controls.Add(this.txtNomEquipe);
            this.qtabEquipe.Controls.Add(this.lblPrenomEquipe);
            this.qtabEquipe.Controls.Add(this.txtPrenomEquipe);
            this.qtabEquipe.Controls.Add(this.label9);
            this.qtabEquipe.Controls.Add(this.lblMsgEquipe);
            this.qtabEquipe.Controls.Add(this.btnAjouterEquipe);
            this.qtabEquipe.Controls.Add(this.label26);
            this.qtabEquipe.Controls.Add(this.txtParticipation);
            this.qtabEquipe.Controls.Add(this.lblMembresEquipe);
            this.qtabEquipe.Controls.Add(this.dgvEquipe);
            this.qtabEquipe.Controls.Add(this.lblTotalParticipation);
            this.qtabEquipe.Image = null;
            this.qtabEquipe.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabEquipe.Location = new System.Drawing.Point(0, 23);
            this.qtabEquipe.Name = "qtabEquipe";
            this.qtabEquipe.ShowCloseButton = true;
            this.qtabEquipe.Size = new System.Drawing.Size(1226, 459);
            this.qtabEquipe.TabIndex = 3;
            this.qtabEquipe.TabVisible = false;
            this.qtabEquipe.Text = "Équipe";
            this.qtabEquipe.ThemesEnabled = false;
            // 
            // grpRedirectionNotifEquipe
            // 
            this.grpRedirectionNotifEquipe.Controls.Add(this.btnRechercherUsagerRedirectionEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.txtUsagerRedirectionEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.lblRedirectionUsagerEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.rdnRedirectionToujoursEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.lblAuEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.lblDuEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.dtpRedirectionAuEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.dtpRedirectionDuEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.rdnRedirectionPeriodeEquipe);
            this.grpRedirectionNotifEquipe.Controls.Add(this.rdnRedirectionAucuneEquipe);
            this.grpRedirectionNotifEquipe.Location = new System.Drawing.Point(777, 116);
            this.grpRedirectionNotifEquipe.Name = "grpRedirectionNotifEquipe";
            this.grpRedirectionNotifEquipe.Size = new System.Drawing.Size(383, 193);
            this.grpRedirectionNotifEquipe.TabIndex = 156492;
            this.grpRedirectionNotifEquipe.TabStop = false;
            this.grpRedirectionNotifEquipe.Text = "Redirection des notifications";
            // 
            // btnRechercherUsagerRedirectionEquipe
            // 
            this.btnRechercherUsagerRedirectionEquipe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsagerRedirectionEquipe.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsagerRedirectionEquipe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsagerRedirectionEquipe.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherUsagerRedirectionEquipe.Image")));
            this.btnRechercherUsagerRedirectionEquipe.Location = new System.Drawing.Point(344, 36);
            this.btnRechercherUsagerRedirectionEquipe.Name = "btnRechercherUsagerRedirectionEquipe";
            this.btnRechercherUsagerRedirectionEquipe.Size = new System.Drawing.Size(20, 23);
            this.btnRechercherUsagerRedirectionEquipe.TabIndex = 9;
            this.btnRechercherUsagerRedirectionEquipe.TabStop = false;
            this.btnRechercherUsagerRedirectionEquipe.UseVisualStyleBackColor = true;
            this.btnRechercherUsagerRedirectionEquipe.Click += new System.EventHandler(this.btnRechercherUsagerRedirectionEquipe_Click);
            // 
            // txtUsagerRedirectionEquipe
            // 
            this.txtUsagerRedirectionEquipe.Location = new System.Drawing.Point(238, 36);
            this.txtUsagerRedirectionEquipe.Name = "txtUsagerRedirectionEquipe";
            this.txtUsagerRedirectionEquipe.Size = new System.Drawing.Size(100, 21);
            this.txtUsagerRedirectionEquipe.TabIndex = 8;
            this.txtUsagerRedirectionEquipe.TabStop = false;
            this.txtUsagerRedirectionEquipe.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerRedirectionEquipe_Validating);
            // 
            // lblRedirectionUsagerEquipe
            // 
            this.lblRedirectionUsagerEquipe.AutoSize = true;
            this.lblRedirectionUsagerEquipe.Location = new System.Drawing.Point(235, 21);
            this.lblRedirectionUsagerEquipe.Name = "lblRedirectionUsagerEquipe";
            this.lblRedirectionUsagerEquipe.Size = new System.Drawing.Size(137, 15);
            this.lblRedirectionUsagerEquipe.TabIndex = 7;
            this.lblRedirectionUsagerEquipe.Text = "Usager des redirections";
            // 
            // rdnRedirectionToujoursEquipe
            // 
            this.rdnRedirectionToujoursEquipe.AutoSize = true;
            this.rdnRedirectionToujoursEquipe.Location = new System.Drawing.Point(11, 145);
            this.rdnRedirectionToujoursEquipe.Name = "rdnRedirectionToujoursEquipe";
            this.rdnRedirectionToujoursEquipe.Size = new System.Drawing.Size(73, 19);
            this.rdnRedirectionToujoursEquipe.TabIndex = 6;
            this.rdnRedirectionToujoursEquipe.Text = "Toujours";
            this.rdnRedirectionToujoursEquipe.UseVisualStyleBackColor = true;
            this.rdnRedirectionToujoursEquipe.CheckedChanged += new System.EventHandler(this.rdnRedirectionToujoursEquipe_CheckedChanged);
            // 
            // lblAuEquipe
            // 
            this.lblAuEquipe.AutoSize = true;
            this.lblAuEquipe.Location = new System.Drawing.Point(38, 110);
            this.lblAuEquipe.Name = "lblAuEquipe";
            this.lblAuEquipe.Size = new System.Drawing.Size(21, 15);
            this.lblAuEquipe.TabIndex = 5;
            this.lblAuEquipe.Text = "Au";
            // 
            // lblDuEquipe
            // 
            this.lblDuEquipe.AutoSize = true;
            this.lblDuEquipe.Location = new System.Drawing.Point(37, 81);
            this.lblDuEquipe.Name = "lblDuEquipe";
            this.lblDuEquipe.Size = new System.Drawing.Size(23, 15);
            this.lblDuEquipe.TabIndex = 4;
            this.lblDuEquipe.Text = "Du";
            // 
            // dtpRedirectionAuEquipe
            // 
            this.dtpRedirectionAuEquipe.CalendrierOuvert = false;
            this.dtpRedirectionAuEquipe.Date = new System.DateTime(((long)(0)));
            this.dtpRedirectionAuEquipe.DateSaisie = "01010001";
            this.dtpRedirectionAuEquipe.DateTexte = "1 January 0001";
            this.dtpRedirectionAuEquipe.Enabled = false;
            this.dtpRedirectionAuEquipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpRedirectionAuEquipe.FormatAfficheDate = null;
            this.dtpRedirectionAuEquipe.Location = new System.Drawing.Point(66, 107);
            this.dtpRedirectionAuEquipe.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpRedirectionAuEquipe.Name = "dtpRedirectionAuEquipe";
            this.dtpRedirectionAuEquipe.Size = new System.Drawing.Size(146, 27);
            this.dtpRedirectionAuEquipe.TabIndex = 3;
            this.dtpRedirectionAuEquipe.TabStop = false;
            this.dtpRedirectionAuEquipe.DateValide += new System.EventHandler(this.dtpRedirectionAuEquipe_DateValide);
            // 
            // dtpRedirectionDuEquipe
            // 
            this.dtpRedirectionDuEquipe.CalendrierOuvert = false;
            this.dtpRedirectionDuEquipe.Date = new System.DateTime(((long)(0)));
            this.dtpRedirectionDuEquipe.DateSaisie = "01010001";
            this.dtpRedirectionDuEquipe.DateTexte = "1 January 0001";
            this.dtpRedirectionDuEquipe.Enabled = false;
            this.dtpRedirectionDuEquipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpRedirectionDuEquipe.FormatAfficheDate = null;
            this.dtpRedirectionDuEquipe.Location = new System.Drawing.Point(65, 78);
            this.dtpRedirectionDuEquipe.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpRedirectionDuEquipe.Name = "dtpRedirectionDuEquipe";
            this.dtpRedirectionDuEquipe.Size = new System.Drawing.Size(146, 23);
            this.dtpRedirectionDuEquipe.TabIndex = 2;
            this.dtpRedirectionDuEquipe.TabStop = false;
            this.dtpRedirectionDuEquipe.DateValide += new System.EventHandler(this.dtpRedirectionDuEquipe_DateValide);
            // 
            // rdnRedirectionPeriodeEquipe
            // 
            this.rdnRedirectionPeriodeEquipe.AutoSize = true;
            this.rdnRedirectionPeriodeEquipe.Location = new System.Drawing.Point(11, 51);
            this.rdnRedirectionPeriodeEquipe.Name = "rdnRedirectionPeriodeEquipe";
            this.rdnRedirectionPeriodeEquipe.Size = new System.Drawing.Size(120, 19);
            this.rdnRedirectionPeriodeEquipe.TabIndex = 1;
            this.rdnRedirectionPeriodeEquipe.Text = "Pour une période";
            this.rdnRedirectionPeriodeEquipe.UseVisualStyleBackColor = true;
            this.rdnRedirectionPeriodeEquipe.CheckedChanged += new System.EventHandler(this.rdnRedirectionPeriodeEquipe_CheckedChanged);
            // 
            // rdnRedirectionAucuneEquipe
            // 
            this.rdnRedirectionAucuneEquipe.AutoSize = true;
            this.rdnRedirectionAucuneEquipe.Location = new System.Drawing.Point(11, 21);
            this.rdnRedirectionAucuneEquipe.Name = "rdnRedirectionAucuneEquipe";
            this.rdnRedirectionAucuneEquipe.Size = new System.Drawing.Size(66, 19);
            this.rdnRedirectionAucuneEquipe.TabIndex = 0;
            this.rdnRedirectionAucuneEquipe.Text = "Aucune";
            this.rdnRedirectionAucuneEquipe.UseVisualStyleBackColor = true;
            this.rdnRedirectionAucuneEquipe.CheckedChanged += new System.EventHandler(this.rdnRedirectionAucuneEquipe_CheckedChanged);
            // 
            // lblNomEquipe
            // 
            this.lblNomEquipe.AutoSize = true;
            this.lblNomEquipe.Location = new System.Drawing.Point(15, 50);
            this.lblNomEquipe.Name = "lblNomEquipe";
            this.lblNomEquipe.Size = new System.Drawing.Size(85, 15);
            this.lblNomEquipe.TabIndex = 156490;
            this.lblNomEquipe.Text = "Nom d\'équipe";
            // 
            // txtNomEquipe
            // 
            this.txtNomEquipe.Location = new System.Drawing.Point(121, 48);
            this.txtNomEquipe.MaxLength = 255;
            this.txtNomEquipe.Name = "txtNomEquipe";
            this.txtNomEquipe.Size = new System.Drawing.Size(168, 21);
            this.txtNomEquipe.TabIndex = 2;
            // 
            // lblPrenomEquipe
            // 
            this.lblPrenomEquipe.AutoSize = true;
            this.lblPrenomEquipe.Location = new System.Drawing.Point(14, 21);
            this.lblPrenomEquipe.Name = "lblPrenomEquipe";
            this.lblPrenomEquipe.Size = new System.Drawing.Size(102, 15);
            this.lblPrenomEquipe.TabIndex = 156489;
            this.lblPrenomEquipe.Text = "Prénom d\'équipe";
            // 
            // txtPrenomEquipe
            // 
            this.txtPrenomEquipe.Location = new System.Drawing.Point(121, 18);
            this.txtPrenomEquipe.MaxLength = 255;
            this.txtPrenomEquipe.Name = "txtPrenomEquipe";
            this.txtPrenomEquipe.Size = new System.Drawing.Size(167, 21);
            this.txtPrenomEquipe.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(15, 339);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(620, 53);
            this.label9.TabIndex = 156486;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // lblMsgEquipe
            // 
            this.lblMsgEquipe.AutoSize = true;
            this.lblMsgEquipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgEquipe.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMsgEquipe.Location = new System.Drawing.Point(196, 81);
            this.lblMsgEquipe.Name = "lblMsgEquipe";
            this.lblMsgEquipe.Size = new System.Drawing.Size(150, 13);
            this.lblMsgEquipe.TabIndex = 156485;
            this.lblMsgEquipe.Text = "Numéro du vendeur AcombaX";
            this.lblMsgEquipe.Visible = false;
            // 
            // btnAjouterEquipe
            // 
            this.btnAjouterEquipe.BackColor = System.Drawing.Color.Transparent;
            this.btnAjouterEquipe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterEquipe.Enabled = false;
            this.btnAjouterEquipe.FlatAppearance.BorderSize = 0;
            this.btnAjouterEquipe.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnAjouterEquipe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterEquipe.Image = global::RENSATIX.Properties.Resources.add1;
            this.btnAjouterEquipe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouterEquipe.Location = new System.Drawing.Point(591, 188);
            this.btnAjouterEquipe.Name = "btnAjouterEquipe";
            this.btnAjouterEquipe.Size = new System.Drawing.Size(180, 65);
            this.btnAjouterEquipe.TabIndex = 221;
            this.btnAjouterEquipe.TabStop = false;
            this.btnAjouterEquipe.Text = ParametreUsagers.AjouterVendeur;
            this.btnAjouterEquipe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAjouterEquipe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterEquipe.UseVisualStyleBackColor = false;
            this.btnAjouterEquipe.Click += new System.EventHandler(this.btnAjouterEquipe_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(703, 133);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(18, 15);
            this.label26.TabIndex = 270;
            this.label26.Text = "%";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtParticipation
            // 
            this.txtParticipation.Location = new System.Drawing.Point(647, 130);
            this.txtParticipation.Name = "txtParticipation";
            this.txtParticipation.ReadOnly = true;
            this.txtParticipation.Size = new System.Drawing.Size(50, 21);
            this.txtParticipation.TabIndex = 3;
            this.txtParticipation.TabStop = false;
            this.txtParticipation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMembresEquipe
            // 
            this.lblMembresEquipe.AutoSize = true;
            this.lblMembresEquipe.Location = new System.Drawing.Point(15, 100);
            this.lblMembresEquipe.Name = "lblMembresEquipe";
            this.lblMembresEquipe.Size = new System.Drawing.Size(124, 15);
            this.lblMembresEquipe.TabIndex = 156484;
            this.lblMembresEquipe.Text = "Membres de l\'équipe";
            // 
            // dgvEquipe
            // 
            this.dgvEquipe.AllowUserToAddRows = false;
            this.dgvEquipe.AllowUserToDeleteRows = false;
            this.dgvEquipe.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEquipe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEquipe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEquipe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEquipe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEquipe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEquipe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEquipe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEquipe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.colNumVendeur,
        this.colNom,
        this.colTaux,
        this.colParticipation,
        this.colIdEquipe,
        this.ColIdVendeur,
        this.ColSupprimer});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEquipe.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvEquipe.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvEquipe.Enabled = false;
            this.dgvEquipe.EnableHeadersVisualStyles = false;
            this.dgvEquipe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEquipe.Location = new System.Drawing.Point(14, 116);
            this.dgvEquipe.MultiSelect = false;
            this.dgvEquipe.Name = "dgvEquipe";
            this.dgvEquipe.RowHeadersVisible = false;
            this.dgvEquipe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEquipe.Size = new System.Drawing.Size(559, 209);
            this.dgvEquipe.TabIndex = 0;
            this.dgvEquipe.TabStop = false;
            this.dgvEquipe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEquipe_CellClick);
            this.dgvEquipe.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEquipe_CellEndEdit);
            // 
            // colNumVendeur
            // 
            this.colNumVendeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNumVendeur.HeaderText = ParametreUsagers.NoVendeur;
            this.colNumVendeur.Name = "colNumVendeur";
            this.colNumVendeur.ReadOnly = true;
            this.colNumVendeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colNom
            // 
            this.colNom.HeaderText = ParametreUsagers.Nom;
            this.colNom.Name = "colNom";
            this.colNom.ReadOnly = true;
            this.colNom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colTaux
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTaux.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTaux.HeaderText = "Taux de commission";
            this.colTaux.Name = "colTaux";
            this.colTaux.ReadOnly = true;
            this.colTaux.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colTaux.Width = 140;
            // 
            // colParticipation
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colParticipation.DefaultCellStyle = dataGridViewCellStyle6;
            this.colParticipation.HeaderText = "Participation";
            this.colParticipation.Name = "colParticipation";
            this.colParticipation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colIdEquipe
            // 
            this.colIdEquipe.HeaderText = "Column1";
            this.colIdEquipe.Name = "colIdEquipe";
            this.colIdEquipe.ReadOnly = true;
            this.colIdEquipe.Visible = false;
            // 
            // ColIdVendeur
            // 
            this.ColIdVendeur.HeaderText = "Column1";
            this.ColIdVendeur.Name = "ColIdVendeur";
            this.ColIdVendeur.ReadOnly = true;
            this.ColIdVendeur.Visible = false;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = ((System.Drawing.Image)(resources.GetObject("ColSupprimer.Image")));
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSupprimer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSupprimer.Width = 30;
            // 
            // lblTotalParticipation
            // 
            this.lblTotalParticipation.AutoSize = true;
            this.lblTotalParticipation.Location = new System.Drawing.Point(588, 114);
            this.lblTotalParticipation.Name = "lblTotalParticipation";
            this.lblTotalParticipation.Size = new System.Drawing.Size(134, 15);
            this.lblTotalParticipation.TabIndex = 273;
            this.lblTotalParticipation.Text = "Total de la participation";
            this.lblTotalParticipation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmUsager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1250, 737);
            this.Controls.Add(this.btnModifierFicheEmploye);
            this.Controls.Add(this.cmbTypeEmploye);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.qToolBar);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.btnInfoLicence);
            this.Controls.Add(this.groupLogin);
            this.Controls.Add(this.lblLicence);
            this.Controls.Add(this.groupLicence);
            this.Controls.Add(this.radEquipe);
            this.Controls.Add(this.chkGeneralChangementSuccursale);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.chkUsagerComptoir);
            this.Controls.Add(this.txtMotDePasseCourriel);
            this.Controls.Add(this.btnHelpMotDePasseCourriel);
            this.Controls.Add(this.chkCreerModele);
            this.Controls.Add(this.btnInfoNip);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.txtNIP);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnEquipesUsagers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numInstance);
            this.Controls.Add(this.txtPrenom);
            this.Controls.Add(this.lblPrenom);
            this.Controls.Add(this.btnRechercherNumero);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.lblNom);
            this.Controls.Add(this.lblLangue);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.lblSuccursale);
            this.Controls.Add(this.cboSuccursale);
            this.Controls.Add(this.lblCommentaire);
            this.Controls.Add(this.txtNomUtilisateur);
            this.Controls.Add(this.lblNomUtilisateur);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lblNumVendeurAcomba);
            this.Controls.Add(this.qtacPermissionsVendeur);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmUsager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usagers && Autorisations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUsager_FormClosing);
            this.Load += new System.EventHandler(this.frmUsager_Load);
            this.Shown += new System.EventHandler(this.frmUsager_Shown);
            this.Move += new System.EventHandler(this.frmUsager_Move);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercherNumero)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInstance)).EndInit();
            this.groupLicence.ResumeLayout(false);
            this.groupLicence.PerformLayout();
            this.groupLogin.ResumeLayout(false);
            this.groupLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qtacPermissionsVendeur)).EndInit();
            this.qtacPermissionsVendeur.ResumeLayout(false);
            this.qtabPermissions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qtacPermissions)).EndInit();
            this.qtacPermissions.ResumeLayout(false);
            this.qtabGeneral.ResumeLayout(false);
            this.qtabGeneral.PerformLayout();
            this.pnlApplicationMessagerie.ResumeLayout(false);
            this.pnlApplicationMessagerie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDivisions.Properties)).EndInit();
            this.grpRedirectionNotif.ResumeLayout(false);
            this.grpRedirectionNotif.PerformLayout();
            this.grpGroupesNotif.ResumeLayout(false);
            this.grpAccesGeneraux.ResumeLayout(false);
            this.grpAccesGeneraux.PerformLayout();
            this.qtabClient.ResumeLayout(false);
            this.qtabClient.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpControlePrixVente.ResumeLayout(false);
            this.grpControlePrixVente.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.qTabPage1.ResumeLayout(false);
            this.qTabPage1.PerformLayout();
            this.qtabGestionProjets.ResumeLayout(false);
            this.qtabGestionProjets.PerformLayout();
            this.qtabInstallation.ResumeLayout(false);
            this.qtabInstallation.PerformLayout();
            this.groupBoxFeuilleDeTemps.ResumeLayout(false);
            this.groupBoxFeuilleDeTemps.PerformLayout();
            this.groupBoxPoincon.ResumeLayout(false);
            this.groupBoxPoincon.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmplacement)).EndInit();
            this.panInstallationUsagers.ResumeLayout(false);
            this.panInstallationUsagers.PerformLayout();
            this.panInstallationTypeAcces.ResumeLayout(false);
            this.panInstallationTypeAcces.PerformLayout();
            this.qtabInventaire.ResumeLayout(false);
            this.qtabInventaire.PerformLayout();
            this.qTabComptabilité.ResumeLayout(false);
            this.qTabComptabilité.PerformLayout();
            this.qtabParametres.ResumeLayout(false);
            this.qtabParametres.PerformLayout();
            this.qtabOutils.ResumeLayout(false);
            this.tabCrm.ResumeLayout(false);
            this.tabCrm.PerformLayout();
            this.tabVisibilite.ResumeLayout(false);
            this.tabVisibilite.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabCommande.ResumeLayout(false);
            this.tabCommande.PerformLayout();
            this.qtabVendeur.ResumeLayout(false);
            this.qtabVendeur.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExceptionCat)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.qtabEquipe.ResumeLayout(false);
            this.qtabEquipe.PerformLayout();
            this.grpRedirectionNotifEquipe.ResumeLayout(false);
            this.grpRedirectionNotifEquipe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEquipe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
