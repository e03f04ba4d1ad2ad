using System;
using System.Windows.Forms;
using System.Drawing;

using System.Collections.Generic;

namespace RENSATIX
{
    public partial class frmAppelService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppelService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qtbAppelService = new Qios.DevSuite.Components.QToolBarHost();
            this.qtbReparation = new Qios.DevSuite.Components.QToolBar();
            this.qASImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASReparation = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qtbASNavigation = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            this.qASQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASNouveau = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qASEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtId = new System.Windows.Forms.TextBox();
            this.txtIdRepresentant = new System.Windows.Forms.TextBox();
            this.txtOuvertPar = new System.Windows.Forms.TextBox();
            this.qrAppelService = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnRechercheRef = new System.Windows.Forms.PictureBox();
            this.lblReference = new System.Windows.Forms.Label();
            this.txtReference = new System.Windows.Forms.TextBox();
            this.lblAdresse3 = new System.Windows.Forms.Label();
            this.lblAdresse2 = new System.Windows.Forms.Label();
            this.lblAdresse1 = new System.Windows.Forms.Label();
            this.lblNom = new System.Windows.Forms.Label();
            this.btnClient = new System.Windows.Forms.PictureBox();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblAppelService = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.btnAppelService = new System.Windows.Forms.PictureBox();
            this.chkMemeInfo = new System.Windows.Forms.CheckBox();
            this.txtLivraisonAdresse3 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse2 = new System.Windows.Forms.TextBox();
            this.txtLivraisonAdresse1 = new System.Windows.Forms.TextBox();
            this.lblNomAdresseLivraison = new System.Windows.Forms.Label();
            this.txtLivraisonNom = new System.Windows.Forms.TextBox();
            this.cbTypeAppel = new System.Windows.Forms.ComboBox();
            this.lblTypeAppel = new System.Windows.Forms.Label();
            this.lblFournisseurService = new System.Windows.Forms.Label();
            this.lblRepresentant = new System.Windows.Forms.Label();
            this.btnFournisseurService = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFournisseurService = new System.Windows.Forms.TextBox();
            this.btnRepresentant = new System.Windows.Forms.PictureBox();
            this.lblNotreRepresentant = new System.Windows.Forms.Label();
            this.txtRepresentant = new System.Windows.Forms.TextBox();
            this.btnFournisseur = new System.Windows.Forms.PictureBox();
            this.lblFournisseur = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.lblOuvertPar = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDateRemiseFournisseur = new ControlesRensatix.ChoixDate();
            this.txtDateRemiseFS = new ControlesRensatix.ChoixDate();
            this.lblDateRemiseFourn = new System.Windows.Forms.Label();
            this.lblDateRemiseAuRep = new System.Windows.Forms.Label();
            this.lblStatut = new System.Windows.Forms.Label();
            this.rbFerme = new System.Windows.Forms.RadioButton();
            this.rbEnAttente = new System.Windows.Forms.RadioButton();
            this.rbOuvert = new System.Windows.Forms.RadioButton();
            this.txtDateFermeture = new System.Windows.Forms.Label();
            this.txtDateOuverture = new System.Windows.Forms.Label();
            this.lblDateOuverture = new System.Windows.Forms.Label();
            this.lblDateFermeture = new System.Windows.Forms.Label();
            this.lblMateriel = new System.Windows.Forms.Label();
            this.txtCoutMateriel = new System.Windows.Forms.TextBox();
            this.lblNoReclamation = new System.Windows.Forms.Label();
            this.txtReclamation = new System.Windows.Forms.TextBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.lblBonRequisition = new System.Windows.Forms.Label();
            this.txtNoRequisition = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblCoutTotal = new System.Windows.Forms.Label();
            this.txtCoutMO = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.lblMainDoeuvres = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labDateRappel = new System.Windows.Forms.Label();
            this.chxDateRappel = new ControlesRensatix.ChoixDate();
            this.tabAS = new RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabDescription = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblSuiviAppel = new System.Windows.Forms.Label();
            this.txtSuivi = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tabNote = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.txtNotePrivee = new System.Windows.Forms.TextBox();
            this.tabRendezVous = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.qASReparation2 = new System.Windows.Forms.Button();
            this.btnHoraire = new System.Windows.Forms.Button();
            this.dgvRendezVous = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colFournisseurService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeAssignation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatutIns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelectionne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabRendezVousNouveau = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dgvNotesShow = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColDateUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateHeure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLieu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColParticipants = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatutRV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColModifie = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnRendezVous = new System.Windows.Forms.Button();
            this.tabPiecesJointes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnCherchePJ = new System.Windows.Forms.Button();
            this.dgvPieceJointe = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChemin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetruire = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabNouvelleTransaction = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.btnSoumission = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dgvSuiviTransaction = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDateFacture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTypeTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIdTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFacture = new System.Windows.Forms.Button();
            this.btnBonDeVente = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qtbAppelService)).BeginInit();
            this.qtbAppelService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheRef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAppelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFournisseurService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRepresentant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFournisseur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAS)).BeginInit();
            this.tabAS.SuspendLayout();
            this.tabDescription.SuspendLayout();
            this.tabNote.SuspendLayout();
            this.tabRendezVous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRendezVous)).BeginInit();
            this.tabRendezVousNouveau.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesShow)).BeginInit();
            this.tabPiecesJointes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).BeginInit();
            this.tabNouvelleTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuiviTransaction)).BeginInit();
            this.SuspendLayout();
            // 
            // qtbAppelService
            // 
            this.qtbAppelService.Controls.Add(this.qtbReparation);
            this.qtbAppelService.Controls.Add(this.qtbASNavigation);
            this.qtbAppelService.Controls.Add(this.qtbASQuitter);
            this.qtbAppelService.Controls.Add(this.txtId);
            this.qtbAppelService.Controls.Add(this.txtIdRepresentant);
            this.qtbAppelService.Controls.Add(this.txtOuvertPar);
            this.qtbAppelService.Dock = System.Windows.Forms.DockStyle.Top;
            this.qtbAppelService.Location = new System.Drawing.Point(0, 28);
            this.qtbAppelService.Name = "qtbAppelService";
            this.qtbAppelService.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qtbAppelService.Size = new System.Drawing.Size(1231, 34);
            this.qtbAppelService.TabIndex = 8;
            // 
            // qtbReparation
            // 
            this.qtbReparation.Configuration.CanClose = false;
            this.qtbReparation.Configuration.CanCustomize = false;
            this.qtbReparation.Configuration.CanFloat = false;
            this.qtbReparation.Configuration.CanMove = false;
            this.qtbReparation.Location = new System.Drawing.Point(263, 2);
            this.qtbReparation.Name = "qtbReparation";
            this.qtbReparation.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            this.qtbReparation.RequestedPosition = 263;
            this.qtbReparation.RowIndex = 0;
            this.qtbReparation.Size = new System.Drawing.Size(95, 30);
            this.qtbReparation.TabIndex = 12;
            this.qtbReparation.Tag = "";
            this.qtbReparation.ToolBarIndex = 1;
            this.qtbReparation.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qASImprimer,
            this.qASReparation});
            // 
            // qASImprimer
            // 
            this.qASImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qASImprimer.Icon")));
            this.qASImprimer.Title = RENSATIX.Strings.en_CA.AppelDeService.Imprimer;
            this.qASImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASImprimer_MenuItemActivated);
            // 
            // qASReparation
            // 
            this.qASReparation.Enabled = false;
            this.qASReparation.Icon = ((System.Drawing.Icon)(resources.GetObject("qASReparation.Icon")));
            this.qASReparation.Title = RENSATIX.Strings.en_CA.AppelDeService.BLReparation;
            this.qASReparation.Visible = false;
            this.qASReparation.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASReparation_MenuItemActivated);
            // 
            // qtbASNavigation
            // 
            this.qtbASNavigation.Configuration.CanClose = false;
            this.qtbASNavigation.Configuration.CanCustomize = false;
            this.qtbASNavigation.Configuration.CanFloat = false;
            this.qtbASNavigation.Configuration.CanMove = false;
            this.qtbASNavigation.Location = new System.Drawing.Point(360, 2);
            this.qtbASNavigation.Name = "qtbASNavigation";
            this.qtbASNavigation.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASNavigation.RequestedPosition = 360;
            this.qtbASNavigation.RowIndex = 0;
            this.qtbASNavigation.Size = new System.Drawing.Size(101, 30);
            this.qtbASNavigation.TabIndex = 10;
            this.qtbASNavigation.ToolBarIndex = 2;
            this.qtbASNavigation.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.ItemType = Qios.DevSuite.Components.QToolItemType.Button;
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // qtbASQuitter
            // 
            this.qtbASQuitter.Configuration.CanClose = false;
            this.qtbASQuitter.Configuration.CanCustomize = false;
            this.qtbASQuitter.Configuration.CanMove = false;
            this.qtbASQuitter.Location = new System.Drawing.Point(2, 2);
            this.qtbASQuitter.Name = "qtbASQuitter";
            this.qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASQuitter.RequestedPosition = 2;
            this.qtbASQuitter.RowIndex = 0;
            this.qtbASQuitter.Size = new System.Drawing.Size(259, 30);
            this.qtbASQuitter.TabIndex = 8;
            this.qtbASQuitter.ToolBarIndex = 0;
            this.qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qASQuitter,
            this.qASNouveau,
            this.qASEnregistrer});
            // 
            // qASQuitter
            // 
            this.qASQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qASQuitter.Icon")));
            this.qASQuitter.Title = RENSATIX.Strings.en_CA.AppelDeService.Fermer;
            this.qASQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASQuitter_MenuItemActivated);
            // 
            // qASNouveau
            // 
            this.qASNouveau.Icon = ((System.Drawing.Icon)(resources.GetObject("qASNouveau.Icon")));
            this.qASNouveau.Title = RENSATIX.Strings.en_CA.AppelDeService.ViderEcran;
            this.qASNouveau.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASNouveau_MenuItemActivated);
            // 
            // qASEnregistrer
            // 
            this.qASEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qASEnregistrer.Icon")));
            this.qASEnregistrer.Title = RENSATIX.Strings.en_CA.AppelDeService.Enregistrer;
            this.qASEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qASEnregistrer_MenuItemActivated);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(838, 6);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(53, 21);
            this.txtId.TabIndex = 90;
            this.txtId.Visible = false;
            // 
            // txtIdRepresentant
            // 
            this.txtIdRepresentant.Location = new System.Drawing.Point(778, 6);
            this.txtIdRepresentant.Name = "txtIdRepresentant";
            this.txtIdRepresentant.Size = new System.Drawing.Size(53, 21);
            this.txtIdRepresentant.TabIndex = 208;
            this.txtIdRepresentant.Visible = false;
            // 
            // txtOuvertPar
            // 
            this.txtOuvertPar.Location = new System.Drawing.Point(897, 6);
            this.txtOuvertPar.Name = "txtOuvertPar";
            this.txtOuvertPar.Size = new System.Drawing.Size(53, 21);
            this.txtOuvertPar.TabIndex = 209;
            this.txtOuvertPar.Visible = false;
            // 
            // qrAppelService
            // 
            this.qrAppelService.Location = new System.Drawing.Point(0, 0);
            this.qrAppelService.Name = "qrAppelService";
            this.qrAppelService.Size = new System.Drawing.Size(1231, 28);
            this.qrAppelService.TabIndex = 13;
            this.qrAppelService.Text = "Appel de service";
            // 
            // btnRechercheRef
            // 
            this.btnRechercheRef.BackColor = System.Drawing.Color.Transparent;
            this.btnRechercheRef.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheRef.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheRef.Image")));
            this.btnRechercheRef.Location = new System.Drawing.Point(465, 103);
            this.btnRechercheRef.Name = "btnRechercheRef";
            this.btnRechercheRef.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheRef.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRechercheRef.TabIndex = 86;
            this.btnRechercheRef.TabStop = false;
            this.btnRechercheRef.Click += new System.EventHandler(this.btnRechercheRef_Click);
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblReference.Location = new System.Drawing.Point(262, 106);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(64, 15);
            this.lblReference.TabIndex = 85;
            this.lblReference.Text = "Référence";
            this.lblReference.Click += new System.EventHandler(this.lblReference_Click);
            // 
            // txtReference
            // 
            this.txtReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtReference.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtReference.Location = new System.Drawing.Point(348, 105);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(111, 20);
            this.txtReference.TabIndex = 3;
            this.txtReference.Validating += new System.ComponentModel.CancelEventHandler(this.txtReference_Validating);
            // 
            // lblAdresse3
            // 
            this.lblAdresse3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblAdresse3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse3.Location = new System.Drawing.Point(14, 206);
            this.lblAdresse3.Name = "lblAdresse3";
            this.lblAdresse3.Size = new System.Drawing.Size(474, 21);
            this.lblAdresse3.TabIndex = 52;
            this.lblAdresse3.Tag = "";
            // 
            // lblAdresse2
            // 
            this.lblAdresse2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblAdresse2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse2.Location = new System.Drawing.Point(14, 181);
            this.lblAdresse2.Name = "lblAdresse2";
            this.lblAdresse2.Size = new System.Drawing.Size(474, 21);
            this.lblAdresse2.TabIndex = 51;
            this.lblAdresse2.Tag = "";
            // 
            // lblAdresse1
            // 
            this.lblAdresse1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblAdresse1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdresse1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblAdresse1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdresse1.Location = new System.Drawing.Point(14, 157);
            this.lblAdresse1.Name = "lblAdresse1";
            this.lblAdresse1.Size = new System.Drawing.Size(474, 21);
            this.lblAdresse1.TabIndex = 50;
            this.lblAdresse1.Tag = "";
            // 
            // lblNom
            // 
            this.lblNom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblNom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblNom.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNom.Location = new System.Drawing.Point(14, 133);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(474, 21);
            this.lblNom.TabIndex = 3;
            this.lblNom.Tag = "";
            // 
            // btnClient
            // 
            this.btnClient.BackColor = System.Drawing.Color.Transparent;
            this.btnClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClient.Image = ((System.Drawing.Image)(resources.GetObject("btnClient.Image")));
            this.btnClient.Location = new System.Drawing.Point(219, 104);
            this.btnClient.Name = "btnClient";
            this.btnClient.Size = new System.Drawing.Size(23, 23);
            this.btnClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClient.TabIndex = 48;
            this.btnClient.TabStop = false;
            this.btnClient.Click += new System.EventHandler(this.btnClient_Click);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(11, 108);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(38, 15);
            this.lblClient.TabIndex = 47;
            this.lblClient.Text = "Client";
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(113, 105);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(100, 21);
            this.txtClient.TabIndex = 1;
            this.txtClient.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // lblAppelService
            // 
            this.lblAppelService.AutoSize = true;
            this.lblAppelService.Location = new System.Drawing.Point(11, 81);
            this.lblAppelService.Name = "lblAppelService";
            this.lblAppelService.Size = new System.Drawing.Size(96, 15);
            this.lblAppelService.TabIndex = 1;
            this.lblAppelService.Text = "Appel de service";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(113, 78);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // btnAppelService
            // 
            this.btnAppelService.BackColor = System.Drawing.Color.Transparent;
            this.btnAppelService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAppelService.Image = ((System.Drawing.Image)(resources.GetObject("btnAppelService.Image")));
            this.btnAppelService.Location = new System.Drawing.Point(219, 77);
            this.btnAppelService.Name = "btnAppelService";
            this.btnAppelService.Size = new System.Drawing.Size(23, 23);
            this.btnAppelService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnAppelService.TabIndex = 50;
            this.btnAppelService.TabStop = false;
            this.btnAppelService.Click += new System.EventHandler(this.btnAppelService_Click);
            // 
            // chkMemeInfo
            // 
            this.chkMemeInfo.AutoSize = true;
            this.chkMemeInfo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMemeInfo.Location = new System.Drawing.Point(763, 105);
            this.chkMemeInfo.Name = "chkMemeInfo";
            this.chkMemeInfo.Size = new System.Drawing.Size(133, 19);
            this.chkMemeInfo.TabIndex = 50;
            this.chkMemeInfo.TabStop = false;
            this.chkMemeInfo.Text = RENSATIX.Strings.en_CA.AppelDeService.MemeInfo;
            this.chkMemeInfo.UseVisualStyleBackColor = true;
            this.chkMemeInfo.Click += new System.EventHandler(this.chkMemeInfo_Click);
            // 
            // txtLivraisonAdresse3
            // 
            this.txtLivraisonAdresse3.Location = new System.Drawing.Point(525, 206);
            this.txtLivraisonAdresse3.Name = "txtLivraisonAdresse3";
            this.txtLivraisonAdresse3.Size = new System.Drawing.Size(371, 21);
            this.txtLivraisonAdresse3.TabIndex = 7;
            this.txtLivraisonAdresse3.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // txtLivraisonAdresse2
            // 
            this.txtLivraisonAdresse2.Location = new System.Drawing.Point(525, 181);
            this.txtLivraisonAdresse2.Name = "txtLivraisonAdresse2";
            this.txtLivraisonAdresse2.Size = new System.Drawing.Size(371, 21);
            this.txtLivraisonAdresse2.TabIndex = 6;
            this.txtLivraisonAdresse2.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // txtLivraisonAdresse1
            // 
            this.txtLivraisonAdresse1.Location = new System.Drawing.Point(525, 157);
            this.txtLivraisonAdresse1.Name = "txtLivraisonAdresse1";
            this.txtLivraisonAdresse1.Size = new System.Drawing.Size(371, 21);
            this.txtLivraisonAdresse1.TabIndex = 5;
            this.txtLivraisonAdresse1.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // lblNomAdresseLivraison
            // 
            this.lblNomAdresseLivraison.AutoSize = true;
            this.lblNomAdresseLivraison.Location = new System.Drawing.Point(514, 106);
            this.lblNomAdresseLivraison.Name = "lblNomAdresseLivraison";
            this.lblNomAdresseLivraison.Size = new System.Drawing.Size(159, 15);
            this.lblNomAdresseLivraison.TabIndex = 49;
            this.lblNomAdresseLivraison.Text = "Nom et adresse de livraison";
            // 
            // txtLivraisonNom
            // 
            this.txtLivraisonNom.Location = new System.Drawing.Point(525, 133);
            this.txtLivraisonNom.Name = "txtLivraisonNom";
            this.txtLivraisonNom.Size = new System.Drawing.Size(371, 21);
            this.txtLivraisonNom.TabIndex = 4;
            this.txtLivraisonNom.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // cbTypeAppel
            // 
            this.cbTypeAppel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeAppel.DropDownWidth = 200;
            this.cbTypeAppel.FormattingEnabled = true;
            this.cbTypeAppel.Location = new System.Drawing.Point(348, 77);
            this.cbTypeAppel.Name = "cbTypeAppel";
            this.cbTypeAppel.Size = new System.Drawing.Size(140, 23);
            this.cbTypeAppel.TabIndex = 2;
            this.cbTypeAppel.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // lblTypeAppel
            // 
            this.lblTypeAppel.AutoSize = true;
            this.lblTypeAppel.Location = new System.Drawing.Point(262, 81);
            this.lblTypeAppel.Name = "lblTypeAppel";
            this.lblTypeAppel.Size = new System.Drawing.Size(77, 15);
            this.lblTypeAppel.TabIndex = 53;
            this.lblTypeAppel.Text = "Type d\'appel";
            // 
            // lblFournisseurService
            // 
            this.lblFournisseurService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblFournisseurService.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseurService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblFournisseurService.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseurService.Location = new System.Drawing.Point(931, 257);
            this.lblFournisseurService.Name = "lblFournisseurService";
            this.lblFournisseurService.Size = new System.Drawing.Size(256, 19);
            this.lblFournisseurService.TabIndex = 58;
            // 
            // lblRepresentant
            // 
            this.lblRepresentant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblRepresentant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRepresentant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblRepresentant.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblRepresentant.Location = new System.Drawing.Point(931, 208);
            this.lblRepresentant.Name = "lblRepresentant";
            this.lblRepresentant.Size = new System.Drawing.Size(256, 19);
            this.lblRepresentant.TabIndex = 57;
            // 
            // btnFournisseurService
            // 
            this.btnFournisseurService.BackColor = System.Drawing.Color.Transparent;
            this.btnFournisseurService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFournisseurService.Image = ((System.Drawing.Image)(resources.GetObject("btnFournisseurService.Image")));
            this.btnFournisseurService.Location = new System.Drawing.Point(1193, 230);
            this.btnFournisseurService.Name = "btnFournisseurService";
            this.btnFournisseurService.Size = new System.Drawing.Size(23, 23);
            this.btnFournisseurService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnFournisseurService.TabIndex = 56;
            this.btnFournisseurService.TabStop = false;
            this.btnFournisseurService.Click += new System.EventHandler(this.btnFournisseurService_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(927, 234);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 15);
            this.label6.TabIndex = 55;
            this.label6.Text = "Fournisseur de service";
            // 
            // txtFournisseurService
            // 
            this.txtFournisseurService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseurService.Location = new System.Drawing.Point(1066, 231);
            this.txtFournisseurService.Name = "txtFournisseurService";
            this.txtFournisseurService.Size = new System.Drawing.Size(121, 21);
            this.txtFournisseurService.TabIndex = 10;
            this.txtFournisseurService.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtFournisseurService.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseurService_Validating);
            // 
            // btnRepresentant
            // 
            this.btnRepresentant.BackColor = System.Drawing.Color.Transparent;
            this.btnRepresentant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRepresentant.Image = ((System.Drawing.Image)(resources.GetObject("btnRepresentant.Image")));
            this.btnRepresentant.Location = new System.Drawing.Point(1193, 182);
            this.btnRepresentant.Name = "btnRepresentant";
            this.btnRepresentant.Size = new System.Drawing.Size(23, 23);
            this.btnRepresentant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnRepresentant.TabIndex = 53;
            this.btnRepresentant.TabStop = false;
            this.btnRepresentant.Click += new System.EventHandler(this.btnRepresentant_Click);
            // 
            // lblNotreRepresentant
            // 
            this.lblNotreRepresentant.AutoSize = true;
            this.lblNotreRepresentant.Location = new System.Drawing.Point(927, 186);
            this.lblNotreRepresentant.Name = "lblNotreRepresentant";
            this.lblNotreRepresentant.Size = new System.Drawing.Size(109, 15);
            this.lblNotreRepresentant.TabIndex = 52;
            this.lblNotreRepresentant.Text = "Notre représentant";
            // 
            // txtRepresentant
            // 
            this.txtRepresentant.Location = new System.Drawing.Point(1066, 183);
            this.txtRepresentant.Name = "txtRepresentant";
            this.txtRepresentant.Size = new System.Drawing.Size(121, 21);
            this.txtRepresentant.TabIndex = 9;
            this.txtRepresentant.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtRepresentant.Validating += new System.ComponentModel.CancelEventHandler(this.txtRepresentant_Validating);
            // 
            // btnFournisseur
            // 
            this.btnFournisseur.BackColor = System.Drawing.Color.Transparent;
            this.btnFournisseur.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFournisseur.Image = ((System.Drawing.Image)(resources.GetObject("btnFournisseur.Image")));
            this.btnFournisseur.Location = new System.Drawing.Point(1193, 281);
            this.btnFournisseur.Name = "btnFournisseur";
            this.btnFournisseur.Size = new System.Drawing.Size(23, 23);
            this.btnFournisseur.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnFournisseur.TabIndex = 63;
            this.btnFournisseur.TabStop = false;
            this.btnFournisseur.Click += new System.EventHandler(this.btnFournisseur_Click);
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblFournisseur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblFournisseur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournisseur.Location = new System.Drawing.Point(930, 308);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(257, 19);
            this.lblFournisseur.TabIndex = 62;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(927, 285);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 15);
            this.label12.TabIndex = 59;
            this.label12.Text = "Fournisseur";
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournisseur.Location = new System.Drawing.Point(1066, 282);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(121, 21);
            this.txtFournisseur.TabIndex = 11;
            this.txtFournisseur.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtFournisseur.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournisseur_Validating);
            // 
            // lblOuvertPar
            // 
            this.lblOuvertPar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblOuvertPar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOuvertPar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblOuvertPar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOuvertPar.Location = new System.Drawing.Point(1066, 695);
            this.lblOuvertPar.Name = "lblOuvertPar";
            this.lblOuvertPar.Size = new System.Drawing.Size(121, 20);
            this.lblOuvertPar.TabIndex = 209;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(927, 696);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 15);
            this.label20.TabIndex = 208;
            this.label20.Text = "Ouvert par";
            // 
            // txtDateRemiseFournisseur
            // 
            this.txtDateRemiseFournisseur.CalendrierOuvert = false;
            this.txtDateRemiseFournisseur.Date = new System.DateTime(((long)(0)));
            this.txtDateRemiseFournisseur.DateSaisie = "01010001";
            this.txtDateRemiseFournisseur.DateTexte = "1 January 0001";
            this.txtDateRemiseFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtDateRemiseFournisseur.FormatAfficheDate = null;
            this.txtDateRemiseFournisseur.Location = new System.Drawing.Point(754, 233);
            this.txtDateRemiseFournisseur.MinimumSize = new System.Drawing.Size(23, 23);
            this.txtDateRemiseFournisseur.Name = "txtDateRemiseFournisseur";
            this.txtDateRemiseFournisseur.Size = new System.Drawing.Size(146, 23);
            this.txtDateRemiseFournisseur.TabIndex = 14;
            this.txtDateRemiseFournisseur.TabStop = false;
            this.txtDateRemiseFournisseur.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtDateRemise_MouseClick);
            // 
            // txtDateRemiseFS
            // 
            this.txtDateRemiseFS.CalendrierOuvert = false;
            this.txtDateRemiseFS.Date = new System.DateTime(((long)(0)));
            this.txtDateRemiseFS.DateSaisie = "01010001";
            this.txtDateRemiseFS.DateTexte = "1 January 0001";
            this.txtDateRemiseFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtDateRemiseFS.FormatAfficheDate = null;
            this.txtDateRemiseFS.Location = new System.Drawing.Point(754, 258);
            this.txtDateRemiseFS.MinimumSize = new System.Drawing.Size(23, 23);
            this.txtDateRemiseFS.Name = "txtDateRemiseFS";
            this.txtDateRemiseFS.Size = new System.Drawing.Size(146, 23);
            this.txtDateRemiseFS.TabIndex = 15;
            this.txtDateRemiseFS.TabStop = false;
            // 
            // lblDateRemiseFourn
            // 
            this.lblDateRemiseFourn.AutoSize = true;
            this.lblDateRemiseFourn.Location = new System.Drawing.Point(514, 261);
            this.lblDateRemiseFourn.Name = "lblDateRemiseFourn";
            this.lblDateRemiseFourn.Size = new System.Drawing.Size(230, 15);
            this.lblDateRemiseFourn.TabIndex = 65;
            this.lblDateRemiseFourn.Text = "Date de remise au fournisseur de service";
            // 
            // lblDateRemiseAuRep
            // 
            this.lblDateRemiseAuRep.AutoSize = true;
            this.lblDateRemiseAuRep.Location = new System.Drawing.Point(514, 235);
            this.lblDateRemiseAuRep.Name = "lblDateRemiseAuRep";
            this.lblDateRemiseAuRep.Size = new System.Drawing.Size(180, 15);
            this.lblDateRemiseAuRep.TabIndex = 57;
            this.lblDateRemiseAuRep.Text = "Date de remise au représentant";
            // 
            // lblStatut
            // 
            this.lblStatut.AutoSize = true;
            this.lblStatut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblStatut.Location = new System.Drawing.Point(11, 261);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(44, 15);
            this.lblStatut.TabIndex = 36;
            this.lblStatut.Text = "Statut";
            // 
            // rbFerme
            // 
            this.rbFerme.AutoSize = true;
            this.rbFerme.Location = new System.Drawing.Point(278, 259);
            this.rbFerme.Name = "rbFerme";
            this.rbFerme.Size = new System.Drawing.Size(61, 19);
            this.rbFerme.TabIndex = 35;
            this.rbFerme.Text = RENSATIX.Strings.en_CA.AppelDeService.Ferme;
            this.rbFerme.UseVisualStyleBackColor = true;
            this.rbFerme.CheckedChanged += new System.EventHandler(this.rbFerme_CheckedChanged);
            this.rbFerme.Click += new System.EventHandler(this.rbFerme_Click);
            // 
            // rbEnAttente
            // 
            this.rbEnAttente.AutoSize = true;
            this.rbEnAttente.Location = new System.Drawing.Point(192, 259);
            this.rbEnAttente.Name = "rbEnAttente";
            this.rbEnAttente.Size = new System.Drawing.Size(80, 19);
            this.rbEnAttente.TabIndex = 34;
            this.rbEnAttente.Text = RENSATIX.Strings.en_CA.AppelDeService.EnAtt;
            this.rbEnAttente.UseVisualStyleBackColor = true;
            // 
            // rbOuvert
            // 
            this.rbOuvert.AutoSize = true;
            this.rbOuvert.Checked = true;
            this.rbOuvert.Location = new System.Drawing.Point(116, 259);
            this.rbOuvert.Name = "rbOuvert";
            this.rbOuvert.Size = new System.Drawing.Size(73, 19);
            this.rbOuvert.TabIndex = 33;
            this.rbOuvert.TabStop = true;
            this.rbOuvert.Text = "En cours";
            this.rbOuvert.UseVisualStyleBackColor = true;
            this.rbOuvert.Click += new System.EventHandler(this.rbOuvert_Click);
            // 
            // txtDateFermeture
            // 
            this.txtDateFermeture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtDateFermeture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDateFermeture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtDateFermeture.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtDateFermeture.Location = new System.Drawing.Point(1066, 670);
            this.txtDateFermeture.Name = "txtDateFermeture";
            this.txtDateFermeture.Size = new System.Drawing.Size(121, 20);
            this.txtDateFermeture.TabIndex = 32;
            this.txtDateFermeture.Click += new System.EventHandler(this.txtDateFermeture_Click);
            // 
            // txtDateOuverture
            // 
            this.txtDateOuverture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtDateOuverture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDateOuverture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.txtDateOuverture.Location = new System.Drawing.Point(1066, 645);
            this.txtDateOuverture.Name = "txtDateOuverture";
            this.txtDateOuverture.Size = new System.Drawing.Size(121, 20);
            this.txtDateOuverture.TabIndex = 31;
            // 
            // lblDateOuverture
            // 
            this.lblDateOuverture.AutoSize = true;
            this.lblDateOuverture.Location = new System.Drawing.Point(927, 646);
            this.lblDateOuverture.Name = "lblDateOuverture";
            this.lblDateOuverture.Size = new System.Drawing.Size(97, 15);
            this.lblDateOuverture.TabIndex = 30;
            this.lblDateOuverture.Text = "Date d\'ouverture";
            // 
            // lblDateFermeture
            // 
            this.lblDateFermeture.AutoSize = true;
            this.lblDateFermeture.Location = new System.Drawing.Point(927, 671);
            this.lblDateFermeture.Name = "lblDateFermeture";
            this.lblDateFermeture.Size = new System.Drawing.Size(106, 15);
            this.lblDateFermeture.TabIndex = 29;
            this.lblDateFermeture.Text = "Date de fermeture";
            // 
            // lblMateriel
            // 
            this.lblMateriel.AutoSize = true;
            this.lblMateriel.Location = new System.Drawing.Point(927, 410);
            this.lblMateriel.Name = "lblMateriel";
            this.lblMateriel.Size = new System.Drawing.Size(52, 15);
            this.lblMateriel.TabIndex = 63;
            this.lblMateriel.Text = "Matériel";
            // 
            // txtCoutMateriel
            // 
            this.txtCoutMateriel.Location = new System.Drawing.Point(1066, 410);
            this.txtCoutMateriel.Name = "txtCoutMateriel";
            this.txtCoutMateriel.Size = new System.Drawing.Size(83, 21);
            this.txtCoutMateriel.TabIndex = 12;
            this.txtCoutMateriel.TabStop = false;
            this.txtCoutMateriel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCoutMateriel.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtCoutMateriel.Validating += new System.ComponentModel.CancelEventHandler(this.txtCoutMateriel_Validating);
            // 
            // lblNoReclamation
            // 
            this.lblNoReclamation.AutoSize = true;
            this.lblNoReclamation.Location = new System.Drawing.Point(928, 106);
            this.lblNoReclamation.Name = "lblNoReclamation";
            this.lblNoReclamation.Size = new System.Drawing.Size(108, 15);
            this.lblNoReclamation.TabIndex = 92;
            this.lblNoReclamation.Text = "No de réclamation";
            // 
            // txtReclamation
            // 
            this.txtReclamation.Location = new System.Drawing.Point(1066, 105);
            this.txtReclamation.Name = "txtReclamation";
            this.txtReclamation.Size = new System.Drawing.Size(121, 21);
            this.txtReclamation.TabIndex = 8;
            this.txtReclamation.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // lblBonRequisition
            // 
            this.lblBonRequisition.AutoSize = true;
            this.lblBonRequisition.Location = new System.Drawing.Point(928, 134);
            this.lblBonRequisition.Name = "lblBonRequisition";
            this.lblBonRequisition.Size = new System.Drawing.Size(106, 15);
            this.lblBonRequisition.TabIndex = 97;
            this.lblBonRequisition.Text = "Bon de réquisition";
            // 
            // txtNoRequisition
            // 
            this.txtNoRequisition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.txtNoRequisition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtNoRequisition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.txtNoRequisition.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtNoRequisition.Location = new System.Drawing.Point(1066, 133);
            this.txtNoRequisition.Name = "txtNoRequisition";
            this.txtNoRequisition.Size = new System.Drawing.Size(121, 21);
            this.txtNoRequisition.TabIndex = 207;
            // 
            // lblCoutTotal
            // 
            this.lblCoutTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblCoutTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCoutTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblCoutTotal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCoutTotal.Location = new System.Drawing.Point(1066, 463);
            this.lblCoutTotal.Name = "lblCoutTotal";
            this.lblCoutTotal.Size = new System.Drawing.Size(84, 21);
            this.lblCoutTotal.TabIndex = 64;
            this.lblCoutTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtCoutMO
            // 
            this.txtCoutMO.Location = new System.Drawing.Point(1066, 436);
            this.txtCoutMO.Name = "txtCoutMO";
            this.txtCoutMO.Size = new System.Drawing.Size(83, 21);
            this.txtCoutMO.TabIndex = 13;
            this.txtCoutMO.TabStop = false;
            this.txtCoutMO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCoutMO.TextChanged += new System.EventHandler(this.ValeurModifiee);
            this.txtCoutMO.Validating += new System.ComponentModel.CancelEventHandler(this.txtCoutMO_Validating);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(927, 464);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(58, 15);
            this.label23.TabIndex = 63;
            this.label23.Text = "Coût total";
            // 
            // lblMainDoeuvres
            // 
            this.lblMainDoeuvres.AutoSize = true;
            this.lblMainDoeuvres.Location = new System.Drawing.Point(927, 436);
            this.lblMainDoeuvres.Name = "lblMainDoeuvres";
            this.lblMainDoeuvres.Size = new System.Drawing.Size(91, 15);
            this.lblMainDoeuvres.TabIndex = 63;
            this.lblMainDoeuvres.Text = "Main d\'oeuvres";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(922, 385);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 15);
            this.label1.TabIndex = 212;
            this.label1.Text = "Coût de la réclamation";
            // 
            // labDateRappel
            // 
            this.labDateRappel.AutoSize = true;
            this.labDateRappel.Location = new System.Drawing.Point(927, 622);
            this.labDateRappel.Name = "labDateRappel";
            this.labDateRappel.Size = new System.Drawing.Size(77, 15);
            this.labDateRappel.TabIndex = 213;
            this.labDateRappel.Text = "Date de suivi";
            // 
            // chxDateRappel
            // 
            this.chxDateRappel.CalendrierOuvert = false;
            this.chxDateRappel.Date = new System.DateTime(((long)(0)));
            this.chxDateRappel.DateSaisie = "01010001";
            this.chxDateRappel.DateTexte = "1 January 0001";
            this.chxDateRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chxDateRappel.FormatAfficheDate = null;
            this.chxDateRappel.Location = new System.Drawing.Point(1066, 619);
            this.chxDateRappel.MinimumSize = new System.Drawing.Size(23, 23);
            this.chxDateRappel.Name = "chxDateRappel";
            this.chxDateRappel.Size = new System.Drawing.Size(146, 23);
            this.chxDateRappel.TabIndex = 214;
            this.chxDateRappel.TabStop = false;
            // 
            // tabAS
            // 
            this.tabAS.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabAS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabAS.BeforeTouchSize = new System.Drawing.Size(893, 431);
            this.tabAS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabAS.BorderWidth = 3;
            this.tabAS.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.tabAS.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.tabAS.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.tabAS.Controls.Add(this.tabDescription);
            this.tabAS.Controls.Add(this.tabNote);
            this.tabAS.Controls.Add(this.tabRendezVous);
            this.tabAS.Controls.Add(this.tabRendezVousNouveau);
            this.tabAS.Controls.Add(this.tabPiecesJointes);
            this.tabAS.Controls.Add(this.tabNouvelleTransaction);
            this.tabAS.FocusOnTabClick = false;
            this.tabAS.InactiveTabColor = System.Drawing.Color.Transparent;
            this.tabAS.Location = new System.Drawing.Point(10, 287);
            this.tabAS.Name = "tabAS";
            this.tabAS.Size = new System.Drawing.Size(893, 431);
            this.tabAS.TabIndex = 211;
            this.tabAS.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.tabAS.TabStop = false;
            this.tabAS.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabAS.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.lblSuiviAppel);
            this.tabDescription.Controls.Add(this.txtSuivi);
            this.tabDescription.Controls.Add(this.lblDescription);
            this.tabDescription.Controls.Add(this.txtDescription);
            this.tabDescription.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.page_edit));
            this.tabDescription.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDescription.Location = new System.Drawing.Point(0, 24);
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.ShowCloseButton = true;
            this.tabDescription.Size = new System.Drawing.Size(893, 407);
            this.tabDescription.TabIndex = 1;
            this.tabDescription.Text = RENSATIX.Strings.en_CA.AppelDeService.DescripSuivi;
            this.tabDescription.ThemesEnabled = false;
            // 
            // lblSuiviAppel
            // 
            this.lblSuiviAppel.AutoSize = true;
            this.lblSuiviAppel.Location = new System.Drawing.Point(8, 114);
            this.lblSuiviAppel.Name = "lblSuiviAppel";
            this.lblSuiviAppel.Size = new System.Drawing.Size(90, 15);
            this.lblSuiviAppel.TabIndex = 65;
            this.lblSuiviAppel.Text = "Suivi de l\'appel";
            // 
            // txtSuivi
            // 
            this.txtSuivi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuivi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSuivi.Location = new System.Drawing.Point(8, 130);
            this.txtSuivi.Multiline = true;
            this.txtSuivi.Name = "txtSuivi";
            this.txtSuivi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSuivi.Size = new System.Drawing.Size(877, 270);
            this.txtSuivi.TabIndex = 2;
            this.txtSuivi.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 15);
            this.lblDescription.TabIndex = 64;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(8, 25);
            this.txtDescription.MaxLength = 800;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(877, 82);
            this.txtDescription.TabIndex = 1;
            // 
            // tabNote
            // 
            this.tabNote.Controls.Add(this.txtNotePrivee);
            this.tabNote.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.page_key));
            this.tabNote.ImageSize = new System.Drawing.Size(16, 16);
            this.tabNote.Location = new System.Drawing.Point(0, 24);
            this.tabNote.Name = "tabNote";
            this.tabNote.ShowCloseButton = true;
            this.tabNote.Size = new System.Drawing.Size(893, 407);
            this.tabNote.TabIndex = 2;
            this.tabNote.Text = RENSATIX.Strings.en_CA.AppelDeService.NotePrive;
            this.tabNote.ThemesEnabled = false;
            // 
            // txtNotePrivee
            // 
            this.txtNotePrivee.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotePrivee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNotePrivee.Location = new System.Drawing.Point(8, 5);
            this.txtNotePrivee.Multiline = true;
            this.txtNotePrivee.Name = "txtNotePrivee";
            this.txtNotePrivee.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotePrivee.Size = new System.Drawing.Size(877, 395);
            this.txtNotePrivee.TabIndex = 53;
            this.txtNotePrivee.TabStop = false;
            this.txtNotePrivee.TextChanged += new System.EventHandler(this.ValeurModifiee);
            // 
            // tabRendezVous
            // 
            this.tabRendezVous.Controls.Add(this.qASReparation2);
            this.tabRendezVous.Controls.Add(this.btnHoraire);
            this.tabRendezVous.Controls.Add(this.dgvRendezVous);
            this.tabRendezVous.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.role));
            this.tabRendezVous.ImageSize = new System.Drawing.Size(16, 16);
            this.tabRendezVous.Location = new System.Drawing.Point(0, 24);
            this.tabRendezVous.Name = "tabRendezVous";
            this.tabRendezVous.ShowCloseButton = true;
            this.tabRendezVous.Size = new System.Drawing.Size(893, 407);
            this.tabRendezVous.TabIndex = 3;
            this.tabRendezVous.Text = "Installation";
            this.tabRendezVous.ThemesEnabled = false;
            // 
            // qASReparation2
            // 
            this.qASReparation2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.qASReparation2.FlatAppearance.BorderSize = 0;
            this.qASReparation2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.qASReparation2.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.setting_tools));
            this.qASReparation2.Location = new System.Drawing.Point(19, 125);
            this.qASReparation2.Name = "qASReparation2";
            this.qASReparation2.Size = new System.Drawing.Size(145, 80);
            this.qASReparation2.TabIndex = 260;
            this.qASReparation2.Text = "B. L. pour réparation";
            this.qASReparation2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qASReparation2.UseVisualStyleBackColor = true;
            this.qASReparation2.Click += new System.EventHandler(this.qASReparation2_Click);
            // 
            // btnHoraire
            // 
            this.btnHoraire.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHoraire.FlatAppearance.BorderSize = 0;
            this.btnHoraire.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoraire.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.Horaire_jour));
            this.btnHoraire.Location = new System.Drawing.Point(19, 14);
            this.btnHoraire.Name = "btnHoraire";
            this.btnHoraire.Size = new System.Drawing.Size(145, 80);
            this.btnHoraire.TabIndex = 259;
            this.btnHoraire.Text = RENSATIX.Strings.en_CA.AppelDeService.HoraireIns;
            this.btnHoraire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHoraire.UseVisualStyleBackColor = true;
            this.btnHoraire.Click += new System.EventHandler(this.btnHoraire_Click);
            // 
            // dgvRendezVous
            // 
            this.dgvRendezVous.AllowUserToAddRows = false;
            this.dgvRendezVous.AllowUserToDeleteRows = false;
            this.dgvRendezVous.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvRendezVous.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRendezVous.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRendezVous.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvRendezVous.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRendezVous.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRendezVous.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRendezVous.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRendezVous.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRendezVous.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFournisseurService,
            this.colTypeAssignation,
            this.colDate,
            this.colStatutIns,
            this.colSelectionne});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRendezVous.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvRendezVous.EnableHeadersVisualStyles = false;
            this.dgvRendezVous.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvRendezVous.Location = new System.Drawing.Point(199, 9);
            this.dgvRendezVous.MultiSelect = false;
            this.dgvRendezVous.Name = "dgvRendezVous";
            this.dgvRendezVous.ReadOnly = true;
            this.dgvRendezVous.RowHeadersVisible = false;
            this.dgvRendezVous.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRendezVous.Size = new System.Drawing.Size(686, 295);
            this.dgvRendezVous.TabIndex = 258;
            this.dgvRendezVous.TabStop = false;
            this.dgvRendezVous.VirtualMode = true;
            this.dgvRendezVous.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRendezVous_CellClick);
            this.dgvRendezVous.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRendezVous_CellContentClick);
            this.dgvRendezVous.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRendezVous_CellDoubleClick);
            this.dgvRendezVous.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvRendezVous_CellPainting);
            this.dgvRendezVous.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvRendezVous_CellValueNeeded);
            this.dgvRendezVous.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRendezVous_DataError);
            // 
            // colFournisseurService
            // 
            this.colFournisseurService.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFournisseurService.HeaderText = RENSATIX.Strings.en_CA.AppelDeService.FS;
            this.colFournisseurService.Name = "colFournisseurService";
            this.colFournisseurService.ReadOnly = true;
            // 
            // colTypeAssignation
            // 
            this.colTypeAssignation.HeaderText = "Type horaire";
            this.colTypeAssignation.Name = "colTypeAssignation";
            this.colTypeAssignation.ReadOnly = true;
            this.colTypeAssignation.Width = 120;
            // 
            // colDate
            // 
            this.colDate.HeaderText = RENSATIX.Strings.en_CA.AppelDeService.Date;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 140;
            // 
            // colStatutIns
            // 
            this.colStatutIns.HeaderText = RENSATIX.Strings.en_CA.AppelDeService.Statut;
            this.colStatutIns.Name = "colStatutIns";
            this.colStatutIns.ReadOnly = true;
            this.colStatutIns.Width = 140;
            // 
            // colSelectionne
            // 
            this.colSelectionne.HeaderText = "";
            this.colSelectionne.Name = "colSelectionne";
            this.colSelectionne.ReadOnly = true;
            this.colSelectionne.Width = 30;
            // 
            // tabRendezVousNouveau
            // 
            this.tabRendezVousNouveau.Controls.Add(this.dgvNotesShow);
            this.tabRendezVousNouveau.Controls.Add(this.btnRendezVous);
            this.tabRendezVousNouveau.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.calendrier));
            this.tabRendezVousNouveau.ImageSize = new System.Drawing.Size(16, 16);
            this.tabRendezVousNouveau.Location = new System.Drawing.Point(0, 24);
            this.tabRendezVousNouveau.Name = "tabRendezVousNouveau";
            this.tabRendezVousNouveau.ShowCloseButton = true;
            this.tabRendezVousNouveau.Size = new System.Drawing.Size(893, 407);
            this.tabRendezVousNouveau.TabIndex = 6;
            this.tabRendezVousNouveau.Text = "Rendez-vous";
            this.tabRendezVousNouveau.ThemesEnabled = false;
            // 
            // dgvNotesShow
            // 
            this.dgvNotesShow.AllowUserToAddRows = false;
            this.dgvNotesShow.AllowUserToDeleteRows = false;
            this.dgvNotesShow.AllowUserToResizeColumns = false;
            this.dgvNotesShow.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvNotesShow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvNotesShow.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNotesShow.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesShow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNotesShow.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesShow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvNotesShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotesShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDateUsager,
            this.ColMessage,
            this.ColDateHeure,
            this.ColDateFin,
            this.ColLieu,
            this.ColParticipants,
            this.ColStatutRV,
            this.ColModifie});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotesShow.DefaultCellStyle = dataGridViewCellStyle10;
            this.dgvNotesShow.EnableHeadersVisualStyles = false;
            this.dgvNotesShow.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvNotesShow.Location = new System.Drawing.Point(106, 14);
            this.dgvNotesShow.MultiSelect = false;
            this.dgvNotesShow.Name = "dgvNotesShow";
            this.dgvNotesShow.RowHeadersVisible = false;
            this.dgvNotesShow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotesShow.Size = new System.Drawing.Size(784, 386);
            this.dgvNotesShow.TabIndex = 261;
            this.dgvNotesShow.TabStop = false;
            this.dgvNotesShow.VirtualMode = true;
            this.dgvNotesShow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNotesShow_CellClick);
            this.dgvNotesShow.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvNotesShow_CellValueNeeded);
            this.dgvNotesShow.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvNotesShow_ColumnHeaderMouseClick);
            // 
            // ColDateUsager
            // 
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateUsager.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColDateUsager.HeaderText = "Date";
            this.ColDateUsager.Name = "ColDateUsager";
            this.ColDateUsager.ReadOnly = true;
            // 
            // ColMessage
            // 
            this.ColMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColMessage.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColMessage.HeaderText = "Détails";
            this.ColMessage.Name = "ColMessage";
            this.ColMessage.ReadOnly = true;
            // 
            // ColDateHeure
            // 
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateHeure.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColDateHeure.HeaderText = "Début";
            this.ColDateHeure.Name = "ColDateHeure";
            this.ColDateHeure.ReadOnly = true;
            this.ColDateHeure.Width = 80;
            // 
            // ColDateFin
            // 
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColDateFin.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColDateFin.HeaderText = "Fin";
            this.ColDateFin.Name = "ColDateFin";
            this.ColDateFin.ReadOnly = true;
            this.ColDateFin.Width = 80;
            // 
            // ColLieu
            // 
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColLieu.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColLieu.HeaderText = "Lieu";
            this.ColLieu.Name = "ColLieu";
            this.ColLieu.ReadOnly = true;
            this.ColLieu.Width = 80;
            // 
            // ColParticipants
            // 
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColParticipants.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColParticipants.HeaderText = "Participants";
            this.ColParticipants.Name = "ColParticipants";
            this.ColParticipants.ReadOnly = true;
            // 
            // ColStatutRV
            // 
            this.ColStatutRV.HeaderText = "Statut";
            this.ColStatutRV.Name = "ColStatutRV";
            this.ColStatutRV.ReadOnly = true;
            this.ColStatutRV.Width = 60;
            // 
            // ColModifie
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.NullValue = null;
            this.ColModifie.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColModifie.HeaderText = "Modif";
            this.ColModifie.Name = "ColModifie";
            this.ColModifie.ReadOnly = true;
            this.ColModifie.Width = 30;
            // 
            // btnRendezVous
            // 
            this.btnRendezVous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRendezVous.FlatAppearance.BorderSize = 0;
            this.btnRendezVous.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRendezVous.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.calendar));
            this.btnRendezVous.Location = new System.Drawing.Point(19, 14);
            this.btnRendezVous.Name = "btnRendezVous";
            this.btnRendezVous.Size = new System.Drawing.Size(87, 80);
            this.btnRendezVous.TabIndex = 260;
            this.btnRendezVous.Text = "Rendez-vous";
            this.btnRendezVous.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRendezVous.UseVisualStyleBackColor = true;
            this.btnRendezVous.Click += new System.EventHandler(this.btnRendezVous_Click);
            // 
            // tabPiecesJointes
            // 
            this.tabPiecesJointes.Controls.Add(this.btnCherchePJ);
            this.tabPiecesJointes.Controls.Add(this.dgvPieceJointe);
            this.tabPiecesJointes.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.page_attach));
            this.tabPiecesJointes.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPiecesJointes.Location = new System.Drawing.Point(0, 24);
            this.tabPiecesJointes.Name = "tabPiecesJointes";
            this.tabPiecesJointes.ShowCloseButton = true;
            this.tabPiecesJointes.Size = new System.Drawing.Size(893, 407);
            this.tabPiecesJointes.TabIndex = 4;
            this.tabPiecesJointes.Text = RENSATIX.Strings.en_CA.AppelDeService.PiecesJointes;
            this.tabPiecesJointes.ThemesEnabled = false;
            // 
            // btnCherchePJ
            // 
            this.btnCherchePJ.FlatAppearance.BorderSize = 0;
            this.btnCherchePJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCherchePJ.Image = ((System.Drawing.Image)(resources.GetObject("btnCherchePJ.Image")));
            this.btnCherchePJ.Location = new System.Drawing.Point(19, 14);
            this.btnCherchePJ.Name = "btnCherchePJ";
            this.btnCherchePJ.Size = new System.Drawing.Size(145, 80);
            this.btnCherchePJ.TabIndex = 257;
            this.btnCherchePJ.Text = RENSATIX.Strings.en_CA.AppelDeService.PieceJointe;
            this.btnCherchePJ.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCherchePJ.UseVisualStyleBackColor = true;
            this.btnCherchePJ.Click += new System.EventHandler(this.btnCherchePJ_Click);
            // 
            // dgvPieceJointe
            // 
            this.dgvPieceJointe.AllowUserToAddRows = false;
            this.dgvPieceJointe.AllowUserToDeleteRows = false;
            this.dgvPieceJointe.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPieceJointe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvPieceJointe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPieceJointe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPieceJointe.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPieceJointe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvPieceJointe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPieceJointe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colNom,
            this.colChemin,
            this.colDetruire});
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointe.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvPieceJointe.EnableHeadersVisualStyles = false;
            this.dgvPieceJointe.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPieceJointe.Location = new System.Drawing.Point(199, 9);
            this.dgvPieceJointe.MultiSelect = false;
            this.dgvPieceJointe.Name = "dgvPieceJointe";
            this.dgvPieceJointe.ReadOnly = true;
            this.dgvPieceJointe.RowHeadersVisible = false;
            this.dgvPieceJointe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPieceJointe.Size = new System.Drawing.Size(686, 391);
            this.dgvPieceJointe.TabIndex = 254;
            this.dgvPieceJointe.TabStop = false;
            this.dgvPieceJointe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellClick);
            this.dgvPieceJointe.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPieceJointe_CellDoubleClick);
            this.dgvPieceJointe.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPieceJointe_CellPainting);
            // 
            // colId
            // 
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // colNom
            // 
            this.colNom.HeaderText = RENSATIX.Strings.en_CA.AppelDeService.Nom;
            this.colNom.Name = "colNom";
            this.colNom.ReadOnly = true;
            this.colNom.Width = 180;
            // 
            // colChemin
            // 
            this.colChemin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colChemin.HeaderText = RENSATIX.Strings.en_CA.AppelDeService.Emplacement;
            this.colChemin.Name = "colChemin";
            this.colChemin.ReadOnly = true;
            // 
            // colDetruire
            // 
            this.colDetruire.HeaderText = "";
            this.colDetruire.Image = ((System.Drawing.Image)(RENSATIX.Properties.Resources.supprimer));
            this.colDetruire.Name = "colDetruire";
            this.colDetruire.ReadOnly = true;
            this.colDetruire.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDetruire.Width = 22;
            // 
            // tabNouvelleTransaction
            // 
            this.tabNouvelleTransaction.Controls.Add(this.btnSoumission);
            this.tabNouvelleTransaction.Controls.Add(this.btnRefresh);
            this.tabNouvelleTransaction.Controls.Add(this.dgvSuiviTransaction);
            this.tabNouvelleTransaction.Controls.Add(this.btnFacture);
            this.tabNouvelleTransaction.Controls.Add(this.btnBonDeVente);
            this.tabNouvelleTransaction.Image = ((System.Drawing.Image)(resources.GetObject("tabNouvelleTransaction.Image")));
            this.tabNouvelleTransaction.ImageSize = new System.Drawing.Size(16, 16);
            this.tabNouvelleTransaction.Location = new System.Drawing.Point(0, 24);
            this.tabNouvelleTransaction.Name = "tabNouvelleTransaction";
            this.tabNouvelleTransaction.ShowCloseButton = true;
            this.tabNouvelleTransaction.Size = new System.Drawing.Size(893, 407);
            this.tabNouvelleTransaction.TabIndex = 5;
            this.tabNouvelleTransaction.Text = "Facturation";
            this.tabNouvelleTransaction.ThemesEnabled = false;
            // 
            // btnSoumission
            // 
            this.btnSoumission.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoumission.FlatAppearance.BorderSize = 0;
            this.btnSoumission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSoumission.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnSoumission.Image = ((System.Drawing.Image)(resources.GetObject("btnSoumission.Image")));
            this.btnSoumission.Location = new System.Drawing.Point(14, 15);
            this.btnSoumission.Name = "btnSoumission";
            this.btnSoumission.Size = new System.Drawing.Size(113, 65);
            this.btnSoumission.TabIndex = 4;
            this.btnSoumission.TabStop = false;
            this.btnSoumission.Text = "Soumission";
            this.btnSoumission.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSoumission.UseVisualStyleBackColor = true;
            this.btnSoumission.Click += new System.EventHandler(this.btnSoumission_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(764, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(106, 65);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Text = "Rafraîchir";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dgvSuiviTransaction
            // 
            this.dgvSuiviTransaction.AllowUserToAddRows = false;
            this.dgvSuiviTransaction.AllowUserToDeleteRows = false;
            this.dgvSuiviTransaction.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvSuiviTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvSuiviTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSuiviTransaction.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSuiviTransaction.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuiviTransaction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSuiviTransaction.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSuiviTransaction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvSuiviTransaction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuiviTransaction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColReference,
            this.ColClient,
            this.ColDateTransaction,
            this.ColFacture,
            this.ColDateFacture,
            this.ColTotal,
            this.ColTypeTransaction,
            this.ColIdTransaction});
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSuiviTransaction.DefaultCellStyle = dataGridViewCellStyle23;
            this.dgvSuiviTransaction.EnableHeadersVisualStyles = false;
            this.dgvSuiviTransaction.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvSuiviTransaction.Location = new System.Drawing.Point(14, 80);
            this.dgvSuiviTransaction.MultiSelect = false;
            this.dgvSuiviTransaction.Name = "dgvSuiviTransaction";
            this.dgvSuiviTransaction.ReadOnly = true;
            this.dgvSuiviTransaction.RowHeadersVisible = false;
            this.dgvSuiviTransaction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuiviTransaction.Size = new System.Drawing.Size(871, 320);
            this.dgvSuiviTransaction.TabIndex = 2;
            this.dgvSuiviTransaction.TabStop = false;
            this.dgvSuiviTransaction.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSuiviTransaction_CellClick);
            // 
            // ColReference
            // 
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ColReference.DefaultCellStyle = dataGridViewCellStyle24;
            this.ColReference.HeaderText = "Référence";
            this.ColReference.Name = "ColReference";
            this.ColReference.ReadOnly = true;
            this.ColReference.Width = 70;
            // 
            // ColClient
            // 
            this.ColClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColClient.HeaderText = "Client";
            this.ColClient.Name = "ColClient";
            this.ColClient.ReadOnly = true;
            // 
            // ColDateTransaction
            // 
            this.ColDateTransaction.HeaderText = "Date transaction";
            this.ColDateTransaction.Name = "ColDateTransaction";
            this.ColDateTransaction.ReadOnly = true;
            this.ColDateTransaction.Width = 120;
            // 
            // ColFacture
            // 
            this.ColFacture.HeaderText = "Facture";
            this.ColFacture.Name = "ColFacture";
            this.ColFacture.ReadOnly = true;
            this.ColFacture.Width = 70;
            // 
            // ColDateFacture
            // 
            this.ColDateFacture.HeaderText = "Date Facture";
            this.ColDateFacture.Name = "ColDateFacture";
            this.ColDateFacture.ReadOnly = true;
            this.ColDateFacture.Width = 120;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColTotal.DefaultCellStyle = dataGridViewCellStyle25;
            this.ColTotal.HeaderText = "Total";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 70;
            // 
            // ColTypeTransaction
            // 
            this.ColTypeTransaction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeTransaction.HeaderText = "Type de transaction";
            this.ColTypeTransaction.Name = "ColTypeTransaction";
            this.ColTypeTransaction.ReadOnly = true;
            // 
            // ColIdTransaction
            // 
            this.ColIdTransaction.HeaderText = "IdTransaction";
            this.ColIdTransaction.Name = "ColIdTransaction";
            this.ColIdTransaction.ReadOnly = true;
            this.ColIdTransaction.Visible = false;
            // 
            // btnFacture
            // 
            this.btnFacture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFacture.FlatAppearance.BorderSize = 0;
            this.btnFacture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnFacture.Image = ((System.Drawing.Image)(resources.GetObject("btnFacture.Image")));
            this.btnFacture.Location = new System.Drawing.Point(296, 15);
            this.btnFacture.Name = "btnFacture";
            this.btnFacture.Size = new System.Drawing.Size(113, 65);
            this.btnFacture.TabIndex = 1;
            this.btnFacture.TabStop = false;
            this.btnFacture.Text = "Facture directe";
            this.btnFacture.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFacture.UseVisualStyleBackColor = true;
            this.btnFacture.Click += new System.EventHandler(this.btnFacture_Click);
            // 
            // btnBonDeVente
            // 
            this.btnBonDeVente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBonDeVente.FlatAppearance.BorderSize = 0;
            this.btnBonDeVente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBonDeVente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnBonDeVente.Image = ((System.Drawing.Image)(resources.GetObject("btnBonDeVente.Image")));
            this.btnBonDeVente.Location = new System.Drawing.Point(128, 15);
            this.btnBonDeVente.Name = "btnBonDeVente";
            this.btnBonDeVente.Size = new System.Drawing.Size(152, 65);
            this.btnBonDeVente.TabIndex = 0;
            this.btnBonDeVente.TabStop = false;
            this.btnBonDeVente.Text = "Bon de vente";
            this.btnBonDeVente.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBonDeVente.UseVisualStyleBackColor = true;
            this.btnBonDeVente.Click += new System.EventHandler(this.btnBonDeVente_Click);
            // 
            // frmAppelService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1231, 724);
            this.Controls.Add(this.chxDateRappel);
            this.Controls.Add(this.labDateRappel);
            this.Controls.Add(this.txtDateRemiseFournisseur);
            this.Controls.Add(this.lblOuvertPar);
            this.Controls.Add(this.txtDateRemiseFS);
            this.Controls.Add(this.lblDateRemiseFourn);
            this.Controls.Add(this.lblCoutTotal);
            this.Controls.Add(this.lblDateRemiseAuRep);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtCoutMO);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCoutMateriel);
            this.Controls.Add(this.lblAdresse3);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtDateFermeture);
            this.Controls.Add(this.lblStatut);
            this.Controls.Add(this.txtDateOuverture);
            this.Controls.Add(this.lblDateOuverture);
            this.Controls.Add(this.btnRechercheRef);
            this.Controls.Add(this.lblDateFermeture);
            this.Controls.Add(this.rbFerme);
            this.Controls.Add(this.lblMainDoeuvres);
            this.Controls.Add(this.rbEnAttente);
            this.Controls.Add(this.rbOuvert);
            this.Controls.Add(this.lblAdresse2);
            this.Controls.Add(this.lblMateriel);
            this.Controls.Add(this.chkMemeInfo);
            this.Controls.Add(this.lblAdresse1);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.lblNom);
            this.Controls.Add(this.lblFournisseurService);
            this.Controls.Add(this.btnClient);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.txtLivraisonAdresse3);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtLivraisonAdresse2);
            this.Controls.Add(this.btnFournisseur);
            this.Controls.Add(this.txtLivraisonAdresse1);
            this.Controls.Add(this.lblRepresentant);
            this.Controls.Add(this.lblNomAdresseLivraison);
            this.Controls.Add(this.tabAS);
            this.Controls.Add(this.txtLivraisonNom);
            this.Controls.Add(this.btnFournisseurService);
            this.Controls.Add(this.lblFournisseur);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFournisseurService);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnRepresentant);
            this.Controls.Add(this.lblNotreRepresentant);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.txtRepresentant);
            this.Controls.Add(this.txtNoRequisition);
            this.Controls.Add(this.lblBonRequisition);
            this.Controls.Add(this.lblNoReclamation);
            this.Controls.Add(this.txtReclamation);
            this.Controls.Add(this.cbTypeAppel);
            this.Controls.Add(this.lblTypeAppel);
            this.Controls.Add(this.btnAppelService);
            this.Controls.Add(this.lblAppelService);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.qtbAppelService);
            this.Controls.Add(this.qrAppelService);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAppelService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Appel de service";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAppelService_FormClosing);
            this.Load += new System.EventHandler(this.frmAppelService_Load);
            this.Shown += new System.EventHandler(this.frmAppelService_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qtbAppelService)).EndInit();
            this.qtbAppelService.ResumeLayout(false);
            this.qtbAppelService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrAppelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRechercheRef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAppelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFournisseurService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRepresentant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFournisseur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAS)).EndInit();
            this.tabAS.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.tabDescription.PerformLayout();
            this.tabNote.ResumeLayout(false);
            this.tabNote.PerformLayout();
            this.tabRendezVous.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRendezVous)).EndInit();
            this.tabRendezVousNouveau.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotesShow)).EndInit();
            this.tabPiecesJointes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointe)).EndInit();
            this.tabNouvelleTransaction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuiviTransaction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
