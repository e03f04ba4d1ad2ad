/*
 * Configures five hidden tabs of the client form (activities, email history, transactions, notes,
 * merchant); its three grids use virtual mode, so CellValueNeeded handlers supply their cells.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMEVEX;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1.Data;
using Microsoft.VisualBasic.Devices;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Popups;
using DevExpress.XtraEditors.Controls;
using RENSATIX.Properties;
using ShopifySync;
using System.Security.Cryptography;
using Svg;
using Point = System.Drawing.Point;
using Google.Apis.Storage.v1;
using DevExpress.XtraCharts;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Sets properties on controls that must already exist; creates only cell styles and the
        /// image resource manager.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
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
            tabTransactionsAct.Controls.Add(this.dtpDateAffichage);
            this.tabTransactionsAct.Image = ((System.Drawing.Image)(resources.GetObject("tabTransactionsAct.Image")));
            this.tabTransactionsAct.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTransactionsAct.Location = new System.Drawing.Point(0, 99);
            this.tabTransactionsAct.Name = "tabTransactionsAct";
            this.tabTransactionsAct.ShowCloseButton = true;
            this.tabTransactionsAct.Size = new System.Drawing.Size(787, 508);
            this.tabTransactionsAct.TabIndex = 6;
            this.tabTransactionsAct.TabVisible = false;
            this.tabTransactionsAct.Text = "Activités du client";
            this.tabTransactionsAct.ThemesEnabled = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(225, 4);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(62, 15);
            this.label46.TabIndex = 323;
            this.label46.Text = "À partir du";
            // 
            // cmbStatutSearch
            // 
            this.cmbStatutSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatutSearch.FormattingEnabled = true;
            this.cmbStatutSearch.Location = new System.Drawing.Point(487, 22);
            this.cmbStatutSearch.Name = "cmbStatutSearch";
            this.cmbStatutSearch.Size = new System.Drawing.Size(94, 23);
            this.cmbStatutSearch.TabIndex = 12;
            this.cmbStatutSearch.SelectedIndexChanged += new System.EventHandler(this.cmbStatutSearch_SelectedIndexChanged);
            // 
            // cmbCategorieSearch
            // 
            this.cmbCategorieSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorieSearch.FormattingEnabled = true;
            this.cmbCategorieSearch.Location = new System.Drawing.Point(383, 22);
            this.cmbCategorieSearch.Name = "cmbCategorieSearch";
            this.cmbCategorieSearch.Size = new System.Drawing.Size(98, 23);
            this.cmbCategorieSearch.TabIndex = 11;
            this.cmbCategorieSearch.SelectedIndexChanged += new System.EventHandler(this.cmbCategorieSearch_SelectedIndexChanged);
            // 
            // txtDateRappelSearch
            // 
            this.txtDateRappelSearch.Location = new System.Drawing.Point(687, 24);
            this.txtDateRappelSearch.Name = "txtDateRappelSearch";
            this.txtDateRappelSearch.Size = new System.Drawing.Size(96, 21);
            this.txtDateRappelSearch.TabIndex = 10;
            // 
            // txtDateModifSearch
            // 
            this.txtDateModifSearch.Location = new System.Drawing.Point(585, 24);
            this.txtDateModifSearch.Name = "txtDateModifSearch";
            this.txtDateModifSearch.Size = new System.Drawing.Size(96, 21);
            this.txtDateModifSearch.TabIndex = 9;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(98, 4);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(33, 15);
            this.label34.TabIndex = 8;
            this.label34.Text = "Type";
            // 
            // cmbTypeAct
            // 
            this.cmbTypeAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeAct.FormattingEnabled = true;
            this.cmbTypeAct.Location = new System.Drawing.Point(101, 22);
            this.cmbTypeAct.Name = "cmbTypeAct";
            this.cmbTypeAct.Size = new System.Drawing.Size(121, 23);
            this.cmbTypeAct.TabIndex = 7;
            this.cmbTypeAct.SelectedIndexChanged += new System.EventHandler(this.cmbTypeAct_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 4);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 15);
            this.label33.TabIndex = 6;
            this.label33.Text = "Reference";
            // 
            // txtSearchRefTransac
            // 
            this.txtSearchRefTransac.Location = new System.Drawing.Point(15, 24);
            this.txtSearchRefTransac.Name = "txtSearchRefTransac";
            this.txtSearchRefTransac.Size = new System.Drawing.Size(80, 21);
            this.txtSearchRefTransac.TabIndex = 5;
            // 
            // dgvLstTransactions
            // 
            this.dgvLstTransactions.AllowUserToAddRows = false;
            this.dgvLstTransactions.AllowUserToDeleteRows = false;
            this.dgvLstTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvLstTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLstTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLstTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLstTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLstTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLstTransactions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLstTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLstTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLstTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDetailsTransac,
            this.ColCategorieTransac,
            this.ColStatutTransac,
            this.ColDateModifTransac,
            this.ColDateRappelTransac});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLstTransactions.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLstTransactions.EnableHeadersVisualStyles = false;
            this.dgvLstTransactions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvLstTransactions.Location = new System.Drawing.Point(6, 46);
            this.dgvLstTransactions.MultiSelect = false;
            this.dgvLstTransactions.Name = "dgvLstTransactions";
            this.dgvLstTransactions.ReadOnly = true;
            this.dgvLstTransactions.RowHeadersVisible = false;
            this.dgvLstTransactions.RowHeadersWidth = 51;
            this.dgvLstTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLstTransactions.Size = new System.Drawing.Size(778, 0);
            this.dgvLstTransactions.TabIndex = 2;
            this.dgvLstTransactions.TabStop = false;
            this.dgvLstTransactions.VirtualMode = true;
            this.dgvLstTransactions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLstTransactions_CellClick);
            this.dgvLstTransactions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLstTransactions_CellDoubleClick);
            this.dgvLstTransactions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvLstTransactions_CellFormatting);
            this.dgvLstTransactions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvLstTransactions_CellValueNeeded);
            // 
            // ColDetailsTransac
            // 
            this.ColDetailsTransac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDetailsTransac.HeaderText = "Détails";
            this.ColDetailsTransac.MinimumWidth = 6;
            this.ColDetailsTransac.Name = "ColDetailsTransac";
            this.ColDetailsTransac.ReadOnly = true;
            // 
            // ColCategorieTransac
            // 
            this.ColCategorieTransac.FillWeight = 7.692124F;
            this.ColCategorieTransac.HeaderText = "Catégorie";
            this.ColCategorieTransac.MinimumWidth = 6;
            this.ColCategorieTransac.Name = "ColCategorieTransac";
            this.ColCategorieTransac.ReadOnly = true;
            // 
            // ColStatutTransac
            // 
            this.ColStatutTransac.FillWeight = 7.692124F;
            this.ColStatutTransac.HeaderText = "Statut";
            this.ColStatutTransac.MinimumWidth = 6;
            this.ColStatutTransac.Name = "ColStatutTransac";
            this.ColStatutTransac.ReadOnly = true;
            // 
            // ColDateModifTransac
            // 
            this.ColDateModifTransac.FillWeight = 133.8429F;
            this.ColDateModifTransac.HeaderText = "Date de modification";
            this.ColDateModifTransac.MinimumWidth = 6;
            this.ColDateModifTransac.Name = "ColDateModifTransac";
            this.ColDateModifTransac.ReadOnly = true;
            this.ColDateModifTransac.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColDateRappelTransac
            // 
            this.ColDateRappelTransac.FillWeight = 153.8425F;
            this.ColDateRappelTransac.HeaderText = "Date activité";
            this.ColDateRappelTransac.MinimumWidth = 6;
            this.ColDateRappelTransac.Name = "ColDateRappelTransac";
            this.ColDateRappelTransac.ReadOnly = true;
            this.ColDateRappelTransac.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dtpDateAffichage
            // 
            this.dtpDateAffichage.CalendrierOuvert = false;
            this.dtpDateAffichage.Date = new System.DateTime(2017, 5, 15, 0, 0, 0, 0);
            this.dtpDateAffichage.DateSaisie = null;
            this.dtpDateAffichage.DateTexte = null;
            this.dtpDateAffichage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateAffichage.FormatAfficheDate = null;
            this.dtpDateAffichage.Location = new System.Drawing.Point(228, 24);
            this.dtpDateAffichage.Margin = new System.Windows.Forms.Padding(4);
            this.dtpDateAffichage.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpDateAffichage.Name = "dtpDateAffichage";
            this.dtpDateAffichage.Size = new System.Drawing.Size(134, 27);
            this.dtpDateAffichage.TabIndex = 322;
            this.dtpDateAffichage.DateValide += new System.EventHandler(this.dtpDateAffichage_DateValide);
            // 
            // tabHistoriqueCourriels
            // 
            tabHistoriqueCourriels.Controls.Add(this.splitContainer1);
            this.tabHistoriqueCourriels.Image = ((System.Drawing.Image)(resources.GetObject("tabHistoriqueCourriels.Image")));
            this.tabHistoriqueCourriels.ImageSize = new System.Drawing.Size(16, 16);
            this.tabHistoriqueCourriels.Location = new System.Drawing.Point(0, 99);
            this.tabHistoriqueCourriels.Name = "tabHistoriqueCourriels";
            this.tabHistoriqueCourriels.ShowCloseButton = true;
            this.tabHistoriqueCourriels.Size = new System.Drawing.Size(787, 508);
            this.tabHistoriqueCourriels.TabIndex = 11;
            this.tabHistoriqueCourriels.TabVisible = false;
            this.tabHistoriqueCourriels.Text = "Historique des courriels";
            this.tabHistoriqueCourriels.ThemesEnabled = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Gray;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.cmbContacts);
            this.splitContainer1.Panel1.Controls.Add(this.btnMessageInfo);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.pBArrow);
            this.splitContainer1.Panel1.Controls.Add(this.cmbFiltre);
            this.splitContainer1.Panel1.Controls.Add(this.label47);
            this.splitContainer1.Panel1.Controls.Add(this.cmbEnvoyerRecu);
            this.splitContainer1.Panel1.Controls.Add(this.txtEmailFiltres);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.customPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(784, 294);
            this.splitContainer1.SplitterDistance = 449;
            this.splitContainer1.TabIndex = 0;
            // 
            // cmbContacts
            // 
            this.cmbContacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContacts.FormattingEnabled = true;
            this.cmbContacts.Location = new System.Drawing.Point(100, 29);
            this.cmbContacts.Name = "cmbContacts";
            this.cmbContacts.Size = new System.Drawing.Size(248, 23);
            this.cmbContacts.TabIndex = 279;
            this.cmbContacts.SelectedIndexChanged += new System.EventHandler(this.cmbContacts_SelectedIndexChanged);
            // 
            // btnMessageInfo
            // 
            this.btnMessageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMessageInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMessageInfo.FlatAppearance.BorderSize = 0;
            this.btnMessageInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMessageInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnMessageInfo.Image")));
            this.btnMessageInfo.Location = new System.Drawing.Point(424, 5);
            this.btnMessageInfo.Name = "btnMessageInfo";
            this.btnMessageInfo.Size = new System.Drawing.Size(21, 21);
            this.btnMessageInfo.TabIndex = 278;
            this.btnMessageInfo.TabStop = false;
            this.btnMessageInfo.UseVisualStyleBackColor = true;
            this.btnMessageInfo.Click += new System.EventHandler(this.btnMessageInfo_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Cursor = System.Windows.Forms.Cursors.Default;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(422, 56);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(23, 23);
            this.button1.TabIndex = 277;
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // pBArrow
            // 
            this.pBArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pBArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBArrow.Location = new System.Drawing.Point(426, 32);
            this.pBArrow.Name = "pBArrow";
            this.pBArrow.Size = new System.Drawing.Size(16, 16);
            this.pBArrow.TabIndex = 10;
            this.pBArrow.TabStop = false;
            this.pBArrow.Click += new System.EventHandler(this.pBArrow_Click);
            // 
            // cmbFiltre
            // 
            this.cmbFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFiltre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltre.FormattingEnabled = true;
            this.cmbFiltre.Location = new System.Drawing.Point(294, 29);
            this.cmbFiltre.Name = "cmbFiltre";
            this.cmbFiltre.Size = new System.Drawing.Size(127, 23);
            this.cmbFiltre.TabIndex = 9;
            this.cmbFiltre.SelectedIndexChanged += new System.EventHandler(this.cmbFiltre_SelectedIndexChanged);
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(250, 34);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(21, 15);
            this.label47.TabIndex = 8;
            this.label47.Text = "Tri";
            // 
            // cmbEnvoyerRecu
            // 
            this.cmbEnvoyerRecu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnvoyerRecu.FormattingEnabled = true;
            this.cmbEnvoyerRecu.Location = new System.Drawing.Point(1, 29);
            this.cmbEnvoyerRecu.Name = "cmbEnvoyerRecu";
            this.cmbEnvoyerRecu.Size = new System.Drawing.Size(93, 23);
            this.cmbEnvoyerRecu.TabIndex = 7;
            this.cmbEnvoyerRecu.SelectedIndexChanged += new System.EventHandler(this.cmbEnvoyerRecu_SelectedIndexChanged);
            // 
            // txtEmailFiltres
            // 
            this.txtEmailFiltres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailFiltres.Location = new System.Drawing.Point(0, 57);
            this.txtEmailFiltres.Name = "txtEmailFiltres";
            this.txtEmailFiltres.Size = new System.Drawing.Size(421, 21);
            this.txtEmailFiltres.TabIndex = 6;
            this.txtEmailFiltres.TextChanged += new System.EventHandler(this.txtEmailFiltres_TextChanged);
            // 
            // customPanel1
            // 
            this.customPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customPanel1.Controls.Add(this.btnReplyAll);
            this.customPanel1.Controls.Add(this.btnForwardEmail);
            this.customPanel1.Controls.Add(this.btnReplyEmail);
            this.customPanel1.Controls.Add(this.customPanel2);
            this.customPanel1.Controls.Add(this.labelSubject);
            this.customPanel1.Location = new System.Drawing.Point(3, 3);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(325, 210);
            this.customPanel1.TabIndex = 0;
            // 
            // customPanel2
            // 
            this.customPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customPanel2.Controls.Add(this.label52);
            this.customPanel2.Controls.Add(this.label40);
            this.customPanel2.Controls.Add(this.label49);
            this.customPanel2.Controls.Add(this.labelDate);
            this.customPanel2.Controls.Add(this.labelFrom);
            this.customPanel2.Location = new System.Drawing.Point(3, 79);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(316, 137);
            this.customPanel2.TabIndex = 2;
            // 
            // label52
            // 
            this.label52.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(3, 116);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(23, 13);
            this.label52.TabIndex = 14;
            this.label52.Text = "Bcc";
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(3, 96);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(19, 13);
            this.label40.TabIndex = 12;
            this.label40.Text = "Cc";
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(3, 75);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(14, 13);
            this.label49.TabIndex = 11;
            this.label49.Text = "À";
            // 
            // labelDate
            // 
            this.labelDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDate.Location = new System.Drawing.Point(100, 50);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(127, 21);
            this.labelDate.TabIndex = 4;
            // 
            // labelFrom
            // 
            this.labelFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFrom.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrom.Location = new System.Drawing.Point(100, 16);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(194, 35);
            this.labelFrom.TabIndex = 3;
            // 
            // labelSubject
            // 
            this.labelSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubject.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubject.Location = new System.Drawing.Point(3, 24);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(316, 51);
            this.labelSubject.TabIndex = 0;
            // 
            // tabTransactionEnCours
            // 
            this.tabTransactionEnCours.Controls.Add(this.txtLivreATransac);
            this.tabTransactionEnCours.Controls.Add(this.txtVendeurTransac);
            this.tabTransactionEnCours.Controls.Add(this.txtDateFactureTransac);
            this.tabTransactionEnCours.Controls.Add(this.txtFactureTransac);
            this.tabTransactionEnCours.Controls.Add(this.txtDateTransac);
            this.tabTransactionEnCours.Controls.Add(this.txtReferenceTransac);
            this.tabTransactionEnCours.Controls.Add(this.groupBox1);
            this.tabTransactionEnCours.Controls.Add(this.nudDernierMois);
            this.tabTransactionEnCours.Controls.Add(this.lblDerniersMois);
            this.tabTransactionEnCours.Controls.Add(this.lblAfficherLes);
            this.tabTransactionEnCours.Controls.Add(this.dgvTransactions);
            this.tabTransactionEnCours.Image = ((System.Drawing.Image)(resources.GetObject("tabTransactionEnCours.Image")));
            this.tabTransactionEnCours.ImageSize = new System.Drawing.Size(16, 16);
            this.tabTransactionEnCours.Location = new System.Drawing.Point(0, 99);
            this.tabTransactionEnCours.Name = "tabTransactionEnCours";
            this.tabTransactionEnCours.ShowCloseButton = true;
            this.tabTransactionEnCours.Size = new System.Drawing.Size(787, 508);
            this.tabTransactionEnCours.TabIndex = 12;
            this.tabTransactionEnCours.TabVisible = false;
            this.tabTransactionEnCours.Text = "Transactions en cours";
            this.tabTransactionEnCours.ThemesEnabled = false;
            // 
            // txtLivreATransac
            // 
            this.txtLivreATransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtLivreATransac.Location = new System.Drawing.Point(662, 50);
            this.txtLivreATransac.Name = "txtLivreATransac";
            this.txtLivreATransac.Size = new System.Drawing.Size(120, 21);
            this.txtLivreATransac.TabIndex = 275;
            // 
            // txtVendeurTransac
            // 
            this.txtVendeurTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtVendeurTransac.Location = new System.Drawing.Point(374, 50);
            this.txtVendeurTransac.Name = "txtVendeurTransac";
            this.txtVendeurTransac.Size = new System.Drawing.Size(97, 21);
            this.txtVendeurTransac.TabIndex = 274;
            // 
            // txtDateFactureTransac
            // 
            this.txtDateFactureTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtDateFactureTransac.Location = new System.Drawing.Point(296, 50);
            this.txtDateFactureTransac.Name = "txtDateFactureTransac";
            this.txtDateFactureTransac.Size = new System.Drawing.Size(74, 21);
            this.txtDateFactureTransac.TabIndex = 273;
            // 
            // txtFactureTransac
            // 
            this.txtFactureTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtFactureTransac.Location = new System.Drawing.Point(205, 50);
            this.txtFactureTransac.Name = "txtFactureTransac";
            this.txtFactureTransac.Size = new System.Drawing.Size(87, 21);
            this.txtFactureTransac.TabIndex = 272;
            // 
            // txtDateTransac
            // 
            this.txtDateTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtDateTransac.Location = new System.Drawing.Point(106, 50);
            this.txtDateTransac.Name = "txtDateTransac";
            this.txtDateTransac.Size = new System.Drawing.Size(95, 21);
            this.txtDateTransac.TabIndex = 271;
            // 
            // txtReferenceTransac
            // 
            this.txtReferenceTransac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.txtReferenceTransac.Location = new System.Drawing.Point(3, 50);
            this.txtReferenceTransac.Name = "txtReferenceTransac";
            this.txtReferenceTransac.Size = new System.Drawing.Size(99, 21);
            this.txtReferenceTransac.TabIndex = 270;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rbTous);
            this.groupBox1.Controls.Add(this.rbFacture);
            this.groupBox1.Controls.Add(this.rbBonVente);
            this.groupBox1.Controls.Add(this.rbSoumission);
            this.groupBox1.Location = new System.Drawing.Point(535, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(247, 43);
            this.groupBox1.TabIndex = 269;
            // 
            // rbTous
            // 
            this.rbTous.AutoSize = true;
            this.rbTous.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTous.Location = new System.Drawing.Point(78, 23);
            this.rbTous.Name = "rbTous";
            this.rbTous.Size = new System.Drawing.Size(150, 19);
            this.rbTous.TabIndex = 8;
            this.rbTous.Text = RENSATIX.Strings.en_CA.Menu.TouteTransac;
            this.rbTous.UseVisualStyleBackColor = true;
            this.rbTous.CheckedChanged += new System.EventHandler(this.rbTous_CheckedChanged);
            // 
            // rbFacture
            // 
            this.rbFacture.AutoSize = true;
            this.rbFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFacture.Location = new System.Drawing.Point(6, 21);
            this.rbFacture.Name = "rbFacture";
            this.rbFacture.Size = new System.Drawing.Size(66, 19);
            this.rbFacture.TabIndex = 7;
            this.rbFacture.Text = RENSATIX.Strings.en_CA.Menu.Facture;
            this.rbFacture.UseVisualStyleBackColor = true;
            this.rbFacture.CheckedChanged += new System.EventHandler(this.rbFacture_CheckedChanged);
            // 
            // rbBonVente
            // 
            this.rbBonVente.AutoSize = true;
            this.rbBonVente.Checked = true;
            this.rbBonVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBonVente.Location = new System.Drawing.Point(106, 4);
            this.rbBonVente.Name = "rbBonVente";
            this.rbBonVente.Size = new System.Drawing.Size(96, 19);
            this.rbBonVente.TabIndex = 6;
            this.rbBonVente.TabStop = true;
            this.rbBonVente.Text = "Bon de vente";
            this.rbBonVente.UseVisualStyleBackColor = true;
            this.rbBonVente.CheckedChanged += new System.EventHandler(this.rbBonVente_CheckedChanged);
            // 
            // rbSoumission
            // 
            this.rbSoumission.AutoSize = true;
            this.rbSoumission.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSoumission.Location = new System.Drawing.Point(6, 3);
            this.rbSoumission.Name = "rbSoumission";
            this.rbSoumission.Size = new System.Drawing.Size(90, 19);
            this.rbSoumission.TabIndex = 5;
            this.rbSoumission.Text = RENSATIX.Strings.en_CA.Menu.Soumission;
            this.rbSoumission.UseVisualStyleBackColor = true;
            this.rbSoumission.CheckedChanged += new System.EventHandler(this.rbSoumission_CheckedChanged);
            // 
            // nudDernierMois
            // 
            this.nudDernierMois.Location = new System.Drawing.Point(83, 8);
            this.nudDernierMois.Name = "nudDernierMois";
            this.nudDernierMois.Size = new System.Drawing.Size(48, 21);
            this.nudDernierMois.TabIndex = 268;
            this.nudDernierMois.TabStop = false;
            this.nudDernierMois.ValueChanged += new System.EventHandler(this.nudDernierMois_ValueChanged);
            this.nudDernierMois.Validating += new System.ComponentModel.CancelEventHandler(this.nudDernierMois_Validating);
            // 
            // lblDerniersMois
            // 
            this.lblDerniersMois.AutoSize = true;
            this.lblDerniersMois.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniersMois.Location = new System.Drawing.Point(138, 9);
            this.lblDerniersMois.Name = "lblDerniersMois";
            this.lblDerniersMois.Size = new System.Drawing.Size(82, 15);
            this.lblDerniersMois.TabIndex = 267;
            this.lblDerniersMois.Text = "derniers mois";
            // 
            // lblAfficherLes
            // 
            this.lblAfficherLes.AutoSize = true;
            this.lblAfficherLes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfficherLes.Location = new System.Drawing.Point(10, 9);
            this.lblAfficherLes.Name = "lblAfficherLes";
            this.lblAfficherLes.Size = new System.Drawing.Size(66, 15);
            this.lblAfficherLes.TabIndex = 266;
            this.lblAfficherLes.Text = "Afficher les";
            this.lblAfficherLes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dgvTransactions
            // 
            this.dgvTransactions.AllowUserToAddRows = false;
            this.dgvTransactions.AllowUserToDeleteRows = false;
            this.dgvTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransactions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReferenceTransac,
            this.ColDateTransac,
            this.ColFacture,
            this.ColDateFacture,
            this.ColVendeur,
            this.ColTotal,
            this.ColTypeTransac,
            this.ColLivreA});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransactions.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTransactions.EnableHeadersVisualStyles = false;
            this.dgvTransactions.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransactions.Location = new System.Drawing.Point(3, 74);
            this.dgvTransactions.MultiSelect = false;
            this.dgvTransactions.Name = "dgvTransactions";
            this.dgvTransactions.ReadOnly = true;
            this.dgvTransactions.RowHeadersVisible = false;
            this.dgvTransactions.RowHeadersWidth = 51;
            this.dgvTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransactions.Size = new System.Drawing.Size(781, 0);
            this.dgvTransactions.TabIndex = 240;
            this.dgvTransactions.TabStop = false;
            this.dgvTransactions.VirtualMode = true;
            this.dgvTransactions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransactions_CellClick);
            this.dgvTransactions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransactions_CellDoubleClick);
            this.dgvTransactions.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvTransactions_CellValueNeeded);
            this.dgvTransactions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTransactions_ColumnHeaderMouseClick);
            // 
            // ColReferenceTransac
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReferenceTransac.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColReferenceTransac.HeaderText = "Référence";
            this.ColReferenceTransac.MinimumWidth = 6;
            this.ColReferenceTransac.Name = "ColReferenceTransac";
            this.ColReferenceTransac.ReadOnly = true;
            this.ColReferenceTransac.Width = 125;
            // 
            // ColDateTransac
            // 
            this.ColDateTransac.HeaderText = "Date transaction";
            this.ColDateTransac.MinimumWidth = 6;
            this.ColDateTransac.Name = "ColDateTransac";
            this.ColDateTransac.ReadOnly = true;
            this.ColDateTransac.Width = 125;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.MinimumWidth = 6;
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 90;
            // 
            // ColDateFacture
            // 
            this.ColDateFacture.HeaderText = "Date facture";
            this.ColDateFacture.MinimumWidth = 6;
            this.ColDateFacture.Name = "ColDateFacture";
            this.ColDateFacture.ReadOnly = true;
            this.ColDateFacture.Width = 80;
            // 
            // ColVendeur
            // 
            this.ColVendeur.FillWeight = 0.25F;
            this.ColVendeur.HeaderText = "Vendeur";
            this.ColVendeur.MinimumWidth = 6;
            this.ColVendeur.Name = "ColVendeur";
            this.ColVendeur.ReadOnly = true;
            this.ColVendeur.Width = 125;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.MinimumWidth = 6;
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 80;
            // 
            // ColTypeTransac
            // 
            this.ColTypeTransac.HeaderText = "Type transaction";
            this.ColTypeTransac.MinimumWidth = 6;
            this.ColTypeTransac.Name = "ColTypeTransac";
            this.ColTypeTransac.ReadOnly = true;
            this.ColTypeTransac.Width = 110;
            // 
            // ColLivreA
            // 
            this.ColLivreA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLivreA.FillWeight = 0.5F;
            this.ColLivreA.HeaderText = "Livré à";
            this.ColLivreA.MinimumWidth = 6;
            this.ColLivreA.Name = "ColLivreA";
            this.ColLivreA.ReadOnly = true;
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this.btnReinitialiserNote);
            this.tabNotes.Controls.Add(this.btnAjouterPieceJointe);
            this.tabNotes.Controls.Add(this.label51);
            this.tabNotes.Controls.Add(this.btnEnregistrerNote);
            this.tabNotes.Controls.Add(this.chkAffNoteFacturation);
            this.tabNotes.Controls.Add(this.dgvNotesPasCRM);
            this.tabNotes.Controls.Add(this.label53);
            this.tabNotes.Controls.Add(this.txtCorpsNote);
            this.tabNotes.Controls.Add(this.txtTitreNote);
            this.tabNotes.Controls.Add(this.label54);
            this.tabNotes.Controls.Add(this.lblNouvelleNote);
            this.tabNotes.Controls.Add(this.label55);
            this.tabNotes.Image = null;
            this.tabNotes.ImageIndex = 3;
            this.tabNotes.ImageSize = new System.Drawing.Size(16, 16);
            this.tabNotes.Location = new System.Drawing.Point(0, 99);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.ShowCloseButton = true;
            this.tabNotes.Size = new System.Drawing.Size(787, 508);
            this.tabNotes.TabIndex = 13;
            this.tabNotes.TabVisible = false;
            this.tabNotes.Text = "Notes";
            this.tabNotes.ThemesEnabled = false;
            // 
            // btnReinitialiserNote
            // 
            this.btnReinitialiserNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserNote.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserNote.Location = new System.Drawing.Point(429, 133);
            this.btnReinitialiserNote.Name = "btnReinitialiserNote";
            this.btnReinitialiserNote.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiserNote.TabIndex = 287;
            this.btnReinitialiserNote.TabStop = false;
            this.btnReinitialiserNote.UseVisualStyleBackColor = true;
            this.btnReinitialiserNote.Click += new System.EventHandler(this.btnReinitialiserNote_Click);
            // 
            // btnAjouterPieceJointe
            // 
            this.btnAjouterPieceJointe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterPieceJointe.FlatAppearance.BorderSize = 0;
            this.btnAjouterPieceJointe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterPieceJointe.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterPieceJointe.Image")));
            this.btnAjouterPieceJointe.Location = new System.Drawing.Point(462, 164);
            this.btnAjouterPieceJointe.Name = "btnAjouterPieceJointe";
            this.btnAjouterPieceJointe.Size = new System.Drawing.Size(164, 23);
            this.btnAjouterPieceJointe.TabIndex = 273;
            this.btnAjouterPieceJointe.TabStop = false;
            this.btnAjouterPieceJointe.Text = "Ajouter une pièce jointe";
            this.btnAjouterPieceJointe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterPieceJointe.UseVisualStyleBackColor = true;
            this.btnAjouterPieceJointe.Click += new System.EventHandler(this.btnAjouterPieceJointe_Click_1);
            // 
            // label51
            // 
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label51.Location = new System.Drawing.Point(3, 57);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(20, 17);
            this.label51.TabIndex = 272;
            this.label51.Text = "*";
            // 
            // btnEnregistrerNote
            // 
            this.btnEnregistrerNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerNote.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerNote.Location = new System.Drawing.Point(462, 132);
            this.btnEnregistrerNote.Name = "btnEnregistrerNote";
            this.btnEnregistrerNote.Size = new System.Drawing.Size(132, 23);
            this.btnEnregistrerNote.TabIndex = 55;
            this.btnEnregistrerNote.Text = "Enregistrer la note";
            this.btnEnregistrerNote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnregistrerNote.UseVisualStyleBackColor = true;
            this.btnEnregistrerNote.Click += new System.EventHandler(this.btnEnregistrerNote_Click_1);
            // 
            // chkAffNoteFacturation
            // 
            this.chkAffNoteFacturation.AutoSize = true;
            this.chkAffNoteFacturation.Location = new System.Drawing.Point(62, 135);
            this.chkAffNoteFacturation.Name = "chkAffNoteFacturation";
            this.chkAffNoteFacturation.Size = new System.Drawing.Size(244, 19);
            this.chkAffNoteFacturation.TabIndex = 54;
            this.chkAffNoteFacturation.TabStop = false;
            this.chkAffNoteFacturation.Text = "Doit s\'afficher à la facturation / paiement";
            this.chkAffNoteFacturation.UseVisualStyleBackColor = true;
            // 
            // dgvNotesPasCRM
            // 
            this.dgvNotesPasCRM.AllowUserToAddRows = false;
            this.dgvNotesPasCRM.AllowUserToDeleteRows = false;
            this.dgvNotesPasCRM.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvNotesPasCRM.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvNotesPasCRM.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNotesPasCRM.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNotesPasCRM.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesPasCRM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNotesPasCRM.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesPasCRM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvNotesPasCRM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotesPasCRM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTitreNote,
            this.ColCorpsNote,
            this.ColSupprimerNote});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesPasCRM.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvNotesPasCRM.EnableHeadersVisualStyles = false;
            this.dgvNotesPasCRM.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesPasCRM.Location = new System.Drawing.Point(22, 192);
            this.dgvNotesPasCRM.MultiSelect = false;
            this.dgvNotesPasCRM.Name = "dgvNotesPasCRM";
            this.dgvNotesPasCRM.ReadOnly = true;
            this.dgvNotesPasCRM.RowHeadersVisible = false;
            this.dgvNotesPasCRM.RowHeadersWidth = 51;
            this.dgvNotesPasCRM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotesPasCRM.Size = new System.Drawing.Size(748, 0);
            this.dgvNotesPasCRM.TabIndex = 0;
            this.dgvNotesPasCRM.TabStop = false;
            this.dgvNotesPasCRM.VirtualMode = true;
            this.dgvNotesPasCRM.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesPasCRM_CellClick);
            this.dgvNotesPasCRM.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesPasCRM_CellDoubleClick);
            this.dgvNotesPasCRM.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvNotesPasCRM_CellFormatting);
            this.dgvNotesPasCRM.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNotesPasCRM_CellValueNeeded);
            // 
            // ColTitreNote
            // 
            this.ColTitreNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTitreNote.FillWeight = 35F;
            this.ColTitreNote.HeaderText = "Titre ou nom du fichier";
            this.ColTitreNote.MinimumWidth = 6;
            this.ColTitreNote.Name = "ColTitreNote";
            this.ColTitreNote.ReadOnly = true;
            this.ColTitreNote.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCorpsNote
            // 
            this.ColCorpsNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCorpsNote.FillWeight = 65F;
            this.ColCorpsNote.HeaderText = "Note ou chemin d\'accès";
            this.ColCorpsNote.MinimumWidth = 6;
            this.ColCorpsNote.Name = "ColCorpsNote";
            this.ColCorpsNote.ReadOnly = true;
            this.ColCorpsNote.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColSupprimerNote
            // 
            this.ColSupprimerNote.HeaderText = "";
            this.ColSupprimerNote.MinimumWidth = 6;
            this.ColSupprimerNote.Name = "ColSupprimerNote";
            this.ColSupprimerNote.ReadOnly = true;
            this.ColSupprimerNote.Width = 30;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(19, 168);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(215, 15);
            this.label53.TabIndex = 53;
            this.label53.Text = "Notes et pièces jointe existantes";
            // 
            // txtCorpsNote
            // 
            this.txtCorpsNote.Location = new System.Drawing.Point(62, 56);
            this.txtCorpsNote.Name = "txtCorpsNote";
            this.txtCorpsNote.Size = new System.Drawing.Size(564, 74);
            this.txtCorpsNote.TabIndex = 52;
            this.txtCorpsNote.Text = "";
            this.txtCorpsNote.TextChanged += new System.EventHandler(this.txtCorpsNote_TextChanged);
            // 
            // txtTitreNote
            // 
            this.txtTitreNote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTitreNote.Location = new System.Drawing.Point(62, 29);
            this.txtTitreNote.MaxLength = 500;
            this.txtTitreNote.Name = "txtTitreNote";
            this.txtTitreNote.Size = new System.Drawing.Size(564, 21);
            this.txtTitreNote.TabIndex = 51;
            this.txtTitreNote.TextChanged += new System.EventHandler(this.txtTitreNote_TextChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(19, 32);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(31, 15);
            this.label54.TabIndex = 50;
            this.label54.Text = "Titre";
            // 
            // lblNouvelleNote
            // 
            this.lblNouvelleNote.AutoSize = true;
            this.lblNouvelleNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouvelleNote.Location = new System.Drawing.Point(19, 8);
            this.lblNouvelleNote.Name = "lblNouvelleNote";
            this.lblNouvelleNote.Size = new System.Drawing.Size(95, 15);
            this.lblNouvelleNote.TabIndex = 0;
            this.lblNouvelleNote.Text = "Nouvelle note";
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label55.Location = new System.Drawing.Point(3, 32);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(20, 17);
            this.label55.TabIndex = 271;
            this.label55.Text = "*";
            // 
            // tabMarchands
            // 
            tabMarchands.Controls.Add(pnlVenteEnLigneMarchand);
            tabMarchands.Controls.Add(pnlConfigMarchand);
            this.tabMarchands.Image = null;
            this.tabMarchands.ImageIndex = 4;
            this.tabMarchands.ImageSize = new System.Drawing.Size(16, 16);
            this.tabMarchands.Location = new System.Drawing.Point(0, 99);
            this.tabMarchands.Name = "tabMarchands";
            this.tabMarchands.ShowCloseButton = true;
            this.tabMarchands.Size = new System.Drawing.Size(787, 508);
            this.tabMarchands.TabIndex = 15;
            this.tabMarchands.TabVisible = false;
            this.tabMarchands.Text = "Marchand";
            this.tabMarchands.ThemesEnabled = false;
            // 
            // pnlVenteEnLigneMarchand
            // 
            this.pnlVenteEnLigneMarchand.Controls.Add(this.pictureBox4);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.txtNomMarchandEnLigne);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label80);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.pictureBox3);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.pictureBox2);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.pictureBox1);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label79);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label78);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label77);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label76);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.txtUrlPerso);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label75);
            this.pnlVenteEnLigneMarchand.Controls.Add(this.label74);
            this.pnlVenteEnLigneMarchand.Location = new System.Drawing.Point(5, 127);
            this.pnlVenteEnLigneMarchand.Name = "pnlVenteEnLigneMarchand";
            this.pnlVenteEnLigneMarchand.Size = new System.Drawing.Size(758, 395);
            this.pnlVenteEnLigneMarchand.TabIndex = 310;
            this.pnlVenteEnLigneMarchand.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(12, 176);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 324;
            this.pictureBox4.TabStop = false;
            // 
            // txtNomMarchandEnLigne
            // 
            this.txtNomMarchandEnLigne.Location = new System.Drawing.Point(272, 39);
            this.txtNomMarchandEnLigne.MaxLength = 255;
            this.txtNomMarchandEnLigne.Name = "txtNomMarchandEnLigne";
            this.txtNomMarchandEnLigne.Size = new System.Drawing.Size(300, 21);
            this.txtNomMarchandEnLigne.TabIndex = 314;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(12, 42);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(212, 15);
            this.label80.TabIndex = 323;
            this.label80.Text = "Nom du marchand affiché sur Shopify";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::RENSATIX.Properties.Resources.accept16x16;
            this.pictureBox3.Location = new System.Drawing.Point(12, 138);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 322;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(12, 158);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 321;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RENSATIX.Properties.Resources.accept16x16;
            this.pictureBox1.Location = new System.Drawing.Point(12, 138);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 320;
            this.pictureBox1.TabStop = false;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(29, 175);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(212, 15);
            this.label79.TabIndex = 319;
            this.label79.Text = "https://boutique.com/url-du-marchand";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.Location = new System.Drawing.Point(29, 157);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(102, 15);
            this.label78.TabIndex = 318;
            this.label78.Text = "/url-du-marchand";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(29, 137);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(99, 15);
            this.label77.TabIndex = 317;
            this.label77.Text = "url-du-marchand";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.Location = new System.Drawing.Point(12, 114);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(56, 15);
            this.label76.TabIndex = 316;
            this.label76.Text = "Exemple";
            // 
            // txtUrlPerso
            // 
            this.txtUrlPerso.Location = new System.Drawing.Point(272, 66);
            this.txtUrlPerso.MaxLength = 255;
            this.txtUrlPerso.Name = "txtUrlPerso";
            this.txtUrlPerso.Size = new System.Drawing.Size(300, 21);
            this.txtUrlPerso.TabIndex = 315;
            this.txtUrlPerso.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUrlPerso_KeyPress);
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(12, 69);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(252, 34);
            this.label75.TabIndex = 314;
            this.label75.Text = "Url de la page personnalisée du marchand sur Shopify (handle)";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(3, 15);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(90, 15);
            this.label74.TabIndex = 313;
            this.label74.Text = "E-Commerce";
            // 
            // pnlConfigMarchand
            // 
            this.pnlConfigMarchand.Controls.Add(this.label61);
            this.pnlConfigMarchand.Controls.Add(this.pnlClientAcomba);
            this.pnlConfigMarchand.Controls.Add(this.clientRensatix);
            this.pnlConfigMarchand.Controls.Add(this.pnlClientRensatix);
            this.pnlConfigMarchand.Controls.Add(this.clientAcomba);
            this.pnlConfigMarchand.Location = new System.Drawing.Point(5, 7);
            this.pnlConfigMarchand.Name = "pnlConfigMarchand";
            this.pnlConfigMarchand.Size = new System.Drawing.Size(758, 114);
            this.pnlConfigMarchand.TabIndex = 309;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(3, 9);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(169, 15);
            this.label61.TabIndex = 312;
            this.label61.Text = "Activer la synchronisation";
            // 
            // pnlClientAcomba
            // 
            this.pnlClientAcomba.Controls.Add(this.label60);
            this.pnlClientAcomba.Controls.Add(this.txtNumeroAcomba);
            this.pnlClientAcomba.Controls.Add(this.btnInfoClientAcomba);
            this.pnlClientAcomba.Controls.Add(this.label58);
            this.pnlClientAcomba.Location = new System.Drawing.Point(453, 2);
            this.pnlClientAcomba.Name = "pnlClientAcomba";
            this.pnlClientAcomba.Size = new System.Drawing.Size(302, 29);
            this.pnlClientAcomba.TabIndex = 311;
            this.pnlClientAcomba.Visible = false;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(11, 5);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(111, 15);
            this.label60.TabIndex = 283;
            this.label60.Text = "Numéro de licence";
            // 
            // txtNumeroAcomba
            // 
            this.txtNumeroAcomba.Location = new System.Drawing.Point(125, 4);
            this.txtNumeroAcomba.MaxLength = 245;
            this.txtNumeroAcomba.Name = "txtNumeroAcomba";
            this.txtNumeroAcomba.Size = new System.Drawing.Size(127, 21);
            this.txtNumeroAcomba.TabIndex = 13;
            // 
            // btnInfoClientAcomba
            // 
            this.btnInfoClientAcomba.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfoClientAcomba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoClientAcomba.FlatAppearance.BorderSize = 0;
            this.btnInfoClientAcomba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoClientAcomba.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoClientAcomba.Image")));
            this.btnInfoClientAcomba.Location = new System.Drawing.Point(266, 5);
            this.btnInfoClientAcomba.Name = "btnInfoClientAcomba";
            this.btnInfoClientAcomba.Size = new System.Drawing.Size(21, 21);
            this.btnInfoClientAcomba.TabIndex = 280;
            this.btnInfoClientAcomba.TabStop = false;
            this.btnInfoClientAcomba.UseVisualStyleBackColor = true;
            this.btnInfoClientAcomba.Click += new System.EventHandler(this.btnInfoClientAcomba_Click);
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label58.Location = new System.Drawing.Point(-2, 5);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(20, 17);
            this.label58.TabIndex = 281;
            this.label58.Text = "*";
            // 
            // clientRensatix
            // 
            this.clientRensatix.AutoSize = true;
            this.clientRensatix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientRensatix.Location = new System.Drawing.Point(15, 32);
            this.clientRensatix.Name = "clientRensatix";
            this.clientRensatix.Size = new System.Drawing.Size(375, 19);
            this.clientRensatix.TabIndex = 1;
            this.clientRensatix.TabStop = false;
            this.clientRensatix.Text = "Ce client reçoit la synchronisation des produits du regroupement";
            this.clientRensatix.UseVisualStyleBackColor = true;
            this.clientRensatix.CheckedChanged += new System.EventHandler(this.clientRensatix_CheckedChanged);
        }
    }
}
