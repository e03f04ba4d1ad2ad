using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraScheduler.Commands;
using System.Diagnostics.Eventing.Reader;
using DevExpress.XtraEditors;
using System.Deployment.Internal;
using DevExpress.XtraExport.Helpers;
using System.Resources;
using RENSATIX.Properties;

namespace RENSATIX
{	
	public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region frmTransaction2.cs

		private void InitializeComponentPart3()
		{
			ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransaction2));
			
			tabEntete.Controls.Add(this.label53);
			tabEntete.Controls.Add(this.btnRechercherProjet);
			tabEntete.Controls.Add(this.txtProjet);
			tabEntete.Controls.Add(this.label12);
			tabEntete.Controls.Add(this.txtCommandeClient);
			tabEntete.Controls.Add(this.label11);
			tabEntete.Controls.Add(this.txtExpediePar);
			tabEntete.Controls.Add(this.label8);
			tabEntete.Controls.Add(this.cmbTypeVente);
			tabEntete.Controls.Add(this.label7);
			tabEntete.Controls.Add(this.label56);
			
			tabEntete.Image = null;
			tabEntete.ImageIndex = 0;
			tabEntete.ImageSize = new Size(16, 16);
			tabEntete.Location = new Point(99, 0);
			tabEntete.Name = "tabEntete";
			tabEntete.ShowCloseButton = true;
			tabEntete.Size = new Size(1139, 200);
			tabEntete.TabIndex = 1;
			tabEntete.Text = "Entête";
			tabEntete.ThemesEnabled = false;

			
			this.lblZoneTravailStatut.Location = new System.Drawing.Point(240, 60);
			this.lblZoneTravailStatut.Name = "lblZoneTravailStatut";
			this.lblZoneTravailStatut.Size = new System.Drawing.Size(142, 30);
			this.lblZoneTravailStatut.TabIndex = 282;
			this.lblZoneTravailStatut.Text = "Zone de poinçon obligatoire activée";
			this.lblZoneTravailStatut.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lblZoneTravailStatut.Visible = false;
			// 
			// btnInfoReferent
			this.btnInfoReferent.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnInfoReferent.FlatAppearance.BorderSize = 0;
			this.btnInfoReferent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInfoReferent.Image = (Image)resources.GetObject("btnInfoReferent.Image");
			this.btnInfoReferent.Location = new System.Drawing.Point(715, 118);
			this.btnInfoReferent.Name = "btnInfoReferent";
			this.btnInfoReferent.Size = new System.Drawing.Size(21, 21);
			this.btnInfoReferent.TabIndex = 280;
			this.btnInfoReferent.TabStop = false;
			this.btnInfoReferent.UseVisualStyleBackColor = true;
			this.btnInfoReferent.Click += new System.EventHandler(this.btnInfoReferent_Click);
			// 
			// btnRechercheReferencement
			//  
			this.btnRechercheReferencement.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRechercheReferencement.FlatAppearance.BorderSize = 0;
			this.btnRechercheReferencement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRechercheReferencement.Image = global::RENSATIX.Properties.Resources.magnifier;
			this.btnRechercheReferencement.Location = new System.Drawing.Point(682, 117);
			this.btnRechercheReferencement.Name = "btnRechercheReferencement";
			this.btnRechercheReferencement.Size = new System.Drawing.Size(27, 23);
			this.btnRechercheReferencement.TabIndex = 74;
			this.btnRechercheReferencement.TabStop = false;
			this.btnRechercheReferencement.UseVisualStyleBackColor = true;
			this.btnRechercheReferencement.Click += new System.EventHandler(this.btnRechercheReferencement_Click);
			//
			// txtReferencement
			//
			this.txtReferencement.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtReferencement.Location = new System.Drawing.Point(548, 117);
			this.txtReferencement.Name = "txtReferencement";
			this.txtReferencement.Size = new System.Drawing.Size(129, 21);
			this.txtReferencement.TabIndex = 10;
			this.txtReferencement.TextChanged += new System.EventHandler(this.txtReferencement_TextChanged);
			this.txtReferencement.Validating += new System.ComponentModel.CancelEventHandler(this.txtReferencement_Validating);
			//
			// label66
			//
			this.label66.AutoSize = true;
			this.label66.Location = new System.Drawing.Point(421, 120);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(54, 15);
			this.label66.TabIndex = 73;
			this.label66.Text = "Référent";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(421, 143);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(94, 35);
			this.label22.TabIndex = 71;
			this.label22.Text = "Autorisation Bannière Alpha";
			this.label22.Visible = false;
			// 
			// txtAutorisationTelnoTor
			// 
			this.txtAutorisationTelnoTor.Location = new System.Drawing.Point(548, 147);
			this.txtAutorisationTelnoTor.MaxLength = 45;
			this.txtAutorisationTelnoTor.Name = "txtAutorisationTelnoTor";
			this.txtAutorisationTelnoTor.Size = new System.Drawing.Size(129, 21);
			this.txtAutorisationTelnoTor.TabIndex = 11;
			this.txtAutorisationTelnoTor.Visible = false;
			// 
			// btnEntenteDeTransport
			//
			this.btnEntenteDeTransport.Image = (Image)resources.GetObject("btnEntenteDeTransport.Image");
			this.btnEntenteDeTransport.Location = new System.Drawing.Point(99, 59);
			this.btnEntenteDeTransport.Name = "btnEntenteDeTransport";
			this.btnEntenteDeTransport.Size = new System.Drawing.Size(135, 23);
			this.btnEntenteDeTransport.TabIndex = 69;
			this.btnEntenteDeTransport.Text = "Entente de transport";
			this.btnEntenteDeTransport.Click += new System.EventHandler(this.btnEntenteDeTransport_Click);
			//
			// txtExpedieA4
			//
			this.txtExpedieA4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtExpedieA4.Location = new System.Drawing.Point(99, 174);
			this.txtExpedieA4.MaxLength = 255;
			this.txtExpedieA4.Name = "txtExpedieA4";
			this.txtExpedieA4.Size = new System.Drawing.Size(283, 21);
			this.txtExpedieA4.TabIndex = 5;
			//
			// label62
			//
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(421, 177);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(50, 15);
			this.label62.TabIndex = 46;
			this.label62.Text = "Division";
			// 
			// cmbDivisions
			// 
			this.cmbDivisions.EditValue = "";
			this.cmbDivisions.Location = new System.Drawing.Point(548, 174);
			this.cmbDivisions.Name = "cmbDivisions";
			this.cmbDivisions.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbDivisions.Properties.Appearance.Options.UseFont = true;
			this.cmbDivisions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.cmbDivisions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDivisions.Properties.SelectAllItemVisible = false;
			this.cmbDivisions.Size = new System.Drawing.Size(236, 22);
			this.cmbDivisions.TabIndex = 12;
			this.cmbDivisions.Popup += new System.EventHandler(this.cmbDivisions_Popup);
			this.cmbDivisions.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.cmbDivisions_CloseUp);
			this.cmbDivisions.EditValueChanged += new System.EventHandler(this.cmbDivisions_EditValueChanged);
			// 
			// customPanelTotal
			//
			this.customPanelTotal.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.customPanelTotal.Controls.Add(this.lblAvantRetenue);
			this.customPanelTotal.Controls.Add(this.txtSTAvantRetenue);
			this.customPanelTotal.Controls.Add(this.label15);
			this.customPanelTotal.Controls.Add(this.txtSousTotal);
			this.customPanelTotal.Controls.Add(this.lblTaxe1);
			this.customPanelTotal.Controls.Add(this.txtTaxe1);
			this.customPanelTotal.Controls.Add(this.txtTaxe2);
			this.customPanelTotal.Controls.Add(this.txtTotal);
			this.customPanelTotal.Controls.Add(this.txtPaye);
			this.customPanelTotal.Controls.Add(this.label13);
			this.customPanelTotal.Controls.Add(this.txtTotalAPayer);
			this.customPanelTotal.Controls.Add(this.label16);
			this.customPanelTotal.Controls.Add(this.lblTaxe2);
			this.customPanelTotal.Controls.Add(this.label14);
			this.customPanelTotal.Location = new System.Drawing.Point(827, 2);
			this.customPanelTotal.Name = "customPanelTotal";
			this.customPanelTotal.Size = new System.Drawing.Size(240, 194);
			this.customPanelTotal.TabIndex = 68;
			// 
			// lblAvantRetenue
			// 
			this.lblAvantRetenue.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.lblAvantRetenue.AutoSize = true;
			this.lblAvantRetenue.ForeColor = System.Drawing.Color.Red;
			this.lblAvantRetenue.Location = new System.Drawing.Point(3, 2);
			this.lblAvantRetenue.Name = "lblAvantRetenue";
			this.lblAvantRetenue.Size = new System.Drawing.Size(81, 15);
			this.lblAvantRetenue.TabIndex = 40;
			this.lblAvantRetenue.Text = "Avant retenue";
			this.lblAvantRetenue.Visible = false;
			// 
			// txtSTAvantRetenue
			// 
			this.txtSTAvantRetenue.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtSTAvantRetenue.ForeColor = System.Drawing.Color.Red;
			this.txtSTAvantRetenue.Location = new System.Drawing.Point(97, 0);
			this.txtSTAvantRetenue.Name = "txtSTAvantRetenue";
			this.txtSTAvantRetenue.ReadOnly = true;
			this.txtSTAvantRetenue.Size = new System.Drawing.Size(140, 21);
			this.txtSTAvantRetenue.TabIndex = 41;
			this.txtSTAvantRetenue.TabStop = false;
			this.txtSTAvantRetenue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSTAvantRetenue.Visible = false;
			// 
			// label15
			// 
			this.label15.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(3, 29);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(62, 15);
			this.label15.TabIndex = 28;
			this.label15.Text = "Sous-total";
			// 
			// txtSousTotal
			// 
			this.txtSousTotal.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtSousTotal.Location = new System.Drawing.Point(97, 27);
			this.txtSousTotal.Name = "txtSousTotal";
			this.txtSousTotal.ReadOnly = true;
			this.txtSousTotal.Size = new System.Drawing.Size(140, 21);
			this.txtSousTotal.TabIndex = 29;
			this.txtSousTotal.TabStop = false;
			this.txtSousTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTaxe1
			// 
			this.lblTaxe1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.lblTaxe1.AutoSize = true;
			this.lblTaxe1.Location = new System.Drawing.Point(3, 57);
			this.lblTaxe1.Name = "lblTaxe1";
			this.lblTaxe1.Size = new System.Drawing.Size(0, 15);
			this.lblTaxe1.TabIndex = 30;
			// 
			// txtTaxe1
			// 
			this.txtTaxe1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtTaxe1.Location = new System.Drawing.Point(97, 54);
			this.txtTaxe1.Name = "txtTaxe1";
			this.txtTaxe1.ReadOnly = true;
			this.txtTaxe1.Size = new System.Drawing.Size(140, 21);
			this.txtTaxe1.TabIndex = 31;
			this.txtTaxe1.TabStop = false;
			this.txtTaxe1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTaxe2
			// 
			this.txtTaxe2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtTaxe2.Location = new System.Drawing.Point(97, 81);
			this.txtTaxe2.Name = "txtTaxe2";
			this.txtTaxe2.ReadOnly = true;
			this.txtTaxe2.Size = new System.Drawing.Size(140, 21);
			this.txtTaxe2.TabIndex = 32;
			this.txtTaxe2.TabStop = false;
			this.txtTaxe2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTotal
			// 
			this.txtTotal.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTotal.Location = new System.Drawing.Point(97, 108);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(140, 21);
			this.txtTotal.TabIndex = 33;
			this.txtTotal.TabStop = false;
			this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPaye
			// 
			this.txtPaye.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtPaye.Location = new System.Drawing.Point(97, 135);
			this.txtPaye.Name = "txtPaye";
			this.txtPaye.ReadOnly = true;
			this.txtPaye.Size = new System.Drawing.Size(140, 21);
			this.txtPaye.TabIndex = 34;
			this.txtPaye.TabStop = false;
			this.txtPaye.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label13
			// 
			this.label13.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(3, 173);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(90, 15);
			this.label13.TabIndex = 35;
			this.label13.Text = "Total à payer";
			// 
			// txtTotalAPayer
			// 
			this.txtTotalAPayer.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.txtTotalAPayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTotalAPayer.Location = new System.Drawing.Point(97, 171);
			this.txtTotalAPayer.Name = "txtTotalAPayer";
			this.txtTotalAPayer.ReadOnly = true;
			this.txtTotalAPayer.Size = new System.Drawing.Size(140, 21);
			this.txtTotalAPayer.TabIndex = 36;
			this.txtTotalAPayer.TabStop = false;
			this.txtTotalAPayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label16
			// 
			this.label16.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(3, 138);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(34, 15);
			this.label16.TabIndex = 39;
			this.label16.Text = "Payé";
			// 
			// lblTaxe2
			// 
			this.lblTaxe2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.lblTaxe2.AutoSize = true;
			this.lblTaxe2.Location = new System.Drawing.Point(3, 84);
			this.lblTaxe2.Name = "lblTaxe2";
			this.lblTaxe2.Size = new System.Drawing.Size(0, 15);
			this.lblTaxe2.TabIndex = 37;
			// 
			// label14
			// 
			this.label14.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(3, 111);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(39, 15);
			this.label14.TabIndex = 38;
			this.label14.Text = "Total";
			// 
			// lblExpediaA
			// 
			this.lblExpediaA.AutoSize = true;
			this.lblExpediaA.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblExpediaA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExpediaA.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblExpediaA.Location = new System.Drawing.Point(6, 96);
			this.lblExpediaA.Name = "lblExpediaA";
			this.lblExpediaA.Size = new System.Drawing.Size(62, 15);
			this.lblExpediaA.TabIndex = 44;
			this.lblExpediaA.Text = "Expédié à";
			this.lblExpediaA.Click += new System.EventHandler(this.lblExpediaA_Click);
			//
			// txtExpedieA3
			//
			this.txtExpedieA3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtExpedieA3.Location = new System.Drawing.Point(99, 147);
			this.txtExpedieA3.MaxLength = 255;
			this.txtExpedieA3.Name = "txtExpedieA3";
			this.txtExpedieA3.Size = new System.Drawing.Size(283, 21);
			this.txtExpedieA3.TabIndex = 4;
			//
			// txtExpedieA2
			//
			this.txtExpedieA2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtExpedieA2.Location = new System.Drawing.Point(99, 120);
			this.txtExpedieA2.MaxLength = 255;
			this.txtExpedieA2.Name = "txtExpedieA2";
			this.txtExpedieA2.Size = new System.Drawing.Size(283, 21);
			this.txtExpedieA2.TabIndex = 3;
			//
			// txtExpedieA1
			//
			this.txtExpedieA1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtExpedieA1.Location = new System.Drawing.Point(99, 93);
			this.txtExpedieA1.MaxLength = 255;
			this.txtExpedieA1.Name = "txtExpedieA1";
			this.txtExpedieA1.Size = new System.Drawing.Size(283, 21);
			this.txtExpedieA1.TabIndex = 2;
			//
			// txtNbrePorte
			//
			this.txtNbrePorte.Location = new System.Drawing.Point(548, 90);
			this.txtNbrePorte.Name = "txtNbrePorte";
			this.txtNbrePorte.Size = new System.Drawing.Size(129, 21);
			this.txtNbrePorte.TabIndex = 9;
			this.txtNbrePorte.Validating += new System.ComponentModel.CancelEventHandler(this.txtNbrePorte_Validating);
			//
			// label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(421, 93);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(74, 15);
			this.label9.TabIndex = 43;
			this.label9.Text = "Nbre d'unité";

			tabClient.Controls.Add(this.lblFactureA);
			tabClient.Controls.Add(this.label64);
			tabClient.Controls.Add(this.lblBanniere);
			tabClient.Controls.Add(this.label67);
			tabClient.Controls.Add(this.label18);
			tabClient.Controls.Add(this.lblRetenueClient);
			tabClient.Controls.Add(this.label61);
			tabClient.Controls.Add(this.cmbRecevable);
			tabClient.Controls.Add(this.lstExemptionTaxes);
			tabClient.Controls.Add(this.label37);
			tabClient.Controls.Add(this.label28);
			tabClient.Controls.Add(this.label36);
			tabClient.Controls.Add(this.lblCredit);
			tabClient.Controls.Add(this.label42);
			tabClient.Controls.Add(this.lblModalitePaiement);
			tabClient.Controls.Add(this.label38);
			tabClient.Controls.Add(this.lblGroupeTaxe);
			tabClient.Controls.Add(this.label40);
			tabClient.Controls.Add(this.lblTelephone);
			tabClient.Controls.Add(this.label35);
			tabClient.Controls.Add(this.lblCourriel);
			tabClient.Controls.Add(this.label32);
			tabClient.Controls.Add(this.lblCodePostal);
			tabClient.Controls.Add(this.label34);
			tabClient.Controls.Add(this.lblProvince);
			tabClient.Controls.Add(this.label30);
			tabClient.Controls.Add(this.lblVille);
			tabClient.Controls.Add(this.label31);
			tabClient.Controls.Add(this.lblAdresse);
			tabClient.Controls.Add(this.label33);
			tabClient.Controls.Add(this.lblPersRess);
			tabClient.Controls.Add(this.label29);
			tabClient.Controls.Add(this.lblNomClient2);
			tabClient.Controls.Add(this.label27);
			tabClient.Controls.Add(this.lblNoteClient);
			
			// tabClient
			// 
			tabClient.Image = null;
			tabClient.ImageIndex = 1;
			tabClient.ImageSize = new System.Drawing.Size(16, 16);
			tabClient.Location = new System.Drawing.Point(99, 0);
			tabClient.Name = "tabClient";
			tabClient.ShowCloseButton = true;
			tabClient.Size = new System.Drawing.Size(1139, 200);
			tabClient.TabIndex = 2;
			tabClient.Text = "Client";
			tabClient.ThemesEnabled = false;
			// 
			// lblFactureA
			// 
			this.lblFactureA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblFactureA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFactureA.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblFactureA.Location = new System.Drawing.Point(536, 116);
			this.lblFactureA.Name = "lblFactureA";
			this.lblFactureA.Size = new System.Drawing.Size(300, 21);
			this.lblFactureA.TabIndex = 36;
			this.lblFactureA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(403, 118);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(58, 15);
			this.label64.TabIndex = 35;
			this.label64.Text = "Facturé à";
			// 
			// lblBanniere
			// 
			this.lblBanniere.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblBanniere.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBanniere.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblBanniere.Location = new System.Drawing.Point(536, 88);
			this.lblBanniere.Name = "lblBanniere";
			this.lblBanniere.Size = new System.Drawing.Size(300, 21);
			this.lblBanniere.TabIndex = 34;
			this.lblBanniere.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label67
			// 
			this.label67.AutoSize = true;
			this.label67.Location = new System.Drawing.Point(403, 90);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(115, 15);
			this.label67.TabIndex = 33;
			this.label67.Text = "Bannière / Territoire";
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(403, 63);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(65, 15);
			this.label18.TabIndex = 32;
			this.label18.Text = "Recevable";
			// 
			// lblRetenueClient
			// 
			this.lblRetenueClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblRetenueClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRetenueClient.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblRetenueClient.Location = new System.Drawing.Point(993, 34);
			this.lblRetenueClient.Name = "lblRetenueClient";
			this.lblRetenueClient.Size = new System.Drawing.Size(120, 21);
			this.lblRetenueClient.TabIndex = 31;
			this.lblRetenueClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(860, 36);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(127, 15);
			this.label61.TabIndex = 30;
			this.label61.Text = "Retenue contractuelle";
			// 
			// cmbRecevable
			// 
			this.cmbRecevable.BackColor = System.Drawing.SystemColors.Window;
			this.cmbRecevable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRecevable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbRecevable.Location = new System.Drawing.Point(536, 60);
			this.cmbRecevable.Name = "cmbRecevable";
			this.cmbRecevable.Size = new System.Drawing.Size(300, 23);
			this.cmbRecevable.TabIndex = 29;
			this.cmbRecevable.TabStop = false;
			this.cmbRecevable.SelectedIndexChanged += new System.EventHandler(this.cmbRecevable_SelectedIndexChanged);
			// 
			// lstExemptionTaxes
			// 
			this.lstExemptionTaxes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstExemptionTaxes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.ColTaxeExemption,
			this.ColDescriptionExemption});
			this.lstExemptionTaxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstExemptionTaxes.HideSelection = false;
			this.lstExemptionTaxes.Location = new System.Drawing.Point(863, 116);
			this.lstExemptionTaxes.MultiSelect = false;
			this.lstExemptionTaxes.Name = "lstExemptionTaxes";
			this.lstExemptionTaxes.Size = new System.Drawing.Size(266, 77);
			this.lstExemptionTaxes.TabIndex = 27;
			this.lstExemptionTaxes.TabStop = false;
			this.lstExemptionTaxes.UseCompatibleStateImageBehavior = false;
			this.lstExemptionTaxes.View = System.Windows.Forms.View.Details;
			// 
			// ColTaxeExemption
			// 
			this.ColTaxeExemption.Text = "Taxe";
			this.ColTaxeExemption.Width = 80;
			// 
			// ColDescriptionExemption
			// 
			this.ColDescriptionExemption.Text = "Description";
			this.ColDescriptionExemption.Width = 165;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(860, 100);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(127, 15);
			this.label37.TabIndex = 26;
			this.label37.Text = "Exemptions des taxes";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(403, 146);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(65, 15);
			this.label28.TabIndex = 24;
			this.label28.Text = "Note client";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label36.Location = new System.Drawing.Point(860, 63);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(39, 15);
			this.label36.TabIndex = 22;
			this.label36.Text = "Solde";
			this.label36.Click += new System.EventHandler(this.label36_Click);
			//
			// lblCredit
			//
			this.lblCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblCredit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCredit.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblCredit.Location = new System.Drawing.Point(993, 4);
			this.lblCredit.Name = "lblCredit";
			this.lblCredit.Size = new System.Drawing.Size(120, 21);
			this.lblCredit.TabIndex = 21;
			this.lblCredit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(860, 6);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(39, 15);
			this.label42.TabIndex = 20;
			this.label42.Text = "Crédit";
			// 
			// lblModalitePaiement
			// 
			this.lblModalitePaiement.BackColor = System.Drawing.SystemColors.Window;
			this.lblModalitePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lblModalitePaiement.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblModalitePaiement.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblModalitePaiement.Location = new System.Drawing.Point(536, 33);
			this.lblModalitePaiement.Name = "lblModalitePaiement";
			this.lblModalitePaiement.Size = new System.Drawing.Size(300, 21);
			this.lblModalitePaiement.TabIndex = 19;
			this.lblModalitePaiement.TabStop = false;
			this.lblModalitePaiement.SelectedIndexChanged += new System.EventHandler(this.lblModalitePaiement_SelectedIndexChanged);
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(403, 34);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(115, 15);
			this.label38.TabIndex = 18;
			this.label38.Text = "Terme de paiement";
			// 
			// lblGroupeTaxe
			// 
			this.lblGroupeTaxe.BackColor = System.Drawing.SystemColors.Window;
			this.lblGroupeTaxe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lblGroupeTaxe.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupeTaxe.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblGroupeTaxe.Location = new System.Drawing.Point(536, 5);
			this.lblGroupeTaxe.Name = "lblGroupeTaxe";
			this.lblGroupeTaxe.Size = new System.Drawing.Size(300, 21);
			this.lblGroupeTaxe.TabIndex = 17;
			this.lblGroupeTaxe.TabStop = false;
			this.lblGroupeTaxe.SelectedIndexChanged += new System.EventHandler(this.lblGroupeTaxe_SelectedIndexChanged);
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(403, 6);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(97, 15);
			this.label40.TabIndex = 16;
			this.label40.Text = "Groupe de taxes";
			//
			// lblTelephone
			//
			this.lblTelephone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblTelephone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTelephone.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblTelephone.Location = new System.Drawing.Point(81, 115);
			this.lblTelephone.Name = "lblTelephone";
			this.lblTelephone.Size = new System.Drawing.Size(300, 21);
			this.lblTelephone.TabIndex = 15;
			this.lblTelephone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(11, 117);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(66, 15);
			this.label35.TabIndex = 14;
			this.label35.Text = "Téléphone";
			// 
			// lblCourriel
			// 
			this.lblCourriel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblCourriel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCourriel.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblCourriel.Location = new System.Drawing.Point(81, 143);
			this.lblCourriel.Name = "lblCourriel";
			this.lblCourriel.Size = new System.Drawing.Size(300, 21);
			this.lblCourriel.TabIndex = 13;
			this.lblCourriel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(11, 145);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(50, 15);
			this.label32.TabIndex = 12;
			this.label32.Text = "Courriel";
			//
			// lblCodePostal
			//
			this.lblCodePostal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblCodePostal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCodePostal.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblCodePostal.Location = new System.Drawing.Point(282, 87);
			this.lblCodePostal.Name = "lblCodePostal";
			this.lblCodePostal.Size = new System.Drawing.Size(99, 21);
			this.lblCodePostal.TabIndex = 11;
			this.lblCodePostal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(207, 89);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(72, 15);
			this.label34.TabIndex = 10;
			this.label34.Text = "Code postal";
			//
			// lblProvince
			//
			this.lblProvince.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblProvince.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblProvince.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblProvince.Location = new System.Drawing.Point(81, 87);
			this.lblProvince.Name = "lblProvince";
			this.lblProvince.Size = new System.Drawing.Size(120, 21);
			this.lblProvince.TabIndex = 9;
			this.lblProvince.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(11, 89);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(54, 15);
			this.label30.TabIndex = 8;
			this.label30.Text = "Province";
			//
			// lblVille
			//
			this.lblVille.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblVille.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblVille.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblVille.Location = new System.Drawing.Point(81, 59);
			this.lblVille.Name = "lblVille";
			this.lblVille.Size = new System.Drawing.Size(300, 21);
			this.lblVille.TabIndex = 7;
			this.lblVille.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(11, 61);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(30, 15);
			this.label31.TabIndex = 6;
			this.label31.Text = "Ville";
			//
			// lblAdresse
			//
			this.lblAdresse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblAdresse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAdresse.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblAdresse.Location = new System.Drawing.Point(81, 31);
			this.lblAdresse.Name = "lblAdresse";
			this.lblAdresse.Size = new System.Drawing.Size(300, 21);
			this.lblAdresse.TabIndex = 5;
			this.lblAdresse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(11, 33);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(51, 15);
			this.label33.TabIndex = 4;
			this.label33.Text = "Adresse";
			// 
			// lblPersRess
			// 
			this.lblPersRess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPersRess.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPersRess.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPersRess.Location = new System.Drawing.Point(81, 170);
			this.lblPersRess.Name = "lblPersRess";
			this.lblPersRess.Size = new System.Drawing.Size(300, 21);
			this.lblPersRess.TabIndex = 3;
			this.lblPersRess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPersRess.Visible = false;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(11, 172);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(64, 15);
			this.label29.TabIndex = 2;
			this.label29.Text = "Pers. ress.";
			this.label29.Visible = false;
			//
			// lblNomClient2
			//
			this.lblNomClient2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblNomClient2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNomClient2.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblNomClient2.Location = new System.Drawing.Point(81, 4);
			this.lblNomClient2.Name = "lblNomClient2";
			this.lblNomClient2.Size = new System.Drawing.Size(300, 21);
			this.lblNomClient2.TabIndex = 1;
			this.lblNomClient2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(11, 6);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(34, 15);
			this.label27.TabIndex = 0;
			this.label27.Text = "Nom";
			//
			// lblNoteClient
			//
			this.lblNoteClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblNoteClient.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblNoteClient.Location = new System.Drawing.Point(536, 144);
			this.lblNoteClient.Name = "lblNoteClient";
			this.lblNoteClient.ReadOnly = true;
			this.lblNoteClient.Size = new System.Drawing.Size(300, 49);
			this.lblNoteClient.TabIndex = 25;
			this.lblNoteClient.TabStop = false;
			this.lblNoteClient.Text = "";

			// tabFacture
			// 
			tabFacture.Image = null;
			tabFacture.ImageIndex = 7;
			tabFacture.ImageSize = new System.Drawing.Size(16, 16);
			tabFacture.Location = new System.Drawing.Point(99, 0);
			tabFacture.Name = "tabFacture";
			tabFacture.ShowCloseButton = true;
			tabFacture.Size = new System.Drawing.Size(1139, 200);
			tabFacture.TabIndex = 8;
			tabFacture.TabVisible = false;
			tabFacture.Text = "Facture";
			tabFacture.ThemesEnabled = false;

			tabFacture.Controls.Add(txtRetenueFacture);
			tabFacture.Controls.Add(label60);
			tabFacture.Controls.Add(txtNoteFacture);
			tabFacture.Controls.Add(label10);
			// 
			// txtRetenueFacture
			// 
			this.txtRetenueFacture.Location = new System.Drawing.Point(166, 28);
			this.txtRetenueFacture.Name = "txtRetenueFacture";
			this.txtRetenueFacture.Size = new System.Drawing.Size(80, 21);
			this.txtRetenueFacture.TabIndex = 1;
			this.txtRetenueFacture.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRetenueFacture.Validating += new System.ComponentModel.CancelEventHandler(this.txtRetenueFacture_Validating);
			//
			// label60
			//
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(11, 30);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(149, 15);
			this.label60.TabIndex = 13;
			this.label60.Text = "Retenue contractuelle (%)";
			// 
			// txtNoteFacture
			// 
			this.txtNoteFacture.Enabled = false;
			this.txtNoteFacture.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtNoteFacture.Location = new System.Drawing.Point(14, 140);
			this.txtNoteFacture.MaxLength = 500;
			this.txtNoteFacture.Name = "txtNoteFacture";
			this.txtNoteFacture.Size = new System.Drawing.Size(393, 48);
			this.txtNoteFacture.TabIndex = 2;
			this.txtNoteFacture.Text = "";
			this.txtNoteFacture.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoteFacture_KeyDown);
			//
			// label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(11, 125);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(81, 15);
			this.label10.TabIndex = 11;
			this.label10.Text = "Note à la fact.";

		   
			//
			// cmbSuccursale
			//
			this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSuccursale.FormattingEnabled = true;
			this.cmbSuccursale.Location = new System.Drawing.Point(548, 34);
			this.cmbSuccursale.Name = "cmbSuccursale";
			this.cmbSuccursale.Size = new System.Drawing.Size(236, 23);
			this.cmbSuccursale.TabIndex = 7;
			// 
			// label53
			// 
			this.label53.Location = new System.Drawing.Point(421, 29);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(94, 31);
			this.label53.TabIndex = 40;
			this.label53.Text = "Succursale de la transaction";
			// 
			// btnRechercherProjet
			// 
			this.btnRechercherProjet.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRechercherProjet.FlatAppearance.BorderSize = 0;
			this.btnRechercherProjet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRechercherProjet.Image = global::RENSATIX.Properties.Resources.magnifier;
			this.btnRechercherProjet.Location = new System.Drawing.Point(790, 62);
			this.btnRechercherProjet.Name = "btnRechercherProjet";
			this.btnRechercherProjet.Size = new System.Drawing.Size(27, 23);
			this.btnRechercherProjet.TabIndex = 27;
			this.btnRechercherProjet.TabStop = false;
			this.btnRechercherProjet.UseVisualStyleBackColor = true;
			this.btnRechercherProjet.Click += new System.EventHandler(this.btnRechercherProjet_Click);
			//
			// txtProjet
			//
			this.txtProjet.Location = new System.Drawing.Point(548, 63);
			this.txtProjet.Name = "txtProjet";
			this.txtProjet.Size = new System.Drawing.Size(236, 21);
			this.txtProjet.TabIndex = 8;
			this.txtProjet.Validating += new System.ComponentModel.CancelEventHandler(this.txtProjet_Validating);
			//
			// label12
			//
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(421, 66);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(39, 15);
			this.label12.TabIndex = 13;
			this.label12.Text = "Projet";
			//
			// txtCommandeClient
			//
			this.txtCommandeClient.Location = new System.Drawing.Point(548, 6);
			this.txtCommandeClient.MaxLength = 45;
			this.txtCommandeClient.Name = "txtCommandeClient";
			this.txtCommandeClient.Size = new System.Drawing.Size(236, 21);
			this.txtCommandeClient.TabIndex = 6;
			this.txtCommandeClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtCommandeClient_Validating);
			//
			// label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(421, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(121, 15);
			this.label11.TabIndex = 11;
			this.label11.Text = "Commande du client";
			//
			// txtExpediePar
			//
			this.txtExpediePar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtExpediePar.Location = new System.Drawing.Point(99, 35);
			this.txtExpediePar.MaxLength = 255;
			this.txtExpediePar.Name = "txtExpediePar";
			this.txtExpediePar.Size = new System.Drawing.Size(283, 21);
			this.txtExpediePar.TabIndex = 1;
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 37);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(73, 15);
			this.label8.TabIndex = 2;
			this.label8.Text = "Expédié par";
			//
			// cmbTypeVente
			//
			this.cmbTypeVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTypeVente.FormattingEnabled = true;
			this.cmbTypeVente.Location = new System.Drawing.Point(99, 6);
			this.cmbTypeVente.Name = "cmbTypeVente";
			this.cmbTypeVente.Size = new System.Drawing.Size(283, 23);
			this.cmbTypeVente.TabIndex = 0;
			this.cmbTypeVente.TabStop = false;
			//
			// label7
			//
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(82, 15);
			this.label7.TabIndex = 0;
			this.label7.Text = "Type de vente";
			//
			// label56
			//
			this.label56.AutoSize = true;
			this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label56.Location = new System.Drawing.Point(6, 150);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(82, 15);
			this.label56.TabIndex = 45;
			this.label56.Text = "Commentaire";
			
			tabInventaire.Controls.Add(this.pnlInventaire);
			tabInventaire.Controls.Add(this.pnlPriorite);
			// 
			// tabInventaire
			//
			tabInventaire.Image = null;
			tabInventaire.ImageIndex = 10;
			tabInventaire.ImageSize = new Size(16,16);
			tabInventaire.Location = new System.Drawing.Point(99, 0);
			tabInventaire.Name = "tabInventaire";
			tabInventaire.ShowCloseButton = true;
			tabInventaire.Size = new Size(1139, 200);
			tabInventaire.TabEnabled = false;
			tabInventaire.TabIndex = 3;
			tabInventaire.Text = "Inventaire";
			tabInventaire.ThemesEnabled = false;
			// 
			// pnlInventaire
			//
			this.pnlInventaire.Controls.Add(this.lblPDSF);
			this.pnlInventaire.Controls.Add(this.label69);
			this.pnlInventaire.Controls.Add(this.lblPrix3);
			this.pnlInventaire.Controls.Add(this.label65);
			this.pnlInventaire.Controls.Add(this.lblPrix2);
			this.pnlInventaire.Controls.Add(this.label63);
			this.pnlInventaire.Controls.Add(this.lblPrix1);
			this.pnlInventaire.Controls.Add(this.label54);
			this.pnlInventaire.Controls.Add(this.chkSeVendABoite);
			this.pnlInventaire.Controls.Add(this.lblTypeContenant);
			this.pnlInventaire.Controls.Add(this.chkMultipleDe);
			this.pnlInventaire.Controls.Add(this.lblNbreUnite);
			this.pnlInventaire.Controls.Add(this.lblCodeProduit);
			this.pnlInventaire.Controls.Add(this.label39);
			this.pnlInventaire.Controls.Add(this.label26);
			this.pnlInventaire.Controls.Add(this.lblRabaisClient);
			this.pnlInventaire.Controls.Add(this.lblPrixRegulier);
			this.pnlInventaire.Controls.Add(this.label21);
			this.pnlInventaire.Controls.Add(this.lblPeriodePromotion);
			this.pnlInventaire.Controls.Add(this.lblPromotion);
			this.pnlInventaire.Controls.Add(this.cmbSuccursaleSelectionnee);
			this.pnlInventaire.Controls.Add(this.lblPiedCarreTotal);
			this.pnlInventaire.Controls.Add(this.label58);
			this.pnlInventaire.Controls.Add(this.lblPiedCarreTotal2);
			this.pnlInventaire.Controls.Add(this.lblLotTeinture);
			this.pnlInventaire.Controls.Add(this.chkAjusterMorceau);
			this.pnlInventaire.Controls.Add(this.lblLot);
			this.pnlInventaire.Controls.Add(this.label57);
			this.pnlInventaire.Controls.Add(this.lblLargeur);
			this.pnlInventaire.Controls.Add(this.lblStock);
			this.pnlInventaire.Controls.Add(this.label55);
			this.pnlInventaire.Controls.Add(this.label23);
			this.pnlInventaire.Controls.Add(this.lblLongueur);
			this.pnlInventaire.Controls.Add(this.lblRabaisClientEntente);
			this.pnlInventaire.Controls.Add(this.dgvInventaire);
			this.pnlInventaire.Controls.Add(this.btnInfoProduit);
			this.pnlInventaire.Controls.Add(this.btnAffPriorite);
			this.pnlInventaire.Location = new System.Drawing.Point(3, 3);
			this.pnlInventaire.Name = "pnlInventaire";
			this.pnlInventaire.Size = new System.Drawing.Size(1131, 192);
			this.pnlInventaire.TabIndex = 66;
			//
			//lblPDSF
			//
			this.lblPDSF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPDSF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPDSF.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPDSF.Location = new System.Drawing.Point(792, 19);
			this.lblPDSF.Name = "lblPDSF";
			this.lblPDSF.Size = new System.Drawing.Size(80, 21);
			this.lblPDSF.TabIndex = 295;
			this.lblPDSF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//label69
			//
			this.label69.AutoSize = true;
			this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label69.Location = new System.Drawing.Point(789, 4);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(43, 15);
			this.label69.TabIndex = 294;
			this.label69.Text = "PDSF";
			//
			//lblPrix3
			//
			this.lblPrix3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPrix3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrix3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrix3.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPrix3.Location = new System.Drawing.Point(563, 117);
			this.lblPrix3.Name = "lblPrix3";
			this.lblPrix3.Size = new System.Drawing.Size(133, 21);
			this.lblPrix3.TabIndex = 293;
			this.lblPrix3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label65
			//
			this.label65.AutoSize = true;
			this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label65.Location = new System.Drawing.Point(460, 119);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(38, 15);
			this.label65.TabIndex = 292;
			this.label65.Text = "Prix 3";
			//
			// lblPrix2
			//
			this.lblPrix2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPrix2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrix2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrix2.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPrix2.Location = new System.Drawing.Point(563, 94);
			this.lblPrix2.Name = "lblPrix2";
			this.lblPrix2.Size = new System.Drawing.Size(133, 21);
			this.lblPrix2.TabIndex = 291;
			this.lblPrix2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label63
			//
			this.label63.AutoSize = true;
			this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label63.Location = new System.Drawing.Point(460, 96);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(38, 15);
			this.label63.TabIndex = 290;
			this.label63.Text = "Prix 2";
			//
			// lblPrix1
			//
			this.lblPrix1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPrix1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrix1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrix1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPrix1.Location = new System.Drawing.Point(563, 71);
			this.lblPrix1.Name = "lblPrix1";
			this.lblPrix1.Size = new System.Drawing.Size(133, 21);
			this.lblPrix1.TabIndex = 289;
			this.lblPrix1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label54
			//
			this.label54.AutoSize = true;
			this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label54.Location = new System.Drawing.Point(460, 73);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(38, 15);
			this.label54.TabIndex = 288;
			this.label54.Text = "Prix 1";
			//
			// chkSeVendABoite
			//
			this.chkSeVendABoite.AutoSize = true;
			this.chkSeVendABoite.Enabled = false;
			this.chkSeVendABoite.Location = new System.Drawing.Point(706, 88);
			this.chkSeVendABoite.Name = "chkSeVendABoite";
			this.chkSeVendABoite.Size = new System.Drawing.Size(123, 19);
			this.chkSeVendABoite.TabIndex = 267;
			this.chkSeVendABoite.TabStop = false;
			this.chkSeVendABoite.Text = "Se vend à la boîte";
			this.chkSeVendABoite.UseVisualStyleBackColor = true;
			//
			// lblTypeContenant
			//
			this.lblTypeContenant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblTypeContenant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTypeContenant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTypeContenant.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblTypeContenant.Location = new System.Drawing.Point(629, 164);
			this.lblTypeContenant.Name = "lblTypeContenant";
			this.lblTypeContenant.Size = new System.Drawing.Size(67, 21);
			this.lblTypeContenant.TabIndex = 3;
			this.lblTypeContenant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// chkMultipleDe
			//
			this.chkMultipleDe.AutoSize = true;
			this.chkMultipleDe.Enabled = false;
			this.chkMultipleDe.Location = new System.Drawing.Point(706, 68);
			this.chkMultipleDe.Name = "chkMultipleDe";
			this.chkMultipleDe.Size = new System.Drawing.Size(151, 19);
			this.chkMultipleDe.TabIndex = 287;
			this.chkMultipleDe.TabStop = false;
			this.chkMultipleDe.Text = "Se vend en multiple de";
			this.chkMultipleDe.UseVisualStyleBackColor = true;
			//
			// lblNbreUnite
			//
			this.lblNbreUnite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblNbreUnite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNbreUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNbreUnite.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblNbreUnite.Location = new System.Drawing.Point(563, 164);
			this.lblNbreUnite.Name = "lblNbreUnite";
			this.lblNbreUnite.Size = new System.Drawing.Size(60, 21);
			this.lblNbreUnite.TabIndex = 1;
			this.lblNbreUnite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblCodeProduit
			//
			this.lblCodeProduit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblCodeProduit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCodeProduit.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblCodeProduit.Location = new System.Drawing.Point(563, 19);
			this.lblCodeProduit.Name = "lblCodeProduit";
			this.lblCodeProduit.Size = new System.Drawing.Size(133, 21);
			this.lblCodeProduit.TabIndex = 286;
			this.lblCodeProduit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// label39
			//
			this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label39.Location = new System.Drawing.Point(460, 159);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(74, 32);
			this.label39.TabIndex = 0;
			this.label39.Text = "Nbre d'unité / Emballage";
			//
			// label26
			//
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label26.Location = new System.Drawing.Point(560, 4);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(109, 15);
			this.label26.TabIndex = 285;
			this.label26.Text = "Code de produit";
			//
			// lblRabaisClient
			//
			this.lblRabaisClient.AutoSize = true;
			this.lblRabaisClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRabaisClient.ForeColor = System.Drawing.Color.DarkRed;
			this.lblRabaisClient.Location = new System.Drawing.Point(890, 117);
			this.lblRabaisClient.Name = "lblRabaisClient";
			this.lblRabaisClient.Size = new System.Drawing.Size(129, 15);
			this.lblRabaisClient.TabIndex = 283;
			this.lblRabaisClient.Text = "ENTENTE DE PRIX";
			this.lblRabaisClient.Visible = false;
			//
			// lblPrixRegulier
			//
			this.lblPrixRegulier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblPrixRegulier.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrixRegulier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrixRegulier.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPrixRegulier.Location = new System.Drawing.Point(563, 48);
			this.lblPrixRegulier.Name = "lblPrixRegulier";
			this.lblPrixRegulier.Size = new System.Drawing.Size(133, 21);
			this.lblPrixRegulier.TabIndex = 282;
			this.lblPrixRegulier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label21
			//
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label21.Location = new System.Drawing.Point(460, 50);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(73, 15);

			this.label21.TabIndex = 281;
			this.label21.Text = "Prix régulier";
			//
			// lblPeriodePromotion
			//
			this.lblPeriodePromotion.ForeColor = System.Drawing.Color.DarkRed;
			this.lblPeriodePromotion.Location = new System.Drawing.Point(892, 66);
			this.lblPeriodePromotion.Name = "lblPeriodePromotion";
			this.lblPeriodePromotion.Size = new System.Drawing.Size(236, 48);
			this.lblPeriodePromotion.TabIndex = 279;
			this.lblPeriodePromotion.Text = "Du 26 avril 2017 au ...";
			this.lblPeriodePromotion.Visible = false;
			//
			// lblPromotion
			//
			this.lblPromotion.AutoSize = true;
			this.lblPromotion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPromotion.ForeColor = System.Drawing.Color.DarkRed;
			this.lblPromotion.Location = new System.Drawing.Point(890, 51);
			this.lblPromotion.Name = "lblPromotion";
			this.lblPromotion.Size = new System.Drawing.Size(90, 15);
			this.lblPromotion.TabIndex = 278;
			this.lblPromotion.Text = "PROMOTION";
			this.lblPromotion.Visible = false;
			// 
			// cmbSuccursaleSelectionnee
			//				
			this.cmbSuccursaleSelectionnee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSuccursaleSelectionnee.FormattingEnabled = true;
			this.cmbSuccursaleSelectionnee.Location = new System.Drawing.Point(893, 19);
			this.cmbSuccursaleSelectionnee.Name = "cmbSuccursaleSelectionnee";
			this.cmbSuccursaleSelectionnee.Size = new System.Drawing.Size(235, 23);
			this.cmbSuccursaleSelectionnee.TabIndex = 277;
			this.cmbSuccursaleSelectionnee.TabStop = false;
			// 
			// lblPiedCarreTotal
			// 

			this.lblPiedCarreTotal.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
		}
		#endregion
	}
}
