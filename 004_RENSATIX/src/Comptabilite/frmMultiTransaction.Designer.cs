using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Flickering;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX.Comptabilite
{
    partial class frmMultiTransaction
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMultiTransaction));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar5 = new QToolBar();
            qitmImprimer = new QToolItem(components);
            qitmCourriel = new QToolItem(components);
            qitmApercu = new QToolItem(components);
            qToolBar2 = new QToolBar();
            qitmSupprimer = new QToolItem(components);
            qitmRenverser = new QToolItem(components);
            qitmRetrograder = new QToolItem(components);
            label1 = new Label();
            txtReference = new TextBox();
            btnRechercherTransaction = new Button();
            lblNomClient = new Label();
            btnCreerModifierClient = new Button();
            btnRechercherClient = new Button();
            txtClient = new TextBox();
            label3 = new Label();
            lblExpediaA = new Label();
            txtExpedieA3 = new TextBox();
            txtExpedieA2 = new TextBox();
            txtExpedieA1 = new TextBox();
            txtCommandeClient = new TextBox();
            label11 = new Label();
            label4 = new Label();
            txtCommentaireInterne = new RichTextBox();
            qToolBar3 = new QToolBar();
            qToolItem4 = new QToolItem(components);
            qToolItem7 = new QToolItem(components);
            qitmModeFactParQte = new QToolItem(components);
            qitmModeFactParPrc = new QToolItem(components);
            qToolItem3 = new QToolItem(components);
            qitmFacturer = new QToolItem(components);
            qToolBar4 = new QToolBar();
            qToolItem6 = new QToolItem(components);
            qitmModeProduits = new QToolItem(components);
            qitmModeTransactions = new QToolItem(components);
            qToolItem11 = new QToolItem(components);
            qitmSelectionnerProduits = new QToolItem(components);
            qToolBarHost1 = new QToolBarHost();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmViderEcran = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            qToolBar6 = new QToolBar();
            qitmHistorique = new QToolItem(components);
            lblTitre = new Label();
            pnlFacture = new CustomPanel();
            txtNumeroFacture = new TextBox();
            label8 = new Label();
            label7 = new Label();
            dtpDateFacture = new ControlesRensatix.ChoixDate();
            label2 = new Label();
            customTabCtrl1 = new CustomCtrl.CustomTabCtrl();
            tabProjets = new TabPageAdv();
            dgvProjets = new CustomDataGridView();
            ColNumeroProjet = new DataGridViewTextBoxColumn();
            ColProjetProjet = new DataGridViewTextBoxColumn();
            ColSupprimerProjet = new DataGridViewImageColumn();
            txtProjet = new TextBox();
            btnRechercherProjet = new Button();
            label12 = new Label();
            tabTotaux = new TabPageAdv();
            lblAvantRetenue = new Label();
            txtSTAvantRetenue = new TextBox();
            label15 = new Label();
            txtSousTotal = new TextBox();
            lblTaxe1 = new Label();
            txtTaxe1 = new TextBox();
            txtTaxe2 = new TextBox();
            txtTotal = new TextBox();
            txtPaye = new TextBox();
            label13 = new Label();
            txtTotalAPayer = new TextBox();
            label16 = new Label();
            lblTaxe2 = new Label();
            label14 = new Label();
            tabDetailFacturation = new TabPageAdv();
            txtCommentaireFacturation = new RichTextBox();
            label6 = new Label();
            cmbsuccursale = new ComboBox();
            label5 = new Label();
            lblModalitePaiement = new ComboBox();
            label40 = new Label();
            label38 = new Label();
            lblGroupeTaxe = new ComboBox();
            tabPaiements = new TabPageAdv();
            dgvPaiements = new CustomDataGridView();
            ColDatePaiement = new DataGridViewTextBoxColumn();
            ColMontant = new DataGridViewTextBoxColumn();
            ColEscomptePaiement = new DataGridViewTextBoxColumn();
            ColModePaiement = new DataGridViewTextBoxColumn();
            dgvProduits = new CustomDataGridView();
            ColClient = new DataGridViewTextBoxColumn();
            ColProjet = new DataGridViewTextBoxColumn();
            ColCommandeClient = new DataGridViewTextBoxColumn();
            ColReference = new DataGridViewTextBoxColumn();
            ColDateTransaction = new DataGridViewTextBoxColumn();
            ColLigne = new DataGridViewTextBoxColumn();
            ColCodeProduit = new DataGridViewTextBoxColumn();
            ColProduit = new DataGridViewTextBoxColumn();
            ColQteCommander = new DataGridViewTextBoxColumn();
            ColQteFacturer = new DataGridViewTextBoxColumn();
            ColQteAFacturer = new DataGridViewTextBoxColumn();
            ColTotal = new DataGridViewTextBoxColumn();
            ColTotalAFacturer = new DataGridViewTextBoxColumn();
            ColSupprimer = new DataGridViewImageColumn();
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            ((ISupportInitialize)qToolBarHost1).BeginInit();
            qToolBarHost1.SuspendLayout();
            pnlFacture.SuspendLayout();
            ((ISupportInitialize)customTabCtrl1).BeginInit();
            customTabCtrl1.SuspendLayout();
            tabProjets.SuspendLayout();
            ((ISupportInitialize)dgvProjets).BeginInit();
            tabTotaux.SuspendLayout();
            tabDetailFacturation.SuspendLayout();
            tabPaiements.SuspendLayout();
            ((ISupportInitialize)dgvPaiements).BeginInit();
            ((ISupportInitialize)dgvProduits).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(1238, 28);
            qRibbonCaption1.TabIndex = 18;
            qRibbonCaption1.Text = "Facturation multi-transaction";
            // 
            // qToolBar5
            // 
            qToolBar5.Configuration.CanClose = false;
            qToolBar5.Configuration.CanCustomize = false;
            qToolBar5.Configuration.CanMove = false;
            qToolBar5.Location = new Point(257, 2);
            qToolBar5.Name = "qToolBar5";
            qToolBar5.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar5.RequestedPosition = 257;
            qToolBar5.RowIndex = 0;
            qToolBar5.Size = new Size(225, 30);
            qToolBar5.TabIndex = 80;
            qToolBar5.TabStop = false;
            qToolBar5.Text = "Outils";
            qToolBar5.ToolBarIndex = 0;
            qToolBar5.ToolItems.AddRange(new QMenuItem[] { qitmImprimer, qitmCourriel, qitmApercu });
            // 
            // qitmImprimer
            // 
            qitmImprimer.Enabled = false;
            qitmImprimer.Icon = (Icon)resources.GetObject("qitmImprimer.Icon");
            qitmImprimer.Title = "Imprimer";
            qitmImprimer.MenuItemActivated += qitmImprimer_MenuItemActivated;
            // 
            // qitmCourriel
            // 
            qitmCourriel.Enabled = false;
            qitmCourriel.Icon = (Icon)resources.GetObject("qitmCourriel.Icon");
            qitmCourriel.Title = "Courriel";
            qitmCourriel.MenuItemActivating += qitmCourriel_MenuItemActivating;
            // 
            // qitmApercu
            // 
            qitmApercu.Enabled = false;
            qitmApercu.Icon = (Icon)resources.GetObject("qitmApercu.Icon");
            qitmApercu.Title = "Aperçu";
            qitmApercu.MenuItemActivated += qitmApercu_MenuItemActivated;
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new Point(484, 2);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar2.RequestedPosition = 484;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new Size(270, 30);
            qToolBar2.TabIndex = 81;
            qToolBar2.TabStop = false;
            qToolBar2.Text = "Outils";
            qToolBar2.ToolBarIndex = 1;
            qToolBar2.ToolItems.AddRange(new QMenuItem[] { qitmSupprimer, qitmRenverser, qitmRetrograder });
            // 
            // qitmSupprimer
            // 
            qitmSupprimer.Enabled = false;
            qitmSupprimer.Icon = (Icon)resources.GetObject("qitmSupprimer.Icon");
            qitmSupprimer.Title = "Supprimer";
            qitmSupprimer.MenuItemActivated += qitmSupprimer_MenuItemActivated;
            // 
            // qitmRenverser
            // 
            qitmRenverser.Enabled = false;
            qitmRenverser.Icon = (Icon)resources.GetObject("qitmRenverser.Icon");
            qitmRenverser.Title = "Renverser";
            qitmRenverser.MenuItemActivated += qitmRenverser_MenuItemActivated;
            // 
            // qitmRetrograder
            // 
            qitmRetrograder.Enabled = false;
            qitmRetrograder.Icon = (Icon)resources.GetObject("qitmRetrograder.Icon");
            qitmRetrograder.Title = "Rétrograder";
            qitmRetrograder.MenuItemActivated += qitmRetrograder_MenuItemActivated;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(17, 80);
            label1.Name = "label1";
            label1.Size = new Size(64, 15);
            label1.TabIndex = 82;
            label1.Text = "Référence";
            // 
            // txtReference
            // 
            txtReference.Location = new Point(144, 78);
            txtReference.Name = "txtReference";
            txtReference.Size = new Size(113, 21);
            txtReference.TabIndex = 0;
            txtReference.KeyPress += txtReference_KeyPress;
            txtReference.Validating += txtReference_Validating;
            // 
            // btnRechercherTransaction
            // 
            btnRechercherTransaction.Cursor = Cursors.Hand;
            btnRechercherTransaction.FlatAppearance.BorderSize = 0;
            btnRechercherTransaction.FlatStyle = FlatStyle.Flat;
            btnRechercherTransaction.Image = Properties.Resources.magnifier;
            btnRechercherTransaction.Location = new Point(263, 77);
            btnRechercherTransaction.Name = "btnRechercherTransaction";
            btnRechercherTransaction.Size = new Size(27, 23);
            btnRechercherTransaction.TabIndex = 84;
            btnRechercherTransaction.TabStop = false;
            btnRechercherTransaction.UseVisualStyleBackColor = true;
            btnRechercherTransaction.Click += btnRechercherTransaction_Click;
            // 
            // lblNomClient
            // 
            lblNomClient.BackColor = Color.FromArgb(224, 224, 224);
            lblNomClient.BorderStyle = BorderStyle.Fixed3D;
            lblNomClient.ForeColor = SystemColors.HotTrack;
            lblNomClient.Location = new Point(471, 105);
            lblNomClient.Name = "lblNomClient";
            lblNomClient.Size = new Size(309, 21);
            lblNomClient.TabIndex = 89;
            lblNomClient.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnCreerModifierClient
            // 
            btnCreerModifierClient.Cursor = Cursors.Hand;
            btnCreerModifierClient.FlatAppearance.BorderSize = 0;
            btnCreerModifierClient.FlatStyle = FlatStyle.Flat;
            btnCreerModifierClient.Image =
                          ((Image)(resources.GetObject("btnCreerModifierClient.Image")));
            btnCreerModifierClient.Location = new Point(687, 77);
            btnCreerModifierClient.Name = "btnCreerModifierClient";
            btnCreerModifierClient.Size = new Size(110, 23);
            btnCreerModifierClient.TabIndex = 88;
            btnCreerModifierClient.TabStop = false;
            btnCreerModifierClient.Text = "Créer/Modifier";
            btnCreerModifierClient.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCreerModifierClient.UseVisualStyleBackColor = true;
            btnCreerModifierClient.Click += btnCreerModifierClient_Click;
            // 
            // btnRechercherClient
            // 
            btnRechercherClient.Cursor = Cursors.Hand;
            btnRechercherClient.FlatAppearance.BorderSize = 0;
            btnRechercherClient.FlatStyle = FlatStyle.Flat;
            btnRechercherClient.Image = Properties.Resources.magnifier;
            btnRechercherClient.Location = new Point(654, 77);
            btnRechercherClient.Name = "btnRechercherClient";
            btnRechercherClient.Size = new Size(27, 23);
            btnRechercherClient.TabIndex = 87;
            btnRechercherClient.TabStop = false;
            btnRechercherClient.UseVisualStyleBackColor = true;
            btnRechercherClient.Click += btnRechercherClient_Click;
            // 
            // txtClient
            // 
            txtClient.CharacterCasing = CharacterCasing.Upper;
            txtClient.Location = new Point(548, 78);
            txtClient.Name = "txtClient";
            txtClient.Size = new Size(100, 21);
            txtClient.TabIndex = 2;
            txtClient.Validating += txtClient_Validating;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(468, 80);
            label3.Name = "label3";
            label3.Size = new Size(55, 15);
            label3.TabIndex = 86;
            label3.Text = "No client";
            // 
            // lblExpediaA
            // 
            lblExpediaA.AutoSize = true;
            lblExpediaA.Cursor = Cursors.Hand;
            lblExpediaA.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            lblExpediaA.ForeColor = SystemColors.HotTrack;
            lblExpediaA.Location = new Point(468, 190);
            lblExpediaA.Name = "lblExpediaA";
            lblExpediaA.Size = new Size(62, 15);
            lblExpediaA.TabIndex = 95;
            lblExpediaA.Text = "Expédié à";
            lblExpediaA.Click += lblExpediaA_Click;
            // 
            // txtExpedieA3
            // 
            txtExpedieA3.CharacterCasing = CharacterCasing.Upper;
            txtExpedieA3.Location = new Point(471, 262);
            txtExpedieA3.MaxLength = 255;
            txtExpedieA3.Name = "txtExpedieA3";
            txtExpedieA3.Size = new Size(309, 21);
            txtExpedieA3.TabIndex = 8;
            // 
            // txtExpedieA2
            // 
            txtExpedieA2.CharacterCasing = CharacterCasing.Upper;
            txtExpedieA2.Location = new Point(471, 235);
            txtExpedieA2.MaxLength = 255;
            txtExpedieA2.Name = "txtExpedieA2";
            txtExpedieA2.Size = new Size(309, 21);
            txtExpedieA2.TabIndex = 7;
            // 
            // txtExpedieA1
            // 
            txtExpedieA1.CharacterCasing = CharacterCasing.Upper;
            txtExpedieA1.Location = new Point(471, 208);
            txtExpedieA1.MaxLength = 255;
            txtExpedieA1.Name = "txtExpedieA1";
            txtExpedieA1.Size = new Size(309, 21);
            txtExpedieA1.TabIndex = 6;
            // 
            // txtCommandeClient
            // 
            txtCommandeClient.Location = new Point(548, 141);
            txtCommandeClient.MaxLength = 45;
            txtCommandeClient.Name = "txtCommandeClient";
            txtCommandeClient.Size = new Size(232, 21);
            txtCommandeClient.TabIndex = 4;
            // 
            // label11
            // 
            label11.Location = new Point(468, 137);
            label11.Name = "label11";
            label11.Size = new Size(74, 30);
            label11.TabIndex = 97;
            label11.Text = "Commande du client";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(17, 190);
            label4.Name = "label4";
            label4.Size = new Size(123, 15);
            label4.TabIndex = 101;
            label4.Text = "Commentaire interne";
            // 
            // txtCommentaireInterne
            // 
            txtCommentaireInterne.Location = new Point(20, 208);
            txtCommentaireInterne.MaxLength = 500;
            txtCommentaireInterne.Name = "txtCommentaireInterne";
            txtCommentaireInterne.Size = new Size(356, 75);
            txtCommentaireInterne.TabIndex = 5;
            txtCommentaireInterne.Text = "";
            // 
            // qToolBar3
            // 
            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Location = new Point(845, 303);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar3.RequestedPosition = 2;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new Size(381, 30);
            qToolBar3.TabIndex = 111;
            qToolBar3.TabStop = false;
            qToolBar3.Text = "Outils";
            qToolBar3.ToolBarIndex = 0;
            qToolBar3.ToolItems.AddRange(new QMenuItem[] { qToolItem4, qToolItem7, qitmModeFactParQte, qitmModeFactParPrc, qToolItem3, qitmFacturer });
            // 
            // qToolItem4
            // 
            qToolItem4.InformationOnly = true;
            qToolItem4.Title = "Mode de facturation";
            // 
            // qToolItem7
            // 
            qToolItem7.IsSeparator = true;
            // 
            // qitmModeFactParQte
            // 
            qitmModeFactParQte.Checked = true;
            qitmModeFactParQte.Title = "Quantité";
            qitmModeFactParQte.MenuItemActivated += qitmModeFactParQte_MenuItemActivated;
            // 
            // qitmModeFactParPrc
            // 
            qitmModeFactParPrc.Title = "Pourcentage";
            qitmModeFactParPrc.MenuItemActivated += qitmModeFactParPrc_MenuItemActivated;
            // 
            // qToolItem3
            // 
            qToolItem3.IsSeparator = true;
            // 
            // qitmFacturer
            // 
            qitmFacturer.Icon = (Icon)resources.GetObject("qitmFacturer.Icon");
            qitmFacturer.Title = "Facturer";
            qitmFacturer.MenuItemActivated += qitmFacturer_MenuItemActivated;
            // 
            // qToolBar4
            // 
            qToolBar4.Configuration.CanClose = false;
            qToolBar4.Configuration.CanCustomize = false;
            qToolBar4.Configuration.CanMove = false;
            qToolBar4.Location = new Point(20, 303);
            qToolBar4.Name = "qToolBar4";
            qToolBar4.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar4.RequestedPosition = 2;
            qToolBar4.RowIndex = 0;
            qToolBar4.Size = new Size(819, 30);
            qToolBar4.TabIndex = 112;
            qToolBar4.TabStop = false;
            qToolBar4.Text = "Outils";
            qToolBar4.ToolBarIndex = 0;
            qToolBar4.ToolItems.AddRange(new QMenuItem[] { qToolItem6, qitmModeProduits, qitmModeTransactions, qToolItem11, qitmSelectionnerProduits });
            // 
            // qToolItem6
            // 
            qToolItem6.InformationOnly = true;
            qToolItem6.Title = "Produits facturés";
            // 
            // qitmModeProduits
            // 
            qitmModeProduits.Checked = true;
            qitmModeProduits.Title = "Produits / ensembles / groupes";
            qitmModeProduits.MenuItemActivated += qitmModeTransaction_MenuItemActivated;
            // 
            // qitmModeTransactions
            // 
            qitmModeTransactions.Title = "Transactions";
            qitmModeTransactions.MenuItemActivated += qitmModeTransaction_MenuItemActivated;
            // 
            // qToolItem11
            // 
            qToolItem11.IsSeparator = true;
            // 
            // qitmSelectionnerProduits
            // 
            qitmSelectionnerProduits.Icon = (Icon)resources.GetObject("qitmSelectionnerProduits.Icon");
            qitmSelectionnerProduits.Title = "Sélectionner les produits à facturer";
            qitmSelectionnerProduits.MenuItemActivated += qitmSelectionnerProduits_MenuItemActivated;
            // 
            // qToolBarHost1
            // 
            qToolBarHost1.ColorScheme.TextColor.SetColor("VistaBlack", SystemColors.HotTrack, false);
            qToolBarHost1.Controls.Add(qToolBar1);
            qToolBarHost1.Controls.Add(qToolBar2);
            qToolBarHost1.Controls.Add(qToolBar5);
            qToolBarHost1.Controls.Add(qToolBar6);
            qToolBarHost1.Controls.Add(lblTitre);
            qToolBarHost1.Dock = DockStyle.Top;
            qToolBarHost1.Location = new Point(0, 28);
            qToolBarHost1.Name = "qToolBarHost1";
            qToolBarHost1.PersistGuid = new Guid("519540b7-4faf-4727-9afe-58d98928ad27");
            qToolBarHost1.Size = new Size(1238, 34);
            qToolBarHost1.TabIndex = 115;
            qToolBarHost1.Text = "qToolBarHost1";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(2, 2);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new Size(253, 30);
            qToolBar1.TabIndex = 83;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmQuitter, qitmViderEcran, qitmEnregistrer });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Fermer";
            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            // 
            // qitmViderEcran
            // 
            qitmViderEcran.Icon = (Icon)resources.GetObject("qitmViderEcran.Icon");
            qitmViderEcran.Title = "Vider écran";
            qitmViderEcran.MenuItemActivated += qitmViderEcran_MenuItemActivated;
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            // 
            // qToolBar6
            // 
            qToolBar6.Configuration.CanClose = false;
            qToolBar6.Configuration.CanCustomize = false;
            qToolBar6.Configuration.CanMove = false;
            qToolBar6.Location = new Point(756, 2);
            qToolBar6.Name = "qToolBar6";
            qToolBar6.PersistGuid = new Guid("c7967cd7-1a2d-4175-bb81-af4a605cc4b7");
            qToolBar6.RequestedPosition = 756;
            qToolBar6.RowIndex = 0;
            qToolBar6.Size = new Size(196, 30);
            qToolBar6.TabIndex = 84;
            qToolBar6.TabStop = false;
            qToolBar6.Text = "qToolBar6";
            qToolBar6.ToolBarIndex = 2;
            qToolBar6.ToolItems.AddRange(new QMenuItem[] { qitmHistorique });
            // 
            // qitmHistorique
            // 
            qitmHistorique.Icon = (Icon)resources.GetObject("qitmHistorique.Icon");
            qitmHistorique.Title = "Historique de la transaction";
            qitmHistorique.MenuItemActivated += qitmHistorique_MenuItemActivated;
            // 
            // lblTitre
            // 
            lblTitre.BackColor = Color.Transparent;
            lblTitre.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitre.ForeColor = SystemColors.ButtonHighlight;
            lblTitre.Location = new Point(1026, 5);
            lblTitre.Name = "lblTitre";
            lblTitre.Size = new Size(200, 24);
            lblTitre.TabIndex = 82;
            lblTitre.Text = "Facturé";
            lblTitre.TextAlign = ContentAlignment.MiddleRight;
            lblTitre.Visible = false;
            // 
            // pnlFacture
            // 
            pnlFacture.Controls.Add(txtNumeroFacture);
            pnlFacture.Controls.Add(label8);
            pnlFacture.Controls.Add(label7);
            pnlFacture.Controls.Add(dtpDateFacture);
            pnlFacture.Controls.Add(label2);
            pnlFacture.Location = new Point(12, 105);
            pnlFacture.Name = "pnlFacture";
            pnlFacture.Size = new Size(278, 84);
            pnlFacture.TabIndex = 114;
            pnlFacture.Visible = false;
            // 
            // txtNumeroFacture
            // 
            txtNumeroFacture.Location = new Point(132, 22);
            txtNumeroFacture.Name = "txtNumeroFacture";
            txtNumeroFacture.ReadOnly = true;
            txtNumeroFacture.Size = new Size(113, 21);
            txtNumeroFacture.TabIndex = 92;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(16, 24);
            label8.Name = "label8";
            label8.Size = new Size(52, 15);
            label8.TabIndex = 93;
            label8.Text = "Numéro";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.Location = new Point(5, 3);
            label7.Name = "label7";
            label7.Size = new Size(55, 15);
            label7.TabIndex = 91;
            label7.Text = "Facture";
            // 
            // dtpDateFacture
            // 
            dtpDateFacture.CalendrierOuvert = false;
            dtpDateFacture.Date = new DateTime(2026, 1, 27, 0, 0, 0, 0);
            dtpDateFacture.DateSaisie = null;
            dtpDateFacture.DateTexte = null;
            dtpDateFacture.Font = new Font("Microsoft Sans Serif", 8.25F);
            dtpDateFacture.FormatAfficheDate = null;
            dtpDateFacture.Location = new Point(132, 49);
            dtpDateFacture.Margin = new Padding(4, 3, 4, 3);
            dtpDateFacture.MinimumSize = new Size(23, 23);
            dtpDateFacture.Name = "dtpDateFacture";
            dtpDateFacture.Size = new Size(146, 23);
            dtpDateFacture.TabIndex = 1;
            dtpDateFacture.DateValide += dtpDateFacture_DateValide;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(16, 50);
            label2.Name = "label2";
            label2.Size = new Size(33, 15);
            label2.TabIndex = 90;
            label2.Text = "Date";
            // 
            // customTabCtrl1
            // 
            customTabCtrl1.ActiveTabFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            customTabCtrl1.BeforeTouchSize = new Size(367, 215);
            customTabCtrl1.BorderStyle = BorderStyle.None;
            customTabCtrl1.BorderWidth = 3;
            customTabCtrl1.CloseButtonForeColor = Color.Empty;
            customTabCtrl1.CloseButtonHoverForeColor = Color.Empty;
            customTabCtrl1.CloseButtonPressedForeColor = Color.Empty;
            customTabCtrl1.Controls.Add(tabProjets);
            customTabCtrl1.Controls.Add(tabTotaux);
            customTabCtrl1.Controls.Add(tabDetailFacturation);
            customTabCtrl1.Controls.Add(tabPaiements);
            customTabCtrl1.FocusOnTabClick = false;
            customTabCtrl1.InactiveTabColor = Color.Transparent;
            customTabCtrl1.Location = new Point(859, 77);
            customTabCtrl1.Name = "customTabCtrl1";
            customTabCtrl1.Size = new Size(367, 215);
            customTabCtrl1.TabIndex = 113;
            customTabCtrl1.TabPanelBackColor = Color.Transparent;
            customTabCtrl1.TabStop = false;
            customTabCtrl1.TabStyle = typeof(TabRendererMetro);
            customTabCtrl1.TextAlignment = StringAlignment.Near;
            // 
            // tabProjets
            // 
            tabProjets.Controls.Add(dgvProjets);
            tabProjets.Controls.Add(txtProjet);
            tabProjets.Controls.Add(btnRechercherProjet);
            tabProjets.Controls.Add(label12);
            tabProjets.Image = null;
            tabProjets.ImageSize = new Size(16, 16);
            tabProjets.Location = new Point(0, 23);
            tabProjets.Name = "tabProjets";
            tabProjets.ShowCloseButton = true;
            tabProjets.Size = new Size(367, 192);
            tabProjets.TabIndex = 4;
            tabProjets.Text = "Projets";
            tabProjets.ThemesEnabled = false;
            // 
            // dgvProjets
            // 
            dgvProjets.AllowUserToAddRows = false;
            dgvProjets.AllowUserToDeleteRows = false;
            dgvProjets.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            dgvProjets.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvProjets.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvProjets.BackgroundColor = SystemColors.ButtonHighlight;
            dgvProjets.BorderStyle = BorderStyle.None;
            dgvProjets.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvProjets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvProjets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProjets.Columns.AddRange(new DataGridViewColumn[] { ColNumeroProjet, ColProjetProjet, ColSupprimerProjet });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvProjets.DefaultCellStyle = dataGridViewCellStyle3;
            dgvProjets.EnableHeadersVisualStyles = false;
            dgvProjets.GridColor = SystemColors.ButtonHighlight;
            dgvProjets.Location = new Point(13, 39);
            dgvProjets.MultiSelect = false;
            dgvProjets.Name = "dgvProjets";
            dgvProjets.ReadOnly = true;
            dgvProjets.RowHeadersVisible = false;
            dgvProjets.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProjets.Size = new Size(351, 150);
            dgvProjets.TabIndex = 0;
            dgvProjets.TabStop = false;
            dgvProjets.VirtualMode = true;
            dgvProjets.CellClick += dgvProjets_CellClick;
            dgvProjets.CellValueNeeded += dgvProjets_CellValueNeeded;
            // 
            // ColNumeroProjet
            // 
            ColNumeroProjet.HeaderText = "Numéro";
            ColNumeroProjet.Name = "ColNumeroProjet";
            ColNumeroProjet.ReadOnly = true;
            // 
            // ColProjetProjet
            // 
            ColProjetProjet.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColProjetProjet.HeaderText = "Projet";
            ColProjetProjet.Name = "ColProjetProjet";
            ColProjetProjet.ReadOnly = true;
            // 
            // ColSupprimerProjet
            // 
            ColSupprimerProjet.HeaderText = "";
            ColSupprimerProjet.Image = Properties.Resources.supprimer;
            ColSupprimerProjet.Name = "ColSupprimerProjet";
            ColSupprimerProjet.ReadOnly = true;
            ColSupprimerProjet.Width = 30;
            // 
            // txtProjet
            // 
            txtProjet.Location = new Point(55, 7);
            txtProjet.Name = "txtProjet";
            txtProjet.Size = new Size(232, 21);
            txtProjet.TabIndex = 3;
            txtProjet.Validating += txtProjet_Validating;
            // 
            // btnRechercherProjet
            // 
            btnRechercherProjet.Cursor = Cursors.Hand;
            btnRechercherProjet.FlatAppearance.BorderSize = 0;
            btnRechercherProjet.FlatStyle = FlatStyle.Flat;
            btnRechercherProjet.Image = Properties.Resources.magnifier;
            btnRechercherProjet.Location = new Point(293, 6);
            btnRechercherProjet.Name = "btnRechercherProjet";
            btnRechercherProjet.Size = new Size(27, 23);
            btnRechercherProjet.TabIndex = 100;
            btnRechercherProjet.TabStop = false;
            btnRechercherProjet.UseVisualStyleBackColor = true;
            btnRechercherProjet.Click += btnRechercherProjet_Click;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(10, 10);
            label12.Name = "label12";
            label12.Size = new Size(39, 15);
            label12.TabIndex = 99;
            label12.Text = "Projet";
            // 
            // tabTotaux
            // 
            tabTotaux.Controls.Add(lblAvantRetenue);
            tabTotaux.Controls.Add(txtSTAvantRetenue);
            tabTotaux.Controls.Add(label15);
            tabTotaux.Controls.Add(txtSousTotal);
            tabTotaux.Controls.Add(lblTaxe1);
            tabTotaux.Controls.Add(txtTaxe1);
            tabTotaux.Controls.Add(txtTaxe2);
            tabTotaux.Controls.Add(txtTotal);
            tabTotaux.Controls.Add(txtPaye);
            tabTotaux.Controls.Add(label13);
            tabTotaux.Controls.Add(txtTotalAPayer);
            tabTotaux.Controls.Add(label16);
            tabTotaux.Controls.Add(lblTaxe2);
            tabTotaux.Controls.Add(label14);
            tabTotaux.Image = null;
            tabTotaux.ImageSize = new Size(16, 16);
            tabTotaux.Location = new Point(0, 23);
            tabTotaux.Name = "tabTotaux";
            tabTotaux.ShowCloseButton = true;
            tabTotaux.Size = new Size(367, 192);
            tabTotaux.TabIndex = 1;
            tabTotaux.Text = "Totaux";
            tabTotaux.ThemesEnabled = false;
            // 
            // lblAvantRetenue
            // 
            lblAvantRetenue.AutoSize = true;
            lblAvantRetenue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblAvantRetenue.ForeColor = Color.Red;
            lblAvantRetenue.Location = new Point(129, 2);
            lblAvantRetenue.Name = "lblAvantRetenue";
            lblAvantRetenue.Size = new Size(81, 15);
            lblAvantRetenue.TabIndex = 54;
            lblAvantRetenue.Text = "Avant retenue";
            lblAvantRetenue.Visible = false;
            // 
            // txtSTAvantRetenue
            // 
            txtSTAvantRetenue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSTAvantRetenue.ForeColor = Color.Red;
            txtSTAvantRetenue.Location = new Point(225, 0);
            txtSTAvantRetenue.Name = "txtSTAvantRetenue";
            txtSTAvantRetenue.ReadOnly = true;
            txtSTAvantRetenue.Size = new Size(140, 21);
            txtSTAvantRetenue.TabIndex = 13;
            txtSTAvantRetenue.TabStop = false;
            txtSTAvantRetenue.TextAlign = HorizontalAlignment.Right;
            txtSTAvantRetenue.Visible = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label15.Location = new Point(129, 29);
            label15.Name = "label15";
            label15.Size = new Size(62, 15);
            label15.TabIndex = 42;
            label15.Text = "Sous-total";
            // 
            // txtSousTotal
            // 
            txtSousTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSousTotal.Location = new Point(225, 27);
            txtSousTotal.Name = "txtSousTotal";
            txtSousTotal.ReadOnly = true;
            txtSousTotal.Size = new Size(140, 21);
            txtSousTotal.TabIndex = 14;
            txtSousTotal.TabStop = false;
            txtSousTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // lblTaxe1
            // 
            lblTaxe1.AutoSize = true;
            lblTaxe1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTaxe1.Location = new Point(129, 57);
            lblTaxe1.Name = "lblTaxe1";
            lblTaxe1.Size = new Size(0, 15);
            lblTaxe1.TabIndex = 44;
            // 
            // txtTaxe1
            // 
            txtTaxe1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTaxe1.Location = new Point(225, 54);
            txtTaxe1.Name = "txtTaxe1";
            txtTaxe1.ReadOnly = true;
            txtTaxe1.Size = new Size(140, 21);
            txtTaxe1.TabIndex = 15;
            txtTaxe1.TabStop = false;
            txtTaxe1.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTaxe2
            // 
            txtTaxe2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTaxe2.Location = new Point(225, 81);
            txtTaxe2.Name = "txtTaxe2";
            txtTaxe2.ReadOnly = true;
            txtTaxe2.Size = new Size(140, 21);
            txtTaxe2.TabIndex = 16;
            txtTaxe2.TabStop = false;
            txtTaxe2.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTotal
            // 
            txtTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTotal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTotal.Location = new Point(225, 108);
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.Size = new Size(140, 21);
            txtTotal.TabIndex = 17;
            txtTotal.TabStop = false;
            txtTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPaye
            // 
            txtPaye.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtPaye.Location = new Point(225, 135);
            txtPaye.Name = "txtPaye";
            txtPaye.ReadOnly = true;
            txtPaye.Size = new Size(140, 21);
            txtPaye.TabIndex = 18;
            txtPaye.TabStop = false;
            txtPaye.TextAlign = HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.Location = new Point(129, 173);
            label13.Name = "label13";
            label13.Size = new Size(90, 15);
            label13.TabIndex = 49;
            label13.Text = "Total à payer";
            // 
            // txtTotalAPayer
            // 
            txtTotalAPayer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTotalAPayer.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTotalAPayer.Location = new Point(225, 171);
            txtTotalAPayer.Name = "txtTotalAPayer";
            txtTotalAPayer.ReadOnly = true;
            txtTotalAPayer.Size = new Size(140, 21);
            txtTotalAPayer.TabIndex = 19;
            txtTotalAPayer.TabStop = false;
            txtTotalAPayer.TextAlign = HorizontalAlignment.Right;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label16.Location = new Point(129, 138);
            label16.Name = "label16";
            label16.Size = new Size(34, 15);
            label16.TabIndex = 53;
            label16.Text = "Payé";
            // 
            // lblTaxe2
            // 
            lblTaxe2.AutoSize = true;
            lblTaxe2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTaxe2.Location = new Point(129, 84);
            lblTaxe2.Name = "lblTaxe2";
            lblTaxe2.Size = new Size(0, 15);
            lblTaxe2.TabIndex = 51;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label14.Location = new Point(129, 111);
            label14.Name = "label14";
            label14.Size = new Size(39, 15);
            label14.TabIndex = 52;
            label14.Text = "Total";
            // 
            // tabDetailFacturation
            // 
            tabDetailFacturation.Controls.Add(txtCommentaireFacturation);
            tabDetailFacturation.Controls.Add(label6);
            tabDetailFacturation.Controls.Add(cmbsuccursale);
            tabDetailFacturation.Controls.Add(label5);
            tabDetailFacturation.Controls.Add(lblModalitePaiement);
            tabDetailFacturation.Controls.Add(label40);
            tabDetailFacturation.Controls.Add(label38);
            tabDetailFacturation.Controls.Add(lblGroupeTaxe);
            tabDetailFacturation.Image = null;
            tabDetailFacturation.ImageSize = new Size(16, 16);
            tabDetailFacturation.Location = new Point(0, 23);
            tabDetailFacturation.Name = "tabDetailFacturation";
            tabDetailFacturation.ShowCloseButton = true;
            tabDetailFacturation.Size = new Size(367, 192);
            tabDetailFacturation.TabIndex = 2;
            tabDetailFacturation.Text = "Détail de facturation";
            tabDetailFacturation.ThemesEnabled = false;
            // 
            // txtCommentaireFacturation
            // 
            txtCommentaireFacturation.Location = new Point(13, 28);
            txtCommentaireFacturation.MaxLength = 500;
            txtCommentaireFacturation.Name = "txtCommentaireFacturation";
            txtCommentaireFacturation.Size = new Size(341, 60);
            txtCommentaireFacturation.TabIndex = 9;
            txtCommentaireFacturation.Text = "";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(10, 10);
            label6.Name = "label6";
            label6.Size = new Size(165, 15);
            label6.TabIndex = 108;
            label6.Text = "Commentaire à la facturation";
            // 
            // cmbsuccursale
            // 
            cmbsuccursale.BackColor = SystemColors.Window;
            cmbsuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbsuccursale.DropDownWidth = 300;
            cmbsuccursale.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbsuccursale.ForeColor = SystemColors.ControlText;
            cmbsuccursale.Location = new Point(137, 160);
            cmbsuccursale.Name = "cmbsuccursale";
            cmbsuccursale.Size = new Size(217, 23);
            cmbsuccursale.TabIndex = 12;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 163);
            label5.Name = "label5";
            label5.Size = new Size(68, 15);
            label5.TabIndex = 107;
            label5.Text = "Succursale";
            // 
            // lblModalitePaiement
            // 
            lblModalitePaiement.BackColor = SystemColors.Window;
            lblModalitePaiement.DropDownStyle = ComboBoxStyle.DropDownList;
            lblModalitePaiement.DropDownWidth = 300;
            lblModalitePaiement.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblModalitePaiement.ForeColor = SystemColors.ControlText;
            lblModalitePaiement.Location = new Point(137, 132);
            lblModalitePaiement.Name = "lblModalitePaiement";
            lblModalitePaiement.Size = new Size(217, 23);
            lblModalitePaiement.TabIndex = 11;
            lblModalitePaiement.SelectedIndexChanged += lblModalitePaiement_SelectedIndexChanged;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new Point(10, 107);
            label40.Name = "label40";
            label40.Size = new Size(97, 15);
            label40.TabIndex = 103;
            label40.Text = "Groupe de taxes";
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new Point(10, 135);
            label38.Name = "label38";
            label38.Size = new Size(115, 15);
            label38.TabIndex = 105;
            label38.Text = "Terme de paiement";
            // 
            // lblGroupeTaxe
            // 
            lblGroupeTaxe.BackColor = SystemColors.Window;
            lblGroupeTaxe.DropDownStyle = ComboBoxStyle.DropDownList;
            lblGroupeTaxe.DropDownWidth = 300;
            lblGroupeTaxe.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGroupeTaxe.ForeColor = SystemColors.ControlText;
            lblGroupeTaxe.Location = new Point(137, 104);
            lblGroupeTaxe.Name = "lblGroupeTaxe";
            lblGroupeTaxe.Size = new Size(217, 23);
            lblGroupeTaxe.TabIndex = 10;
            lblGroupeTaxe.SelectedIndexChanged += lblGroupeTaxe_SelectedIndexChanged;
            // 
            // tabPaiements
            // 
            tabPaiements.Controls.Add(dgvPaiements);
            tabPaiements.Image = null;
            tabPaiements.ImageSize = new Size(16, 16);
            tabPaiements.Location = new Point(0, 23);
            tabPaiements.Name = "tabPaiements";
            tabPaiements.ShowCloseButton = true;
            tabPaiements.Size = new Size(367, 192);
            tabPaiements.TabIndex = 3;
            tabPaiements.Text = "Paiements";
            tabPaiements.ThemesEnabled = false;
            // 
            // dgvPaiements
            // 
            dgvPaiements.AllowUserToAddRows = false;
            dgvPaiements.AllowUserToDeleteRows = false;
            dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = SystemColors.GradientInactiveCaption;
            dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            dgvPaiements.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvPaiements.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvPaiements.BackgroundColor = SystemColors.ButtonHighlight;
            dgvPaiements.BorderStyle = BorderStyle.None;
            dgvPaiements.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dgvPaiements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPaiements.Columns.AddRange(new DataGridViewColumn[] { ColDatePaiement, ColMontant, ColEscomptePaiement, ColModePaiement });
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            dgvPaiements.DefaultCellStyle = dataGridViewCellStyle6;
            dgvPaiements.EnableHeadersVisualStyles = false;
            dgvPaiements.GridColor = SystemColors.ButtonHighlight;
            dgvPaiements.Location = new Point(3, 5);
            dgvPaiements.MultiSelect = false;
            dgvPaiements.Name = "dgvPaiements";
            dgvPaiements.ReadOnly = true;
            dgvPaiements.RowHeadersVisible = false;
            dgvPaiements.RowHeadersWidth = 51;
            dgvPaiements.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPaiements.Size = new Size(361, 178);
            dgvPaiements.TabIndex = 3;
            dgvPaiements.TabStop = false;
            dgvPaiements.VirtualMode = true;
            dgvPaiements.CellValueNeeded += dgvPaiements_CellValueNeeded;
            // 
            // ColDatePaiement
            // 
            ColDatePaiement.HeaderText = "Date de paiement";
            ColDatePaiement.MinimumWidth = 6;
            ColDatePaiement.Name = "ColDatePaiement";
            ColDatePaiement.ReadOnly = true;
            ColDatePaiement.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColDatePaiement.Width = 90;
            // 
            // ColMontant
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColMontant.DefaultCellStyle = dataGridViewCellStyle9;
            ColMontant.HeaderText = "Montant";
            ColMontant.MinimumWidth = 6;
            ColMontant.Name = "ColMontant";
            ColMontant.ReadOnly = true;
            ColMontant.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColMontant.Width = 90;
            // 
            // ColEscomptePaiement
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColEscomptePaiement.DefaultCellStyle = dataGridViewCellStyle10;
            ColEscomptePaiement.HeaderText = "Escompte";
            ColEscomptePaiement.MinimumWidth = 6;
            ColEscomptePaiement.Name = "ColEscomptePaiement";
            ColEscomptePaiement.ReadOnly = true;
            ColEscomptePaiement.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColEscomptePaiement.Width = 70;
            // 
            // ColModePaiement
            // 
            ColModePaiement.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColModePaiement.HeaderText = "Mode de paiement";
            ColModePaiement.MinimumWidth = 6;
            ColModePaiement.Name = "ColModePaiement";
            ColModePaiement.ReadOnly = true;
            ColModePaiement.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvProduits
            // 
            dgvProduits.AllowUserToAddRows = false;
            dgvProduits.AllowUserToDeleteRows = false;
            dgvProduits.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = SystemColors.GradientInactiveCaption;
            dgvProduits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            dgvProduits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvProduits.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvProduits.BackgroundColor = SystemColors.ButtonHighlight;
            dgvProduits.BorderStyle = BorderStyle.None;
            dgvProduits.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle12.ForeColor = SystemColors.Window;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.False;
            dgvProduits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dgvProduits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProduits.Columns.AddRange(new DataGridViewColumn[] { ColClient, ColProjet, ColCommandeClient, ColReference, ColDateTransaction, ColLigne, ColCodeProduit, ColProduit, ColQteCommander, ColQteFacturer, ColQteAFacturer, ColTotal, ColTotalAFacturer, ColSupprimer });
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = SystemColors.Window;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.False;
            dgvProduits.DefaultCellStyle = dataGridViewCellStyle13;
            dgvProduits.EnableHeadersVisualStyles = false;
            dgvProduits.GridColor = SystemColors.ButtonHighlight;
            dgvProduits.Location = new Point(20, 339);
            dgvProduits.MultiSelect = false;
            dgvProduits.Name = "dgvProduits";
            dgvProduits.RowHeadersVisible = false;
            dgvProduits.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvProduits.Size = new Size(1206, 383);
            dgvProduits.TabIndex = 0;
            dgvProduits.TabStop = false;
            dgvProduits.VirtualMode = true;
            dgvProduits.CellClick += dgvProduits_CellClick;
            dgvProduits.CellValidating += dgvProduits_CellValidating;
            dgvProduits.CellValueNeeded += dgvProduits_CellValueNeeded;
            dgvProduits.CellValuePushed += dgvProduits_CellValuePushed;
            // 
            // ColClient
            // 
            ColClient.HeaderText = "Client";
            ColClient.Name = "ColClient";
            ColClient.ReadOnly = true;
            ColClient.Width = 180;
            // 
            // ColProjet
            // 
            ColProjet.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColProjet.FillWeight = 40F;
            ColProjet.HeaderText = "Projet";
            ColProjet.Name = "ColProjet";
            ColProjet.ReadOnly = true;
            // 
            // ColCommandeClient
            // 
            ColCommandeClient.HeaderText = "Commande client";
            ColCommandeClient.Name = "ColCommandeClient";
            ColCommandeClient.ReadOnly = true;
            // 
            // ColReference
            // 
            dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = SystemColors.HotTrack;
            ColReference.DefaultCellStyle = dataGridViewCellStyle14;
            ColReference.HeaderText = "Référence";
            ColReference.Name = "ColReference";
            ColReference.ReadOnly = true;
            ColReference.Width = 70;
            // 
            // ColDateTransaction
            // 
            ColDateTransaction.HeaderText = "Date transaction";
            ColDateTransaction.Name = "ColDateTransaction";
            ColDateTransaction.ReadOnly = true;
            ColDateTransaction.Width = 80;
            // 
            // ColLigne
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColLigne.DefaultCellStyle = dataGridViewCellStyle15;
            ColLigne.HeaderText = "Ligne";
            ColLigne.Name = "ColLigne";
            ColLigne.ReadOnly = true;
            ColLigne.Width = 30;
            // 
            // ColCodeProduit
            // 
            ColCodeProduit.HeaderText = "Code produit";
            ColCodeProduit.Name = "ColCodeProduit";
            ColCodeProduit.ReadOnly = true;
            // 
            // ColProduit
            // 
            ColProduit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColProduit.FillWeight = 60F;
            ColProduit.HeaderText = "Produit";
            ColProduit.Name = "ColProduit";
            ColProduit.ReadOnly = true;
            // 
            // ColQteCommander
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColQteCommander.DefaultCellStyle = dataGridViewCellStyle16;
            ColQteCommander.HeaderText = "Qté vendue / préparé";
            ColQteCommander.Name = "ColQteCommander";
            ColQteCommander.ReadOnly = true;
            ColQteCommander.Width = 80;
            // 
            // ColQteFacturer
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.ForeColor = Color.Red;
            ColQteFacturer.DefaultCellStyle = dataGridViewCellStyle17;
            ColQteFacturer.HeaderText = "Qté facturée";
            ColQteFacturer.Name = "ColQteFacturer";
            ColQteFacturer.ReadOnly = true;
            ColQteFacturer.Width = 80;
            // 
            // ColQteAFacturer
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColQteAFacturer.DefaultCellStyle = dataGridViewCellStyle18;
            ColQteAFacturer.HeaderText = "Qté à facturer";
            ColQteAFacturer.Name = "ColQteAFacturer";
            ColQteAFacturer.Width = 80;
            // 
            // ColTotal
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColTotal.DefaultCellStyle = dataGridViewCellStyle19;
            ColTotal.HeaderText = "Total";
            ColTotal.Name = "ColTotal";
            ColTotal.ReadOnly = true;
            ColTotal.Width = 80;
            // 
            // ColTotalAFacturer
            // 
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColTotalAFacturer.DefaultCellStyle = dataGridViewCellStyle20;
            ColTotalAFacturer.HeaderText = "Total à facturer";
            ColTotalAFacturer.Name = "ColTotalAFacturer";
            ColTotalAFacturer.ReadOnly = true;
            ColTotalAFacturer.Width = 90;
            // 
            // ColSupprimer
            // 
            ColSupprimer.HeaderText = "";
            ColSupprimer.Image = Properties.Resources.supprimer;
            ColSupprimer.Name = "ColSupprimer";
            ColSupprimer.ReadOnly = true;
            ColSupprimer.Width = 30;
            // 
            // frmMultiTransaction
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1238, 734);
            Controls.Add(qToolBarHost1);
            Controls.Add(pnlFacture);
            Controls.Add(label11);
            Controls.Add(txtCommandeClient);
            Controls.Add(customTabCtrl1);
            Controls.Add(qToolBar4);
            Controls.Add(qToolBar3);
            Controls.Add(dgvProduits);
            Controls.Add(txtCommentaireInterne);
            Controls.Add(label4);
            Controls.Add(lblExpediaA);
            Controls.Add(txtExpedieA3);
            Controls.Add(txtExpedieA2);
            Controls.Add(txtExpedieA1);
            Controls.Add(lblNomClient);
            Controls.Add(btnCreerModifierClient);
            Controls.Add(btnRechercherClient);
            Controls.Add(txtClient);
            Controls.Add(label3);
            Controls.Add(btnRechercherTransaction);
            Controls.Add(txtReference);
            Controls.Add(label1);
            Controls.Add(qRibbonCaption1);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 3, 4, 3);
            Name = "frmMultiTransaction";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Facturation multi-transaction";
            FormClosing += frmMultiTransaction_FormClosing;
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ((ISupportInitialize)qToolBarHost1).EndInit();
            qToolBarHost1.ResumeLayout(false);
            pnlFacture.ResumeLayout(false);
            pnlFacture.PerformLayout();
            ((ISupportInitialize)customTabCtrl1).EndInit();
            customTabCtrl1.ResumeLayout(false);
            tabProjets.ResumeLayout(false);
            tabProjets.PerformLayout();
            ((ISupportInitialize)dgvProjets).EndInit();
            tabTotaux.ResumeLayout(false);
            tabTotaux.PerformLayout();
            tabDetailFacturation.ResumeLayout(false);
            tabDetailFacturation.PerformLayout();
            tabPaiements.ResumeLayout(false);
            ((ISupportInitialize)dgvPaiements).EndInit();
            ((ISupportInitialize)dgvProduits).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar5;
        private QToolItem qitmImprimer;
        private QToolItem qitmCourriel;
        private QToolItem qitmApercu;
        private QToolBar qToolBar2;
        private QToolItem qitmSupprimer;
        private QToolItem qitmRenverser;
        private QToolItem qitmRetrograder;
        private Label label1;
        private TextBox txtReference;
        private Button btnRechercherTransaction;
        private Label lblNomClient;
        private Button btnCreerModifierClient;
        private Button btnRechercherClient;
        private TextBox txtClient;
        private Label label3;
        private Label lblExpediaA;
        private TextBox txtExpedieA3;
        private TextBox txtExpedieA2;
        private TextBox txtExpedieA1;
        private TextBox txtCommandeClient;
        private Label label11;
        private CustomDataGridView dgvProduits;
        private Label label4;
        private RichTextBox txtCommentaireInterne;
        private QToolBar qToolBar3;
        private QToolItem qToolItem4;
        private QToolItem qToolItem7;
        private QToolItem qitmModeFactParQte;
        private QToolItem qitmModeFactParPrc;
        private QToolItem qToolItem3;
        private QToolItem qitmFacturer;
        private QToolBar qToolBar4;
        private QToolItem qToolItem6;
        private QToolItem qitmModeProduits;
        private QToolItem qitmModeTransactions;
        private QToolItem qToolItem11;
        private QToolItem qitmSelectionnerProduits;
        private QToolBarHost qToolBarHost1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private QToolBar qToolBar6;
        private QToolItem qitmHistorique;
        private Label lblTitre;
        private CustomPanel pnlFacture;
        private TextBox txtNumeroFacture;
        private Label label8;
        private Label label7;
        private ControlesRensatix.ChoixDate dtpDateFacture;
        private Label label2;
        private CustomCtrl.CustomTabCtrl customTabCtrl1;
        private TabPageAdv tabProjets;
        private CustomDataGridView dgvProjets;
        private DataGridViewTextBoxColumn ColNumeroProjet;
        private DataGridViewTextBoxColumn ColProjetProjet;
        private DataGridViewImageColumn ColSupprimerProjet;
        private TextBox txtProjet;
        private Button btnRechercherProjet;
        private Label label12;
        private TabPageAdv tabTotaux;
        private Label lblAvantRetenue;
        private TextBox txtSTAvantRetenue;
        private Label label15;
        private TextBox txtSousTotal;
        private Label lblTaxe1;
        private TextBox txtTaxe1;
        private TextBox txtTaxe2;
        private TextBox txtTotal;
        private TextBox txtPaye;
        private Label label13;
        private TextBox txtTotalAPayer;
        private Label label16;
        private Label lblTaxe2;
        private Label label14;
        private TabPageAdv tabDetailFacturation;
        private RichTextBox txtCommentaireFacturation;
        private Label label6;
        private ComboBox cmbsuccursale;
        private Label label5;
        private ComboBox lblModalitePaiement;
        private Label label40;
        private Label label38;
        private ComboBox lblGroupeTaxe;
        private TabPageAdv tabPaiements;
        private CustomDataGridView dgvPaiements;
        private DataGridViewTextBoxColumn ColDatePaiement;
        private DataGridViewTextBoxColumn ColMontant;
        private DataGridViewTextBoxColumn ColEscomptePaiement;
        private DataGridViewTextBoxColumn ColModePaiement;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn ColProjet;
        private DataGridViewTextBoxColumn ColCommandeClient;
        private DataGridViewTextBoxColumn ColReference;
        private DataGridViewTextBoxColumn ColDateTransaction;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColCodeProduit;
        private DataGridViewTextBoxColumn ColProduit;
        private DataGridViewTextBoxColumn ColQteCommander;
        private DataGridViewTextBoxColumn ColQteFacturer;
        private DataGridViewTextBoxColumn ColQteAFacturer;
        private DataGridViewTextBoxColumn ColTotal;
        private DataGridViewTextBoxColumn ColTotalAFacturer;
        private DataGridViewImageColumn ColSupprimer;
    }
}
