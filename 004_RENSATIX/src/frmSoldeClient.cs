/*
 * Shows a customer's balance side by side: posted transactions in the Acomba list and in-progress
 * ones in the Rensatix list, with a real balance at the top. The customer number arrives from the
 * constructor, from typing and pressing Enter, or from the search dialog (button or F1). Every one
 * of these paths, and each checkbox toggle, ends in calculerSolde. calculerSolde checks that the
 * customer exists, shows the name, and passes both list views and both checkbox states to
 * Client.CalculerSolde. It then writes the three returned totals into the labels. An empty number
 * instead runs videur, which clears every result control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Strings;

namespace RENSATIX
{
    /// <summary>
    /// 
    /// Formulaire servant à afficher le solde d'un client selon ses achats chez Acomba ou ses prêts dans Rensatix
    /// 
    /// </summary>
    public class frmSoldeClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Toolbar host and toolbar holding the single Quit item; its click closes the form.
        /// </summary>
        private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
        private Qios.DevSuite.Components.QToolBar qOutils;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Label lblNomClient;
        private TextBox txtNumeroClient;
        private Label lblCompteAchat;
        private Label lblSoldeComptabilise;
        private Label lblTransactionsEnCours;
        private ToolTip toolTip1;
        private CheckBox chkInclureBV;
        private CustomCtrl.CustomTblLayoutPnl tableLayoutPanel1;
        /// <summary>
        /// Left list for posted transactions; its seven columns are filled by Client.CalculerSolde,
        /// not by this form.
        /// </summary>
        private CustomCtrl.CustomLstView lstViewAcomba;
        private ColumnHeader CoLDateAcomba;
        private ColumnHeader ColTypeAcomba;
        private ColumnHeader ColNumeroAcomba;
        private ColumnHeader ColDescriptionAcomba;
        private ColumnHeader ColTotalAcomba;
        private ColumnHeader ColMtnAcomba;
        private ColumnHeader ColSolde;
        /// <summary>
        /// Right list for in-progress transactions, filled by the same Client.CalculerSolde call as
        /// the left list.
        /// </summary>
        private CustomCtrl.CustomLstView lstViewRensatix;
        private ColumnHeader ColDateSurf;
        private ColumnHeader ColTypeSurf;
        private ColumnHeader ColNumeroSuf;
        private ColumnHeader ColDescriptionSurf;
        private ColumnHeader ColTotalSurf;
        private ColumnHeader ColMtnSurf;
        private ColumnHeader ColSoldeSurf;
        /// <summary>
        /// The three balance labels receive indexes 0, 1 and 2 of the array returned by
        /// Client.CalculerSolde.
        /// </summary>
        private Label lblSoldeAcomba;
        private Label lblSoldeSurf;
        private Label lblSoldeReel;
        private Button btnRechercheClient;
        private CheckBox chkInclureDepot;
        /// <summary>
        /// Designer container for components such as the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 
        /// Constructeur par défaut du formulaire
        /// 
        /// </summary>
        public frmSoldeClient()
        {
            // Must run first, since every control used below is created inside
            // InitializeComponent.
            InitializeComponent();

            // Evenement draw item
            this.lstViewAcomba.DrawItem += Methodes.ListViewDrawItem;
            // Both lists have OwnerDraw set in InitializeComponent, so their rows and headers are
            // painted by these shared handlers.
            this.lstViewAcomba.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            this.lstViewRensatix.DrawItem += Methodes.ListViewDrawItem;
            this.lstViewRensatix.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            // Runs after InitializeComponent so the English texts overwrite the French texts the
            // designer set.
            this.ChargerTraduction();
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(new Control[]{ this.txtNumeroClient, this.chkInclureBV});
        }

        /// <summary>
        /// 
        /// Constructeur d'origine pour ouverture directe avec le numéro de client
        /// 
        /// </summary>
        /// <param name="client">Numéro de client</param>
        public frmSoldeClient(string client)
        {
            InitializeComponent();

            // Événement draw item
            this.lstViewAcomba.DrawItem += Methodes.ListViewDrawItem;
            this.lstViewAcomba.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            this.lstViewRensatix.DrawItem += Methodes.ListViewDrawItem;
            this.lstViewRensatix.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            this.ChargerTraduction();
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(new Control[] { this.txtNumeroClient, this.chkInclureBV });
            // Setting the text here does not raise KeyDown, so nothing is computed yet;
            // frmSoldeClient_Shown does the calculation once the form is on screen.
            this.txtNumeroClient.Text = client;
        }

        /// <summary>
        /// 
        /// Fonction servant à vider les contrôles des résultats afin de les recalculer
        /// 
        /// </summary>
        private void videur()
        {
            // Also empties the number box, so after a reset the form looks as it did when first
            // opened.
            this.txtNumeroClient.ResetText();
            this.lblNomClient.ResetText();
            this.lblSoldeReel.ResetText();
            this.lblSoldeSurf.ResetText();
            this.lblSoldeAcomba.ResetText();
            this.lstViewAcomba.Items.Clear();
            this.lstViewRensatix.Items.Clear();
        }

        /// <summary>
        /// 
        /// Calcul le solde du client selon ses achats chez Acomba et ses prêts dans Rensatix
        /// 
        /// </summary>
        private void calculerSolde()
        {
            // Only an exactly empty box clears the view; text made only of spaces goes on to the
            // lookup, trimmed to an empty string.
            if (this.txtNumeroClient.Text == "")
            { 
                this.videur();
            }
            else
            { 
                // Both ways out of this branch, the not-found return and the normal end, call
                // SetCurseurOff.
                Util.SetCurseurOn();

                // Vérification que le client existe bel et bien
                Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(this.txtNumeroClient.Text.Trim(), null, null);
                // For a person the first and last names are joined and trimmed: an empty first
                // name with last name "B" gives " B", shown as "B".
                if (client != null)
                {
                    // Identification du nom ou raison sociale du client
                    if (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                        this.lblNomClient.Text = client.Nom.Trim();
                    else
                        this.lblNomClient.Text = (client.Prenom + " " + client.Nom).Trim();
                }
                else
                {
                    // Unknown customer: the number is selected for retyping, and the lists, labels
                    // and name keep whatever they showed before.
                    this.txtNumeroClient.Focus();
                    this.txtNumeroClient.SelectAll();
                    Util.SetCurseurOff();
                    return;
                }

                // CalculerSolde fills both list views and returns three totals. Index 0 is the
                // posted balance shown under the Acomba list, index 1 is the in-house balance
                // under the Rensatix list, and index 2 is the actual balance at the top. Changing
                // that order mixes up the labels.
                decimal[] solde = Client.CalculerSolde(this.txtNumeroClient.Text.Trim(), this.lstViewRensatix, this.lstViewAcomba, this.chkInclureBV.Checked, this.chkInclureDepot.Checked);

                // Affichage des soldes
                if (Langue.IsAnglais())
                {
                    // Affichage des soldes
                    this.lblSoldeReel.Text = ("Actual balance : " + solde[2].ToString("C"));
                    // Format "C" uses the current culture's currency format, so 1234.5 shows as
                    // $1,234.50 under en-CA.
                    this.lblSoldeAcomba.Text = ("Balance : " + solde[0].ToString("C"));
                    this.lblSoldeSurf.Text = ("Balance : " + solde[1].ToString("C"));
                }
                else
                {
                    // Same three indexes as the English branch; only the label prefixes differ.
                    this.lblSoldeReel.Text = ("Solde réel : " + solde[2].ToString("C"));
                    this.lblSoldeAcomba.Text = ("Solde : " + solde[0].ToString("C"));
                    this.lblSoldeSurf.Text = ("Solde : " + solde[1].ToString("C"));
                }
                Util.SetCurseurOff();
            }
        }

        /// <summary>
        /// 
        /// Servant à traduire les chaines graphiques en fonction de le la langue
        /// 
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English needs code; the French texts are the designer defaults.
            if (Langue.IsAnglais())
            {
                this.lblCompteAchat.Text = "Customer";
                this.chkInclureDepot.Text = "Include deposits";
                this.lblSoldeComptabilise.Text = "Balance accounted";
                this.lblTransactionsEnCours.Text = "Transaction in progress";
                this.chkInclureBV.Text = "Include purchase agreements";
            }
        }

        /// <summary>
        /// 
        /// Event de chargement du formulaire afin d'y ajouter la langue et des infobles
        /// 
        /// </summary>
        private void frmSoldeClient_Load(object sender, EventArgs e)
        {
            // The title comes from the en_CA resource class in both languages, while the tooltips
            // go through Langue.GetChaine.
            this.Text = global::RENSATIX.Strings.en_CA.SoldeClient.SoldeDuClient;
            this.toolTip1.SetToolTip(lblSoldeComptabilise, Langue.GetChaine("ttSoldeComptabilise"));
            this.toolTip1.SetToolTip(lblTransactionsEnCours, Langue.GetChaine("ttTransactionsEnCours"));
        }

        /// <summary>
        /// 
        /// Fonction permettant de fermer le formulaire
        /// 
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 
        /// Event qui recalcul le solde selon l'activation de l'option chkInclureBV
        /// 
        /// </summary>
        private void chkInclureBV_CheckedChanged(object sender, EventArgs e)
        {
            // Recomputes with the new flag; if the number box is empty this only clears the form.
            this.calculerSolde();
        }

        /// <summary>
        /// 
        /// Event qui appelle la méthode calculerSolde selon la touche appuyée
        ///
        /// </summary>
        private void txtNumeroClient_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the calculation; F1 opens the customer search, which itself ends in a
            // calculation when a customer is picked.
            if (e.KeyCode == Keys.Return)
            {
                this.calculerSolde();
            }
            else if (e.KeyCode == Keys.F1)
            {
                // Passing nulls is harmless because the click handler reads neither argument.
                this.btnRechercheClient_Click(null, null); // Recherche de client
            }
        }

        /// <summary>
        /// 
        /// Event de click de bouton appelant la recherche d'un client pour récupérer le numéro sélectionné
        /// 
        /// </summary>
        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            // Ouverture du formulaire de recherche de client
            frmRechercheClient FormRechClient = new frmRechercheClient(false, true);
            // ShowDialog blocks until the search form closes, so ClientSelectionne is read only
            // after the user is done.
            FormRechClient.ShowDialog();

            // Si un client reçoit sélectionné alors le métode KeyDown est appelé afin de calculer le solde du client
            if(FormRechClient.ClientSelectionne != null)
            {
                // If nothing was picked, the box and the results are left unchanged.
                this.txtNumeroClient.Text = FormRechClient.ClientSelectionne.Numero; // Récup du numéro de client sélectionné
                // Sends a synthetic Enter through KeyDown, which reaches calculerSolde the same
                // way a typed Enter does.
                this.txtNumeroClient_KeyDown(null, new KeyEventArgs(Keys.Return)); // Appelle de la méthode calculerSolde par l'évènement KeyDown
            }
        }

        /// <summary>
        /// 
        /// Event qui recalcule le solde lorsque le check chkInclureDepot est modifié
        /// 
        /// </summary>
        private void chkInclureDepot_CheckedChanged(object sender, EventArgs e)
        {
            // Same recomputation as for chkInclureBV, using the new deposit flag.
            this.calculerSolde();
        }

        /// <summary>
        /// 
        /// Méthode servant à initialiser le solde d'un client si son numéro est renseigné
        /// 
        /// </summary>
        private void frmSoldeClient_Shown(object sender, EventArgs e)
        {
            // Si une valeur n'est pas vide on calcul le solde du client directement à l'affichage du formulaire

            if(string.IsNullOrWhiteSpace(txtNumeroClient.Text) == false)
            {
                // Afin d'éviter l'affichage incomplet du formulaire, on le rafraichi avant de faire le calcul
                this.Refresh(); 

                // Runs only when the constructor taking a number filled the box, so the balance
                // appears without pressing Enter.
                this.calculerSolde();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the container and the components it holds are released
            // before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Solde class
        /// <summary>
        /// Holds one transaction's id, invoice text, date and reference as public fields. Its
        /// constructor takes them in the order id, invoice, date, reference, which is not the order
        /// the fields are declared in.
        /// </summary>
        public class Solde
        {
            public int IdTransaction;
            public int Reference;
            public string Facture;
            public DateTime Date;

            public Solde(int idTransac, string fact, DateTime date, int reference)
            {
            
                this.IdTransaction = idTransac;
                this.Facture = fact;
                this.Date = date;
                this.Reference = reference;
            }
        }
        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSoldeClient));
            this.qToolBarHost1 = new Qios.DevSuite.Components.QToolBarHost();
            this.qOutils = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new RENSATIX.CustomCtrl.CustomTblLayoutPnl();
            this.chkInclureBV = new System.Windows.Forms.CheckBox();
            this.lblCompteAchat = new System.Windows.Forms.Label();
            this.txtNumeroClient = new System.Windows.Forms.TextBox();
            this.lblNomClient = new System.Windows.Forms.Label();
            this.lblTransactionsEnCours = new System.Windows.Forms.Label();
            this.lblSoldeComptabilise = new System.Windows.Forms.Label();
            this.lstViewAcomba = new RENSATIX.CustomCtrl.CustomLstView();
            this.CoLDateAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColTypeAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColNumeroAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColDescriptionAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColTotalAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColMtnAcomba = new System.Windows.Forms.ColumnHeader();
            this.ColSolde = new System.Windows.Forms.ColumnHeader();
            this.lstViewRensatix = new RENSATIX.CustomCtrl.CustomLstView();
            this.ColDateSurf = new System.Windows.Forms.ColumnHeader();
            this.ColTypeSurf = new System.Windows.Forms.ColumnHeader();
            this.ColNumeroSuf = new System.Windows.Forms.ColumnHeader();
            this.ColDescriptionSurf = new System.Windows.Forms.ColumnHeader();
            this.ColTotalSurf = new System.Windows.Forms.ColumnHeader();
            this.ColMtnSurf = new System.Windows.Forms.ColumnHeader();
            this.ColSoldeSurf = new System.Windows.Forms.ColumnHeader();
            this.lblSoldeAcomba = new System.Windows.Forms.Label();
            this.lblSoldeSurf = new System.Windows.Forms.Label();
            this.lblSoldeReel = new System.Windows.Forms.Label();
            this.btnRechercheClient = new System.Windows.Forms.Button();
            this.chkInclureDepot = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).BeginInit();
            this.qToolBarHost1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qToolBarHost1
            // 
            this.qToolBarHost1.Controls.Add(this.qOutils);
            this.qToolBarHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.qToolBarHost1.Location = new System.Drawing.Point(0, 28);
            this.qToolBarHost1.Name = "qToolBarHost1";
            this.qToolBarHost1.PersistGuid = new System.Guid("9668f0cb-64c1-40a7-ab3b-457e47b969cb");
            this.qToolBarHost1.Size = new System.Drawing.Size(1248, 34);
            this.qToolBarHost1.TabIndex = 18;
            this.qToolBarHost1.Text = "qToolBarHost1";
            // 
            // qOutils
            // 
            this.qOutils.Configuration.CanClose = false;
            this.qOutils.Configuration.CanCustomize = false;
            this.qOutils.Configuration.CanMove = false;
            this.qOutils.Location = new System.Drawing.Point(2, 2);
            this.qOutils.Name = "qOutils";
            this.qOutils.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qOutils.RequestedPosition = 2;
            this.qOutils.RowIndex = 0;
            this.qOutils.Size = new System.Drawing.Size(84, 30);
            this.qOutils.TabIndex = 8;
            this.qOutils.Text = "Outils";
            this.qOutils.ToolBarIndex = 0;
            this.qOutils.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = global::RENSATIX.Strings.en_CA.SoldeClient.Quitter;
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1248, 28);
            this.qRibbonCaption1.TabIndex = 17;
            this.qRibbonCaption1.Text = null;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.chkInclureBV, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompteAchat, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtNumeroClient, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNomClient, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTransactionsEnCours, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSoldeComptabilise, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lstViewAcomba, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lstViewRensatix, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblSoldeAcomba, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSoldeSurf, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSoldeReel, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRechercheClient, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkInclureDepot, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 62);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.090165F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.78719F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.005332F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.11198F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.005332F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1248, 661);
            this.tableLayoutPanel1.TabIndex = 147;
            // 
            // chkInclureBV
            // 
            this.chkInclureBV.AutoSize = true;
            this.chkInclureBV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkInclureBV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInclureBV.Location = new System.Drawing.Point(77, 3);
            this.chkInclureBV.Name = "chkInclureBV";
            this.chkInclureBV.Size = new System.Drawing.Size(193, 21);
            this.chkInclureBV.TabIndex = 146;
            this.chkInclureBV.TabStop = false;
            this.chkInclureBV.Text = "Inclure les bons de vente";
            this.chkInclureBV.UseVisualStyleBackColor = true;
            this.chkInclureBV.CheckedChanged += new System.EventHandler(this.chkInclureBV_CheckedChanged);
            // 
            // lblCompteAchat
            // 
            this.lblCompteAchat.AutoSize = true;
            this.lblCompteAchat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompteAchat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompteAchat.Location = new System.Drawing.Point(3, 27);
            this.lblCompteAchat.Name = "lblCompteAchat";
            this.lblCompteAchat.Size = new System.Drawing.Size(68, 25);
            this.lblCompteAchat.TabIndex = 134;
            this.lblCompteAchat.Text = "Client";
            this.lblCompteAchat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNumeroClient
            // 
            this.txtNumeroClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNumeroClient.Location = new System.Drawing.Point(77, 30);
            this.txtNumeroClient.MaxLength = 255;
            this.txtNumeroClient.Name = "txtNumeroClient";
            this.txtNumeroClient.Size = new System.Drawing.Size(193, 21);
            this.txtNumeroClient.TabIndex = 132;
            this.txtNumeroClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumeroClient_KeyDown);
            // 
            // lblNomClient
            // 
            this.lblNomClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224)))));
            this.lblNomClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.lblNomClient, 2);
            this.lblNomClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNomClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNomClient.Location = new System.Drawing.Point(300, 27);
            this.lblNomClient.Name = "lblNomClient";
            this.lblNomClient.Size = new System.Drawing.Size(317, 25);
            this.lblNomClient.TabIndex = 133;
            this.lblNomClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTransactionsEnCours
            // 
            this.lblTransactionsEnCours.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTransactionsEnCours, 2);
            this.lblTransactionsEnCours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTransactionsEnCours.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransactionsEnCours.Location = new System.Drawing.Point(623, 52);
            this.lblTransactionsEnCours.Name = "lblTransactionsEnCours";
            this.lblTransactionsEnCours.Size = new System.Drawing.Size(622, 26);
            this.lblTransactionsEnCours.TabIndex = 139;
            this.lblTransactionsEnCours.Text = "Transactions en cours";
            this.lblTransactionsEnCours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSoldeComptabilise
            // 
            this.lblSoldeComptabilise.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSoldeComptabilise, 5);
            this.lblSoldeComptabilise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSoldeComptabilise.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeComptabilise.Location = new System.Drawing.Point(3, 52);
            this.lblSoldeComptabilise.Name = "lblSoldeComptabilise";
            this.lblSoldeComptabilise.Size = new System.Drawing.Size(614, 26);
            this.lblSoldeComptabilise.TabIndex = 138;
            this.lblSoldeComptabilise.Text = "Solde comptabilisé";
            this.lblSoldeComptabilise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstViewAcomba
            // 
            this.lstViewAcomba.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewAcomba.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CoLDateAcomba,
            this.ColTypeAcomba,
            this.ColNumeroAcomba,
            this.ColDescriptionAcomba,
            this.ColTotalAcomba,
            this.ColMtnAcomba,
            this.ColSolde});
            this.tableLayoutPanel1.SetColumnSpan(this.lstViewAcomba, 5);
            this.lstViewAcomba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewAcomba.FullRowSelect = true;
            this.lstViewAcomba.Location = new System.Drawing.Point(3, 81);
            this.lstViewAcomba.MultiSelect = false;
            this.lstViewAcomba.Name = "lstViewAcomba";
            this.lstViewAcomba.OwnerDraw = true;
            this.lstViewAcomba.ShowItemToolTips = true;
            this.lstViewAcomba.Size = new System.Drawing.Size(614, 549);
            this.lstViewAcomba.TabIndex = 147;
            this.lstViewAcomba.TabStop = false;
            this.lstViewAcomba.UseCompatibleStateImageBehavior = false;
            this.lstViewAcomba.View = System.Windows.Forms.View.Details;
            // 
            // CoLDateAcomba
            // 
            this.CoLDateAcomba.Tag = "1";
            this.CoLDateAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Date;
            this.CoLDateAcomba.Width = 90;
            // 
            // ColTypeAcomba
            // 
            this.ColTypeAcomba.Tag = "1";
            this.ColTypeAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Type;
            this.ColTypeAcomba.Width = 80;
            // 
            // ColNumeroAcomba
            // 
            this.ColNumeroAcomba.Tag = "0.5";
            this.ColNumeroAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Numero;
            this.ColNumeroAcomba.Width = 80;
            // 
            // ColDescriptionAcomba
            // 
            this.ColDescriptionAcomba.Tag = "2";
            this.ColDescriptionAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Description;
            this.ColDescriptionAcomba.Width = 105;
            // 
            // ColTotalAcomba
            // 
            this.ColTotalAcomba.Tag = "0.5";
            this.ColTotalAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Total;
            this.ColTotalAcomba.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColTotalAcomba.Width = 80;
            // 
            // ColMtnAcomba
            // 
            this.ColMtnAcomba.Tag = "0.5";
            this.ColMtnAcomba.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Montant;
            this.ColMtnAcomba.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColMtnAcomba.Width = 80;
            // 
            // ColSolde
            // 
            this.ColSolde.Tag = "0.5";
            this.ColSolde.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Solde;
            this.ColSolde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColSolde.Width = 80;
            // 
            // lstViewRensatix
            // 
            this.lstViewRensatix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewRensatix.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColDateSurf,
            this.ColTypeSurf,
            this.ColNumeroSuf,
            this.ColDescriptionSurf,
            this.ColTotalSurf,
            this.ColMtnSurf,
            this.ColSoldeSurf});
            this.tableLayoutPanel1.SetColumnSpan(this.lstViewRensatix, 2);
            this.lstViewRensatix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewRensatix.FullRowSelect = true;
            this.lstViewRensatix.Location = new System.Drawing.Point(623, 81);
            this.lstViewRensatix.MultiSelect = false;
            this.lstViewRensatix.Name = "lstViewRensatix";
            this.lstViewRensatix.OwnerDraw = true;
            this.lstViewRensatix.ShowItemToolTips = true;
            this.lstViewRensatix.Size = new System.Drawing.Size(622, 549);
            this.lstViewRensatix.TabIndex = 148;
            this.lstViewRensatix.TabStop = false;
            this.lstViewRensatix.UseCompatibleStateImageBehavior = false;
            this.lstViewRensatix.View = System.Windows.Forms.View.Details;
            // 
            // ColDateSurf
            // 
            this.ColDateSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Date;
            this.ColDateSurf.Width = 90;
            // 
            // ColTypeSurf
            // 
            this.ColTypeSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Type;
            this.ColTypeSurf.Width = 85;
            // 
            // ColNumeroSuf
            // 
            this.ColNumeroSuf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Numero;
            this.ColNumeroSuf.Width = 80;
            // 
            // ColDescriptionSurf
            // 
            this.ColDescriptionSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Description;
            this.ColDescriptionSurf.Width = 105;
            // 
            // ColTotalSurf
            // 
            this.ColTotalSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Total;
            this.ColTotalSurf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColTotalSurf.Width = 80;
            // 
            // ColMtnSurf
            // 
            this.ColMtnSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Montant;
            this.ColMtnSurf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColMtnSurf.Width = 80;
            // 
            // ColSoldeSurf
            // 
            this.ColSoldeSurf.Text = global::RENSATIX.Strings.en_CA.SoldeClient.Solde;
            this.ColSoldeSurf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColSoldeSurf.Width = 80;
            // 
            // lblSoldeAcomba
            // 
            this.lblSoldeAcomba.AutoSize = true;
            this.lblSoldeAcomba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSoldeAcomba.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeAcomba.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSoldeAcomba.Location = new System.Drawing.Point(374, 633);
            this.lblSoldeAcomba.Name = "lblSoldeAcomba";
            this.lblSoldeAcomba.Size = new System.Drawing.Size(243, 28);
            this.lblSoldeAcomba.TabIndex = 149;
            this.lblSoldeAcomba.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSoldeSurf
            // 
            this.lblSoldeSurf.AutoSize = true;
            this.lblSoldeSurf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSoldeSurf.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeSurf.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSoldeSurf.Location = new System.Drawing.Point(935, 633);
            this.lblSoldeSurf.Name = "lblSoldeSurf";
            this.lblSoldeSurf.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblSoldeSurf.Size = new System.Drawing.Size(310, 28);
            this.lblSoldeSurf.TabIndex = 150;
            this.lblSoldeSurf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSoldeReel
            // 
            this.lblSoldeReel.AutoSize = true;
            this.lblSoldeReel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSoldeReel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoldeReel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSoldeReel.Location = new System.Drawing.Point(935, 27);
            this.lblSoldeReel.Name = "lblSoldeReel";
            this.lblSoldeReel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblSoldeReel.Size = new System.Drawing.Size(310, 25);
            this.lblSoldeReel.TabIndex = 151;
            this.lblSoldeReel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRechercheClient
            // 
            this.btnRechercheClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRechercheClient.FlatAppearance.BorderSize = 0;
            this.btnRechercheClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheClient.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercheClient.Location = new System.Drawing.Point(276, 30);
            this.btnRechercheClient.Name = "btnRechercheClient";
            this.btnRechercheClient.Size = new System.Drawing.Size(18, 19);
            this.btnRechercheClient.TabIndex = 152;
            this.btnRechercheClient.TabStop = false;
            this.btnRechercheClient.UseVisualStyleBackColor = true;
            this.btnRechercheClient.Click += new System.EventHandler(this.btnRechercheClient_Click);
            // 
            // chkInclureDepot
            // 
            this.chkInclureDepot.AutoSize = true;
            this.chkInclureDepot.Location = new System.Drawing.Point(374, 3);
            this.chkInclureDepot.Name = "chkInclureDepot";
            this.chkInclureDepot.Size = new System.Drawing.Size(122, 19);
            this.chkInclureDepot.TabIndex = 153;
            this.chkInclureDepot.TabStop = false;
            this.chkInclureDepot.Text = "Inclure les dépôts";
            this.chkInclureDepot.UseVisualStyleBackColor = true;
            this.chkInclureDepot.CheckedChanged += new System.EventHandler(this.chkInclureDepot_CheckedChanged);
            // 
            // frmSoldeClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 723);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.qToolBarHost1);
            this.Controls.Add(this.qRibbonCaption1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSoldeClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmSoldeClient_Load);
            this.Shown += new System.EventHandler(this.frmSoldeClient_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qToolBarHost1)).EndInit();
            this.qToolBarHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
