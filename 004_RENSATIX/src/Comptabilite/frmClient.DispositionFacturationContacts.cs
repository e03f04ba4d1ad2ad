/*
 * Lays out part of the client form in code: icon lists keyed by file extension, email reply and
 * forward buttons, two toolbar items that start disabled, and a tab control whose billing and
 * contact pages both start hidden. Each control's events are wired to handler methods on the same
 * form.
 */
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.Utils.Extensions.Helpers;
using DevExpress.Utils.Html.Internal;
using DevExpress.Utils.Html;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraEditors;
using DevExpress.XtraExport.Implementation;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting;
using Google.Cloud.Storage.V1;
using MailKit;
using MailKit.Net.Proxy;
using Qios.DevSuite.Components.Ribbon;
using Svg;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Drawing;
using System.IO.Pipes;
using System.Media;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Xml.XPath;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using Form = System.Windows.Forms.Form;
using Button = System.Windows.Forms.Button;
using Color = System.Drawing.Color;
using TextBox = System.Windows.Forms.TextBox;
using ComboBoxStyle = System.Windows.Forms.ComboBoxStyle;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The contacts grid runs in VirtualMode, so it stores no rows and asks
        /// dgvContacts_CellValueNeeded for each cell it shows. The four cell styles are created
        /// first because the grid and its email column take them later in this method.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList5.Images.SetKeyName(17, ".xls");
            this.imageList5.Images.SetKeyName(18, ".zip");
            this.labTextType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labTextType.Cursor = System.Windows.Forms.Cursors.Default;
            this.labTextType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTextType.Location = new System.Drawing.Point(916, 50);
            this.labTextType.Name = "labTextType";
            this.labTextType.Size = new System.Drawing.Size(310, 19);
            this.labTextType.TabIndex = 275;
            this.labTextType.Text = "Type";
            this.labTextType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labTextType.Click += new System.EventHandler(this.labTextType_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "folder.png");
            this.imageList2.Images.SetKeyName(1, "supprimer.png");
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, ".7z");
            this.imageList3.Images.SetKeyName(1, ".doc");
            this.imageList3.Images.SetKeyName(2, ".eml");
            this.imageList3.Images.SetKeyName(3, ".gz");
            this.imageList3.Images.SetKeyName(4, ".htm");
            this.imageList3.Images.SetKeyName(5, ".html");
            this.imageList3.Images.SetKeyName(6, ".jpeg");
            this.imageList3.Images.SetKeyName(7, ".jpg");
            this.imageList3.Images.SetKeyName(8, ".lnk");
            this.imageList3.Images.SetKeyName(9, ".pdf");
            this.imageList3.Images.SetKeyName(10, ".png");
            this.imageList3.Images.SetKeyName(11, ".pst");
            this.imageList3.Images.SetKeyName(12, ".rar");
            this.imageList3.Images.SetKeyName(13, ".rtf");
            this.imageList3.Images.SetKeyName(14, ".ttf");
            this.imageList3.Images.SetKeyName(15, ".txt");
            this.imageList3.Images.SetKeyName(16, ".wps");
            this.imageList3.Images.SetKeyName(17, ".xls");
            this.imageList3.Images.SetKeyName(18, ".zip");
            // 
            // tipReply
            // 
            this.tipReply.ToolTipTitle = "Répondre";
            // 
            // btnReplyEmail
            // 
            this.btnReplyEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReplyEmail.FlatAppearance.BorderSize = 0;
            this.btnReplyEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReplyEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnReplyEmail.Image")));
            this.btnReplyEmail.Location = new System.Drawing.Point(6, 2);
            this.btnReplyEmail.Name = "btnReplyEmail";
            this.btnReplyEmail.Size = new System.Drawing.Size(26, 19);
            this.btnReplyEmail.TabIndex = 279;
            this.btnReplyEmail.TabStop = false;
            this.tipReply.SetToolTip(this.btnReplyEmail, " ");
            this.btnReplyEmail.UseVisualStyleBackColor = true;
            this.btnReplyEmail.Click += new System.EventHandler(this.btnReplyEmail_Click);
            // 
            // tipForward
            // 
            this.tipForward.ToolTipTitle = "Transférer";
            // 
            // btnForwardEmail
            // 
            this.btnForwardEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForwardEmail.FlatAppearance.BorderSize = 0;
            this.btnForwardEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForwardEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnForwardEmail.Image")));
            this.btnForwardEmail.Location = new System.Drawing.Point(65, 2);
            this.btnForwardEmail.Name = "btnForwardEmail";
            this.btnForwardEmail.Size = new System.Drawing.Size(21, 19);
            this.btnForwardEmail.TabIndex = 280;
            this.btnForwardEmail.TabStop = false;
            this.tipForward.SetToolTip(this.btnForwardEmail, " ");
            this.btnForwardEmail.UseVisualStyleBackColor = true;
            this.btnForwardEmail.Click += new System.EventHandler(this.btnForwardEmail_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(22, 433);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(50, 15);
            this.label56.TabIndex = 276;
            this.label56.Text = "Division";
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label57.Location = new System.Drawing.Point(7, 434);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(20, 17);
            this.label57.TabIndex = 277;
            this.label57.Text = "*";
            // 
            // tipReplyAll
            // 
            this.tipReplyAll.ToolTipTitle = "Répondre à tous";
            // 
            // btnReplyAll
            // 
            this.btnReplyAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReplyAll.FlatAppearance.BorderSize = 0;
            this.btnReplyAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReplyAll.Image = ((System.Drawing.Image)(resources.GetObject("btnReplyAll.Image")));
            this.btnReplyAll.Location = new System.Drawing.Point(36, 2);
            this.btnReplyAll.Name = "btnReplyAll";
            this.btnReplyAll.Size = new System.Drawing.Size(21, 19);
            this.btnReplyAll.TabIndex = 281;
            this.btnReplyAll.TabStop = false;
            this.tipReplyAll.SetToolTip(this.btnReplyAll, " ");
            this.btnReplyAll.UseVisualStyleBackColor = true;
            this.btnReplyAll.Click += new System.EventHandler(this.btnReplyAll_Click);
            // 
            // qToolBar4
            // 
            this.qToolBar4.Configuration.CanClose = false;
            this.qToolBar4.Configuration.CanCustomize = false;
            this.qToolBar4.Configuration.CanMove = false;
            this.qToolBar4.Location = new System.Drawing.Point(496, 27);
            this.qToolBar4.Name = "qToolBar4";
            this.qToolBar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar4.RequestedPosition = 2;
            this.qToolBar4.RowIndex = 0;
            this.qToolBar4.Size = new System.Drawing.Size(188, 30);
            this.qToolBar4.TabIndex = 278;
            this.qToolBar4.TabStop = false;
            this.qToolBar4.Text = "Outils";
            this.qToolBar4.ToolBarIndex = 0;
            this.qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmConsulterEtatDeCompte});
            // 
            // qitmConsulterEtatDeCompte
            // 
            this.qitmConsulterEtatDeCompte.Enabled = false;
            this.qitmConsulterEtatDeCompte.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsulterEtatDeCompte.Icon")));
            this.qitmConsulterEtatDeCompte.Title = "Consulter état de compte";
            this.qitmConsulterEtatDeCompte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConsulterEtatDeCompte_MenuItemActivated);
            // 
            // qToolBar5
            // 
            this.qToolBar5.Configuration.CanClose = false;
            this.qToolBar5.Configuration.CanCustomize = false;
            this.qToolBar5.Configuration.CanMove = false;
            this.qToolBar5.Location = new System.Drawing.Point(688, 27);
            this.qToolBar5.Name = "qToolBar5";
            this.qToolBar5.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar5.RequestedPosition = 2;
            this.qToolBar5.RowIndex = 0;
            this.qToolBar5.Size = new System.Drawing.Size(113, 30);
            this.qToolBar5.TabIndex = 279;
            this.qToolBar5.TabStop = false;
            this.qToolBar5.Text = "Outils";
            this.qToolBar5.ToolBarIndex = 0;
            this.qToolBar5.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmNouvelleTransaction});
            // 
            // qitmNouvelleTransaction
            // 
            this.qitmNouvelleTransaction.Enabled = false;
            this.qitmNouvelleTransaction.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmNouvelleTransaction.Icon")));
            this.qitmNouvelleTransaction.Title = "Transaction";
            this.qitmNouvelleTransaction.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmNouvelleTransaction_MenuItemActivated);
            // 
            // btnOpenWebSite
            // 
            this.btnOpenWebSite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenWebSite.FlatAppearance.BorderSize = 0;
            this.btnOpenWebSite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenWebSite.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenWebSite.Image")));
            this.btnOpenWebSite.Location = new System.Drawing.Point(387, 374);
            this.btnOpenWebSite.Name = "btnOpenWebSite";
            this.btnOpenWebSite.Size = new System.Drawing.Size(23, 23);
            this.btnOpenWebSite.TabIndex = 280;
            this.btnOpenWebSite.TabStop = false;
            this.btnOpenWebSite.UseVisualStyleBackColor = true;
            this.btnOpenWebSite.Click += new System.EventHandler(this.btnOpenWebSite_Click);
            // 
            // btnEnvoyerCourrielClient
            // 
            this.btnEnvoyerCourrielClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnvoyerCourrielClient.FlatAppearance.BorderSize = 0;
            this.btnEnvoyerCourrielClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnvoyerCourrielClient.Image = global::RENSATIX.Properties.Resources.email;
            this.btnEnvoyerCourrielClient.Location = new System.Drawing.Point(387, 346);
            this.btnEnvoyerCourrielClient.Name = "btnEnvoyerCourrielClient";
            this.btnEnvoyerCourrielClient.Size = new System.Drawing.Size(23, 23);
            this.btnEnvoyerCourrielClient.TabIndex = 281;
            this.btnEnvoyerCourrielClient.TabStop = false;
            this.btnEnvoyerCourrielClient.UseVisualStyleBackColor = true;
            this.btnEnvoyerCourrielClient.Click += new System.EventHandler(this.btnEnvoyerCourrielClient_Click);
            // 
            // labTypeTransaction
            // 
            this.labTypeTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labTypeTransaction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTypeTransaction.Location = new System.Drawing.Point(913, 31);
            this.labTypeTransaction.Name = "labTypeTransaction";
            this.labTypeTransaction.Size = new System.Drawing.Size(313, 19);
            this.labTypeTransaction.TabIndex = 274;
            this.labTypeTransaction.Text = "Bon de vente";
            this.labTypeTransaction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(787, 607);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.Controls.Add(this.tabFacturation);
            this.customTabCtrl1.Controls.Add(this.tabContact);
            this.customTabCtrl1.Controls.Add(this.tabNote);
            this.customTabCtrl1.Controls.Add(this.tabExemption);
            this.customTabCtrl1.Controls.Add(this.tabLstNotes);
            this.customTabCtrl1.Controls.Add(this.tabRappels);
            this.customTabCtrl1.Controls.Add(this.tabAppelsService);
            this.customTabCtrl1.Controls.Add(this.tabTransactionsAct);
            this.customTabCtrl1.Controls.Add(this.tabHistoriqueCourriels);
            this.customTabCtrl1.Controls.Add(this.tabTransactionEnCours);
            this.customTabCtrl1.Controls.Add(this.tabNotes);
            this.customTabCtrl1.Controls.Add(this.tabMarchands);
            this.customTabCtrl1.Controls.Add(this.tabTransport);
            this.customTabCtrl1.Controls.Add(this.tabAdresseExpedition);
            this.customTabCtrl1.Controls.Add(this.tabEntenteDePrix);
            this.customTabCtrl1.Controls.Add(this.tabCatalogueProduit);
            this.customTabCtrl1.Controls.Add(this.tabEntenteReferencement);
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.ImageList = this.imageList1;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(439, 68);
            this.customTabCtrl1.Multiline = true;
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(787, 607);
            this.customTabCtrl1.TabIndex = 144;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.customTabCtrl1.SelectedIndexChanged += new System.EventHandler(this.customTabCtrl1_SelectedIndexChanged);
            this.customTabCtrl1.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.customTabCtrl1_SelectedIndexChanging);
            // 
            // tabFacturation
            // 
            this.tabFacturation.Controls.Add(this.lblChangementBanniere);
            this.tabFacturation.Controls.Add(this.btnHelpCompteTransporteur);
            this.tabFacturation.Controls.Add(this.label72);
            this.tabFacturation.Controls.Add(this.customPanel3);
            this.tabFacturation.Controls.Add(this.label71);
            this.tabFacturation.Controls.Add(this.txtCompteTransporteur);
            this.tabFacturation.Controls.Add(this.label62);
            this.tabFacturation.Controls.Add(this.cmbBanniere);
            this.tabFacturation.Controls.Add(this.pnlBenjMoore);
            this.tabFacturation.Controls.Add(this.lblClientDepuis);
            this.tabFacturation.Controls.Add(this.label48);
            this.tabFacturation.Controls.Add(this.label50);
            this.tabFacturation.Controls.Add(this.customPanel4);
            this.tabFacturation.Controls.Add(this.chkDesactiverSuivis);
            this.tabFacturation.Controls.Add(this.txtNEQ);
            this.tabFacturation.Controls.Add(this.label37);
            this.tabFacturation.Controls.Add(this.txtRetenue);
            this.tabFacturation.Controls.Add(this.label32);
            this.tabFacturation.Controls.Add(this.chkDesactiverCourriel);
            this.tabFacturation.Controls.Add(this.txtLimiteCredit);
            this.tabFacturation.Controls.Add(this.label25);
            this.tabFacturation.Controls.Add(this.lblCredit);
            this.tabFacturation.Controls.Add(this.cmbCredit);
            this.tabFacturation.Controls.Add(this.label27);
            this.tabFacturation.Controls.Add(this.chkAppliquerRabaisClient);
            this.tabFacturation.Controls.Add(this.chkCompteACharge);
            this.tabFacturation.Controls.Add(this.lblFacturerA);
            this.tabFacturation.Controls.Add(this.btnRechercherFacturerA);
            this.tabFacturation.Controls.Add(this.txtFacturerA);
            this.tabFacturation.Controls.Add(this.label26);
            this.tabFacturation.Controls.Add(this.lblVendeur);
            this.tabFacturation.Controls.Add(this.btnRechercherVendeur);
            this.tabFacturation.Controls.Add(this.txtVendeur);
            this.tabFacturation.Controls.Add(this.cmbRecevable);
            this.tabFacturation.Controls.Add(this.label22);
            this.tabFacturation.Controls.Add(this.lblTermePaiement);
            this.tabFacturation.Controls.Add(this.lblGroupeTaxe);
            this.tabFacturation.Controls.Add(this.cmbTermePaiement);
            this.tabFacturation.Controls.Add(this.label20);
            this.tabFacturation.Controls.Add(this.cmbGroupeTaxe);
            this.tabFacturation.Controls.Add(this.label21);
            this.tabFacturation.Controls.Add(this.pnlFacturationEDI);
            this.tabFacturation.Controls.Add(this.label24);
            this.tabFacturation.Controls.Add(this.label95);
            this.tabFacturation.Image = null;
            this.tabFacturation.ImageIndex = 0;
            this.tabFacturation.ImageSize = new System.Drawing.Size(16, 16);
            this.tabFacturation.Location = new System.Drawing.Point(0, 99);
            this.tabFacturation.Name = "tabFacturation";
            this.tabFacturation.ShowCloseButton = true;
            this.tabFacturation.Size = new System.Drawing.Size(787, 508);
            this.tabFacturation.TabIndex = 1;
            this.tabFacturation.TabVisible = false;
            this.tabFacturation.Text = "Facturation";
            this.tabFacturation.ThemesEnabled = false;
            // 
            // lblChangementBanniere
            // 
            this.lblChangementBanniere.AutoSize = true;
            this.lblChangementBanniere.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChangementBanniere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangementBanniere.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblChangementBanniere.Location = new System.Drawing.Point(18, 433);
            this.lblChangementBanniere.Name = "lblChangementBanniere";
            this.lblChangementBanniere.Size = new System.Drawing.Size(154, 13);
            this.lblChangementBanniere.TabIndex = 324;
            this.lblChangementBanniere.Text = "Changer de bannière / territoire";
            this.lblChangementBanniere.Click += new System.EventHandler(this.lblChangementBanniere_Click);
            // 
            // btnHelpCompteTransporteur
            // 
            this.btnHelpCompteTransporteur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpCompteTransporteur.FlatAppearance.BorderSize = 0;
            this.btnHelpCompteTransporteur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpCompteTransporteur.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnHelpCompteTransporteur.Location = new System.Drawing.Point(361, 474);
            this.btnHelpCompteTransporteur.Name = "btnHelpCompteTransporteur";
            this.btnHelpCompteTransporteur.Size = new System.Drawing.Size(21, 21);
            this.btnHelpCompteTransporteur.TabIndex = 323;
            this.btnHelpCompteTransporteur.TabStop = false;
            this.btnHelpCompteTransporteur.UseVisualStyleBackColor = true;
            this.btnHelpCompteTransporteur.Click += new System.EventHandler(this.btnHelpCompteTransporteur_Click);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.Location = new System.Drawing.Point(388, 285);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(183, 15);
            this.label72.TabIndex = 320;
            this.label72.Text = "Envoie des états de compte";
            // 
            // customPanel3
            // 
            this.customPanel3.Controls.Add(this.rdnEnvoiePoste);
            this.customPanel3.Controls.Add(this.rdnEnvoieFax);
            this.customPanel3.Controls.Add(this.rdnEnvoieCourriel);
            this.customPanel3.Location = new System.Drawing.Point(391, 298);
            this.customPanel3.Name = "customPanel3";
            this.customPanel3.Size = new System.Drawing.Size(231, 58);
            this.customPanel3.TabIndex = 321;
            // 
            // rdnEnvoiePoste
            // 
            this.rdnEnvoiePoste.AutoSize = true;
            this.rdnEnvoiePoste.Location = new System.Drawing.Point(10, 33);
            this.rdnEnvoiePoste.Name = "rdnEnvoiePoste";
            this.rdnEnvoiePoste.Size = new System.Drawing.Size(90, 19);
            this.rdnEnvoiePoste.TabIndex = 2;
            this.rdnEnvoiePoste.Text = "Par la poste";
            this.rdnEnvoiePoste.UseVisualStyleBackColor = true;
            // 
            // rdnEnvoieFax
            // 
            this.rdnEnvoieFax.AutoSize = true;
            this.rdnEnvoieFax.Location = new System.Drawing.Point(104, 8);
            this.rdnEnvoieFax.Name = "rdnEnvoieFax";
            this.rdnEnvoieFax.Size = new System.Drawing.Size(63, 19);
            this.rdnEnvoieFax.TabIndex = 1;
            this.rdnEnvoieFax.Text = "Par fax";
            this.rdnEnvoieFax.UseVisualStyleBackColor = true;
            // 
            // rdnEnvoieCourriel
            // 
            this.rdnEnvoieCourriel.AutoSize = true;
            this.rdnEnvoieCourriel.Checked = true;
            this.rdnEnvoieCourriel.Location = new System.Drawing.Point(10, 8);
            this.rdnEnvoieCourriel.Name = "rdnEnvoieCourriel";
            this.rdnEnvoieCourriel.Size = new System.Drawing.Size(88, 19);
            this.rdnEnvoieCourriel.TabIndex = 0;
            this.rdnEnvoieCourriel.TabStop = true;
            this.rdnEnvoieCourriel.Text = "Par courriel";
            this.rdnEnvoieCourriel.UseVisualStyleBackColor = true;
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(388, 472);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(103, 31);
            this.label71.TabIndex = 319;
            this.label71.Text = "Compte transporteur";
            // 
            // txtCompteTransporteur
            // 
            this.txtCompteTransporteur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompteTransporteur.Location = new System.Drawing.Point(498, 476);
            this.txtCompteTransporteur.MaxLength = 45;
            this.txtCompteTransporteur.Name = "txtCompteTransporteur";
            this.txtCompteTransporteur.Size = new System.Drawing.Size(133, 21);
            this.txtCompteTransporteur.TabIndex = 29;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(19, 417);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(115, 15);
            this.label62.TabIndex = 315;
            this.label62.Text = "Bannière / Territoire";
            // 
            // cmbBanniere
            // 
            this.cmbBanniere.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBanniere.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbBanniere.FormattingEnabled = true;
            this.cmbBanniere.Location = new System.Drawing.Point(172, 414);
            this.cmbBanniere.Name = "cmbBanniere";
            this.cmbBanniere.Size = new System.Drawing.Size(168, 23);
            this.cmbBanniere.TabIndex = 23;
            this.cmbBanniere.DropDown += new System.EventHandler(this.cmbBanniere_DropDown);
            this.cmbBanniere.TextChanged += new System.EventHandler(this.cmbBanniere_TextChanged);
            // 
            // pnlBenjMoore
            // 
            this.pnlBenjMoore.Controls.Add(this.txtNumeroDos);
            this.pnlBenjMoore.Controls.Add(this.label194);
            this.pnlBenjMoore.Controls.Add(this.btnInfoNumeroDos);
            this.pnlBenjMoore.Location = new System.Drawing.Point(346, 443);
            this.pnlBenjMoore.Name = "pnlBenjMoore";
            this.pnlBenjMoore.Size = new System.Drawing.Size(320, 27);
            this.pnlBenjMoore.TabIndex = 27;
            this.pnlBenjMoore.TabStop = true;
            this.pnlBenjMoore.Visible = false;
            // 
            // txtNumeroDos
            // 
            this.txtNumeroDos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroDos.Location = new System.Drawing.Point(152, 3);
            this.txtNumeroDos.MaxLength = 245;
            this.txtNumeroDos.Name = "txtNumeroDos";
            this.txtNumeroDos.Size = new System.Drawing.Size(133, 21);
            this.txtNumeroDos.TabIndex = 28;
            // 
            // label194
            // 
            this.label194.AutoSize = true;
            this.label194.Location = new System.Drawing.Point(42, 5);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(81, 15);
            this.label194.TabIndex = 282;
            this.label194.Text = "Numéro DOS";
            // 
            // btnInfoNumeroDos
            // 
            this.btnInfoNumeroDos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoNumeroDos.FlatAppearance.BorderSize = 0;
            this.btnInfoNumeroDos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoNumeroDos.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoNumeroDos.Image")));
            this.btnInfoNumeroDos.Location = new System.Drawing.Point(15, 3);
            this.btnInfoNumeroDos.Name = "btnInfoNumeroDos";
            this.btnInfoNumeroDos.Size = new System.Drawing.Size(21, 21);
            this.btnInfoNumeroDos.TabIndex = 279;
            this.btnInfoNumeroDos.TabStop = false;
            this.btnInfoNumeroDos.UseVisualStyleBackColor = true;
            this.btnInfoNumeroDos.Click += new System.EventHandler(this.btnInfoNumeroDos_Click);
            // 
            // lblClientDepuis
            // 
            this.lblClientDepuis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClientDepuis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClientDepuis.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClientDepuis.Location = new System.Drawing.Point(498, 374);
            this.lblClientDepuis.Name = "lblClientDepuis";
            this.lblClientDepuis.Size = new System.Drawing.Size(133, 23);
            this.lblClientDepuis.TabIndex = 158;
            this.lblClientDepuis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(388, 378);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(78, 15);
            this.label48.TabIndex = 157;
            this.label48.Text = "Client depuis";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(388, 171);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(213, 15);
            this.label50.TabIndex = 155;
            this.label50.Text = "À l\'impression d\'une transaction";
            // 
            // customPanel4
            // 
            this.customPanel4.Controls.Add(this.rdnNePasImprimerCodeProduit);
            this.customPanel4.Controls.Add(this.rdnImprimerCodeProduit);
            this.customPanel4.Location = new System.Drawing.Point(391, 184);
            this.customPanel4.Name = "customPanel4";
            this.customPanel4.Size = new System.Drawing.Size(231, 82);
            this.customPanel4.TabIndex = 156;
            // 
            // rdnNePasImprimerCodeProduit
            // 
            this.rdnNePasImprimerCodeProduit.Location = new System.Drawing.Point(10, 26);
            this.rdnNePasImprimerCodeProduit.Name = "rdnNePasImprimerCodeProduit";
            this.rdnNePasImprimerCodeProduit.Size = new System.Drawing.Size(188, 47);
            this.rdnNePasImprimerCodeProduit.TabIndex = 1;
            this.rdnNePasImprimerCodeProduit.TabStop = true;
            this.rdnNePasImprimerCodeProduit.Text = "Ne pas imprimer les codes de produit";
            this.rdnNePasImprimerCodeProduit.UseVisualStyleBackColor = true;
            // 
            // rdnImprimerCodeProduit
            // 
            this.rdnImprimerCodeProduit.AutoSize = true;
            this.rdnImprimerCodeProduit.Location = new System.Drawing.Point(10, 8);
            this.rdnImprimerCodeProduit.Name = "rdnImprimerCodeProduit";
            this.rdnImprimerCodeProduit.Size = new System.Drawing.Size(188, 19);
            this.rdnImprimerCodeProduit.TabIndex = 0;
            this.rdnImprimerCodeProduit.Text = "Imprimer les codes de produit";
            this.rdnImprimerCodeProduit.UseVisualStyleBackColor = true;
            // 
            // chkDesactiverSuivis
            // 
            this.chkDesactiverSuivis.AutoSize = true;
            this.chkDesactiverSuivis.Location = new System.Drawing.Point(22, 246);
            this.chkDesactiverSuivis.Name = "chkDesactiverSuivis";
            this.chkDesactiverSuivis.Size = new System.Drawing.Size(213, 19);
            this.chkDesactiverSuivis.TabIndex = 155;
            this.chkDesactiverSuivis.TabStop = false;
            this.chkDesactiverSuivis.Text = "Désactiver les suivis automatiques\r\n";
            this.chkDesactiverSuivis.UseVisualStyleBackColor = true;
            this.chkDesactiverSuivis.CheckedChanged += new System.EventHandler(this.chkDesactiverSuivis_CheckedChanged);
            // 
            // txtNEQ
            // 
            this.txtNEQ.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNEQ.Location = new System.Drawing.Point(498, 419);
            this.txtNEQ.MaxLength = 45;
            this.txtNEQ.Name = "txtNEQ";
            this.txtNEQ.Size = new System.Drawing.Size(133, 21);
            this.txtNEQ.TabIndex = 26;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(388, 422);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(33, 15);
            this.label37.TabIndex = 154;
            this.label37.Text = "NEQ";
            // 
            // txtRetenue
            // 
            this.txtRetenue.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRetenue.Location = new System.Drawing.Point(172, 286);
            this.txtRetenue.Name = "txtRetenue";
            this.txtRetenue.Size = new System.Drawing.Size(80, 21);
            this.txtRetenue.TabIndex = 20;
            this.txtRetenue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRetenue.Validating += new System.ComponentModel.CancelEventHandler(this.txtRetenue_Validating);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(19, 288);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(149, 15);
            this.label32.TabIndex = 152;
            this.label32.Text = "Retenue contractuelle (%)";
            // 
            // chkDesactiverCourriel
            // 
            this.chkDesactiverCourriel.AutoSize = true;
            this.chkDesactiverCourriel.Location = new System.Drawing.Point(22, 221);
            this.chkDesactiverCourriel.Name = "chkDesactiverCourriel";
            this.chkDesactiverCourriel.Size = new System.Drawing.Size(230, 19);
            this.chkDesactiverCourriel.TabIndex = 150;
            this.chkDesactiverCourriel.TabStop = false;
            this.chkDesactiverCourriel.Text = "Désactiver les courriels automatiques";
            this.chkDesactiverCourriel.UseVisualStyleBackColor = true;
            // 
            // txtLimiteCredit
            // 
            this.txtLimiteCredit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLimiteCredit.Enabled = false;
            this.txtLimiteCredit.Location = new System.Drawing.Point(172, 313);
            this.txtLimiteCredit.Name = "txtLimiteCredit";
            this.txtLimiteCredit.Size = new System.Drawing.Size(80, 21);
            this.txtLimiteCredit.TabIndex = 21;
            this.txtLimiteCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimiteCredit.Validating += new System.ComponentModel.CancelEventHandler(this.txtLimiteCredit_Validating);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 316);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(91, 15);
            this.label25.TabIndex = 149;
            this.label25.Text = "Limite de crédit";
            // 
            // lblCredit
            // 
            this.lblCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCredit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCredit.Location = new System.Drawing.Point(22, 362);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(318, 42);
            this.lblCredit.TabIndex = 147;
            // 
            // cmbCredit
            // 
            this.cmbCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCredit.Enabled = false;
            this.cmbCredit.FormattingEnabled = true;
            this.cmbCredit.Location = new System.Drawing.Point(172, 336);
            this.cmbCredit.Name = "cmbCredit";
            this.cmbCredit.Size = new System.Drawing.Size(168, 23);
            this.cmbCredit.TabIndex = 22;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 337);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(39, 15);
            this.label27.TabIndex = 146;
            this.label27.Text = "Crédit";
            // 
            // chkAppliquerRabaisClient
            // 
            this.chkAppliquerRabaisClient.AutoSize = true;
            this.chkAppliquerRabaisClient.Location = new System.Drawing.Point(22, 196);
            this.chkAppliquerRabaisClient.Name = "chkAppliquerRabaisClient";
            this.chkAppliquerRabaisClient.Size = new System.Drawing.Size(249, 19);
            this.chkAppliquerRabaisClient.TabIndex = 144;
            this.chkAppliquerRabaisClient.TabStop = false;
            this.chkAppliquerRabaisClient.Text = "Appliquer les rabais client à la facturation";
            this.chkAppliquerRabaisClient.UseVisualStyleBackColor = true;
            // 
            // chkCompteACharge
            // 
            this.chkCompteACharge.AutoSize = true;
            this.chkCompteACharge.Location = new System.Drawing.Point(22, 171);
            this.chkCompteACharge.Name = "chkCompteACharge";
            this.chkCompteACharge.Size = new System.Drawing.Size(140, 19);
            this.chkCompteACharge.TabIndex = 143;
            this.chkCompteACharge.TabStop = false;
            this.chkCompteACharge.Text = "Est un compte ouvert";
            this.chkCompteACharge.UseVisualStyleBackColor = true;
            this.chkCompteACharge.CheckedChanged += new System.EventHandler(this.chkCompteACharge_CheckedChanged);
            // 
            // lblFacturerA
            // 
            this.lblFacturerA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFacturerA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFacturerA.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFacturerA.Location = new System.Drawing.Point(346, 132);
            this.lblFacturerA.Name = "lblFacturerA";
            this.lblFacturerA.Size = new System.Drawing.Size(285, 21);
            this.lblFacturerA.TabIndex = 142;
            this.lblFacturerA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFacturerA
            // 
            this.btnRechercherFacturerA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFacturerA.FlatAppearance.BorderSize = 0;
            this.btnRechercherFacturerA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFacturerA.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherFacturerA.Location = new System.Drawing.Point(317, 131);
            this.btnRechercherFacturerA.Name = "btnRechercherFacturerA";
            this.btnRechercherFacturerA.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherFacturerA.TabIndex = 141;
            this.btnRechercherFacturerA.TabStop = false;
            this.btnRechercherFacturerA.UseVisualStyleBackColor = true;
            this.btnRechercherFacturerA.Click += new System.EventHandler(this.btnRechercherFacturerA_Click);
            // 
            // txtFacturerA
            // 
            this.txtFacturerA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFacturerA.Location = new System.Drawing.Point(140, 132);
            this.txtFacturerA.Name = "txtFacturerA";
            this.txtFacturerA.Size = new System.Drawing.Size(171, 21);
            this.txtFacturerA.TabIndex = 19;
            this.txtFacturerA.Validating += new System.ComponentModel.CancelEventHandler(this.txtFacturerA_Validating);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 135);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(58, 15);
            this.label26.TabIndex = 140;
            this.label26.Text = "Facturé à";
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(346, 105);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(285, 21);
            this.lblVendeur.TabIndex = 138;
            this.lblVendeur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherVendeur
            // 
            this.btnRechercherVendeur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherVendeur.FlatAppearance.BorderSize = 0;
            this.btnRechercherVendeur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherVendeur.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherVendeur.Location = new System.Drawing.Point(317, 104);
            this.btnRechercherVendeur.Name = "btnRechercherVendeur";
            this.btnRechercherVendeur.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherVendeur.TabIndex = 137;
            this.btnRechercherVendeur.TabStop = false;
            this.btnRechercherVendeur.UseVisualStyleBackColor = true;
            this.btnRechercherVendeur.Click += new System.EventHandler(this.btnRechercherVendeur_Click);
            // 
            // txtVendeur
            // 
            this.txtVendeur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVendeur.Location = new System.Drawing.Point(140, 105);
            this.txtVendeur.Name = "txtVendeur";
            this.txtVendeur.Size = new System.Drawing.Size(171, 21);
            this.txtVendeur.TabIndex = 18;
            this.txtVendeur.Validating += new System.ComponentModel.CancelEventHandler(this.txtVendeur_Validating);
            // 
            // cmbRecevable
            // 
            this.cmbRecevable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecevable.FormattingEnabled = true;
            this.cmbRecevable.Location = new System.Drawing.Point(140, 75);
            this.cmbRecevable.Name = "cmbRecevable";
            this.cmbRecevable.Size = new System.Drawing.Size(200, 23);
            this.cmbRecevable.TabIndex = 17;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(19, 78);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 15);
            this.label22.TabIndex = 134;
            this.label22.Text = "Recevable";
            // 
            // lblTermePaiement
            // 
            this.lblTermePaiement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTermePaiement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTermePaiement.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTermePaiement.Location = new System.Drawing.Point(346, 46);
            this.lblTermePaiement.Name = "lblTermePaiement";
            this.lblTermePaiement.Size = new System.Drawing.Size(285, 23);
            this.lblTermePaiement.TabIndex = 132;
            this.lblTermePaiement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroupeTaxe
            // 
            this.lblGroupeTaxe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblGroupeTaxe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblGroupeTaxe.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblGroupeTaxe.Location = new System.Drawing.Point(346, 17);
            this.lblGroupeTaxe.Name = "lblGroupeTaxe";
            this.lblGroupeTaxe.Size = new System.Drawing.Size(285, 23);
            this.lblGroupeTaxe.TabIndex = 131;
            this.lblGroupeTaxe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTermePaiement
            // 
            this.cmbTermePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTermePaiement.FormattingEnabled = true;
            this.cmbTermePaiement.Location = new System.Drawing.Point(140, 46);
            this.cmbTermePaiement.Name = "cmbTermePaiement";
            this.cmbTermePaiement.Size = new System.Drawing.Size(200, 23);
            this.cmbTermePaiement.TabIndex = 16;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(115, 15);
            this.label20.TabIndex = 130;
            this.label20.Text = "Terme de paiement";
            // 
            // cmbGroupeTaxe
            // 
            this.cmbGroupeTaxe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupeTaxe.FormattingEnabled = true;
            this.cmbGroupeTaxe.Location = new System.Drawing.Point(140, 17);
            this.cmbGroupeTaxe.Name = "cmbGroupeTaxe";
            this.cmbGroupeTaxe.Size = new System.Drawing.Size(200, 23);
            this.cmbGroupeTaxe.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(97, 15);
            this.label21.TabIndex = 129;
            this.label21.Text = "Groupe de taxes";
            // 
            // pnlFacturationEDI
            // 
            this.pnlFacturationEDI.Controls.Add(this.btnHelpFacturationCentralise);
            this.pnlFacturationEDI.Controls.Add(this.rdnDirecte);
            this.pnlFacturationEDI.Controls.Add(this.rdnCentraliser);
            this.pnlFacturationEDI.Controls.Add(this.btnHelpCompteMarchand);
            this.pnlFacturationEDI.Controls.Add(this.label73);
            this.pnlFacturationEDI.Controls.Add(this.txtCompteMarchand);
            this.pnlFacturationEDI.Controls.Add(this.label69);
            this.pnlFacturationEDI.Location = new System.Drawing.Point(0, 443);
            this.pnlFacturationEDI.Name = "pnlFacturationEDI";
            this.pnlFacturationEDI.Size = new System.Drawing.Size(355, 70);
            this.pnlFacturationEDI.TabIndex = 24;
            this.pnlFacturationEDI.TabStop = true;
            this.pnlFacturationEDI.Visible = false;
            // 
            // btnHelpFacturationCentralise
            // 
            this.btnHelpFacturationCentralise.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpFacturationCentralise.FlatAppearance.BorderSize = 0;
            this.btnHelpFacturationCentralise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpFacturationCentralise.Location = new System.Drawing.Point(0, 34);
            this.btnHelpFacturationCentralise.Name = "btnHelpFacturationCentralise";
            this.btnHelpFacturationCentralise.Size = new System.Drawing.Size(21, 21);
            this.btnHelpFacturationCentralise.TabIndex = 326;
            this.btnHelpFacturationCentralise.TabStop = false;
            this.btnHelpFacturationCentralise.UseVisualStyleBackColor = true;
            this.btnHelpFacturationCentralise.Click += new System.EventHandler(this.btnHelpFacturationCentralise_Click);
            // 
            // rdnDirecte
            // 
            this.rdnDirecte.AutoSize = true;
            this.rdnDirecte.Location = new System.Drawing.Point(276, 34);
            this.rdnDirecte.Name = "rdnDirecte";
            this.rdnDirecte.Size = new System.Drawing.Size(64, 19);
            this.rdnDirecte.TabIndex = 326;
            this.rdnDirecte.Text = "Directe";
            this.rdnDirecte.UseVisualStyleBackColor = true;
            // 
            // rdnCentraliser
            // 
            this.rdnCentraliser.AutoSize = true;
            this.rdnCentraliser.Checked = true;
            this.rdnCentraliser.Location = new System.Drawing.Point(171, 34);
            this.rdnCentraliser.Name = "rdnCentraliser";
            this.rdnCentraliser.Size = new System.Drawing.Size(80, 19);
            this.rdnCentraliser.TabIndex = 325;
            this.rdnCentraliser.TabStop = true;
            this.rdnCentraliser.Text = "Centralisé";
            this.rdnCentraliser.UseVisualStyleBackColor = true;
            // 
            // btnHelpCompteMarchand
            // 
            this.btnHelpCompteMarchand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpCompteMarchand.FlatAppearance.BorderSize = 0;
            this.btnHelpCompteMarchand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpCompteMarchand.Location = new System.Drawing.Point(0, 7);
            this.btnHelpCompteMarchand.Name = "btnHelpCompteMarchand";
            this.btnHelpCompteMarchand.Size = new System.Drawing.Size(21, 21);
            this.btnHelpCompteMarchand.TabIndex = 322;
            this.btnHelpCompteMarchand.TabStop = false;
            this.btnHelpCompteMarchand.UseVisualStyleBackColor = true;
            this.btnHelpCompteMarchand.Click += new System.EventHandler(this.btnHelpCompteMarchand_Click);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(19, 36);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(68, 15);
            this.label73.TabIndex = 324;
            this.label73.Text = "Facturation";
            // 
            // txtCompteMarchand
            // 
            this.txtCompteMarchand.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompteMarchand.Location = new System.Drawing.Point(172, 7);
            this.txtCompteMarchand.MaxLength = 45;
            this.txtCompteMarchand.Name = "txtCompteMarchand";
            this.txtCompteMarchand.Size = new System.Drawing.Size(168, 21);
            this.txtCompteMarchand.TabIndex = 25;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(19, 10);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(109, 15);
            this.label69.TabIndex = 318;
            this.label69.Text = "Compte marchand";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(19, 97);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(106, 35);
            this.label24.TabIndex = 136;
            this.label24.Text = "Vendeur";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label95
            // 
            this.label95.Location = new System.Drawing.Point(256, 305);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(97, 31);
            this.label95.TabIndex = 325;
            this.label95.Text = "(Compte ouvert seulement)";
            // 
            // tabContact
            // 
            this.tabContact.Controls.Add(this.btnReinitialiserContact);
            this.tabContact.Controls.Add(this.btnEnregistrerContact);
            this.tabContact.Controls.Add(this.dgvContacts);
            this.tabContact.Controls.Add(this.label45);
            this.tabContact.Controls.Add(this.cmbTypeContact);
            this.tabContact.Controls.Add(this.label44);
            this.tabContact.Controls.Add(this.txtCourrielContact);
            this.tabContact.Controls.Add(this.label43);
            this.tabContact.Controls.Add(this.txtPosteContact);
            this.tabContact.Controls.Add(this.label42);
            this.tabContact.Controls.Add(this.txtTelephoneContact);
            this.tabContact.Controls.Add(this.label41);
            this.tabContact.Controls.Add(this.txtNomContact);
            this.tabContact.Controls.Add(this.label38);
            this.tabContact.Controls.Add(this.label39);
            this.tabContact.Controls.Add(this.lblNouveauContact);
            this.tabContact.Image = null;
            this.tabContact.ImageIndex = 2;
            this.tabContact.ImageSize = new System.Drawing.Size(16, 16);
            this.tabContact.Location = new System.Drawing.Point(0, 99);
            this.tabContact.Name = "tabContact";
            this.tabContact.ShowCloseButton = true;
            this.tabContact.Size = new System.Drawing.Size(787, 508);
            this.tabContact.TabIndex = 2;
            this.tabContact.TabVisible = false;
            this.tabContact.Text = "Contacts";
            this.tabContact.ThemesEnabled = false;
            // 
            // btnReinitialiserContact
            // 
            this.btnReinitialiserContact.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserContact.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserContact.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserContact.Location = new System.Drawing.Point(444, 110);
            this.btnReinitialiserContact.Name = "btnReinitialiserContact";
            this.btnReinitialiserContact.Size = new System.Drawing.Size(27, 23);
            this.btnReinitialiserContact.TabIndex = 286;
            this.btnReinitialiserContact.TabStop = false;
            this.btnReinitialiserContact.UseVisualStyleBackColor = true;
            this.btnReinitialiserContact.Click += new System.EventHandler(this.btnReinitialiserContact_Click);
            // 
            // btnEnregistrerContact
            // 
            this.btnEnregistrerContact.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnregistrerContact.FlatAppearance.BorderSize = 0;
            this.btnEnregistrerContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnregistrerContact.Image = global::RENSATIX.Properties.Resources.disk16x16;
            this.btnEnregistrerContact.Location = new System.Drawing.Point(477, 109);
            this.btnEnregistrerContact.Name = "btnEnregistrerContact";
            this.btnEnregistrerContact.Size = new System.Drawing.Size(150, 23);
            this.btnEnregistrerContact.TabIndex = 285;
            this.btnEnregistrerContact.Text = "Enregistrer ce contact";
            this.btnEnregistrerContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnregistrerContact.UseVisualStyleBackColor = true;
            this.btnEnregistrerContact.Click += new System.EventHandler(this.btnEnregistrerContact_Click);
            // 
            // dgvContacts
            // 
            this.dgvContacts.AllowUserToAddRows = false;
            this.dgvContacts.AllowUserToDeleteRows = false;
            this.dgvContacts.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvContacts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvContacts.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvContacts.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvContacts.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom,
            this.ColTelephone,
            this.ColPoste,
            this.ColCourriel,
            this.ColType,
            this.ColSupprimerContact});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvContacts.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvContacts.EnableHeadersVisualStyles = false;
            this.dgvContacts.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvContacts.Location = new System.Drawing.Point(22, 162);
            this.dgvContacts.MultiSelect = false;
            this.dgvContacts.Name = "dgvContacts";
            this.dgvContacts.ReadOnly = true;
            this.dgvContacts.RowHeadersVisible = false;
            this.dgvContacts.RowHeadersWidth = 51;
            this.dgvContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvContacts.Size = new System.Drawing.Size(749, 330);
            this.dgvContacts.TabIndex = 0;
            this.dgvContacts.TabStop = false;
            this.dgvContacts.VirtualMode = true;
            this.dgvContacts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContacts_CellClick);
            this.dgvContacts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContacts_CellDoubleClick);
            this.dgvContacts.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvContacts_CellValueNeeded);
            this.dgvContacts.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvContacts_ColumnHeaderMouseClick);
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.HeaderText = "Nom";
            this.ColNom.MinimumWidth = 6;
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // ColTelephone
            // 
            this.ColTelephone.HeaderText = "Téléphone";
            this.ColTelephone.MinimumWidth = 6;
            this.ColTelephone.Name = "ColTelephone";
            this.ColTelephone.ReadOnly = true;
            this.ColTelephone.Width = 120;
            // 
            // ColPoste
            // 
            this.ColPoste.HeaderText = "Poste";
            this.ColPoste.MinimumWidth = 6;
            this.ColPoste.Name = "ColPoste";
            this.ColPoste.ReadOnly = true;
            this.ColPoste.Width = 60;
            // 
            // ColCourriel
            // 
            this.ColCourriel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColCourriel.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCourriel.HeaderText = "Courriel";
            this.ColCourriel.MinimumWidth = 6;
            this.ColCourriel.Name = "ColCourriel";
            this.ColCourriel.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Département";
            this.ColType.MinimumWidth = 6;
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            this.ColType.Width = 125;
            // 
            // ColSupprimerContact
            // 
            this.ColSupprimerContact.HeaderText = "";
            this.ColSupprimerContact.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimerContact.MinimumWidth = 6;
            this.ColSupprimerContact.Name = "ColSupprimerContact";
            this.ColSupprimerContact.ReadOnly = true;
            this.ColSupprimerContact.Width = 30;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(19, 141);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(123, 15);
            this.label45.TabIndex = 284;
            this.label45.Text = "Contacts existants";
            // 
            // cmbTypeContact
            // 
            this.cmbTypeContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeContact.FormattingEnabled = true;
            this.cmbTypeContact.Location = new System.Drawing.Point(422, 82);
            this.cmbTypeContact.Name = "cmbTypeContact";
            this.cmbTypeContact.Size = new System.Drawing.Size(205, 23);
            this.cmbTypeContact.TabIndex = 283;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(337, 85);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(79, 15);
            this.label44.TabIndex = 282;
            this.label44.Text = "Département";
            // 
            // txtCourrielContact
            // 
            this.txtCourrielContact.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtCourrielContact.Location = new System.Drawing.Point(422, 55);
            this.txtCourrielContact.MaxLength = 245;
            this.txtCourrielContact.Name = "txtCourrielContact";
            this.txtCourrielContact.Size = new System.Drawing.Size(205, 21);
            this.txtCourrielContact.TabIndex = 272;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(337, 58);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(50, 15);
            this.label43.TabIndex = 281;
            this.label43.Text = "Courriel";
            // 
            // txtPosteContact
            // 
            this.txtPosteContact.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPosteContact.Location = new System.Drawing.Point(261, 82);
            this.txtPosteContact.MaxLength = 45;
            this.txtPosteContact.Name = "txtPosteContact";
            this.txtPosteContact.Size = new System.Drawing.Size(70, 21);
            this.txtPosteContact.TabIndex = 279;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(217, 85);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(38, 15);
            this.label42.TabIndex = 278;
            this.label42.Text = "Poste";
            // 
            // txtTelephoneContact
            // 
            this.txtTelephoneContact.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTelephoneContact.Location = new System.Drawing.Point(104, 82);
            this.txtTelephoneContact.MaxLength = 45;
            this.txtTelephoneContact.Name = "txtTelephoneContact";
            this.txtTelephoneContact.Size = new System.Drawing.Size(107, 21);
            this.txtTelephoneContact.TabIndex = 276;
            this.txtTelephoneContact.Validating += new System.ComponentModel.CancelEventHandler(this.txtTelephoneContact_Validating);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(19, 85);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(66, 15);
            this.label41.TabIndex = 277;
            this.label41.Text = "Téléphone";
            // 
            // txtNomContact
            // 
            this.txtNomContact.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomContact.Location = new System.Drawing.Point(104, 55);
            this.txtNomContact.MaxLength = 245;
            this.txtNomContact.Name = "txtNomContact";
            this.txtNomContact.Size = new System.Drawing.Size(227, 21);
            this.txtNomContact.TabIndex = 271;
            this.txtNomContact.TextChanged += new System.EventHandler(this.txtNomContact_TextChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(19, 58);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(34, 15);
            this.label38.TabIndex = 272;
            this.label38.Text = "Nom";
            // 
            // label39
            // 
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label39.Location = new System.Drawing.Point(4, 59);
        }
    }
}
