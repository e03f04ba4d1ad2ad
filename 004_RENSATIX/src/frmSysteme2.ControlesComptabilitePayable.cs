/*
 * Lays out, styles and wires events for the receivable account fields and the Payable tab with its
 * parameter and payment-mode sub-tabs.
 */
using System;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using WELMEVEX;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysteme2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(494, 139);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(90, 15);
            this.label22.TabIndex = 99;
            this.label22.Text = "Écart de caisse";
            // 
            // label77
            // 
            this.label77.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label77.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label77.Location = new System.Drawing.Point(3, 305);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(20, 17);
            this.label77.TabIndex = 282;
            this.label77.Text = "*";
            // 
            // label76
            // 
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label76.Location = new System.Drawing.Point(3, 278);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(20, 17);
            this.label76.TabIndex = 281;
            this.label76.Text = "*";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label24.Location = new System.Drawing.Point(3, 249);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(20, 17);
            this.label24.TabIndex = 272;
            this.label24.Text = "*";
            // 
            // lblDepot
            // 
            this.lblDepot.BackColor = System.Drawing.SystemColors.Control;
            this.lblDepot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepot.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDepot.Location = new System.Drawing.Point(766, 106);
            this.lblDepot.Name = "lblDepot";
            this.lblDepot.Size = new System.Drawing.Size(180, 21);
            this.lblDepot.TabIndex = 98;
            this.lblDepot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteDepot
            // 
            this.btnRechercherCompteDepot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteDepot.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteDepot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteDepot.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteDepot.Location = new System.Drawing.Point(739, 106);
            this.btnRechercherCompteDepot.Name = "btnRechercherCompteDepot";
            this.btnRechercherCompteDepot.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteDepot.TabIndex = 97;
            this.btnRechercherCompteDepot.TabStop = false;
            this.btnRechercherCompteDepot.UseVisualStyleBackColor = true;
            this.btnRechercherCompteDepot.Click += new System.EventHandler(this.btnRechercherCompteDepot_Click);
            // 
            // txtDepot
            // 
            this.txtDepot.Location = new System.Drawing.Point(633, 106);
            this.txtDepot.MaxLength = 45;
            this.txtDepot.Name = "txtDepot";
            this.txtDepot.Size = new System.Drawing.Size(100, 21);
            this.txtDepot.TabIndex = 96;
            this.txtDepot.Validating += new System.ComponentModel.CancelEventHandler(this.txtDepot_Validating);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(494, 109);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 15);
            this.label20.TabIndex = 95;
            this.label20.Text = "Dépôt";
            // 
            // lblInteret
            // 
            this.lblInteret.BackColor = System.Drawing.SystemColors.Control;
            this.lblInteret.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInteret.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInteret.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInteret.Location = new System.Drawing.Point(300, 166);
            this.lblInteret.Name = "lblInteret";
            this.lblInteret.Size = new System.Drawing.Size(180, 21);
            this.lblInteret.TabIndex = 94;
            this.lblInteret.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteInteret
            // 
            this.btnRechercherCompteInteret.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteInteret.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteInteret.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteInteret.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteInteret.Location = new System.Drawing.Point(273, 166);
            this.btnRechercherCompteInteret.Name = "btnRechercherCompteInteret";
            this.btnRechercherCompteInteret.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteInteret.TabIndex = 93;
            this.btnRechercherCompteInteret.TabStop = false;
            this.btnRechercherCompteInteret.UseVisualStyleBackColor = true;
            this.btnRechercherCompteInteret.Click += new System.EventHandler(this.btnRechercherCompteInteret_Click);
            // 
            // txtInterets
            // 
            this.txtInterets.Location = new System.Drawing.Point(167, 166);
            this.txtInterets.MaxLength = 45;
            this.txtInterets.Name = "txtInterets";
            this.txtInterets.Size = new System.Drawing.Size(100, 21);
            this.txtInterets.TabIndex = 92;
            this.txtInterets.Validating += new System.ComponentModel.CancelEventHandler(this.txtInterets_Validating);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 169);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 15);
            this.label18.TabIndex = 91;
            this.label18.Text = "Charges d\'intérêts";
            // 
            // lblEscPourPaiement
            // 
            this.lblEscPourPaiement.BackColor = System.Drawing.SystemColors.Control;
            this.lblEscPourPaiement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEscPourPaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEscPourPaiement.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblEscPourPaiement.Location = new System.Drawing.Point(300, 136);
            this.lblEscPourPaiement.Name = "lblEscPourPaiement";
            this.lblEscPourPaiement.Size = new System.Drawing.Size(180, 21);
            this.lblEscPourPaiement.TabIndex = 90;
            this.lblEscPourPaiement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteEscPaiement
            // 
            this.btnRechercherCompteEscPaiement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteEscPaiement.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteEscPaiement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteEscPaiement.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteEscPaiement.Location = new System.Drawing.Point(273, 136);
            this.btnRechercherCompteEscPaiement.Name = "btnRechercherCompteEscPaiement";
            this.btnRechercherCompteEscPaiement.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteEscPaiement.TabIndex = 89;
            this.btnRechercherCompteEscPaiement.TabStop = false;
            this.btnRechercherCompteEscPaiement.UseVisualStyleBackColor = true;
            this.btnRechercherCompteEscPaiement.Click += new System.EventHandler(this.btnRechercherCompteEscPaiement_Click);
            // 
            // txtEscPourPaiement
            // 
            this.txtEscPourPaiement.Location = new System.Drawing.Point(167, 136);
            this.txtEscPourPaiement.MaxLength = 45;
            this.txtEscPourPaiement.Name = "txtEscPourPaiement";
            this.txtEscPourPaiement.Size = new System.Drawing.Size(100, 21);
            this.txtEscPourPaiement.TabIndex = 88;
            this.txtEscPourPaiement.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscPourPaiement_Validating);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 139);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 15);
            this.label19.TabIndex = 87;
            this.label19.Text = "Escompte pour paiement";
            // 
            // lblARecevoir
            // 
            this.lblARecevoir.BackColor = System.Drawing.SystemColors.Control;
            this.lblARecevoir.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblARecevoir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblARecevoir.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblARecevoir.Location = new System.Drawing.Point(300, 106);
            this.lblARecevoir.Name = "lblARecevoir";
            this.lblARecevoir.Size = new System.Drawing.Size(180, 21);
            this.lblARecevoir.TabIndex = 86;
            this.lblARecevoir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompteARecevoir
            // 
            this.btnRechercherCompteARecevoir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteARecevoir.Enabled = false;
            this.btnRechercherCompteARecevoir.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteARecevoir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteARecevoir.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteARecevoir.Location = new System.Drawing.Point(273, 106);
            this.btnRechercherCompteARecevoir.Name = "btnRechercherCompteARecevoir";
            this.btnRechercherCompteARecevoir.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteARecevoir.TabIndex = 85;
            this.btnRechercherCompteARecevoir.TabStop = false;
            this.btnRechercherCompteARecevoir.UseVisualStyleBackColor = true;
            this.btnRechercherCompteARecevoir.Click += new System.EventHandler(this.btnRechercherCompteARecevoir_Click);
            // 
            // txtARecevoir
            // 
            this.txtARecevoir.Enabled = false;
            this.txtARecevoir.Location = new System.Drawing.Point(167, 106);
            this.txtARecevoir.MaxLength = 45;
            this.txtARecevoir.Name = "txtARecevoir";
            this.txtARecevoir.Size = new System.Drawing.Size(100, 21);
            this.txtARecevoir.TabIndex = 84;
            this.txtARecevoir.Validating += new System.ComponentModel.CancelEventHandler(this.txtARecevoir_Validating);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 109);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(106, 15);
            this.label21.TabIndex = 83;
            this.label21.Text = "Compte à recevoir";
            // 
            // chkActifRecevable
            // 
            this.chkActifRecevable.AutoSize = true;
            this.chkActifRecevable.Location = new System.Drawing.Point(497, 63);
            this.chkActifRecevable.Name = "chkActifRecevable";
            this.chkActifRecevable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkActifRecevable.Size = new System.Drawing.Size(48, 19);
            this.chkActifRecevable.TabIndex = 71;
            this.chkActifRecevable.TabStop = false;
            this.chkActifRecevable.Text = "Actif";
            this.chkActifRecevable.UseVisualStyleBackColor = true;
            // 
            // cmbRecevableComptabilite
            // 
            this.cmbRecevableComptabilite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevableComptabilite.FormattingEnabled = true;
            this.cmbRecevableComptabilite.Location = new System.Drawing.Point(167, 61);
            this.cmbRecevableComptabilite.Name = "cmbRecevableComptabilite";
            this.cmbRecevableComptabilite.Size = new System.Drawing.Size(313, 23);
            this.cmbRecevableComptabilite.TabIndex = 0;
            this.cmbRecevableComptabilite.SelectedIndexChanged += new System.EventHandler(this.cmbRecevableComptabilite_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label16.Location = new System.Drawing.Point(3, 63);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(20, 17);
            this.label16.TabIndex = 271;
            this.label16.Text = "*";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label25.Location = new System.Drawing.Point(3, 110);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(20, 17);
            this.label25.TabIndex = 273;
            this.label25.Text = "*";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label26.Location = new System.Drawing.Point(3, 140);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(20, 17);
            this.label26.TabIndex = 274;
            this.label26.Text = "*";
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label27.Location = new System.Drawing.Point(3, 170);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(20, 17);
            this.label27.TabIndex = 275;
            this.label27.Text = "*";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label28.Location = new System.Drawing.Point(479, 110);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(20, 17);
            this.label28.TabIndex = 276;
            this.label28.Text = "*";
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label29.Location = new System.Drawing.Point(479, 140);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(20, 17);
            this.label29.TabIndex = 277;
            this.label29.Text = "*";


            // 
            // tabComptabilitePayable
            // 
            this.tabComptabilitePayable.Controls.Add(this.label217);
            this.tabComptabilitePayable.Controls.Add(this.lblFraisRetourPayable);
            this.tabComptabilitePayable.Controls.Add(this.btnRechercherFraisRetourPayable);
            this.tabComptabilitePayable.Controls.Add(this.txtFraisRetourPayable);
            this.tabComptabilitePayable.Controls.Add(this.label159);
            this.tabComptabilitePayable.Controls.Add(this.lblEscomptePosePayable);
            this.tabComptabilitePayable.Controls.Add(this.btnRechercherEscomptePosePayable);
            this.tabComptabilitePayable.Controls.Add(this.txtEscomptePosePayable);
            this.tabComptabilitePayable.Controls.Add(this.label92);
            this.tabComptabilitePayable.Controls.Add(this.label93);
            this.tabComptabilitePayable.Controls.Add(this.cmbPayableDefaut);
            this.tabComptabilitePayable.Controls.Add(this.lblNouveauPayable);
            this.tabComptabilitePayable.Controls.Add(this.label91);
            this.tabComptabilitePayable.Controls.Add(this.customTabCtrl6);
            this.tabComptabilitePayable.Controls.Add(this.btnSupprimerPayable);
            this.tabComptabilitePayable.Controls.Add(this.btnAjouterPayable);
            this.tabComptabilitePayable.Controls.Add(this.label107);
            this.tabComptabilitePayable.Controls.Add(this.label108);
            this.tabComptabilitePayable.Controls.Add(this.lblTransportPayable);
            this.tabComptabilitePayable.Controls.Add(this.btnRechercherTransportPayable);
            this.tabComptabilitePayable.Controls.Add(this.txtTransportPayable);
            this.tabComptabilitePayable.Controls.Add(this.label112);
            this.tabComptabilitePayable.Controls.Add(this.lblEscomptePayable);
            this.tabComptabilitePayable.Controls.Add(this.btnRechercherEscomptePayable);
            this.tabComptabilitePayable.Controls.Add(this.txtEscomptePayable);
            this.tabComptabilitePayable.Controls.Add(this.label114);
            this.tabComptabilitePayable.Controls.Add(this.lblAPayer);
            this.tabComptabilitePayable.Controls.Add(this.btnRechercherAPayer);
            this.tabComptabilitePayable.Controls.Add(this.txtAPayer);
            this.tabComptabilitePayable.Controls.Add(this.label116);
            this.tabComptabilitePayable.Controls.Add(this.chkActifPayable);
            this.tabComptabilitePayable.Controls.Add(this.cmbPayableComptabilite);
            this.tabComptabilitePayable.Controls.Add(this.label117);
            this.tabComptabilitePayable.Controls.Add(this.label118);
            this.tabComptabilitePayable.Controls.Add(this.label119);
            this.tabComptabilitePayable.Controls.Add(this.label120);
            this.tabComptabilitePayable.Controls.Add(this.label160);
            this.tabComptabilitePayable.Image = null;
            this.tabComptabilitePayable.ImageSize = new System.Drawing.Size(16, 16);
            this.tabComptabilitePayable.Location = new System.Drawing.Point(115, 0);
            this.tabComptabilitePayable.Name = "tabComptabilitePayable";
            this.tabComptabilitePayable.ShowCloseButton = true;
            this.tabComptabilitePayable.Size = new System.Drawing.Size(949, 192);
            this.tabComptabilitePayable.TabIndex = 3;
            this.tabComptabilitePayable.Text = "Payable";
            this.tabComptabilitePayable.ThemesEnabled = false;
            // 
            // label217
            // 
            this.label217.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label217.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label217.Location = new System.Drawing.Point(3, 306);
            this.label217.Name = "label217";
            this.label217.Size = new System.Drawing.Size(20, 17);
            this.label217.TabIndex = 346;
            this.label217.Text = "*";
            this.label217.Visible = false;
            // 
            // lblFraisRetourPayable
            // 
            this.lblFraisRetourPayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblFraisRetourPayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFraisRetourPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFraisRetourPayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFraisRetourPayable.Location = new System.Drawing.Point(719, 136);
            this.lblFraisRetourPayable.Name = "lblFraisRetourPayable";
            this.lblFraisRetourPayable.Size = new System.Drawing.Size(180, 21);
            this.lblFraisRetourPayable.TabIndex = 343;
            this.lblFraisRetourPayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFraisRetourPayable
            // 
            this.btnRechercherFraisRetourPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFraisRetourPayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherFraisRetourPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFraisRetourPayable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFraisRetourPayable.Location = new System.Drawing.Point(692, 136);
            this.btnRechercherFraisRetourPayable.Name = "btnRechercherFraisRetourPayable";
            this.btnRechercherFraisRetourPayable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherFraisRetourPayable.TabIndex = 342;
            this.btnRechercherFraisRetourPayable.TabStop = false;
            this.btnRechercherFraisRetourPayable.UseVisualStyleBackColor = true;
            this.btnRechercherFraisRetourPayable.Click += new System.EventHandler(this.btnRechercherFraisRetourPayable_Click);
            // 
            // txtFraisRetourPayable
            // 
            this.txtFraisRetourPayable.Location = new System.Drawing.Point(586, 136);
            this.txtFraisRetourPayable.MaxLength = 45;
            this.txtFraisRetourPayable.Name = "txtFraisRetourPayable";
            this.txtFraisRetourPayable.Size = new System.Drawing.Size(100, 21);
            this.txtFraisRetourPayable.TabIndex = 341;
            this.txtFraisRetourPayable.Validating += new System.ComponentModel.CancelEventHandler(this.txtFraisRetourPayable_Validating);
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(494, 139);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(86, 15);
            this.label159.TabIndex = 340;
            this.label159.Text = "Frais de retour";
            // 
            // lblEscomptePosePayable
            // 
            this.lblEscomptePosePayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblEscomptePosePayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEscomptePosePayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEscomptePosePayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblEscomptePosePayable.Location = new System.Drawing.Point(300, 165);
            this.lblEscomptePosePayable.Name = "lblEscomptePosePayable";
            this.lblEscomptePosePayable.Size = new System.Drawing.Size(180, 21);
            this.lblEscomptePosePayable.TabIndex = 338;
            this.lblEscomptePosePayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherEscomptePosePayable
            // 
            this.btnRechercherEscomptePosePayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEscomptePosePayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherEscomptePosePayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherEscomptePosePayable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherEscomptePosePayable.Location = new System.Drawing.Point(273, 165);
            this.btnRechercherEscomptePosePayable.Name = "btnRechercherEscomptePosePayable";
            this.btnRechercherEscomptePosePayable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherEscomptePosePayable.TabIndex = 337;
            this.btnRechercherEscomptePosePayable.TabStop = false;
            this.btnRechercherEscomptePosePayable.UseVisualStyleBackColor = true;
            this.btnRechercherEscomptePosePayable.Click += new System.EventHandler(this.btnRechercherEscomptePosePayable_Click);
            // 
            // txtEscomptePosePayable
            // 
            this.txtEscomptePosePayable.Location = new System.Drawing.Point(167, 165);
            this.txtEscomptePosePayable.MaxLength = 45;
            this.txtEscomptePosePayable.Name = "txtEscomptePosePayable";
            this.txtEscomptePosePayable.Size = new System.Drawing.Size(100, 21);
            this.txtEscomptePosePayable.TabIndex = 302;
            this.txtEscomptePosePayable.Validating += new System.ComponentModel.CancelEventHandler(this.txtEscomptePosePayable_Validating);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(18, 168);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(112, 15);
            this.label92.TabIndex = 335;
            this.label92.Text = "Escompte sur pose";
            // 
            // label93
            // 
            this.label93.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label93.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label93.Location = new System.Drawing.Point(3, 169);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(20, 17);
            this.label93.TabIndex = 339;
            this.label93.Text = "*";
            // 
            // cmbPayableDefaut
            // 
            this.cmbPayableDefaut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayableDefaut.FormattingEnabled = true;
            this.cmbPayableDefaut.Location = new System.Drawing.Point(167, 16);
            this.cmbPayableDefaut.Name = "cmbPayableDefaut";
            this.cmbPayableDefaut.Size = new System.Drawing.Size(313, 23);
            this.cmbPayableDefaut.TabIndex = 334;
            // 
            // lblNouveauPayable
            // 
            this.lblNouveauPayable.AutoSize = true;
            this.lblNouveauPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouveauPayable.ForeColor = System.Drawing.Color.DarkRed;
            this.lblNouveauPayable.Location = new System.Drawing.Point(21, 64);
            this.lblNouveauPayable.Name = "lblNouveauPayable";
            this.lblNouveauPayable.Size = new System.Drawing.Size(114, 15);
            this.lblNouveauPayable.TabIndex = 333;
            this.lblNouveauPayable.Text = "Modifier payable";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(21, 19);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(109, 15);
            this.label91.TabIndex = 332;
            this.label91.Text = "Payable par defaut";
            // 
            // customTabCtrl6
            // 
            this.customTabCtrl6.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl6.BeforeTouchSize = new System.Drawing.Size(925, 265);
            this.customTabCtrl6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl6.BorderWidth = 3;
            this.customTabCtrl6.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl6.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl6.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl6.Controls.Add(this.tabPageAdv2);
            this.customTabCtrl6.Controls.Add(this.tabPageAdv4);
            this.customTabCtrl6.FocusOnTabClick = false;
            this.customTabCtrl6.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl6.Location = new System.Drawing.Point(21, 212);
            this.customTabCtrl6.Name = "customTabCtrl6";
            this.customTabCtrl6.Size = new System.Drawing.Size(925, 265);
            this.customTabCtrl6.TabIndex = 331;
            this.customTabCtrl6.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl6.TabStop = false;
            this.customTabCtrl6.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl6.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.Controls.Add(this.btnMsgTermePmtCreditFourn);
            this.tabPageAdv2.Controls.Add(this.chkTermePmtCreditFourn);
            this.tabPageAdv2.Controls.Add(this.label216);
            this.tabPageAdv2.Controls.Add(this.btnHelpCompteConversion);
            this.tabPageAdv2.Controls.Add(this.lblCompteConversion);
            this.tabPageAdv2.Controls.Add(this.btnRechercheCompteConversion);
            this.tabPageAdv2.Controls.Add(this.txtCompteConversion);
            this.tabPageAdv2.Controls.Add(this.lblSupprimerChequeFournisseur);
            this.tabPageAdv2.Controls.Add(this.lblModifierChequeFournisseur);
            this.tabPageAdv2.Controls.Add(this.lblNouveauChequeFournisseur);
            this.tabPageAdv2.Controls.Add(this.cmbChequeFournisseur);
            this.tabPageAdv2.Controls.Add(this.label141);
            this.tabPageAdv2.Controls.Add(this.lblDescriptionGrTxPayable);
            this.tabPageAdv2.Controls.Add(this.btnRechercherGrTxPayable);
            this.tabPageAdv2.Controls.Add(this.txtGrTxPayable);
            this.tabPageAdv2.Controls.Add(this.label95);
            this.tabPageAdv2.Controls.Add(this.cmbDevisePayable);
            this.tabPageAdv2.Controls.Add(this.label96);
            this.tabPageAdv2.Controls.Add(this.lblDevisePayable);
            this.tabPageAdv2.Image = null;
            this.tabPageAdv2.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv2.Location = new System.Drawing.Point(0, 23);
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.ShowCloseButton = true;
            this.tabPageAdv2.Size = new System.Drawing.Size(925, 242);
            this.tabPageAdv2.TabIndex = 2;
            this.tabPageAdv2.Text = "Paramètres";
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // btnMsgTermePmtCreditFourn
            // 
            this.btnMsgTermePmtCreditFourn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgTermePmtCreditFourn.FlatAppearance.BorderSize = 0;
            this.btnMsgTermePmtCreditFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgTermePmtCreditFourn.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgTermePmtCreditFourn.Location = new System.Drawing.Point(1, 165);
            this.btnMsgTermePmtCreditFourn.Name = "btnMsgTermePmtCreditFourn";
            this.btnMsgTermePmtCreditFourn.Size = new System.Drawing.Size(23, 23);
            this.btnMsgTermePmtCreditFourn.TabIndex = 288;
            this.btnMsgTermePmtCreditFourn.TabStop = false;
            this.btnMsgTermePmtCreditFourn.UseVisualStyleBackColor = true;
            this.btnMsgTermePmtCreditFourn.Click += new System.EventHandler(this.btnMsgTermePmtCreditFourn_Click);
            // 
            // chkTermePmtCreditFourn
            // 
            this.chkTermePmtCreditFourn.AutoSize = true;
            this.chkTermePmtCreditFourn.Location = new System.Drawing.Point(30, 168);
            this.chkTermePmtCreditFourn.Name = "chkTermePmtCreditFourn";
            this.chkTermePmtCreditFourn.Size = new System.Drawing.Size(324, 19);
            this.chkTermePmtCreditFourn.TabIndex = 287;
            this.chkTermePmtCreditFourn.Text = "Appliquer le terme de paiement aux crédits fournisseur";
            this.chkTermePmtCreditFourn.UseVisualStyleBackColor = true;
            // 
            // label216
            // 
            this.label216.Location = new System.Drawing.Point(-3, 66);
            this.label216.Name = "label216";
            this.label216.Size = new System.Drawing.Size(134, 31);
            this.label216.TabIndex = 287;
            this.label216.Text = "Compte de variation / conversion";
            this.label216.Visible = false;
            // 
            // btnHelpCompteConversion
            // 
            this.btnHelpCompteConversion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpCompteConversion.FlatAppearance.BorderSize = 0;
            this.btnHelpCompteConversion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpCompteConversion.Image = ((System.Drawing.Image)(resources.GetObject("btnHelpCompteConversion.Image")));
            this.btnHelpCompteConversion.Location = new System.Drawing.Point(465, 66);
            this.btnHelpCompteConversion.Name = "btnHelpCompteConversion";
            this.btnHelpCompteConversion.Size = new System.Drawing.Size(23, 23);
            this.btnHelpCompteConversion.TabIndex = 291;
            this.btnHelpCompteConversion.TabStop = false;
            this.btnHelpCompteConversion.UseVisualStyleBackColor = true;
            this.btnHelpCompteConversion.Visible = false;
            this.btnHelpCompteConversion.Click += new System.EventHandler(this.btnHelpCompteConversion_Click);
            // 
            // lblCompteConversion
            // 
            this.lblCompteConversion.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteConversion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteConversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteConversion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteConversion.Location = new System.Drawing.Point(279, 67);
            this.lblCompteConversion.Name = "lblCompteConversion";
            this.lblCompteConversion.Size = new System.Drawing.Size(180, 21);
            this.lblCompteConversion.TabIndex = 290;
            this.lblCompteConversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompteConversion.Visible = false;
            // 
            // btnRechercheCompteConversion
            // 
            this.btnRechercheCompteConversion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheCompteConversion.FlatAppearance.BorderSize = 0;
            this.btnRechercheCompteConversion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheCompteConversion.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheCompteConversion.Location = new System.Drawing.Point(252, 67);
            this.btnRechercheCompteConversion.Name = "btnRechercheCompteConversion";
            this.btnRechercheCompteConversion.Size = new System.Drawing.Size(21, 21);
            this.btnRechercheCompteConversion.TabIndex = 289;
            this.btnRechercheCompteConversion.TabStop = false;
            this.btnRechercheCompteConversion.UseVisualStyleBackColor = true;
            this.btnRechercheCompteConversion.Visible = false;
            this.btnRechercheCompteConversion.Click += new System.EventHandler(this.btnRechercheCompteConversion_Click);
            // 
            // txtCompteConversion
            // 
            this.txtCompteConversion.Location = new System.Drawing.Point(146, 67);
            this.txtCompteConversion.MaxLength = 45;
            this.txtCompteConversion.Name = "txtCompteConversion";
            this.txtCompteConversion.Size = new System.Drawing.Size(100, 21);
            this.txtCompteConversion.TabIndex = 288;
            this.txtCompteConversion.Visible = false;
            this.txtCompteConversion.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteConversion_Validating);
            // 
            // lblSupprimerChequeFournisseur
            // 
            this.lblSupprimerChequeFournisseur.AutoSize = true;
            this.lblSupprimerChequeFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSupprimerChequeFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupprimerChequeFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSupprimerChequeFournisseur.Location = new System.Drawing.Point(277, 133);
            this.lblSupprimerChequeFournisseur.Name = "lblSupprimerChequeFournisseur";
            this.lblSupprimerChequeFournisseur.Size = new System.Drawing.Size(60, 13);
            this.lblSupprimerChequeFournisseur.TabIndex = 281;
            this.lblSupprimerChequeFournisseur.Text = "(Supprimer)";
            this.lblSupprimerChequeFournisseur.Click += new System.EventHandler(this.lblSupprimerChequeFournisseur_Click);
            // 
            // lblModifierChequeFournisseur
            // 
            this.lblModifierChequeFournisseur.AutoSize = true;
            this.lblModifierChequeFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModifierChequeFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifierChequeFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModifierChequeFournisseur.Location = new System.Drawing.Point(343, 133);
            this.lblModifierChequeFournisseur.Name = "lblModifierChequeFournisseur";
            this.lblModifierChequeFournisseur.Size = new System.Drawing.Size(50, 13);
            this.lblModifierChequeFournisseur.TabIndex = 280;
            this.lblModifierChequeFournisseur.Text = "(Modifier)";
            this.lblModifierChequeFournisseur.Click += new System.EventHandler(this.lblModifierChequeFournisseur_Click);
            // 
            // lblNouveauChequeFournisseur
            // 
            this.lblNouveauChequeFournisseur.AutoSize = true;
            this.lblNouveauChequeFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNouveauChequeFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNouveauChequeFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNouveauChequeFournisseur.Location = new System.Drawing.Point(399, 133);
            this.lblNouveauChequeFournisseur.Name = "lblNouveauChequeFournisseur";
            this.lblNouveauChequeFournisseur.Size = new System.Drawing.Size(57, 13);
            this.lblNouveauChequeFournisseur.TabIndex = 279;
            this.lblNouveauChequeFournisseur.Text = "(Nouveau)";
            this.lblNouveauChequeFournisseur.Click += new System.EventHandler(this.lblNouveauChequeFournisseur_Click);
            // 
            // cmbChequeFournisseur
            // 
            this.cmbChequeFournisseur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChequeFournisseur.FormattingEnabled = true;
            this.cmbChequeFournisseur.Location = new System.Drawing.Point(146, 107);
            this.cmbChequeFournisseur.Name = "cmbChequeFournisseur";
            this.cmbChequeFournisseur.Size = new System.Drawing.Size(313, 23);
            this.cmbChequeFournisseur.TabIndex = 278;
            // 
            // label141
            // 
            this.label141.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label141.Location = new System.Drawing.Point(-2, 110);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(133, 30);
            this.label141.TabIndex = 277;
            this.label141.Text = "Format chèque fournisseur";
            // 
            // lblDescriptionGrTxPayable
            // 
            this.lblDescriptionGrTxPayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescriptionGrTxPayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionGrTxPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionGrTxPayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionGrTxPayable.Location = new System.Drawing.Point(279, 40);
            this.lblDescriptionGrTxPayable.Name = "lblDescriptionGrTxPayable";
            this.lblDescriptionGrTxPayable.Size = new System.Drawing.Size(180, 21);
            this.lblDescriptionGrTxPayable.TabIndex = 276;
            this.lblDescriptionGrTxPayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherGrTxPayable
            // 
            this.btnRechercherGrTxPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherGrTxPayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherGrTxPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherGrTxPayable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherGrTxPayable.Location = new System.Drawing.Point(252, 40);
            this.btnRechercherGrTxPayable.Name = "btnRechercherGrTxPayable";
            this.btnRechercherGrTxPayable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherGrTxPayable.TabIndex = 275;
            this.btnRechercherGrTxPayable.TabStop = false;
            this.btnRechercherGrTxPayable.UseVisualStyleBackColor = true;
            this.btnRechercherGrTxPayable.Click += new System.EventHandler(this.btnRechercherGrTxPayable_Click);
            // 
            // txtGrTxPayable
            // 
            this.txtGrTxPayable.Location = new System.Drawing.Point(146, 40);
            this.txtGrTxPayable.MaxLength = 45;
            this.txtGrTxPayable.Name = "txtGrTxPayable";
            this.txtGrTxPayable.Size = new System.Drawing.Size(100, 21);
            this.txtGrTxPayable.TabIndex = 274;
            this.txtGrTxPayable.Validating += new System.ComponentModel.CancelEventHandler(this.txtGrTxPayable_Validating);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(-3, 43);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(91, 15);
            this.label95.TabIndex = 273;
            this.label95.Text = "Groupe de taxe";
            // 
            // cmbDevisePayable
            // 
            this.cmbDevisePayable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevisePayable.Enabled = false;
            this.cmbDevisePayable.FormattingEnabled = true;
            this.cmbDevisePayable.Location = new System.Drawing.Point(146, 11);
            this.cmbDevisePayable.Name = "cmbDevisePayable";
            this.cmbDevisePayable.Size = new System.Drawing.Size(127, 23);
            this.cmbDevisePayable.TabIndex = 68;
            this.cmbDevisePayable.SelectedIndexChanged += new System.EventHandler(this.cmbDevisePayable_SelectedIndexChanged);

            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(-3, 14);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(44, 15);
            this.label96.TabIndex = 69;
            this.label96.Text = "Devise";
            // 
            // lblDevisePayable
            // 
            this.lblDevisePayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblDevisePayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDevisePayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevisePayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDevisePayable.Location = new System.Drawing.Point(279, 11);
            this.lblDevisePayable.Name = "lblDevisePayable";
            this.lblDevisePayable.Size = new System.Drawing.Size(180, 23);
            this.lblDevisePayable.TabIndex = 70;
            this.lblDevisePayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageAdv4
            // 
            this.tabPageAdv4.Controls.Add(this.btnCopierModePmtSelonPayable);
            this.tabPageAdv4.Controls.Add(this.label98);
            this.tabPageAdv4.Controls.Add(this.cmbMDPaiementPayable);
            this.tabPageAdv4.Controls.Add(this.label99);
            this.tabPageAdv4.Controls.Add(this.txtCompteMDPayable);
            this.tabPageAdv4.Controls.Add(this.btnRechercherCompteAssociePayable);
            this.tabPageAdv4.Controls.Add(this.lblCompteMDPayable);
            this.tabPageAdv4.Controls.Add(this.btnAjouterModePmtPayable);
            this.tabPageAdv4.Controls.Add(this.dgvModePaiementPayable);
            this.tabPageAdv4.Image = null;
            this.tabPageAdv4.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv4.Location = new System.Drawing.Point(0, 23);
            this.tabPageAdv4.Name = "tabPageAdv4";
            this.tabPageAdv4.ShowCloseButton = true;
            this.tabPageAdv4.Size = new System.Drawing.Size(925, 242);
            this.tabPageAdv4.TabIndex = 1;
            this.tabPageAdv4.Text = "Activation des modes de paiement";
            this.tabPageAdv4.ThemesEnabled = false;
            // 
            // btnCopierModePmtSelonPayable
            // 
            this.btnCopierModePmtSelonPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopierModePmtSelonPayable.FlatAppearance.BorderSize = 0;
            this.btnCopierModePmtSelonPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopierModePmtSelonPayable.Image = ((System.Drawing.Image)(resources.GetObject("btnCopierModePmtSelonPayable.Image")));
            this.btnCopierModePmtSelonPayable.Location = new System.Drawing.Point(476, 13);
            this.btnCopierModePmtSelonPayable.Name = "btnCopierModePmtSelonPayable";
            this.btnCopierModePmtSelonPayable.Size = new System.Drawing.Size(220, 23);
            this.btnCopierModePmtSelonPayable.TabIndex = 285;
            this.btnCopierModePmtSelonPayable.TabStop = false;
            this.btnCopierModePmtSelonPayable.Text = "Copier selon un payable existant";
            this.btnCopierModePmtSelonPayable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCopierModePmtSelonPayable.UseVisualStyleBackColor = true;
            this.btnCopierModePmtSelonPayable.Click += new System.EventHandler(this.button3_Click);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(-3, 17);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(111, 15);
            this.label98.TabIndex = 284;
            this.label98.Text = "Mode de paiement";
            // 
            // cmbMDPaiementPayable
            // 
            this.cmbMDPaiementPayable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMDPaiementPayable.FormattingEnabled = true;
            this.cmbMDPaiementPayable.Location = new System.Drawing.Point(146, 14);
            this.cmbMDPaiementPayable.Name = "cmbMDPaiementPayable";
            this.cmbMDPaiementPayable.Size = new System.Drawing.Size(313, 23);
            this.cmbMDPaiementPayable.TabIndex = 278;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(-3, 46);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(95, 15);
            this.label99.TabIndex = 279;
            this.label99.Text = "Compte associé";
            // 
            // txtCompteMDPayable
            // 
            this.txtCompteMDPayable.Location = new System.Drawing.Point(146, 43);
            this.txtCompteMDPayable.MaxLength = 45;
            this.txtCompteMDPayable.Name = "txtCompteMDPayable";
            this.txtCompteMDPayable.Size = new System.Drawing.Size(100, 21);
            this.txtCompteMDPayable.TabIndex = 280;
            this.txtCompteMDPayable.TextChanged += new System.EventHandler(this.txtCompteMDPayable_TextChanged);
            this.txtCompteMDPayable.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompteMDPayable_Validating);
            // 
            // btnRechercherCompteAssociePayable
            // 
            this.btnRechercherCompteAssociePayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompteAssociePayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompteAssociePayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompteAssociePayable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompteAssociePayable.Location = new System.Drawing.Point(252, 43);
            this.btnRechercherCompteAssociePayable.Name = "btnRechercherCompteAssociePayable";
            this.btnRechercherCompteAssociePayable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompteAssociePayable.TabIndex = 281;
            this.btnRechercherCompteAssociePayable.TabStop = false;
            this.btnRechercherCompteAssociePayable.UseVisualStyleBackColor = true;
            this.btnRechercherCompteAssociePayable.Click += new System.EventHandler(this.btnRechercherCompteAssociePayable_Click);
            // 
            // lblCompteMDPayable
            // 
            this.lblCompteMDPayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompteMDPayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompteMDPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteMDPayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCompteMDPayable.Location = new System.Drawing.Point(279, 43);
            this.lblCompteMDPayable.Name = "lblCompteMDPayable";
            this.lblCompteMDPayable.Size = new System.Drawing.Size(180, 21);
            this.lblCompteMDPayable.TabIndex = 282;
            this.lblCompteMDPayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAjouterModePmtPayable
            // 
            this.btnAjouterModePmtPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterModePmtPayable.FlatAppearance.BorderSize = 0;
            this.btnAjouterModePmtPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterModePmtPayable.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnAjouterModePmtPayable.Location = new System.Drawing.Point(476, 42);
            this.btnAjouterModePmtPayable.Name = "btnAjouterModePmtPayable";
            this.btnAjouterModePmtPayable.Size = new System.Drawing.Size(220, 23);
            this.btnAjouterModePmtPayable.TabIndex = 283;
            this.btnAjouterModePmtPayable.Text = "Enregistrer ce mode de paiement";
            this.btnAjouterModePmtPayable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterModePmtPayable.UseVisualStyleBackColor = true;
            this.btnAjouterModePmtPayable.Click += new System.EventHandler(this.btnAjouterModePmtPayable_Click);
            // 
            // dgvModePaiementPayable
            // 
            this.dgvModePaiementPayable.AllowUserToAddRows = false;
            this.dgvModePaiementPayable.AllowUserToDeleteRows = false;
            this.dgvModePaiementPayable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvModePaiementPayable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvModePaiementPayable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvModePaiementPayable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiementPayable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiementPayable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvModePaiementPayable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiementPayable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvModePaiementPayable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiementPayable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colModePmtPayable,
            this.colCompteAssocieModePmtPayable,
            this.colDescriptionModePmtPayable,
            this.colSupprimerModePmtPayable});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvModePaiementPayable.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvModePaiementPayable.EnableHeadersVisualStyles = false;
            this.dgvModePaiementPayable.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvModePaiementPayable.Location = new System.Drawing.Point(0, 71);
            this.dgvModePaiementPayable.MultiSelect = false;
            this.dgvModePaiementPayable.Name = "dgvModePaiementPayable";
            this.dgvModePaiementPayable.ReadOnly = true;
            this.dgvModePaiementPayable.RowHeadersVisible = false;
            this.dgvModePaiementPayable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiementPayable.Size = new System.Drawing.Size(925, 0);
            this.dgvModePaiementPayable.TabIndex = 103;
            this.dgvModePaiementPayable.TabStop = false;
            this.dgvModePaiementPayable.VirtualMode = true;
            this.dgvModePaiementPayable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModePaiementPayable_CellClick);
            this.dgvModePaiementPayable.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvModePaiementPayable_CellValueNeeded);
            // 
            // colModePmtPayable
            // 
            this.colModePmtPayable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colModePmtPayable.FillWeight = 40F;
            this.colModePmtPayable.HeaderText = "Mode de paiement";
            this.colModePmtPayable.Name = "colModePmtPayable";
            this.colModePmtPayable.ReadOnly = true;
            this.colModePmtPayable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCompteAssocieModePmtPayable
            // 
            this.colCompteAssocieModePmtPayable.HeaderText = "Compte associé";
            this.colCompteAssocieModePmtPayable.Name = "colCompteAssocieModePmtPayable";
            this.colCompteAssocieModePmtPayable.ReadOnly = true;
            this.colCompteAssocieModePmtPayable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDescriptionModePmtPayable
            // 
            this.colDescriptionModePmtPayable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescriptionModePmtPayable.FillWeight = 60F;
            this.colDescriptionModePmtPayable.HeaderText = "Description";
            this.colDescriptionModePmtPayable.Name = "colDescriptionModePmtPayable";
            this.colDescriptionModePmtPayable.ReadOnly = true;
            this.colDescriptionModePmtPayable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSupprimerModePmtPayable
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.colSupprimerModePmtPayable.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSupprimerModePmtPayable.HeaderText = "";
            this.colSupprimerModePmtPayable.Name = "colSupprimerModePmtPayable";
            this.colSupprimerModePmtPayable.ReadOnly = true;
            this.colSupprimerModePmtPayable.Width = 30;
            // 
            // btnSupprimerPayable
            // 
            this.btnSupprimerPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupprimerPayable.FlatAppearance.BorderSize = 0;
            this.btnSupprimerPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupprimerPayable.Image = global::RENSATIX.Properties.Resources.delete;
            this.btnSupprimerPayable.Location = new System.Drawing.Point(686, 53);
            this.btnSupprimerPayable.Name = "btnSupprimerPayable";
            this.btnSupprimerPayable.Size = new System.Drawing.Size(36, 36);
            this.btnSupprimerPayable.TabIndex = 326;
            this.btnSupprimerPayable.TabStop = false;
            this.btnSupprimerPayable.UseVisualStyleBackColor = true;
            this.btnSupprimerPayable.Click += new System.EventHandler(this.btnSupprimerPayable_Click);
            // 
            // btnAjouterPayable
            // 
            this.btnAjouterPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterPayable.FlatAppearance.BorderSize = 0;
            this.btnAjouterPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterPayable.Image = global::RENSATIX.Properties.Resources.add1;
            this.btnAjouterPayable.Location = new System.Drawing.Point(644, 53);
            this.btnAjouterPayable.Name = "btnAjouterPayable";
            this.btnAjouterPayable.Size = new System.Drawing.Size(36, 36);
            this.btnAjouterPayable.TabIndex = 316;
            this.btnAjouterPayable.TabStop = false;
            this.btnAjouterPayable.UseVisualStyleBackColor = true;
            this.btnAjouterPayable.Click += new System.EventHandler(this.btnAjouterPayable_Click);
            // 
            // label107
            // 
            this.label107.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label107.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label107.Location = new System.Drawing.Point(3, 278);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(20, 17);
            this.label107.TabIndex = 324;
            this.label107.Text = "*";
            // 
            // label108
            // 
            this.label108.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label108.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label108.Location = new System.Drawing.Point(3, 249);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(20, 17);
            this.label108.TabIndex = 318;
            this.label108.Text = "*";
            // 
            // lblTransportPayable
            // 
            this.lblTransportPayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblTransportPayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTransportPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransportPayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTransportPayable.Location = new System.Drawing.Point(719, 106);
            this.lblTransportPayable.Name = "lblTransportPayable";
            this.lblTransportPayable.Size = new System.Drawing.Size(180, 21);
            this.lblTransportPayable.TabIndex = 307;
            this.lblTransportPayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherTransportPayable
            // 
            this.btnRechercherTransportPayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherTransportPayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherTransportPayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherTransportPayable.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherTransportPayable.Location = new System.Drawing.Point(692, 106);
            this.btnRechercherTransportPayable.Name = "btnRechercherTransportPayable";
            this.btnRechercherTransportPayable.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherTransportPayable.TabIndex = 306;
            this.btnRechercherTransportPayable.TabStop = false;
            this.btnRechercherTransportPayable.UseVisualStyleBackColor = true;
            this.btnRechercherTransportPayable.Click += new System.EventHandler(this.btnRechercherTransportPayable_Click);
            // 
            // txtTransportPayable
            // 
            this.txtTransportPayable.Location = new System.Drawing.Point(586, 106);
            this.txtTransportPayable.MaxLength = 45;
            this.txtTransportPayable.Name = "txtTransportPayable";
            this.txtTransportPayable.Size = new System.Drawing.Size(100, 21);
            this.txtTransportPayable.TabIndex = 305;
            this.txtTransportPayable.Validating += new System.ComponentModel.CancelEventHandler(this.txtTransportPayable_Validating);
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(494, 109);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(59, 15);
            this.label112.TabIndex = 304;
            this.label112.Text = "Transport";
            // 
            // lblEscomptePayable
            // 
            this.lblEscomptePayable.BackColor = System.Drawing.SystemColors.Control;
            this.lblEscomptePayable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEscomptePayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEscomptePayable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblEscomptePayable.Location = new System.Drawing.Point(300, 136);
            this.lblEscomptePayable.Name = "lblEscomptePayable";
            this.lblEscomptePayable.Size = new System.Drawing.Size(180, 21);
            this.lblEscomptePayable.TabIndex = 303;
            this.lblEscomptePayable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherEscomptePayable
            // 
            this.btnRechercherEscomptePayable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEscomptePayable.FlatAppearance.BorderSize = 0;
            this.btnRechercherEscomptePayable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }
}
