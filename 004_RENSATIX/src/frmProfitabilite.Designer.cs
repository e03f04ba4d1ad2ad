using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmProfitabilite : QRibbonForm
    {
        // Form remplace la méthode Dispose pour nettoyer la liste des composants.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Requis par le Concepteur Windows Form
        private IContainer components;

        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        // Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(frmProfitabilite));
            var DataGridViewCellStyle1 = new DataGridViewCellStyle();
            var DataGridViewCellStyle2 = new DataGridViewCellStyle();
            var DataGridViewCellStyle3 = new DataGridViewCellStyle();
            var DataGridViewCellStyle4 = new DataGridViewCellStyle();
            var DataGridViewCellStyle5 = new DataGridViewCellStyle();
            var DataGridViewCellStyle6 = new DataGridViewCellStyle();
            var DataGridViewCellStyle7 = new DataGridViewCellStyle();
            var DataGridViewCellStyle8 = new DataGridViewCellStyle();
            var DataGridViewCellStyle9 = new DataGridViewCellStyle();
            var DataGridViewCellStyle10 = new DataGridViewCellStyle();
            var DataGridViewCellStyle11 = new DataGridViewCellStyle();
            var DataGridViewCellStyle12 = new DataGridViewCellStyle();
            var DataGridViewCellStyle13 = new DataGridViewCellStyle();
            var DataGridViewCellStyle14 = new DataGridViewCellStyle();
            var DataGridViewCellStyle15 = new DataGridViewCellStyle();
            var DataGridViewCellStyle16 = new DataGridViewCellStyle();
            var DataGridViewCellStyle17 = new DataGridViewCellStyle();
            var DataGridViewCellStyle18 = new DataGridViewCellStyle();
            var DataGridViewCellStyle19 = new DataGridViewCellStyle();
            var DataGridViewCellStyle21 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmFermer = new QToolItem(components);
            qitmAnnuler = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            qitmImprimer = new QToolItem(components);
            qitmOperationSpeciale = new QToolItem(components);
            qitmInclureTransacAssocie = new QMenuItem(components);
            qitmProvisionGereProf = new QMenuItem(components);
            qitmProfitSurProv = new QMenuItem(components);
            qitmConfirmerBudget = new QMenuItem(components);
            qitmAjouterDepense = new QMenuItem(components);
            qitmColonnes = new QMenuItem(components);
            qitmRendement = new QToolItem(components);
            label1 = new Label();
            label2 = new Label();
            txtTotalMateriaux = new TextBox();
            txtTotalInstallations = new TextBox();
            txtTotal = new TextBox();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            lblCoutMateriaux = new Label();
            lblProfitMateriaux = new Label();
            label7 = new Label();
            lblMajorationMateriaux = new TextBox();
            label8 = new Label();
            lblMargeBruteMateriaux = new Label();
            label9 = new Label();
            lblMargeBruteInstallation = new Label();
            lblMajorationInstallation = new TextBox();
            lblProfitInstallation = new Label();
            lblCoutInstallations = new Label();
            lblMargeBruteTotal = new Label();
            lblMajorationTotal = new TextBox();
            lblProfitTotal = new Label();
            lblCoutTotal = new Label();
            label11 = new Label();
            lblTransportProvisionne = new Label();
            lblTransportChargeClient = new Label();
            label14 = new Label();
            label6 = new Label();
            cmbFacture = new ComboBox();
            label10 = new Label();
            btnModMajorationLigneSelectionne = new QButton();
            label12 = new Label();
            imgColumnHeader = new ImageList(components);
            contextMenuStrip1 = new ContextMenuStrip(components);
            mnuCommentaire = new ToolStripMenuItem();
            label13 = new Label();
            label15 = new Label();
            label16 = new Label();
            lblAvancementTotal = new Label();
            lblAvancementIns = new Label();
            lblAvancementMat = new Label();
            label17 = new Label();
            dgvProduit = new CustomCtrl.CustomDataGridView();
            label18 = new Label();
            label19 = new Label();
            label20 = new Label();
            lblTotalOctroye = new Label();
            lblTotalEngage = new Label();
            lblTotalPaye = new Label();
            ColLigne = new DataGridViewTextBoxColumn();
            ColDescription = new DataGridViewTextBoxColumn();
            ColQte = new DataGridViewTextBoxColumn();
            ColCoutOriginal = new DataGridViewTextBoxColumn();
            ColProvisionOriginal = new DataGridViewTextBoxColumn();
            ColTotalCoutOriginal = new DataGridViewTextBoxColumn();
            ColInstallationOctroye = new DataGridViewTextBoxColumn();
            ColInstallationOctroyeEngage = new DataGridViewTextBoxColumn();
            ColInstallationOctroyePaye = new DataGridViewTextBoxColumn();
            ColPrixUnitaire = new DataGridViewTextBoxColumn();
            ColEscompte = new DataGridViewTextBoxColumn();
            ColPrixUnitaireModifiable = new DataGridViewTextBoxColumn();
            ColMajorationOriginal = new DataGridViewTextBoxColumn();
            ColMajorationModifiable = new DataGridViewTextBoxColumn();
            ColTotalOriginal = new DataGridViewTextBoxColumn();
            ColPrixTotal = new DataGridViewTextBoxColumn();
            ColCoutBudgetSoumission = new DataGridViewTextBoxColumn();
            ColCoutBudgetVariation = new DataGridViewTextBoxColumn();
            ColSelectionner = new DataGridViewCheckBoxColumn();
            ColFactureForfaitaire = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProduit).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(1238, 28);
            qRibbonCaption1.TabIndex = 18;
            qRibbonCaption1.Text = "Profitabilité";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanFloat = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(0, 28);
            qToolBar1.MinimumSize = new System.Drawing.Size(100, 25);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(574, 30);
            qToolBar1.TabIndex = 19;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "qToolBar1";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmFermer, qitmAnnuler, qitmEnregistrer, qitmImprimer, qitmOperationSpeciale, qitmRendement });
            // 
            // qitmFermer
            // 
            qitmFermer.Icon = (Icon)resources.GetObject("qitmFermer.Icon");
            qitmFermer.Title = "Fermer";
            qitmFermer.MenuItemActivated += new QMenuEventHandler(qitmFermer_MenuItemActivated);
            // 
            // qitmAnnuler
            // 
            qitmAnnuler.Enabled = false;
            qitmAnnuler.Icon = (Icon)resources.GetObject("qitmAnnuler.Icon");
            qitmAnnuler.Title = "Annuler";
            qitmAnnuler.MenuItemActivated += new QMenuEventHandler(qitmAnnuler_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += new QMenuEventHandler(qitmEnregistrer_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            qitmImprimer.Icon = (Icon)resources.GetObject("qitmImprimer.Icon");
            qitmImprimer.Title = "Imprimer";
            qitmImprimer.MenuItemActivated += new QMenuEventHandler(qitmImprimer_MenuItemActivated);
            // 
            // qitmOperationSpeciale
            // 
            qitmOperationSpeciale.Icon = (Icon)resources.GetObject("qitmOperationSpeciale.Icon");
            qitmOperationSpeciale.ItemType = QToolItemType.DropDownButton;
            qitmOperationSpeciale.MenuItems.AddRange(new QMenuItem[] { qitmInclureTransacAssocie, qitmProvisionGereProf, qitmProfitSurProv, qitmConfirmerBudget, qitmAjouterDepense, qitmColonnes });
            qitmOperationSpeciale.Title = "Opérations spéciales";
            // 
            // qitmInclureTransacAssocie
            // 
            qitmInclureTransacAssocie.Checked = true;
            qitmInclureTransacAssocie.Title = "Inclure les transactions associées";
            qitmInclureTransacAssocie.MenuItemActivated += new QMenuEventHandler(qitmInclureTransacAssocie_MenuItemActivated);
            // 
            // qitmProvisionGereProf
            // 
            qitmProvisionGereProf.Title = "Transport gérée dans la profitabilité";
            qitmProvisionGereProf.MenuItemActivated += new QMenuEventHandler(qitmProvisionGereProf_MenuItemActivated);
            // 
            // qitmProfitSurProv
            // 
            qitmProfitSurProv.Title = "Ne pas prendre le profit sur le transport";
            qitmProfitSurProv.MenuItemActivated += new QMenuEventHandler(qitmProfitSurProv_MenuItemActivated);
            // 
            // qitmConfirmerBudget
            // 
            qitmConfirmerBudget.Title = "Confirmer budget";
            qitmConfirmerBudget.MenuItemActivated += new QMenuEventHandler(qitmConfirmerBudget_MenuItemActivated);
            // 
            // qitmAjouterDepense
            // 
            qitmAjouterDepense.Title = "Ajouter une dépense";
            qitmAjouterDepense.MenuItemActivated += new QMenuEventHandler(qitmAjouterDepense_MenuItemActivated);
            // 
            // qitmColonnes
            // 
            qitmColonnes.Title = "Afficher / Masquer colonnes";
            qitmColonnes.MenuItemActivated += new QMenuEventHandler(qitmColonnes_MenuItemActivated);
            // 
            // qitmRendement
            // 
            qitmRendement.Icon = (Icon)resources.GetObject("qitmRendement.Icon");
            qitmRendement.Title = "Rendement";
            qitmRendement.Visible = false;
            qitmRendement.MenuItemActivated += new QMenuEventHandler(qitmRendement_MenuItemActivated);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(4, 86);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 15);
            label1.TabIndex = 20;
            label1.Text = "Matériaux";
            // 
            // label2
            // 
            label2.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(4, 107);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(90, 36);
            label2.TabIndex = 21;
            label2.Text = "Main d'oeuvre";
            // 
            // txtTotalMateriaux
            // 
            txtTotalMateriaux.Location = new System.Drawing.Point(92, 83);
            txtTotalMateriaux.Name = "txtTotalMateriaux";
            txtTotalMateriaux.Size = new System.Drawing.Size(120, 21);
            txtTotalMateriaux.TabIndex = 0;
            txtTotalMateriaux.TextAlign = HorizontalAlignment.Right;
            txtTotalMateriaux.Validating += new CancelEventHandler(txtTotalMateriaux_Validating);
            // 
            // txtTotalInstallations
            // 
            txtTotalInstallations.Location = new System.Drawing.Point(92, 113);
            txtTotalInstallations.Name = "txtTotalInstallations";
            txtTotalInstallations.Size = new System.Drawing.Size(120, 21);
            txtTotalInstallations.TabIndex = 22;
            txtTotalInstallations.TextAlign = HorizontalAlignment.Right;
            txtTotalInstallations.Validating += new CancelEventHandler(txtTotalInstallations_Validating);
            // 
            // txtTotal
            // 
            txtTotal.Location = new System.Drawing.Point(92, 143);
            txtTotal.Name = "txtTotal";
            txtTotal.Size = new System.Drawing.Size(120, 21);
            txtTotal.TabIndex = 24;
            txtTotal.TextAlign = HorizontalAlignment.Right;
            txtTotal.Validating += new CancelEventHandler(txtTotal_Validating);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(4, 146);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(39, 15);
            label3.TabIndex = 23;
            label3.Text = "Total";
            // 
            // label4
            // 
            label4.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(172, 63);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(40, 15);
            label4.TabIndex = 25;
            label4.Text = "Prix";
            label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(294, 63);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(32, 15);
            label5.TabIndex = 26;
            label5.Text = "Coût";
            // 
            // lblCoutMateriaux
            // 
            lblCoutMateriaux.Location = new System.Drawing.Point(216, 85);
            lblCoutMateriaux.Name = "lblCoutMateriaux";
            lblCoutMateriaux.Size = new System.Drawing.Size(110, 17);
            lblCoutMateriaux.TabIndex = 27;
            lblCoutMateriaux.Text = "100 000 000,98 $";
            lblCoutMateriaux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProfitMateriaux
            // 
            lblProfitMateriaux.Location = new System.Drawing.Point(341, 85);
            lblProfitMateriaux.Name = "lblProfitMateriaux";
            lblProfitMateriaux.Size = new System.Drawing.Size(110, 17);
            lblProfitMateriaux.TabIndex = 29;
            lblProfitMateriaux.Text = "100 000 000,98 $";
            lblProfitMateriaux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(416, 63);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(35, 15);
            label7.TabIndex = 28;
            label7.Text = "Profit";
            // 
            // lblMajorationMateriaux
            // 
            lblMajorationMateriaux.Location = new System.Drawing.Point(472, 85);
            lblMajorationMateriaux.Name = "lblMajorationMateriaux";
            lblMajorationMateriaux.Size = new System.Drawing.Size(80, 21);
            lblMajorationMateriaux.TabIndex = 31;
            lblMajorationMateriaux.Text = "150.20 %";
            lblMajorationMateriaux.TextAlign = HorizontalAlignment.Right;
            lblMajorationMateriaux.Validating += new CancelEventHandler(lblMajorationMateriaux_Validating);
            // 
            // label8
            // 
            label8.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(472, 63);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(80, 15);
            label8.TabIndex = 30;
            label8.Text = "Majoration %";
            label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMargeBruteMateriaux
            // 
            lblMargeBruteMateriaux.Location = new System.Drawing.Point(583, 85);
            lblMargeBruteMateriaux.Name = "lblMargeBruteMateriaux";
            lblMargeBruteMateriaux.Size = new System.Drawing.Size(80, 17);
            lblMargeBruteMateriaux.TabIndex = 33;
            lblMargeBruteMateriaux.Text = "150.20 %";
            lblMargeBruteMateriaux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label9.Location = new System.Drawing.Point(575, 63);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(88, 15);
            label9.TabIndex = 32;
            label9.Text = "Marge brute %";
            label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMargeBruteInstallation
            // 
            lblMargeBruteInstallation.Location = new System.Drawing.Point(583, 115);
            lblMargeBruteInstallation.Name = "lblMargeBruteInstallation";
            lblMargeBruteInstallation.Size = new System.Drawing.Size(80, 17);
            lblMargeBruteInstallation.TabIndex = 37;
            lblMargeBruteInstallation.Text = "150.20 %";
            lblMargeBruteInstallation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMajorationInstallation
            // 
            lblMajorationInstallation.Location = new System.Drawing.Point(472, 115);
            lblMajorationInstallation.Name = "lblMajorationInstallation";
            lblMajorationInstallation.Size = new System.Drawing.Size(80, 21);
            lblMajorationInstallation.TabIndex = 36;
            lblMajorationInstallation.Text = "150.20 %";
            lblMajorationInstallation.TextAlign = HorizontalAlignment.Right;
            lblMajorationInstallation.Validating += new CancelEventHandler(lblMajorationInstallation_Validating);
            // 
            // lblProfitInstallation
            // 
            lblProfitInstallation.Location = new System.Drawing.Point(341, 115);
            lblProfitInstallation.Name = "lblProfitInstallation";
            lblProfitInstallation.Size = new System.Drawing.Size(110, 17);
            lblProfitInstallation.TabIndex = 35;
            lblProfitInstallation.Text = "10 000 000,98 $";
            lblProfitInstallation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCoutInstallations
            // 
            lblCoutInstallations.Location = new System.Drawing.Point(216, 115);
            lblCoutInstallations.Name = "lblCoutInstallations";
            lblCoutInstallations.Size = new System.Drawing.Size(110, 17);
            lblCoutInstallations.TabIndex = 34;
            lblCoutInstallations.Text = "10 000 000,98 $";
            lblCoutInstallations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMargeBruteTotal
            // 
            lblMargeBruteTotal.Location = new System.Drawing.Point(583, 145);
            lblMargeBruteTotal.Name = "lblMargeBruteTotal";
            lblMargeBruteTotal.Size = new System.Drawing.Size(80, 17);
            lblMargeBruteTotal.TabIndex = 41;
            lblMargeBruteTotal.Text = "150.20 %";
            lblMargeBruteTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMajorationTotal
            // 
            lblMajorationTotal.Location = new System.Drawing.Point(472, 145);
            lblMajorationTotal.Name = "lblMajorationTotal";
            lblMajorationTotal.Size = new System.Drawing.Size(80, 21);
            lblMajorationTotal.TabIndex = 40;
            lblMajorationTotal.Text = "150.20 %";
            lblMajorationTotal.TextAlign = HorizontalAlignment.Right;
            lblMajorationTotal.Validating += new CancelEventHandler(lblMajorationTotal_Validating);
            // 
            // lblProfitTotal
            // 
            lblProfitTotal.Location = new System.Drawing.Point(341, 145);
            lblProfitTotal.Name = "lblProfitTotal";
            lblProfitTotal.Size = new System.Drawing.Size(110, 17);
            lblProfitTotal.TabIndex = 39;
            lblProfitTotal.Text = "10 000 000,98 $";
            lblProfitTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCoutTotal
            // 
            lblCoutTotal.Location = new System.Drawing.Point(216, 145);
            lblCoutTotal.Name = "lblCoutTotal";
            lblCoutTotal.Size = new System.Drawing.Size(110, 17);
            lblCoutTotal.TabIndex = 38;
            lblCoutTotal.Text = "10 000 000,98 $";
            lblCoutTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            label11.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label11.Location = new System.Drawing.Point(795, 63);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(125, 15);
            label11.TabIndex = 49;
            label11.Text = "Transport provisionné";
            label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTransportProvisionne
            // 
            lblTransportProvisionne.Location = new System.Drawing.Point(800, 85);
            lblTransportProvisionne.Name = "lblTransportProvisionne";
            lblTransportProvisionne.Size = new System.Drawing.Size(120, 17);
            lblTransportProvisionne.TabIndex = 50;
            lblTransportProvisionne.Text = "10 000 000,98 $";
            lblTransportProvisionne.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTransportChargeClient
            // 
            lblTransportChargeClient.Location = new System.Drawing.Point(962, 85);
            lblTransportChargeClient.Name = "lblTransportChargeClient";
            lblTransportChargeClient.Size = new System.Drawing.Size(120, 17);
            lblTransportChargeClient.TabIndex = 52;
            lblTransportChargeClient.Text = "10 000 000,98 $";
            lblTransportChargeClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label14.Location = new System.Drawing.Point(933, 63);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(149, 15);
            label14.TabIndex = 51;
            label14.Text = "Transport chargé au client";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(586, 36);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(48, 15);
            label6.TabIndex = 53;
            label6.Text = "Facture";
            // 
            // cmbFacture
            // 
            cmbFacture.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFacture.FormattingEnabled = true;
            cmbFacture.Location = new System.Drawing.Point(640, 33);
            cmbFacture.Name = "cmbFacture";
            cmbFacture.Size = new System.Drawing.Size(121, 23);
            cmbFacture.TabIndex = 54;
            cmbFacture.TabStop = false;
            cmbFacture.SelectedIndexChanged += new EventHandler(cmbFacture_SelectedIndexChanged);
            // 
            // label10
            // 
            label10.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            label10.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            label10.Location = new System.Drawing.Point(643, 708);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(140, 19);
            label10.TabIndex = 55;
            label10.Text = "Transactions associées";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnModMajorationLigneSelectionne
            // 
            btnModMajorationLigneSelectionne.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            btnModMajorationLigneSelectionne.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            btnModMajorationLigneSelectionne.Image = (Image)null;
            btnModMajorationLigneSelectionne.Location = new System.Drawing.Point(1086, 115);
            btnModMajorationLigneSelectionne.Name = "btnModMajorationLigneSelectionne";
            btnModMajorationLigneSelectionne.Size = new System.Drawing.Size(145, 53);
            btnModMajorationLigneSelectionne.TabIndex = 56;
            btnModMajorationLigneSelectionne.TabStop = false;
            btnModMajorationLigneSelectionne.Text = "Modifier la majoration des lignes sélectionnées";
            btnModMajorationLigneSelectionne.Click += new EventHandler(btnModMajorationLigneSelectionne_Click);
            // 
            // label12
            // 
            label12.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            label12.BackColor = System.Drawing.SystemColors.Window;
            label12.ForeColor = System.Drawing.Color.Blue;
            label12.Location = new System.Drawing.Point(789, 708);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(71, 19);
            label12.TabIndex = 57;
            label12.Text = "Installation";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgColumnHeader
            // 
            imgColumnHeader.ImageStream = (ImageListStreamer)resources.GetObject("imgColumnHeader.ImageStream");
            imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { mnuCommentaire });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(205, 26);
            // 
            // mnuCommentaire
            // 
            mnuCommentaire.Image = global::RENSATIX.Properties.Resources.add;
            mnuCommentaire.Name = "mnuCommentaire";
            mnuCommentaire.Size = new System.Drawing.Size(204, 22);
            mnuCommentaire.Text = "Ajouter un commentaire";
            mnuCommentaire.Click += new EventHandler(mnuCommentaire_Click);
            // 
            // label13
            // 
            label13.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(12, 710);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(467, 15);
            label13.TabIndex = 58;
            label13.Text = "* Pour ajouter un commentaire, sélectionner  la ligne désirée et effectuer un clic-droit";
            // 
            // label15
            // 
            label15.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(575, 710);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(62, 15);
            label15.TabIndex = 59;
            label15.Text = "Légende :";
            // 
            // label16
            // 
            label16.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label16.Location = new System.Drawing.Point(681, 63);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(88, 15);
            label16.TabIndex = 60;
            label16.Text = "Avancement %";
            label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAvancementTotal
            // 
            lblAvancementTotal.Location = new System.Drawing.Point(689, 145);
            lblAvancementTotal.Name = "lblAvancementTotal";
            lblAvancementTotal.Size = new System.Drawing.Size(80, 17);
            lblAvancementTotal.TabIndex = 63;
            lblAvancementTotal.Text = "150.20 %";
            lblAvancementTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAvancementIns
            // 
            lblAvancementIns.Location = new System.Drawing.Point(689, 115);
            lblAvancementIns.Name = "lblAvancementIns";
            lblAvancementIns.Size = new System.Drawing.Size(80, 17);
            lblAvancementIns.TabIndex = 62;
            lblAvancementIns.Text = "150.20 %";
            lblAvancementIns.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAvancementMat
            // 
            lblAvancementMat.Location = new System.Drawing.Point(689, 85);
            lblAvancementMat.Name = "lblAvancementMat";
            lblAvancementMat.Size = new System.Drawing.Size(80, 17);
            lblAvancementMat.TabIndex = 61;
            lblAvancementMat.Text = "150.20 %";
            lblAvancementMat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            label17.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            label17.BackColor = System.Drawing.SystemColors.Window;
            label17.ForeColor = System.Drawing.Color.Red;
            label17.Location = new System.Drawing.Point(866, 708);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(71, 19);
            label17.TabIndex = 64;
            label17.Text = "Dépense";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvProduit
            // 
            dgvProduit.AllowUserToAddRows = false;
            dgvProduit.AllowUserToDeleteRows = false;
            dgvProduit.AllowUserToResizeRows = false;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvProduit.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
            dgvProduit.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            dgvProduit.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvProduit.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvProduit.BorderStyle = BorderStyle.None;
            dgvProduit.CellBorderStyle = DataGridViewCellBorderStyle.None;
            DataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            DataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            DataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvProduit.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle2;
            dgvProduit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProduit.Columns.AddRange(new DataGridViewColumn[] { ColLigne, ColDescription, ColQte, ColCoutOriginal, ColProvisionOriginal, ColTotalCoutOriginal, ColInstallationOctroye, ColInstallationOctroyeEngage, ColInstallationOctroyePaye, ColPrixUnitaire, ColEscompte, ColPrixUnitaireModifiable, ColMajorationOriginal, ColMajorationModifiable, ColTotalOriginal, ColPrixTotal, ColCoutBudgetSoumission, ColCoutBudgetVariation, ColSelectionner, ColFactureForfaitaire });
            DataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            DataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvProduit.DefaultCellStyle = DataGridViewCellStyle3;
            dgvProduit.EnableHeadersVisualStyles = false;
            dgvProduit.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvProduit.Location = new System.Drawing.Point(7, 173);
            dgvProduit.MultiSelect = false;
            dgvProduit.Name = "dgvProduit";
            dgvProduit.RowHeadersVisible = false;
            dgvProduit.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvProduit.Size = new System.Drawing.Size(1224, 524);
            dgvProduit.TabIndex = 48;
            dgvProduit.TabStop = false;
            dgvProduit.VirtualMode = true;
            dgvProduit.CellDoubleClick += new DataGridViewCellEventHandler(dgvProduit_CellDoubleClick);
            dgvProduit.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvProduit_CellFormatting);
            dgvProduit.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvProduit_CellMouseClick);
            dgvProduit.CellPainting += new DataGridViewCellPaintingEventHandler(dgvProduit_CellPainting);
            dgvProduit.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvProduit_CellValueNeeded);
            dgvProduit.CellValuePushed += new DataGridViewCellValueEventHandler(dgvProduit_CellValuePushed);
            dgvProduit.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvProduit_ColumnHeaderMouseDoubleClick);
            dgvProduit.DataError += new DataGridViewDataErrorEventHandler(dgvProduit_DataError);
            // 
            // label18
            // 
            label18.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label18.Location = new System.Drawing.Point(1094, 63);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(137, 18);
            label18.TabIndex = 65;
            label18.Text = "Main d'oeuvre octroyée";
            // 
            // label19
            // 
            label19.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label19.Location = new System.Drawing.Point(795, 109);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(142, 18);
            label19.TabIndex = 66;
            label19.Text = "Main d'oeuvre engagée";
            // 
            // label20
            // 
            label20.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline, GraphicsUnit.Point, 0);
            label20.Location = new System.Drawing.Point(934, 109);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(146, 18);
            label20.TabIndex = 67;
            label20.Text = "Main d'oeuvre payée";
            // 
            // lblTotalOctroye
            // 
            lblTotalOctroye.Location = new System.Drawing.Point(1126, 83);
            lblTotalOctroye.Name = "lblTotalOctroye";
            lblTotalOctroye.Size = new System.Drawing.Size(100, 18);
            lblTotalOctroye.TabIndex = 68;
            lblTotalOctroye.Text = "10 000 000,98 $";
            lblTotalOctroye.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalEngage
            // 
            lblTotalEngage.Location = new System.Drawing.Point(820, 127);
            lblTotalEngage.Name = "lblTotalEngage";
            lblTotalEngage.Size = new System.Drawing.Size(100, 18);
            lblTotalEngage.TabIndex = 69;
            lblTotalEngage.Text = "10 000 000,98 $";
            lblTotalEngage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPaye
            // 
            lblTotalPaye.Location = new System.Drawing.Point(982, 125);
            lblTotalPaye.Name = "lblTotalPaye";
            lblTotalPaye.Size = new System.Drawing.Size(100, 18);
            lblTotalPaye.TabIndex = 70;
            lblTotalPaye.Text = "10 000 000,98 $";
            lblTotalPaye.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ColLigne
            // 
            ColLigne.HeaderText = "Ligne";
            ColLigne.Name = "ColLigne";
            ColLigne.ReadOnly = true;
            ColLigne.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColLigne.Width = 40;
            // 
            // ColDescription
            // 
            ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescription.HeaderText = "Description";
            ColDescription.Name = "ColDescription";
            ColDescription.ReadOnly = true;
            ColDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColQte
            // 
            DataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColQte.DefaultCellStyle = DataGridViewCellStyle4;
            ColQte.HeaderText = "Quantité";
            ColQte.Name = "ColQte";
            ColQte.ReadOnly = true;
            ColQte.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColQte.Width = 90;
            // 
            // ColCoutOriginal
            // 
            DataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColCoutOriginal.DefaultCellStyle = DataGridViewCellStyle5;
            ColCoutOriginal.HeaderText = "Coût unitaire";
            ColCoutOriginal.Name = "ColCoutOriginal";
            ColCoutOriginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColCoutOriginal.Width = 70;
            // 
            // ColProvisionOriginal
            // 
            DataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColProvisionOriginal.DefaultCellStyle = DataGridViewCellStyle6;
            ColProvisionOriginal.HeaderText = "Transport provisionné unitaire";
            ColProvisionOriginal.Name = "ColProvisionOriginal";
            ColProvisionOriginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColProvisionOriginal.Width = 70;
            // 
            // ColTotalCoutOriginal
            // 
            DataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColTotalCoutOriginal.DefaultCellStyle = DataGridViewCellStyle7;
            ColTotalCoutOriginal.HeaderText = "Coût total";
            ColTotalCoutOriginal.Name = "ColTotalCoutOriginal";
            ColTotalCoutOriginal.ReadOnly = true;
            ColTotalCoutOriginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColTotalCoutOriginal.Width = 70;
            // 
            // ColInstallationOctroye
            // 
            DataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ButtonFace;
            ColInstallationOctroye.DefaultCellStyle = DataGridViewCellStyle8;
            ColInstallationOctroye.HeaderText = "Main d'oeuvre octroyée";
            ColInstallationOctroye.Name = "ColInstallationOctroye";
            ColInstallationOctroye.ReadOnly = true;
            ColInstallationOctroye.Width = 70;
            // 
            // ColInstallationOctroyeEngage
            // 
            DataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.ButtonFace;
            ColInstallationOctroyeEngage.DefaultCellStyle = DataGridViewCellStyle9;
            ColInstallationOctroyeEngage.HeaderText = "Main d'oeuvre engagée";
            ColInstallationOctroyeEngage.Name = "ColInstallationOctroyeEngage";
            ColInstallationOctroyeEngage.ReadOnly = true;
            ColInstallationOctroyeEngage.Width = 70;
            // 
            // ColInstallationOctroyePaye
            // 
            DataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.ButtonFace;
            ColInstallationOctroyePaye.DefaultCellStyle = DataGridViewCellStyle10;
            ColInstallationOctroyePaye.HeaderText = "Main d'oeuvre payée";
            ColInstallationOctroyePaye.Name = "ColInstallationOctroyePaye";
            ColInstallationOctroyePaye.ReadOnly = true;
            ColInstallationOctroyePaye.Width = 70;
            // 
            // ColPrixUnitaire
            // 
            DataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColPrixUnitaire.DefaultCellStyle = DataGridViewCellStyle11;
            ColPrixUnitaire.HeaderText = "Prix de vente";
            ColPrixUnitaire.Name = "ColPrixUnitaire";
            ColPrixUnitaire.ReadOnly = true;
            ColPrixUnitaire.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColPrixUnitaire.Width = 70;
            // 
            // ColEscompte
            // 
            DataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColEscompte.DefaultCellStyle = DataGridViewCellStyle12;
            ColEscompte.HeaderText = "Esc.";
            ColEscompte.Name = "ColEscompte";
            ColEscompte.ReadOnly = true;
            ColEscompte.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColEscompte.Width = 40;
            // 
            // ColPrixUnitaireModifiable
            // 
            DataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            ColPrixUnitaireModifiable.DefaultCellStyle = DataGridViewCellStyle13;
            ColPrixUnitaireModifiable.HeaderText = "Prix de vente modifié";
            ColPrixUnitaireModifiable.Name = "ColPrixUnitaireModifiable";
            ColPrixUnitaireModifiable.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColPrixUnitaireModifiable.Width = 70;
            // 
            // ColMajorationOriginal
            // 
            DataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColMajorationOriginal.DefaultCellStyle = DataGridViewCellStyle14;
            ColMajorationOriginal.HeaderText = "Majoration originale %";
            ColMajorationOriginal.Name = "ColMajorationOriginal";
            ColMajorationOriginal.ReadOnly = true;
            ColMajorationOriginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColMajorationOriginal.Width = 70;
            // 
            // ColMajorationModifiable
            // 
            DataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            ColMajorationModifiable.DefaultCellStyle = DataGridViewCellStyle15;
            ColMajorationModifiable.HeaderText = "Majoration modifiée %";
            ColMajorationModifiable.Name = "ColMajorationModifiable";
            ColMajorationModifiable.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColMajorationModifiable.Width = 70;
            // 
            // ColTotalOriginal
            // 
            DataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColTotalOriginal.DefaultCellStyle = DataGridViewCellStyle16;
            ColTotalOriginal.HeaderText = "Prix total actuel    incluant esc.";
            ColTotalOriginal.Name = "ColTotalOriginal";
            ColTotalOriginal.ReadOnly = true;
            ColTotalOriginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColPrixTotal
            // 
            DataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColPrixTotal.DefaultCellStyle = DataGridViewCellStyle17;
            ColPrixTotal.HeaderText = "Prix total modifié    incluant esc.";
            ColPrixTotal.Name = "ColPrixTotal";
            ColPrixTotal.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCoutBudgetSoumission
            // 
            DataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.ButtonFace;
            ColCoutBudgetSoumission.DefaultCellStyle = DataGridViewCellStyle18;
            ColCoutBudgetSoumission.HeaderText = "Coût budget soumission";
            ColCoutBudgetSoumission.Name = "ColCoutBudgetSoumission";
            ColCoutBudgetSoumission.ReadOnly = true;
            // 
            // ColCoutBudgetVariation
            // 
            DataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.ButtonFace;
            ColCoutBudgetVariation.DefaultCellStyle = DataGridViewCellStyle19;
            ColCoutBudgetVariation.HeaderText = "Variation coût budget";
            ColCoutBudgetVariation.Name = "ColCoutBudgetVariation";
            ColCoutBudgetVariation.ReadOnly = true;
            ColCoutBudgetVariation.Width = 60;
            // 
            // ColSelectionner
            // 
            ColSelectionner.HeaderText = "";
            ColSelectionner.Name = "ColSelectionner";
            ColSelectionner.Width = 30;
            // 
            // ColFactureForfaitaire
            // 
            DataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColFactureForfaitaire.DefaultCellStyle = DataGridViewCellStyle21;
            ColFactureForfaitaire.HeaderText = "% facturé forfaitaire";
            ColFactureForfaitaire.Name = "ColFactureForfaitaire";
            ColFactureForfaitaire.ReadOnly = true;
            ColFactureForfaitaire.SortMode = DataGridViewColumnSortMode.NotSortable;
            ColFactureForfaitaire.Visible = false;
            // 
            // frmProfitabilite
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1238, 734);
            Controls.Add(lblTotalPaye);
            Controls.Add(lblTotalEngage);
            Controls.Add(lblTotalOctroye);
            Controls.Add(label20);
            Controls.Add(label19);
            Controls.Add(label17);
            Controls.Add(lblAvancementTotal);
            Controls.Add(lblAvancementIns);
            Controls.Add(lblAvancementMat);
            Controls.Add(label16);
            Controls.Add(label15);
            Controls.Add(label13);
            Controls.Add(label12);
            Controls.Add(btnModMajorationLigneSelectionne);
            Controls.Add(label10);
            Controls.Add(cmbFacture);
            Controls.Add(label6);
            Controls.Add(lblTransportChargeClient);
            Controls.Add(label14);
            Controls.Add(lblTransportProvisionne);
            Controls.Add(label11);
            Controls.Add(dgvProduit);
            Controls.Add(lblMargeBruteTotal);
            Controls.Add(lblMajorationTotal);
            Controls.Add(lblProfitTotal);
            Controls.Add(lblCoutTotal);
            Controls.Add(lblMargeBruteInstallation);
            Controls.Add(lblMajorationInstallation);
            Controls.Add(lblProfitInstallation);
            Controls.Add(lblCoutInstallations);
            Controls.Add(lblMargeBruteMateriaux);
            Controls.Add(label9);
            Controls.Add(lblMajorationMateriaux);
            Controls.Add(label8);
            Controls.Add(lblProfitMateriaux);
            Controls.Add(label7);
            Controls.Add(lblCoutMateriaux);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(txtTotal);
            Controls.Add(label3);
            Controls.Add(txtTotalInstallations);
            Controls.Add(txtTotalMateriaux);
            Controls.Add(label1);
            Controls.Add(qToolBar1);
            Controls.Add(qRibbonCaption1);
            Controls.Add(label2);
            Controls.Add(label18);
            Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmProfitabilite";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Profitabilité";
            FormClosing += new FormClosingEventHandler(frmProfitabilite_FormClosing);
            Shown += new EventHandler(frmProfitabilite_Shown);
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvProduit).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
