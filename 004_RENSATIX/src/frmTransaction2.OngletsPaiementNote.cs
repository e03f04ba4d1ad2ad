/*
 * Sets the layout, styles, grid columns and event handlers for the form's stock, priority,
 * activity, note and payment controls.
 */
using Microsoft.VisualBasic.PowerPacks;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {


        /// <summary>
        /// dgvPriorite, dgvNotesShow and dgvNote run in virtual mode, so their cell values come
        /// from their CellValueNeeded handlers.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransaction2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle92 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle93 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle94 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle95 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle96 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle97 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle98 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle99 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle100 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle101 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle102 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle103 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle104 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle105 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle106 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle107 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle108 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle109 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // lblPiedCarreTotal
            // 
            this.lblPiedCarreTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPiedCarreTotal.Location = new System.Drawing.Point(706, 164);
            this.lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            this.lblPiedCarreTotal.Size = new System.Drawing.Size(80, 21);
            this.lblPiedCarreTotal.TabIndex = 265;
            this.lblPiedCarreTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(890, 4);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(224, 15);
            this.label58.TabIndex = 276;
            this.label58.Text = "Emplacement où réserver le stock";
            // 
            // lblPiedCarreTotal2
            // 
            this.lblPiedCarreTotal2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblPiedCarreTotal2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPiedCarreTotal2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPiedCarreTotal2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblPiedCarreTotal2.Location = new System.Drawing.Point(792, 164);
            this.lblPiedCarreTotal2.Name = "lblPiedCarreTotal2";
            this.lblPiedCarreTotal2.Size = new System.Drawing.Size(80, 21);
            this.lblPiedCarreTotal2.TabIndex = 266;
            this.lblPiedCarreTotal2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLotTeinture
            // 
            this.lblLotTeinture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLotTeinture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLotTeinture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLotTeinture.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblLotTeinture.Location = new System.Drawing.Point(563, 140);
            this.lblLotTeinture.Name = "lblLotTeinture";
            this.lblLotTeinture.Size = new System.Drawing.Size(133, 21);
            this.lblLotTeinture.TabIndex = 274;
            this.lblLotTeinture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAjusterMorceau
            // 
            this.chkAjusterMorceau.AutoSize = true;
            this.chkAjusterMorceau.Enabled = false;
            this.chkAjusterMorceau.Location = new System.Drawing.Point(706, 49);
            this.chkAjusterMorceau.Name = "chkAjusterMorceau";
            this.chkAjusterMorceau.Size = new System.Drawing.Size(132, 19);
            this.chkAjusterMorceau.TabIndex = 268;
            this.chkAjusterMorceau.TabStop = false;
            this.chkAjusterMorceau.Text = "Ajuster au morceau";
            this.chkAjusterMorceau.UseVisualStyleBackColor = true;
            // 
            // lblLot
            // 
            this.lblLot.AutoSize = true;
            this.lblLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLot.Location = new System.Drawing.Point(460, 142);
            this.lblLot.Name = "lblLot";
            this.lblLot.Size = new System.Drawing.Size(85, 15);
            this.lblLot.TabIndex = 273;
            this.lblLot.Text = "Lot de teinture";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(703, 117);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(60, 15);
            this.label57.TabIndex = 269;
            this.label57.Text = "Longueur";
            // 
            // lblLargeur
            // 
            this.lblLargeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLargeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLargeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLargeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblLargeur.Location = new System.Drawing.Point(792, 138);
            this.lblLargeur.Name = "lblLargeur";
            this.lblLargeur.Size = new System.Drawing.Size(80, 21);
            this.lblLargeur.TabIndex = 272;
            this.lblLargeur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStock
            // 
            this.lblStock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblStock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStock.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblStock.Location = new System.Drawing.Point(706, 19);
            this.lblStock.Name = "lblStock";
            this.lblStock.Size = new System.Drawing.Size(80, 21);
            this.lblStock.TabIndex = 57;
            this.lblStock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(703, 141);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(50, 15);
            this.label55.TabIndex = 271;
            this.label55.Text = "Largeur";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(703, 4);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(42, 15);
            this.label23.TabIndex = 56;
            this.label23.Text = "Stock";
            // 
            // lblLongueur
            // 
            this.lblLongueur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLongueur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLongueur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLongueur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblLongueur.Location = new System.Drawing.Point(792, 114);
            this.lblLongueur.Name = "lblLongueur";
            this.lblLongueur.Size = new System.Drawing.Size(80, 21);
            this.lblLongueur.TabIndex = 270;
            this.lblLongueur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRabaisClientEntente
            // 
            this.lblRabaisClientEntente.ForeColor = System.Drawing.Color.DarkRed;
            this.lblRabaisClientEntente.Location = new System.Drawing.Point(892, 132);
            this.lblRabaisClientEntente.Name = "lblRabaisClientEntente";
            this.lblRabaisClientEntente.Size = new System.Drawing.Size(230, 48);
            this.lblRabaisClientEntente.TabIndex = 284;
            this.lblRabaisClientEntente.Text = "Du 26 avril 2017 au ...";
            this.lblRabaisClientEntente.Visible = false;
            // 
            // dgvInventaire
            // 
            this.dgvInventaire.AllowUserToAddRows = false;
            this.dgvInventaire.AllowUserToDeleteRows = false;
            this.dgvInventaire.AllowUserToResizeRows = false;
            dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvInventaire.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle43;
            this.dgvInventaire.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvInventaire.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInventaire.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle44.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle44.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle44.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle44;
            this.dgvInventaire.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInventaire.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLocalisation,
            this.ColEnMain,
            this.ColReserve,
            this.ColQteComm,
            this.ColDisponible});
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle45.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle45.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle45.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventaire.DefaultCellStyle = dataGridViewCellStyle45;
            this.dgvInventaire.EnableHeadersVisualStyles = false;
            this.dgvInventaire.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvInventaire.Location = new System.Drawing.Point(3, 21);
            this.dgvInventaire.MultiSelect = false;
            this.dgvInventaire.Name = "dgvInventaire";
            this.dgvInventaire.ReadOnly = true;
            this.dgvInventaire.RowHeadersVisible = false;
            this.dgvInventaire.RowHeadersWidth = 51;
            this.dgvInventaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvInventaire.Size = new System.Drawing.Size(450, 166);
            this.dgvInventaire.TabIndex = 0;
            this.dgvInventaire.TabStop = false;
            this.dgvInventaire.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInventaire_CellClick);
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColLocalisation.HeaderText = "Localisation";
            this.ColLocalisation.MinimumWidth = 6;
            this.ColLocalisation.Name = "ColLocalisation";
            this.ColLocalisation.ReadOnly = true;
            // 
            // ColEnMain
            // 
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEnMain.DefaultCellStyle = dataGridViewCellStyle46;
            this.ColEnMain.HeaderText = "En main";
            this.ColEnMain.MinimumWidth = 6;
            this.ColEnMain.Name = "ColEnMain";
            this.ColEnMain.ReadOnly = true;
            this.ColEnMain.Width = 80;
            // 
            // ColReserve
            // 
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColReserve.DefaultCellStyle = dataGridViewCellStyle47;
            this.ColReserve.HeaderText = "Réservé";
            this.ColReserve.MinimumWidth = 6;
            this.ColReserve.Name = "ColReserve";
            this.ColReserve.ReadOnly = true;
            this.ColReserve.Width = 80;
            // 
            // ColQteComm
            // 
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle48.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColQteComm.DefaultCellStyle = dataGridViewCellStyle48;
            this.ColQteComm.HeaderText = "Commandé";
            this.ColQteComm.MinimumWidth = 6;
            this.ColQteComm.Name = "ColQteComm";
            this.ColQteComm.ReadOnly = true;
            this.ColQteComm.Width = 80;
            // 
            // ColDisponible
            // 
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDisponible.DefaultCellStyle = dataGridViewCellStyle49;
            this.ColDisponible.HeaderText = "Disponible";
            this.ColDisponible.MinimumWidth = 6;
            this.ColDisponible.Name = "ColDisponible";
            this.ColDisponible.ReadOnly = true;
            this.ColDisponible.Width = 80;
            // 
            // btnInfoProduit
            // 
            this.btnInfoProduit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoProduit.FlatAppearance.BorderSize = 0;
            this.btnInfoProduit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoProduit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInfoProduit.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoProduit.Image")));
            this.btnInfoProduit.Location = new System.Drawing.Point(80, -1);
            this.btnInfoProduit.Name = "btnInfoProduit";
            this.btnInfoProduit.Size = new System.Drawing.Size(100, 23);
            this.btnInfoProduit.TabIndex = 275;
            this.btnInfoProduit.TabStop = false;
            this.btnInfoProduit.Text = "Info produit";
            this.btnInfoProduit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInfoProduit.Click += new System.EventHandler(this.btnInfoProduit_Click);
            // 
            // btnAffPriorite
            // 
            this.btnAffPriorite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAffPriorite.FlatAppearance.BorderSize = 0;
            this.btnAffPriorite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAffPriorite.Image = ((System.Drawing.Image)(resources.GetObject("btnAffPriorite.Image")));
            this.btnAffPriorite.Location = new System.Drawing.Point(1, -2);
            this.btnAffPriorite.Name = "btnAffPriorite";
            this.btnAffPriorite.Size = new System.Drawing.Size(71, 25);
            this.btnAffPriorite.TabIndex = 280;
            this.btnAffPriorite.TabStop = false;
            this.btnAffPriorite.Text = "Priorité";
            this.btnAffPriorite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAffPriorite.UseVisualStyleBackColor = true;
            this.btnAffPriorite.Click += new System.EventHandler(this.btnAffPriorite_Click);
            // 
            // pnlPriorite
            // 
            this.pnlPriorite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPriorite.Controls.Add(this.dgvPriorite);
            this.pnlPriorite.Controls.Add(this.btnAffInventaire);
            this.pnlPriorite.Location = new System.Drawing.Point(3, 3);
            this.pnlPriorite.Name = "pnlPriorite";
            this.pnlPriorite.Size = new System.Drawing.Size(0, 192);
            this.pnlPriorite.TabIndex = 66;
            this.pnlPriorite.Visible = false;
            // 
            // dgvPriorite
            // 
            this.dgvPriorite.AllowUserToAddRows = false;
            this.dgvPriorite.AllowUserToDeleteRows = false;
            this.dgvPriorite.AllowUserToResizeRows = false;
            dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPriorite.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle50;
            this.dgvPriorite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPriorite.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPriorite.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPriorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPriorite.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPriorite.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle51;
            this.dgvPriorite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPriorite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOrdrePriorite,
            this.ColDatePriorite,
            this.ColVendeurPriorite,
            this.ColReferencePriorite,
            this.ColLignePriorite,
            this.ColQtePriorite,
            this.ColSituationPriorite,
            this.ColSuccursalePriorite,
            this.ColCommandePriorite,
            this.ColTransfertPriorite});
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle52.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle52.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle52.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPriorite.DefaultCellStyle = dataGridViewCellStyle52;
            this.dgvPriorite.EnableHeadersVisualStyles = false;
            this.dgvPriorite.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPriorite.Location = new System.Drawing.Point(3, 24);
            this.dgvPriorite.MultiSelect = false;
            this.dgvPriorite.Name = "dgvPriorite";
            this.dgvPriorite.ReadOnly = true;
            this.dgvPriorite.RowHeadersVisible = false;
            this.dgvPriorite.RowHeadersWidth = 51;
            this.dgvPriorite.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPriorite.Size = new System.Drawing.Size(500, 165);
            this.dgvPriorite.TabIndex = 0;
            this.dgvPriorite.TabStop = false;
            this.dgvPriorite.VirtualMode = true;
            this.dgvPriorite.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPriorite_CellFormatting);
            this.dgvPriorite.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPriorite_CellValueNeeded);
            // 
            // btnAffInventaire
            // 
            this.btnAffInventaire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAffInventaire.FlatAppearance.BorderSize = 0;
            this.btnAffInventaire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAffInventaire.Image = ((System.Drawing.Image)(resources.GetObject("btnAffInventaire.Image")));
            this.btnAffInventaire.Location = new System.Drawing.Point(1, -2);
            this.btnAffInventaire.Name = "btnAffInventaire";
            this.btnAffInventaire.Size = new System.Drawing.Size(87, 25);
            this.btnAffInventaire.TabIndex = 281;
            this.btnAffInventaire.TabStop = false;
            this.btnAffInventaire.Text = "Inventaire";
            this.btnAffInventaire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAffInventaire.UseVisualStyleBackColor = true;
            this.btnAffInventaire.Click += new System.EventHandler(this.btnAffInventaire_Click);
            // 
            // ColOrdrePriorite
            // 
            this.ColOrdrePriorite.HeaderText = "Ordre";
            this.ColOrdrePriorite.MinimumWidth = 6;
            this.ColOrdrePriorite.Name = "ColOrdrePriorite";
            this.ColOrdrePriorite.ReadOnly = true;
            this.ColOrdrePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColOrdrePriorite.Width = 40;
            // 
            // ColDatePriorite
            // 
            this.ColDatePriorite.HeaderText = "Date requise";
            this.ColDatePriorite.MinimumWidth = 6;
            this.ColDatePriorite.Name = "ColDatePriorite";
            this.ColDatePriorite.ReadOnly = true;
            this.ColDatePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDatePriorite.Width = 125;
            // 
            // ColVendeurPriorite
            // 
            this.ColVendeurPriorite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColVendeurPriorite.FillWeight = 0.5F;
            this.ColVendeurPriorite.HeaderText = "Vendeur";
            this.ColVendeurPriorite.MinimumWidth = 6;
            this.ColVendeurPriorite.Name = "ColVendeurPriorite";
            this.ColVendeurPriorite.ReadOnly = true;
            this.ColVendeurPriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColReferencePriorite
            // 
            this.ColReferencePriorite.HeaderText = "Référence";
            this.ColReferencePriorite.MinimumWidth = 6;
            this.ColReferencePriorite.Name = "ColReferencePriorite";
            this.ColReferencePriorite.ReadOnly = true;
            this.ColReferencePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColReferencePriorite.Width = 80;
            // 
            // ColLignePriorite
            // 
            this.ColLignePriorite.HeaderText = "Ligne";
            this.ColLignePriorite.MinimumWidth = 6;
            this.ColLignePriorite.Name = "ColLignePriorite";
            this.ColLignePriorite.ReadOnly = true;
            this.ColLignePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColLignePriorite.Width = 50;
            // 
            // ColQtePriorite
            // 
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColQtePriorite.DefaultCellStyle = dataGridViewCellStyle53;
            this.ColQtePriorite.HeaderText = "Quantité";
            this.ColQtePriorite.MinimumWidth = 6;
            this.ColQtePriorite.Name = "ColQtePriorite";
            this.ColQtePriorite.ReadOnly = true;
            this.ColQtePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColQtePriorite.Width = 125;
            // 
            // ColSituationPriorite
            // 
            this.ColSituationPriorite.HeaderText = "Situation";
            this.ColSituationPriorite.MinimumWidth = 6;
            this.ColSituationPriorite.Name = "ColSituationPriorite";
            this.ColSituationPriorite.ReadOnly = true;
            this.ColSituationPriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColSituationPriorite.Width = 160;
            // 
            // ColSuccursalePriorite
            // 
            this.ColSuccursalePriorite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSuccursalePriorite.FillWeight = 0.5F;
            this.ColSuccursalePriorite.HeaderText = "Succursale";
            this.ColSuccursalePriorite.MinimumWidth = 6;
            this.ColSuccursalePriorite.Name = "ColSuccursalePriorite";
            this.ColSuccursalePriorite.ReadOnly = true;
            this.ColSuccursalePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCommandePriorite
            // 
            this.ColCommandePriorite.HeaderText = "Commande";
            this.ColCommandePriorite.MinimumWidth = 6;
            this.ColCommandePriorite.Name = "ColCommandePriorite";
            this.ColCommandePriorite.ReadOnly = true;
            this.ColCommandePriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCommandePriorite.Width = 80;
            // 
            // ColTransfertPriorite
            // 
            this.ColTransfertPriorite.HeaderText = "Transfert";
            this.ColTransfertPriorite.MinimumWidth = 6;
            this.ColTransfertPriorite.Name = "ColTransfertPriorite";
            this.ColTransfertPriorite.ReadOnly = true;
            this.ColTransfertPriorite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColTransfertPriorite.Width = 80;
            // 
            // tabActivite
            // 
            this.tabActivite.Controls.Add(this.dgvNotesShow);
            this.tabActivite.Controls.Add(this.labSeparator);
            this.tabActivite.Controls.Add(this.dgvCategories);
            this.tabActivite.Image = null;
            this.tabActivite.ImageIndex = 8;
            this.tabActivite.ImageSize = new System.Drawing.Size(16, 16);
            this.tabActivite.Location = new System.Drawing.Point(99, 0);
            this.tabActivite.Name = "tabActivite";
            this.tabActivite.ShowCloseButton = true;
            this.tabActivite.Size = new System.Drawing.Size(1139, 200);
            this.tabActivite.TabEnabled = false;
            this.tabActivite.TabIndex = 4;
            this.tabActivite.Text = "Activité";
            this.tabActivite.ThemesEnabled = false;
            this.tabActivite.Enter += new System.EventHandler(this.tabNote_Enter);
            // 
            // dgvNotesShow
            // 
            this.dgvNotesShow.AllowUserToAddRows = false;
            this.dgvNotesShow.AllowUserToDeleteRows = false;
            this.dgvNotesShow.AllowUserToResizeColumns = false;
            this.dgvNotesShow.AllowUserToResizeRows = false;
            dataGridViewCellStyle92.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvNotesShow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle92;
            this.dgvNotesShow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNotesShow.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNotesShow.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesShow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNotesShow.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle93.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle93.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle93.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle93.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle93.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle93.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle93.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesShow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle93;
            this.dgvNotesShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotesShow.ColumnHeadersVisible = false;
            this.dgvNotesShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateUsager,
            this.ColMessage,
            this.ColPieceJointe,
            this.ColFact,
            this.ColDelete,
            this.ColDateHeure,
            this.ColDateFin,
            this.ColLieu,
            this.ColParticipants,
            this.ColStatutRV,
            this.ColStatutNoteText,
            this.ColDateNote,
            this.ColModif,
            this.ColStatutNote,
            this.ColModifie});
            dataGridViewCellStyle94.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle94.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle94.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle94.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle94.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle94.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle94.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesShow.DefaultCellStyle = dataGridViewCellStyle94;
            this.dgvNotesShow.EnableHeadersVisualStyles = false;
            this.dgvNotesShow.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesShow.Location = new System.Drawing.Point(26, 37);
            this.dgvNotesShow.MultiSelect = false;
            this.dgvNotesShow.Name = "dgvNotesShow";
            this.dgvNotesShow.RowHeadersVisible = false;
            this.dgvNotesShow.RowHeadersWidth = 51;
            this.dgvNotesShow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotesShow.Size = new System.Drawing.Size(0, 160);
            this.dgvNotesShow.TabIndex = 5;
            this.dgvNotesShow.TabStop = false;
            this.dgvNotesShow.VirtualMode = true;
            this.dgvNotesShow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesShow_CellClick);
            this.dgvNotesShow.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesShow_CellContentClick);
            this.dgvNotesShow.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesShow_CellDoubleClick);
            this.dgvNotesShow.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNotesShow_CellValueNeeded);
            this.dgvNotesShow.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNotesShow_CellValuePushed);
            this.dgvNotesShow.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvNotesShow_ColumnHeaderMouseClick);
            // 
            // ColDateUsager
            // 
            dataGridViewCellStyle95.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateUsager.DefaultCellStyle = dataGridViewCellStyle95;
            this.ColDateUsager.HeaderText = "Date";
            this.ColDateUsager.MinimumWidth = 6;
            this.ColDateUsager.Name = "ColDateUsager";
            this.ColDateUsager.ReadOnly = true;
            this.ColDateUsager.Width = 90;
            // 
            // ColMessage
            // 
            this.ColMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle96.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColMessage.DefaultCellStyle = dataGridViewCellStyle96;
            this.ColMessage.HeaderText = "Détails";
            this.ColMessage.MinimumWidth = 6;
            this.ColMessage.Name = "ColMessage";
            this.ColMessage.ReadOnly = true;
            // 
            // ColPieceJointe
            // 
            dataGridViewCellStyle97.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle97.NullValue = null;
            this.ColPieceJointe.DefaultCellStyle = dataGridViewCellStyle97;
            this.ColPieceJointe.HeaderText = "PJ";
            this.ColPieceJointe.MinimumWidth = 6;
            this.ColPieceJointe.Name = "ColPieceJointe";
            this.ColPieceJointe.ReadOnly = true;
            this.ColPieceJointe.Width = 30;
            // 
            // ColFact
            // 
            this.ColFact.HeaderText = "Afficher à la facturation";
            this.ColFact.MinimumWidth = 6;
            this.ColFact.Name = "ColFact";
            this.ColFact.ToolTipText = "Afficher à la facturation";
            this.ColFact.Width = 30;
            // 
            // ColDelete
            // 
            this.ColDelete.HeaderText = "Supprimer";
            this.ColDelete.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColDelete.MinimumWidth = 6;
            this.ColDelete.Name = "ColDelete";
            this.ColDelete.ReadOnly = true;
            this.ColDelete.Width = 30;
            // 
            // ColDateHeure
            // 
            dataGridViewCellStyle98.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateHeure.DefaultCellStyle = dataGridViewCellStyle98;
            this.ColDateHeure.HeaderText = "Début";
            this.ColDateHeure.MinimumWidth = 6;
            this.ColDateHeure.Name = "ColDateHeure";
            this.ColDateHeure.ReadOnly = true;
            this.ColDateHeure.Width = 80;
            // 
            // ColDateFin
            // 
            dataGridViewCellStyle99.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateFin.DefaultCellStyle = dataGridViewCellStyle99;
            this.ColDateFin.HeaderText = "Fin";
            this.ColDateFin.MinimumWidth = 6;
            this.ColDateFin.Name = "ColDateFin";
            this.ColDateFin.ReadOnly = true;
            this.ColDateFin.Width = 80;
            // 
            // ColLieu
            // 
            dataGridViewCellStyle100.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColLieu.DefaultCellStyle = dataGridViewCellStyle100;
            this.ColLieu.HeaderText = "Lieu";
            this.ColLieu.MinimumWidth = 6;
            this.ColLieu.Name = "ColLieu";
            this.ColLieu.ReadOnly = true;
            this.ColLieu.Width = 80;
            // 
            // ColParticipants
            // 
            dataGridViewCellStyle101.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColParticipants.DefaultCellStyle = dataGridViewCellStyle101;
            this.ColParticipants.HeaderText = "Participants";
            this.ColParticipants.MinimumWidth = 6;
            this.ColParticipants.Name = "ColParticipants";
            this.ColParticipants.ReadOnly = true;
            this.ColParticipants.Width = 125;
            // 
            // ColStatutRV
            // 
            this.ColStatutRV.HeaderText = "Statut";
            this.ColStatutRV.MinimumWidth = 6;
            this.ColStatutRV.Name = "ColStatutRV";
            this.ColStatutRV.ReadOnly = true;
            this.ColStatutRV.Width = 60;
            // 
            // ColStatutNoteText
            // 
            dataGridViewCellStyle102.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStatutNoteText.DefaultCellStyle = dataGridViewCellStyle102;
            this.ColStatutNoteText.HeaderText = "Statut";
            this.ColStatutNoteText.MinimumWidth = 6;
            this.ColStatutNoteText.Name = "ColStatutNoteText";
            this.ColStatutNoteText.ReadOnly = true;
            this.ColStatutNoteText.Width = 120;
            // 
            // ColDateNote
            // 
            dataGridViewCellStyle103.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateNote.DefaultCellStyle = dataGridViewCellStyle103;
            this.ColDateNote.HeaderText = "Date suivi";
            this.ColDateNote.MinimumWidth = 6;
            this.ColDateNote.Name = "ColDateNote";
            this.ColDateNote.ReadOnly = true;
            this.ColDateNote.Width = 75;
            // 
            // ColModif
            // 
            dataGridViewCellStyle104.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColModif.DefaultCellStyle = dataGridViewCellStyle104;
            this.ColModif.HeaderText = "Modification";
            this.ColModif.MinimumWidth = 6;
            this.ColModif.Name = "ColModif";
            this.ColModif.ReadOnly = true;
            this.ColModif.Width = 120;
            // 
            // ColStatutNote
            // 
            dataGridViewCellStyle105.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle105.NullValue = null;
            this.ColStatutNote.DefaultCellStyle = dataGridViewCellStyle105;
            this.ColStatutNote.HeaderText = "Statut";
            this.ColStatutNote.MinimumWidth = 6;
            this.ColStatutNote.Name = "ColStatutNote";
            this.ColStatutNote.ReadOnly = true;
            this.ColStatutNote.Width = 20;
            // 
            // ColModifie
            // 
            dataGridViewCellStyle106.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle106.NullValue = null;
            this.ColModifie.DefaultCellStyle = dataGridViewCellStyle106;
            this.ColModifie.HeaderText = "Modif";
            this.ColModifie.MinimumWidth = 6;
            this.ColModifie.Name = "ColModifie";
            this.ColModifie.ReadOnly = true;
            this.ColModifie.Width = 30;
            // 
            // labSeparator
            // 
            this.labSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labSeparator.Location = new System.Drawing.Point(3, 34);
            this.labSeparator.Name = "labSeparator";
            this.labSeparator.Size = new System.Drawing.Size(0, 1);
            this.labSeparator.TabIndex = 4;
            this.labSeparator.Text = "label43";
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToAddRows = false;
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.AllowUserToResizeColumns = false;
            this.dgvCategories.AllowUserToResizeRows = false;
            dataGridViewCellStyle107.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle107;
            this.dgvCategories.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategories.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategories.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle108.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle108.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle108.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle108.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle108.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle108.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle108.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle108;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.ColumnHeadersVisible = false;
            this.dgvCategories.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle109.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle109.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle109.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle109.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle109.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle109.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle109.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = dataGridViewCellStyle109;
            this.dgvCategories.EnableHeadersVisualStyles = false;
            this.dgvCategories.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.Location = new System.Drawing.Point(3, 3);
            this.dgvCategories.MaximumSize = new System.Drawing.Size(1150, 28);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.RowHeadersVisible = false;
            this.dgvCategories.RowHeadersWidth = 51;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCategories.Size = new System.Drawing.Size(1133, 28);
            this.dgvCategories.TabIndex = 2;
            this.dgvCategories.TabStop = false;
            this.dgvCategories.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellClick);
            this.dgvCategories.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCategories_CellFormatting);
            this.dgvCategories.SelectionChanged += new System.EventHandler(this.dgvCategories_SelectionChanged);
            // 
            // tabNote
            // 
            this.tabNote.Controls.Add(this.lblEnregistrePJ);
            this.tabNote.Controls.Add(this.btnAjouterPieceJointe);
            this.tabNote.Controls.Add(this.dgvNote);
            this.tabNote.Controls.Add(this.label45);
            this.tabNote.Controls.Add(this.txtCorpsNote);
            this.tabNote.Controls.Add(this.txtTitreNote);
            this.tabNote.Controls.Add(this.label44);
            this.tabNote.Controls.Add(this.label43);
            this.tabNote.Controls.Add(this.btnEnregistrerNote);
            this.tabNote.Image = null;
            this.tabNote.ImageIndex = 3;
            this.tabNote.ImageSize = new System.Drawing.Size(16, 16);
            this.tabNote.Location = new System.Drawing.Point(99, 0);
            this.tabNote.Name = "tabNote";
            this.tabNote.ShowCloseButton = true;
            this.tabNote.Size = new System.Drawing.Size(1139, 200);
            this.tabNote.TabEnabled = false;
            this.tabNote.TabIndex = 9;
            this.tabNote.Text = "Note et P.J.";
            this.tabNote.ThemesEnabled = false;
            // 
            // lblEnregistrePJ
            // 
            this.lblEnregistrePJ.AutoSize = true;
            this.lblEnregistrePJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnregistrePJ.Location = new System.Drawing.Point(729, 9);
            this.lblEnregistrePJ.Name = "lblEnregistrePJ";
            this.lblEnregistrePJ.Size = new System.Drawing.Size(77, 15);
            this.lblEnregistrePJ.TabIndex = 14;
            this.lblEnregistrePJ.Text = "Enregistré!";
            this.lblEnregistrePJ.Visible = false;
            // 
            // btnAjouterPieceJointe
            // 
            this.btnAjouterPieceJointe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterPieceJointe.FlatAppearance.BorderSize = 0;
            this.btnAjouterPieceJointe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterPieceJointe.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterPieceJointe.Image")));
            this.btnAjouterPieceJointe.Location = new System.Drawing.Point(969, 1);
            this.btnAjouterPieceJointe.Name = "btnAjouterPieceJointe";
            this.btnAjouterPieceJointe.Size = new System.Drawing.Size(164, 23);
            this.btnAjouterPieceJointe.TabIndex = 13;
            this.btnAjouterPieceJointe.TabStop = false;
            this.btnAjouterPieceJointe.Text = "Ajouter une pièce jointe";
            this.btnAjouterPieceJointe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterPieceJointe.UseVisualStyleBackColor = true;
            this.btnAjouterPieceJointe.Click += new System.EventHandler(this.btnAjouterPieceJointe_Click_1);
            // 
            // dgvNote
            // 
            this.dgvNote.AllowUserToAddRows = false;
            this.dgvNote.AllowUserToDeleteRows = false;
            this.dgvNote.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvNote.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNote.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNote.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNote.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNote.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvNote.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNote.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTitre,
            this.ColNote,
            this.ColUsager,
            this.ColSupprimer});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNote.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvNote.EnableHeadersVisualStyles = false;
            this.dgvNote.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNote.Location = new System.Drawing.Point(442, 35);
            this.dgvNote.MultiSelect = false;
            this.dgvNote.Name = "dgvNote";
            this.dgvNote.RowHeadersVisible = false;
            this.dgvNote.RowHeadersWidth = 51;
            this.dgvNote.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNote.Size = new System.Drawing.Size(0, 152);
            this.dgvNote.TabIndex = 12;
            this.dgvNote.TabStop = false;
            this.dgvNote.VirtualMode = true;
            this.dgvNote.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvNote_CellBeginEdit_1);
            this.dgvNote.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNote_CellClick);
            this.dgvNote.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvNote_CellFormatting);
            this.dgvNote.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNote_CellValueNeeded);
            this.dgvNote.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNote_CellValuePushed);
            // 
            // ColTitre
            // 
            this.ColTitre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColTitre.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColTitre.FillWeight = 0.2F;
            this.ColTitre.HeaderText = "Titre ou nom du fichier";
            this.ColTitre.MinimumWidth = 6;
            this.ColTitre.Name = "ColTitre";
            // 
            // ColNote
            // 
            this.ColNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColNote.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColNote.FillWeight = 0.8F;
            this.ColNote.HeaderText = "Note ou chemin d\'accès";
            this.ColNote.MinimumWidth = 6;
            this.ColNote.Name = "ColNote";
            // 
            // ColUsager
            // 
            this.ColUsager.HeaderText = "Usager";
            this.ColUsager.MinimumWidth = 6;
            this.ColUsager.Name = "ColUsager";
            this.ColUsager.ReadOnly = true;
            this.ColUsager.Width = 160;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.MinimumWidth = 6;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            this.ColSupprimer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSupprimer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSupprimer.Width = 30;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(439, 9);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(215, 15);
            this.label45.TabIndex = 11;
            this.label45.Text = "Notes et pièces jointe existantes";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(15, 38);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(31, 15);
            this.label44.TabIndex = 1;
            this.label44.Text = "Titre";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(15, 9);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(95, 15);
            this.label43.TabIndex = 0;
            this.label43.Text = "Nouvelle note";
            // 
            // txtCorpsNote
            // 
            this.txtCorpsNote.Location = new System.Drawing.Point(18, 62);
            this.txtCorpsNote.Name = "txtCorpsNote";
            this.txtCorpsNote.Size = new System.Drawing.Size(382, 125);
            this.txtCorpsNote.TabIndex = 1;
            this.txtCorpsNote.Text = "";
            this.txtCorpsNote.TextChanged += new System.EventHandler(this.txtCorpsNote_TextChanged_1);
            // 
            // txtTitreNote
            // 
            this.txtTitreNote.Location = new System.Drawing.Point(52, 35);
            this.txtTitreNote.MaxLength = 255;
            this.txtTitreNote.Name = "txtTitreNote";
            this.txtTitreNote.Size = new System.Drawing.Size(348, 21);
            this.txtTitreNote.TabIndex = 0;
            // 
            // btnEnregistrerNote
            // 
            this.btnEnregistrerNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerNote.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerNote.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerNote.Image")));
            this.btnEnregistrerNote.Location = new System.Drawing.Point(268, 1);
            this.btnEnregistrerNote.Name = "btnEnregistrerNote";
            this.btnEnregistrerNote.Size = new System.Drawing.Size(132, 23);
            this.btnEnregistrerNote.TabIndex = 2;
            this.btnEnregistrerNote.Text = "Enregistrer la note";
            this.btnEnregistrerNote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnregistrerNote.UseVisualStyleBackColor = true;
            this.btnEnregistrerNote.Click += new System.EventHandler(this.btnEnregistrerNote_Click);
            // 
            // tabPaiement
            // 
            this.tabPaiement.Controls.Add(this.chkPaiementMoto);
            this.tabPaiement.Controls.Add(this.pnlPhotoPaiement);
            this.tabPaiement.Controls.Add(this.cmbTerminalPaiement);
            this.tabPaiement.Controls.Add(this.label41);
            this.tabPaiement.Controls.Add(this.txtTotalAPayerPaiement);
            this.tabPaiement.Controls.Add(this.label4);
            this.tabPaiement.Controls.Add(this.btnARemettre);
            this.tabPaiement.Controls.Add(this.label51);
            this.tabPaiement.Controls.Add(this.btnEnregistrerPaiement);
            this.tabPaiement.Controls.Add(this.cmbModePaiement);
            this.tabPaiement.Controls.Add(this.label50);
            this.tabPaiement.Controls.Add(this.txtMontantPaiement);
            this.tabPaiement.Controls.Add(this.label49);
            this.tabPaiement.Controls.Add(this.dtpDatePaiement);
            this.tabPaiement.Controls.Add(this.label48);
            this.tabPaiement.Controls.Add(this.lblTotalAPayerPaiement);
            this.tabPaiement.Controls.Add(this.label47);
            this.tabPaiement.Controls.Add(this.dgvPaiements);
            this.tabPaiement.Controls.Add(this.label46);
            this.tabPaiement.Image = null;
            this.tabPaiement.ImageIndex = 4;
            this.tabPaiement.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPaiement.Location = new System.Drawing.Point(99, 0);
            this.tabPaiement.Name = "tabPaiement";
            this.tabPaiement.ShowCloseButton = true;
            this.tabPaiement.Size = new System.Drawing.Size(1139, 200);
            this.tabPaiement.TabEnabled = false;
            this.tabPaiement.TabIndex = 5;
            this.tabPaiement.Text = "Paiement";
            this.tabPaiement.ThemesEnabled = false;
            this.tabPaiement.Enter += new System.EventHandler(this.tabPaiement_Enter);
            // 
            // chkPaiementMoto
            // 
            this.chkPaiementMoto.AutoSize = true;
            this.chkPaiementMoto.Location = new System.Drawing.Point(9, 32);
            this.chkPaiementMoto.Name = "chkPaiementMoto";
            this.chkPaiementMoto.Size = new System.Drawing.Size(221, 19);
            this.chkPaiementMoto.TabIndex = 42;
            this.chkPaiementMoto.Text = "Est un paiement à distance (MOTO)";
            this.chkPaiementMoto.UseVisualStyleBackColor = true;
            this.chkPaiementMoto.Visible = false;
            // 
            // pnlPhotoPaiement
            // 
            this.pnlPhotoPaiement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPhotoPaiement.Controls.Add(this.pictureBox1);
            this.pnlPhotoPaiement.Location = new System.Drawing.Point(396, 6);
            this.pnlPhotoPaiement.Name = "pnlPhotoPaiement";
            this.pnlPhotoPaiement.Size = new System.Drawing.Size(0, 187);
            this.pnlPhotoPaiement.TabIndex = 41;
            this.pnlPhotoPaiement.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(44, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(0, 181);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // cmbTerminalPaiement
            // 
            this.cmbTerminalPaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTerminalPaiement.FormattingEnabled = true;
            this.cmbTerminalPaiement.Location = new System.Drawing.Point(119, 114);
            this.cmbTerminalPaiement.Name = "cmbTerminalPaiement";
            this.cmbTerminalPaiement.Size = new System.Drawing.Size(146, 23);
            this.cmbTerminalPaiement.TabIndex = 39;
            this.cmbTerminalPaiement.SelectedIndexChanged += new System.EventHandler(this.cmbTerminalPaiement_SelectedIndexChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(6, 119);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(108, 13);
            this.label41.TabIndex = 40;
            this.label41.Text = "Terminal de paiement";
            // 
            // txtTotalAPayerPaiement
            // 
            this.txtTotalAPayerPaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAPayerPaiement.Location = new System.Drawing.Point(119, 172);
            this.txtTotalAPayerPaiement.Name = "txtTotalAPayerPaiement";
            this.txtTotalAPayerPaiement.ReadOnly = true;
            this.txtTotalAPayerPaiement.Size = new System.Drawing.Size(146, 21);
            this.txtTotalAPayerPaiement.TabIndex = 38;
            this.txtTotalAPayerPaiement.TabStop = false;
            this.txtTotalAPayerPaiement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 30);
            this.label4.TabIndex = 37;
            this.label4.Text = "Total à payer";
            // 
            // btnARemettre
            // 
            this.btnARemettre.BackColor = System.Drawing.SystemColors.Control;
            this.btnARemettre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnARemettre.FlatAppearance.BorderSize = 0;
            this.btnARemettre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnARemettre.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnARemettre.Image = ((System.Drawing.Image)(resources.GetObject("btnARemettre.Image")));
            this.btnARemettre.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnARemettre.Location = new System.Drawing.Point(271, 119);
            this.btnARemettre.Name = "btnARemettre";
            this.btnARemettre.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnARemettre.Size = new System.Drawing.Size(105, 74);
            this.btnARemettre.TabIndex = 13;
            this.btnARemettre.TabStop = false;
            this.btnARemettre.Text = "Argent comptant à remettre";
            this.btnARemettre.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnARemettre.UseVisualStyleBackColor = false;
            this.btnARemettre.Click += new System.EventHandler(this.btnARemettre_Click);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(6, 6);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(127, 15);
            this.label51.TabIndex = 12;
            this.label51.Text = "Nouveau paiement";
            // 
            // btnEnregistrerPaiement
            // 
            this.btnEnregistrerPaiement.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnEnregistrerPaiement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerPaiement.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerPaiement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerPaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnregistrerPaiement.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnEnregistrerPaiement.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerPaiement.Image")));
            this.btnEnregistrerPaiement.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnEnregistrerPaiement.Location = new System.Drawing.Point(271, 24);
            this.btnEnregistrerPaiement.Name = "btnEnregistrerPaiement";
            this.btnEnregistrerPaiement.Size = new System.Drawing.Size(105, 95);
            this.btnEnregistrerPaiement.TabIndex = 4;
            this.btnEnregistrerPaiement.Text = "Enregistrer paiement ou remboursement";
            this.btnEnregistrerPaiement.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnEnregistrerPaiement.UseVisualStyleBackColor = false;
            this.btnEnregistrerPaiement.Click += new System.EventHandler(this.btnEnregistrerPaiement_Click);
            // 
            // cmbModePaiement
            // 
            this.cmbModePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModePaiement.FormattingEnabled = true;
            this.cmbModePaiement.Location = new System.Drawing.Point(119, 143);
            this.cmbModePaiement.Name = "cmbModePaiement";
            this.cmbModePaiement.Size = new System.Drawing.Size(146, 23);
            this.cmbModePaiement.TabIndex = 2;
            this.cmbModePaiement.SelectedIndexChanged += new System.EventHandler(this.cmbModePaiement_SelectedIndexChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(6, 147);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(111, 15);
        }

    }
}
