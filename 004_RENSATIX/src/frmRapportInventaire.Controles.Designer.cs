// Bloc Designer de frmRapportInventaire (manquant) : les contrôles que le code utilise, créés, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmRapportInventaire
    {
        private static T C<T>(T c, Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            parent?.Controls.Add(c);
            return c;
        }

        private static T Col<T>(T c, DataGridView g, string name, string header) where T : DataGridViewColumn
        {
            c.Name = name; c.HeaderText = header;
            g?.Columns.Add(c);
            return c;
        }

        private static void Cols(DataGridView g, params string[] noms) { foreach (var n in noms) g.Columns.Add(n, n); }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            imgColumnHeader = new ImageList(components);
            // The grids' tick-column headers draw image 0 of this list.
            imgColumnHeader.Images.Add(new Bitmap(16, 16));
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            qToolBar1 = C(new QToolBar(), this, "qToolBar1", 0, 28, 300, 25);
            qQuitter = new QToolItem(components);
            qQuitter.Title = "Quitter";
            qToolBar1.Items.Add(qQuitter);
            qProduire = new QToolItem(components);
            qProduire.Title = "Produire";
            qToolBar1.Items.Add(qProduire);
            // À gauche, la liste des rapports ; à droite, le titre du rapport choisi et ses filtres. Les panneaux de chaque rapport
            // partagent l'origine (264, 100) que le constructeur leur donne ; seul celui du rapport choisi est visible.
            label5 = C(new Label(), this, "label5", 6, 58, 250, 18, "Rapports");
            label5.Font = new Font(Font, FontStyle.Bold);
            navBarControl1 = C(new DevExpress.XtraNavBar.NavBarControl(), this, "navBarControl1", 0, 78, 258, 600);
            navBarInventaire = new DevExpress.XtraNavBar.NavBarGroup();
            navBarInventaire.Name = "navBarInventaire"; navBarInventaire.Caption = "Inventaire";
            navBarControl1.Groups.Add(navBarInventaire);
            navBarAudit = new DevExpress.XtraNavBar.NavBarGroup();
            navBarAudit.Name = "navBarAudit"; navBarAudit.Caption = "Prise de l'inventaire";
            navBarControl1.Groups.Add(navBarAudit);
            navBarCommandes = new DevExpress.XtraNavBar.NavBarGroup();
            navBarCommandes.Name = "navBarCommandes"; navBarCommandes.Caption = "Commandes";
            navBarControl1.Groups.Add(navBarCommandes);
            lblRapport = C(new Label(), this, "lblRapport", 264, 58, 300, 18, "");
            lblRapport.AutoSize = true; lblRapport.Font = new Font(Font, FontStyle.Bold);
            label6 = C(new Label(), this, "label6", 264, 80, 100, 18, "Filtres");
            // Succursale et catégorie, au-dessus du coin droit des panneaux (le constructeur le place en 976, 100).
            pnlSuccursaleCategorie = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlSuccursaleCategorie", 976, 100, 240, 66);
            lblSuccursale = C(new Label(), pnlSuccursaleCategorie, "lblSuccursale", 4, 17, 75, 18, "Succursale");
            cmbSuccursale = C(new ComboBox(), pnlSuccursaleCategorie, "cmbSuccursale", 80, 14, 155, 21);
            label1 = C(new Label(), pnlSuccursaleCategorie, "label1", 4, 44, 75, 18, "Catégorie");
            cmbCategorie = C(new ComboBox(), pnlSuccursaleCategorie, "cmbCategorie", 80, 41, 155, 21);
            grpLegende = C(new GroupBox(), this, "grpLegende", 840, 36, 370, 62, "Légende");
            label13 = C(new Label(), grpLegende, "label13", 10, 18, 180, 18, "Quantité réservée");
            label14 = C(new Label(), grpLegende, "label14", 10, 38, 180, 18, "Quantité vendue");
            // Les petits panneaux de la prise d'inventaire, en colonne à droite (X = 720, posé par le constructeur), par-dessus pnlPriseInv.
            pnlListePriseInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlListePriseInv", 720, 100, 250, 92);
            chkParLocalisation = C(new CheckBox(), pnlListePriseInv, "chkParLocalisation", 6, 4, 200, 20, "Par localisation");
            label8 = C(new Label(), pnlListePriseInv, "label8", 6, 35, 30, 18, "De");
            cmbDeLoc = C(new ComboBox(), pnlListePriseInv, "cmbDeLoc", 40, 32, 200, 21);
            label4 = C(new Label(), pnlListePriseInv, "label4", 6, 62, 30, 18, "À");
            cmbALoc = C(new ComboBox(), pnlListePriseInv, "cmbALoc", 40, 59, 200, 21);
            pnlTrierEcartInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlTrierEcartInv", 720, 196, 250, 112);
            label25 = C(new Label(), pnlTrierEcartInv, "label25", 6, 4, 200, 18, "Trier par");
            rdnTrierParCodeProduit = C(new RadioButton(), pnlTrierEcartInv, "rdnTrierParCodeProduit", 6, 24, 230, 20, "Code de produit");
            rdnTrierParDescription = C(new RadioButton(), pnlTrierEcartInv, "rdnTrierParDescription", 6, 45, 230, 20, "Description");
            rdnTrierParCategorie = C(new RadioButton(), pnlTrierEcartInv, "rdnTrierParCategorie", 6, 66, 230, 20, "Catégorie de produit");
            rdnTrierParLocalisation = C(new RadioButton(), pnlTrierEcartInv, "rdnTrierParLocalisation", 6, 87, 230, 20, "Localisation");
            // Le tri par défaut des produits à inventorier, le premier que leur requête essaie (l'écart, où ce bouton est caché, ne le lit pas).
            rdnTrierParLocalisation.Checked = true;
            // Colonnes (prise d'inventaire) et regroupement (écart) se partagent la même place : l'un ou l'autre est visible.
            pnlColonnesPriseInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlColonnesPriseInv", 720, 292, 250, 70);
            label22 = C(new Label(), pnlColonnesPriseInv, "label22", 6, 4, 230, 18, "Inclure les colonnes");
            chkInclColCategorieProduit = C(new CheckBox(), pnlColonnesPriseInv, "chkInclColCategorieProduit", 6, 24, 230, 20, "Catégorie de produit");
            chkInclColLotTeinture = C(new CheckBox(), pnlColonnesPriseInv, "chkInclColLotTeinture", 6, 45, 230, 20, "Lot de teinture");
            pnlGrouperEcartInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlGrouperEcartInv", 720, 312, 250, 133);
            label26 = C(new Label(), pnlGrouperEcartInv, "label26", 6, 4, 230, 18, "Grouper par");
            rdnNePasGrouper = C(new RadioButton(), pnlGrouperEcartInv, "rdnNePasGrouper", 6, 24, 230, 20, "Ne pas grouper");
            rdnGrouperParProduit = C(new RadioButton(), pnlGrouperEcartInv, "rdnGrouperParProduit", 6, 45, 230, 20, "Produit");
            rdnGrouperParStock = C(new RadioButton(), pnlGrouperEcartInv, "rdnGrouperParStock", 6, 66, 230, 20, "Stock");
            rdnGrouperParCategorie = C(new RadioButton(), pnlGrouperEcartInv, "rdnGrouperParCategorie", 6, 87, 230, 20, "Catégorie de produit");
            rdnGrouperParFournisseur = C(new RadioButton(), pnlGrouperEcartInv, "rdnGrouperParFournisseur", 6, 108, 230, 20, "Fournisseur");
            pnlFiltrerParFournisseur = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlFiltrerParFournisseur", 720, 449, 250, 80);
            label27 = C(new Label(), pnlFiltrerParFournisseur, "label27", 6, 4, 230, 18, "Filtrer par");
            label28 = C(new Label(), pnlFiltrerParFournisseur, "label28", 6, 29, 80, 18, "Fournisseur");
            txtFournisseur2 = C(new TextBox(), pnlFiltrerParFournisseur, "txtFournisseur2", 88, 26, 120, 21);
            btnRechercherFournisseur2 = C(new Button(), pnlFiltrerParFournisseur, "btnRechercherFournisseur2", 212, 25, 26, 23, "...");
            lblFournisseur2 = C(new Label(), pnlFiltrerParFournisseur, "lblFournisseur2", 88, 54, 150, 18, "");
            // Évaluation de l'inventaire.
            pnlEvaluationInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlEvaluationInv", 264, 100, 700, 170);
            label2 = C(new Label(), pnlEvaluationInv, "label2", 10, 12, 145, 18, "Évaluation en date du");
            dtpEval = C(new ControlesRensatix.ChoixDate(), pnlEvaluationInv, "dtpEval", 160, 9, 130, 21);
            radEvaluationParCategorie = C(new RadioButton(), pnlEvaluationInv, "radEvaluationParCategorie", 10, 45, 280, 20, "Évaluation par catégorie");
            radEvaluationParStock = C(new RadioButton(), pnlEvaluationInv, "radEvaluationParStock", 10, 68, 280, 20, "Évaluation par produit et stock");
            rdnEvaluationParFournisseur = C(new RadioButton(), pnlEvaluationInv, "rdnEvaluationParFournisseur", 10, 91, 280, 20, "Évaluation par fournisseur");
            panel1 = C(new Panel(), pnlEvaluationInv, "panel1", 310, 40, 200, 50);
            radDetaille = C(new RadioButton(), panel1, "radDetaille", 4, 5, 180, 20, "Détaillé");
            radSommaire = C(new RadioButton(), panel1, "radSommaire", 4, 28, 180, 20, "Sommaire");
            chkInclureProvisionEvalInv = C(new CheckBox(), pnlEvaluationInv, "chkInclureProvisionEvalInv", 10, 125, 680, 20, "Inclure la provision de transport dans le calcul de l'évaluation d'inventaire");
            label7 = C(new Label(), null, "label7", 0, 0, 0, 0);
            // Liste d'inventaire (le rapport s'ouvre dans sa propre fenêtre ; ses options restent ici).
            pnlListeInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlListeInv", 264, 100, 700, 170);
            radListeInvParCat = C(new RadioButton(), pnlListeInv, "radListeInvParCat", 10, 10, 200, 20, "Par catégorie");
            radListeInvParProduit = C(new RadioButton(), pnlListeInv, "radListeInvParProduit", 10, 33, 200, 20, "Par produit");
            radListeInvParLoc = C(new RadioButton(), pnlListeInv, "radListeInvParLoc", 10, 56, 160, 20, "Par localisation");
            cmbLocalisation = C(new ComboBox(), pnlListeInv, "cmbLocalisation", 175, 55, 150, 21);
            chkLstInvExclureQteAZero = C(new CheckBox(), pnlListeInv, "chkLstInvExclureQteAZero", 10, 85, 320, 20, "Exclure les produits à quantité zéro");
            chkLstInvInclureInactif = C(new CheckBox(), pnlListeInv, "chkLstInvInclureInactif", 10, 108, 320, 20, "Inclure les produits inactifs");
            chkExclureCoutants = C(new CheckBox(), pnlListeInv, "chkExclureCoutants", 10, 131, 320, 20, "Exclure les coûtants");
            // Prise d'inventaire : son début, l'écart et les produits à inventorier ; l'aide du rapport à gauche, le bouton qui démarre une prise (placé en 607, 87 par le constructeur).
            pnlPriseInv = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlPriseInv", 264, 100, 970, 630);
            lblDateDebut = C(new Label(), pnlPriseInv, "lblDateDebut", 10, 10, 440, 18, "Début de la prise d'inventaire : ");
            lblDateDebut.AutoSize = true;
            lblTxtPriseInvCat = C(new Label(), pnlPriseInv, "lblTxtPriseInvCat", 10, 36, 330, 18, "Début de la prise d'inventaire pour la catégorie choisie :");
            lblDatePriseInvPourCategorie = C(new Label(), pnlPriseInv, "lblDatePriseInvPourCategorie", 345, 36, 110, 18, "");
            lblDatePriseInvPourCategorie.AutoSize = true;
            btnNouvellePriseInv = C(new QButton(), pnlPriseInv, "btnNouvellePriseInv", 607, 87, 200, 30, "Nouvelle prise d'inventaire");
            lblTitre = C(new Label(), pnlPriseInv, "lblTitre", 10, 70, 440, 18, "");
            lblTitre.Font = new Font(Font, FontStyle.Bold);
            // Le code lui donne 491 de large ; borné pour ne pas passer sous la colonne de droite (X = 720 sur la fiche).
            lblCorps = C(new Label(), pnlPriseInv, "lblCorps", 10, 95, 440, 139, "");
            lblCorps.MaximumSize = new Size(440, 0);
            lblDebutNouvellePriseInventaire = C(new Label(), pnlPriseInv, "lblDebutNouvellePriseInventaire", 10, 245, 440, 45,
                "* Pour remettre ce rapport à zéro, cliquez sur le bouton « Nouvelle prise d'inventaire » de la section « Début prise d'inventaire ».");
            chkAfficherEcartAZero = C(new CheckBox(), pnlPriseInv, "chkAfficherEcartAZero", 600, 32, 360, 50,
                "Inclure tous les produits inventoriés. Par défaut, seuls les écarts d'inventaire sont inclus dans ce rapport.");
            // Bons de retour (fournisseur ou client).
            pnlBonsDeRetour = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlBonsDeRetour", 264, 100, 700, 200);
            label10 = C(new Label(), pnlBonsDeRetour, "label10", 10, 12, 35, 18, "Du");
            dteDateDu = C(new ControlesRensatix.ChoixDate(), pnlBonsDeRetour, "dteDateDu", 50, 9, 130, 21);
            label9 = C(new Label(), pnlBonsDeRetour, "label9", 200, 12, 35, 18, "Au");
            dteDateAu = C(new ControlesRensatix.ChoixDate(), pnlBonsDeRetour, "dteDateAu", 240, 9, 130, 21);
            gbFormat = C(new GroupBox(), pnlBonsDeRetour, "gbFormat", 10, 42, 440, 75, "Statut");
            radTous = C(new RadioButton(), gbFormat, "radTous", 10, 20, 100, 20, "Tous");
            radOuvert = C(new RadioButton(), gbFormat, "radOuvert", 120, 20, 100, 20, "Ouvert");
            rdnEnCours = C(new RadioButton(), gbFormat, "rdnEnCours", 230, 20, 100, 20, "En cours");
            radEnTransit = C(new RadioButton(), gbFormat, "radEnTransit", 10, 45, 100, 20, "En transit");
            radFerme = C(new RadioButton(), gbFormat, "radFerme", 120, 45, 100, 20, "Fermé");
            pnlFournisseurBR = C(new RENSATIX.Flickering.CustomPanel(), pnlBonsDeRetour, "pnlFournisseurBR", 10, 125, 440, 55);
            label11 = C(new Label(), pnlFournisseurBR, "label11", 4, 8, 80, 18, "Fournisseur");
            txtFournisseur = C(new TextBox(), pnlFournisseurBR, "txtFournisseur", 88, 5, 120, 21);
            btnRechercherFournisseur = C(new Button(), pnlFournisseurBR, "btnRechercherFournisseur", 212, 4, 26, 23, "...");
            lblNomFournisseur = C(new Label(), pnlFournisseurBR, "lblNomFournisseur", 88, 32, 340, 18, "");
            pnlClientBR = C(new RENSATIX.Flickering.CustomPanel(), pnlBonsDeRetour, "pnlClientBR", 10, 125, 440, 55);
            lblClient2 = C(new Label(), pnlClientBR, "lblClient2", 4, 8, 80, 18, "Client");
            txtClient = C(new TextBox(), pnlClientBR, "txtClient", 88, 5, 120, 21);
            btnRechercherClient = C(new Button(), pnlClientBR, "btnRechercherClient", 212, 4, 26, 23, "...");
            lblClient = C(new Label(), pnlClientBR, "lblClient", 88, 32, 340, 18, "");
            // Commandes en souffrance (backorder).
            pnlBackorder = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlBackorder", 264, 100, 970, 630);
            label12 = C(new Label(), pnlBackorder, "label12", 10, 10, 80, 18, "Fournisseur");
            txtFournisseurBO = C(new TextBox(), pnlBackorder, "txtFournisseurBO", 110, 7, 120, 21);
            btnRechercherFournBO = C(new Button(), pnlBackorder, "btnRechercherFournBO", 234, 6, 26, 23, "...");
            lblFournisseurBO = C(new Label(), pnlBackorder, "lblFournisseurBO", 265, 10, 160, 18, "");
            label30 = C(new Label(), pnlBackorder, "label30", 10, 38, 100, 18, "Date requise du");
            dtpDateRequiseDuBO = C(new ControlesRensatix.ChoixDate(), pnlBackorder, "dtpDateRequiseDuBO", 110, 35, 130, 21);
            label29 = C(new Label(), pnlBackorder, "label29", 250, 38, 25, 18, "Au");
            dtpDateRequiseAuBO = C(new ControlesRensatix.ChoixDate(), pnlBackorder, "dtpDateRequiseAuBO", 280, 35, 130, 21);
            chkAffProduitAvecMin = C(new CheckBox(), pnlBackorder, "chkAffProduitAvecMin", 10, 64, 400, 20, "Afficher les produits avec min / max");
            chkAffSansDateReq = C(new CheckBox(), pnlBackorder, "chkAffSansDateReq", 430, 8, 400, 20, "Afficher les commandes en souffrance sans date requise");
            chkAffModeReservation2 = C(new CheckBox(), pnlBackorder, "chkAffModeReservation2", 430, 36, 400, 20, "Réservant la qté disponible (mode de réservation no 2)");
            chkAffTousProduitSansReserve = C(new CheckBox(), pnlBackorder, "chkAffTousProduitSansReserve", 430, 64, 400, 20, "Tous les produits « Produit sans réserve »");
            btnGenererBO = C(new QButton(), pnlBackorder, "btnGenererBO", 850, 6, 110, 26, "Générer");
            btnCommander = C(new QButton(), pnlBackorder, "btnCommander", 850, 36, 110, 26, "Commander");
            dgvProduitBO = C(new CustomDataGridView(), pnlBackorder, "dgvProduitBO", 0, 92, 965, 528);
            // Grilles virtuelles sur leurs listes : pas de rangée nouvelle, que les gestionnaires liraient avant que la liste existe.
            dgvProduitBO.VirtualMode = true; dgvProduitBO.AllowUserToAddRows = false;
            ColProduitBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColProduitBO", "Produit");
            ColDescriptionBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColDescriptionBO", "Description");
            ColDisponibleBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColDisponibleBO", "Disponible");
            ColEnMainBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColEnMainBO", "En main");
            ColReserveBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColReserveBO", "Vendu / Réservé");
            ColEnCommBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColEnCommBO", "En commande");
            ColFournisseurBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColFournisseurBO", "Fournisseur");
            ColDateReqBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColDateReqBO", "Date requise");
            ColBVConnexeBO = Col(new DataGridViewImageColumn(), dgvProduitBO, "ColBVConnexeBO", "B.V.");
            ColACommandeBO = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColACommandeBO", "À commander");
            ColSelectionner = Col(new DataGridViewCheckBoxColumn(), dgvProduitBO, "ColSelectionner", "");
            ColIdCommande = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColIdCommande", "Id commande");
            ColNoCommande = Col(new DataGridViewTextBoxColumn(), dgvProduitBO, "ColNoCommande", "No commande");
            // Minimum / maximum.
            pnlMinMax = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlMinMax", 264, 100, 970, 630);
            label15 = C(new Label(), pnlMinMax, "label15", 10, 10, 80, 18, "Fournisseur");
            txtFournisseurMin = C(new TextBox(), pnlMinMax, "txtFournisseurMin", 110, 7, 120, 21);
            btnRechercherFournMin = C(new Button(), pnlMinMax, "btnRechercherFournMin", 234, 6, 26, 23, "...");
            lblFournisseurMin = C(new Label(), pnlMinMax, "lblFournisseurMin", 265, 10, 160, 18, "");
            label3 = C(new Label(), pnlMinMax, "label3", 10, 38, 100, 18, "Date requise du");
            dtpDateRequiseMinMax = C(new ControlesRensatix.ChoixDate(), pnlMinMax, "dtpDateRequiseMinMax", 110, 35, 130, 21);
            label21 = C(new Label(), pnlMinMax, "label21", 250, 38, 25, 18, "Au");
            dtpDateRequiseMinAu = C(new ControlesRensatix.ChoixDate(), pnlMinMax, "dtpDateRequiseMinAu", 280, 35, 130, 21);
            rdQteEnMain = C(new RadioButton(), pnlMinMax, "rdQteEnMain", 430, 6, 360, 20, "Min / max selon la quantité EN MAIN");
            rdQteDispo = C(new RadioButton(), pnlMinMax, "rdQteDispo", 430, 27, 360, 20, "Min / max selon la quantité DISPONIBLE");
            chkAffListeCompleteMin = C(new CheckBox(), pnlMinMax, "chkAffListeCompleteMin", 430, 50, 410, 20, "Tous les produits ayant un min / max configuré");
            chkAffTousLesProduits = C(new CheckBox(), pnlMinMax, "chkAffTousLesProduits", 430, 72, 410, 20, "Tous les produits (même sans min / max configuré)");
            btnMsgMinMaxParametre = C(new Button(), pnlMinMax, "btnMsgMinMaxParametre", 800, 6, 26, 23, "?");
            btnGenererMin = C(new QButton(), pnlMinMax, "btnGenererMin", 850, 6, 110, 26, "Générer");
            btnCommanderMinMax = C(new QButton(), pnlMinMax, "btnCommanderMinMax", 850, 36, 110, 26, "Commander");
            btnViderEcran = C(new QButton(), pnlMinMax, "btnViderEcran", 850, 66, 110, 26, "Vider l'écran");
            // Les filtres au-dessus des colonnes de la grille (frmRapportInventaire_SizeChanged les aligne, en Y = 102).
            txtProduitFiltre = C(new TextBox(), pnlMinMax, "txtProduitFiltre", 43, 102, 100, 20);
            txtDescriptionFiltre = C(new TextBox(), pnlMinMax, "txtDescriptionFiltre", 145, 102, 100, 20);
            txtFournisseurFiltre = C(new TextBox(), pnlMinMax, "txtFournisseurFiltre", 247, 102, 100, 20);
            cmbCategorieMin = C(new ComboBox(), pnlMinMax, "cmbCategorieMin", 349, 102, 100, 21);
            dgvProduitMin = C(new CustomDataGridView(), pnlMinMax, "dgvProduitMin", 0, 122, 965, 508);
            dgvProduitMin.VirtualMode = true; dgvProduitMin.AllowUserToAddRows = false;
            ColProduitMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColProduitMin", "Produit");
            ColDescriptionMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColDescriptionMin", "Description");
            ColMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColMin", "Min");
            ColMax = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColMax", "Max");
            ColEnMainMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColEnMainMin", "En main");
            ColResMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColResMin", "Réservé");
            ColEnCommMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColEnCommMin", "En commande");
            ColDispoMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColDispoMin", "Disponible");
            ColFournisseurMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColFournisseurMin", "Fournisseur");
            ColCategorieMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColCategorieMin", "Catégorie");
            ColSuccursaleMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColSuccursaleMin", "Succursale");
            ColBvConnexeMin = Col(new DataGridViewImageColumn(), dgvProduitMin, "ColBvConnexeMin", "B.V.");
            ColACommMin = Col(new DataGridViewTextBoxColumn(), dgvProduitMin, "ColACommMin", "À commander");
            ColSelectionnerMin = Col(new DataGridViewCheckBoxColumn(), dgvProduitMin, "ColSelectionnerMin", "");
            // Produits en commande.
            pnlProduitsEnCommande = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlProduitsEnCommande", 264, 100, 970, 630);
            lblFournisseurProduits = C(new Label(), pnlProduitsEnCommande, "lblFournisseurProduits", 10, 7, 80, 18, "Fournisseur");
            txtFournEnCommande = C(new TextBox(), pnlProduitsEnCommande, "txtFournEnCommande", 90, 4, 120, 21);
            cmdRechercherFournEnCommande = C(new Button(), pnlProduitsEnCommande, "cmdRechercherFournEnCommande", 214, 3, 26, 23, "...");
            lblFournEnCommande = C(new Label(), pnlProduitsEnCommande, "lblFournEnCommande", 245, 7, 180, 18, "");
            lblProduit = C(new Label(), pnlProduitsEnCommande, "lblProduit", 10, 33, 80, 18, "Produit");
            txtProduitEnCommande = C(new TextBox(), pnlProduitsEnCommande, "txtProduitEnCommande", 90, 30, 120, 21);
            btnRechercherProduitEnComm = C(new Button(), pnlProduitsEnCommande, "btnRechercherProduitEnComm", 214, 29, 26, 23, "...");
            lblDescriptionEnCommande = C(new Label(), pnlProduitsEnCommande, "lblDescriptionEnCommande", 245, 33, 180, 18, "");
            label17 = C(new Label(), pnlProduitsEnCommande, "label17", 10, 59, 80, 18, "Statut");
            cmbStatut = C(new ComboBox(), pnlProduitsEnCommande, "cmbStatut", 90, 56, 150, 21);
            label18 = C(new Label(), pnlProduitsEnCommande, "label18", 250, 59, 65, 18, "Mode liv.");
            cmbModeLivraison = C(new ComboBox(), pnlProduitsEnCommande, "cmbModeLivraison", 315, 56, 110, 21);
            grpReception = C(new Panel(), pnlProduitsEnCommande, "grpReception", 435, 0, 265, 80, "Réception prévue le");
            label16 = C(new Label(), grpReception, "label16", 4, 6, 250, 18, "Réception prévue le");
            lblDu = C(new Label(), grpReception, "lblDu", 4, 30, 30, 18, "Du");
            dtpReceptionDu = C(new ControlesRensatix.ChoixDate(), grpReception, "dtpReceptionDu", 35, 27, 130, 21);
            lblAu = C(new Label(), grpReception, "lblAu", 4, 56, 30, 18, "Au");
            dtpReceptionAu = C(new ControlesRensatix.ChoixDate(), grpReception, "dtpReceptionAu", 35, 53, 130, 21);
            btnGenererProduitEnCommande = C(new QButton(), pnlProduitsEnCommande, "btnGenererProduitEnCommande", 720, 70, 110, 26, "Générer");
            lblTotalCommande = C(new Label(), pnlProduitsEnCommande, "lblTotalCommande", 10, 80, 300, 18, "");
            lblExclueTx = C(new Label(), pnlProduitsEnCommande, "lblExclueTx", 320, 80, 330, 18, "* Exclut les taxes et les frais de transport");
            dgvProdEnComm = C(new CustomDataGridView(), pnlProduitsEnCommande, "dgvProdEnComm", 0, 100, 965, 528);
            dgvProdEnComm.VirtualMode = true; dgvProdEnComm.AllowUserToAddRows = false;
            ColNoCommande2 = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColNoCommande2", "Numéro");
            ColDateCommande = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColDateCommande", "Date de commande");
            ColCode = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColCode", "Produit / Stock");
            ColDescription = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColDescription", "Description");
            ColFournisseur2 = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColFournisseur2", "Fournisseur");
            ColStatut = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColStatut", "Statut");
            ColRefFourn = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColRefFourn", "Réf. fournisseur");
            ColPrevueLe = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColPrevueLe", "Réc. prévue le");
            ColCommande = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColCommande", "Commandé");
            ColRecue = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColRecue", "Reçu");
            ColArecevoir = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColArecevoir", "À recevoir");
            ColCoutProduitEnComm = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColCoutProduitEnComm", "Coût");
            ColModeLiv = Col(new DataGridViewTextBoxColumn(), dgvProdEnComm, "ColModeLiv", "Mode de livraison");
            ColSelectionnerProdEnComm = Col(new DataGridViewCheckBoxColumn(), dgvProdEnComm, "ColSelectionnerProdEnComm", "");
            // Commandes non confirmées.
            pnlCommandesNonConfirmees = C(new Panel(), this, "pnlCommandesNonConfirmees", 264, 100, 970, 630);
            lblFournisseurCommandes = C(new Label(), pnlCommandesNonConfirmees, "lblFournisseurCommandes", 10, 10, 80, 18, "Fournisseur");
            txtNCFournisseur = C(new TextBox(), pnlCommandesNonConfirmees, "txtNCFournisseur", 90, 7, 120, 21);
            btnNCRechercherFournisseur = C(new Button(), pnlCommandesNonConfirmees, "btnNCRechercherFournisseur", 214, 6, 26, 23, "...");
            lblNCFournisseur = C(new Label(), pnlCommandesNonConfirmees, "lblNCFournisseur", 245, 10, 180, 18, "");
            lblNoCommande = C(new Label(), pnlCommandesNonConfirmees, "lblNoCommande", 10, 38, 80, 18, "Commande");
            txtNCNoCommande = C(new TextBox(), pnlCommandesNonConfirmees, "txtNCNoCommande", 90, 35, 120, 21);
            btnNCRechercherCommande = C(new Button(), pnlCommandesNonConfirmees, "btnNCRechercherCommande", 214, 34, 26, 23, "...");
            btnGenererCommandeNonConfirme = C(new QButton(), pnlCommandesNonConfirmees, "btnGenererCommandeNonConfirme", 430, 32, 110, 26, "Générer");
            dgvCommandeNonConfirme = C(new CustomDataGridView(), pnlCommandesNonConfirmees, "dgvCommandeNonConfirme", 0, 80, 965, 548);
            // The report reads every row of the grid: no blank new row. Cells 0 and 1 (order id, order number) are filled by btnGenererCommandeNonConfirme_Click.
            dgvCommandeNonConfirme.AllowUserToAddRows = false;
            Cols(dgvCommandeNonConfirme, "Id", "Commande");
            ColDateCommandeNC = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColDateCommandeNC", "Date de commande");
            ColDateReceptionPrevue = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColDateReceptionPrevue", "Réception prévue le");
            ColFournisseur = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColFournisseur", "Fournisseur");
            ColUsager = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColUsager", "Usager");
            ColSuccALivrer = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColSuccALivrer", "Succursale à livrer");
            ColCommentaire = Col(new DataGridViewTextBoxColumn(), dgvCommandeNonConfirme, "ColCommentaire", "Commentaire");
            // Mouvements d'inventaire.
            pnlMouvement = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlMouvement", 264, 100, 970, 630);
            lblProduitStock = C(new Label(), pnlMouvement, "lblProduitStock", 10, 7, 100, 18, "Produit / Stock");
            txtProduit = C(new TextBox(), pnlMouvement, "txtProduit", 110, 4, 120, 21);
            btnRechercheProduit = C(new Button(), pnlMouvement, "btnRechercheProduit", 234, 3, 26, 23, "...");
            label20 = C(new Label(), pnlMouvement, "label20", 300, 7, 28, 18, "Du");
            dtpDu = C(new ControlesRensatix.ChoixDate(), pnlMouvement, "dtpDu", 330, 4, 130, 21);
            label19 = C(new Label(), pnlMouvement, "label19", 470, 7, 28, 18, "Au");
            dtpAu = C(new ControlesRensatix.ChoixDate(), pnlMouvement, "dtpAu", 500, 4, 130, 21);
            lblUsagerInventaire = C(new Label(), pnlMouvement, "lblUsagerInventaire", 10, 33, 100, 18, "Usager");
            txtUsager = C(new TextBox(), pnlMouvement, "txtUsager", 110, 30, 120, 21);
            btnRechercherUsager = C(new Button(), pnlMouvement, "btnRechercherUsager", 234, 29, 26, 23, "...");
            lblRefInventaire = C(new Label(), pnlMouvement, "lblRefInventaire", 300, 33, 75, 18, "Référence");
            txtReference = C(new TextBox(), pnlMouvement, "txtReference", 380, 30, 120, 21);
            lblProvenance = C(new Label(), pnlMouvement, "lblProvenance", 10, 59, 100, 18, "Provenance");
            cmbProvenance = C(new ComboBox(), pnlMouvement, "cmbProvenance", 110, 56, 150, 21);
            lblActionPosee = C(new Label(), pnlMouvement, "lblActionPosee", 270, 59, 80, 18, "Action posée");
            cmbAction = C(new ComboBox(), pnlMouvement, "cmbAction", 350, 56, 130, 21);
            btnGenererHistorique = C(new QButton(), pnlMouvement, "btnGenererHistorique", 490, 54, 100, 26, "Générer");
            lblLegende = C(new Label(), pnlMouvement, "lblLegende", 600, 59, 360, 18, "Action posée : C = créé | M = modifié | S = supprimé");
            dgvMouvement = C(new CustomDataGridView(), pnlMouvement, "dgvMouvement", 0, 82, 965, 548);
            dgvMouvement.VirtualMode = true; dgvMouvement.AllowUserToAddRows = false;
            ColIdMouvement = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColIdMouvement", "Id mouvement");
            ColProduit = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColProduit", "Produit");
            ColStock = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColStock", "Stock");
            ColDescrip = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColDescrip", "Description");
            ColUsagerMouvement = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColUsagerMouvement", "Usager");
            ColSucc = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColSucc", "Succursale");
            ColDateMouvement = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColDateMouvement", "Date du mouvement");
            ColTransation = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColTransation", "Réf.");
            ColCommentaireMouvement = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColCommentaireMouvement", "Commentaire");
            ColModifie = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColModifie", "Valeur modifiée");
            ColProvenance = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColProvenance", "Provenance");
            ColAction = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColAction", "Action posée");
            ColEnMain = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColEnMain", "En main");
            ColReserve = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColReserve", "Réservé");
            ColEnCommandeMouvement = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColEnCommandeMouvement", "En commande");
            ColCout = Col(new DataGridViewTextBoxColumn(), dgvMouvement, "ColCout", "Coût");
            // Livraisons non expédiées.
            pnlLivNonExp = C(new RENSATIX.Flickering.CustomPanel(), this, "pnlLivNonExp", 264, 100, 700, 210);
            label23 = C(new Label(), pnlLivNonExp, "label23", 10, 12, 135, 18, "Datés du et avant");
            dtpLivNonExp = C(new ControlesRensatix.ChoixDate(), pnlLivNonExp, "dtpLivNonExp", 150, 9, 130, 21);
            label24 = C(new Label(), pnlLivNonExp, "label24", 10, 42, 95, 18, "Ordonné par");
            rdnDateCreation = C(new RadioButton(), pnlLivNonExp, "rdnDateCreation", 110, 40, 300, 20, "Date de création");
            rdnDateLivraisonCueillette = C(new RadioButton(), pnlLivNonExp, "rdnDateLivraisonCueillette", 110, 62, 300, 20, "Date de livraison ou de cueillette");
            rdnCodeProduit = C(new RadioButton(), pnlLivNonExp, "rdnCodeProduit", 110, 84, 300, 20, "Code de produit");
            rdnDescriptionProduit = C(new RadioButton(), pnlLivNonExp, "rdnDescriptionProduit", 110, 106, 300, 20, "Description du produit");
            chkExclureProduitsEnCommande = C(new CheckBox(), pnlLivNonExp, "chkExclureProduitsEnCommande", 10, 140, 450, 20, "Exclure les produits en commande");
            chkExclureActivitesSansIncidenceEnMain = C(new CheckBox(), pnlLivNonExp, "chkExclureActivitesSansIncidenceEnMain", 10, 163, 450, 20, "Exclure les activités sans incidence sur la quantité en main");
            qToolBar2 = C(new QToolBar(), this, "qToolBar2", 306, 28, 300, 25);
            qitmGenererRamassage = new QToolItem(components);
            qitmGenererRamassage.Title = "Generer ramassage";
            qToolBar2.Items.Add(qitmGenererRamassage);
            qitmGenererRamassage2 = new QMenuItem(components);
            qitmGenererRamassage2.Title = "Generer ramassage 2";
            qitmGenererRamassage.MenuItems.Add(qitmGenererRamassage2);
            dgvProduitBO.ColumnHeaderMouseClick += dgvProduitBO_ColumnHeaderMouseClick;
            dgvProduitBO.ColumnHeaderMouseDoubleClick += dgvProduitBO_ColumnHeaderMouseDoubleClick;
            btnGenererBO.Click += btnGenererBO_Click;
            btnCommander.Click += btnCommander_Click;
            chkAffSansDateReq.CheckedChanged += chkAffSansDateReq_CheckedChanged;
            txtFournisseurMin.Validating += txtFournisseurMin_Validating;
            txtFournisseurMin.TextChanged += txtFournisseurMin_TextChanged;
            btnRechercherFournMin.Click += btnRechercherFournMin_Click;
            dgvProduitMin.CellPainting += dgvProduitMin_CellPainting;
            dgvProdEnComm.ColumnHeaderMouseClick += dgvProdEnComm_ColumnHeaderMouseClick;
            btnGenererProduitEnCommande.Click += btnGenererProduitEnCommande_Click;
            dgvProdEnComm.CellValuePushed += dgvProdEnComm_CellValuePushed;
            dgvProdEnComm.CellContentClick += dgvProdEnComm_CellContentClick;
            dgvProdEnComm.CellPainting += dgvProdEnComm_CellPainting;
            btnCommanderMinMax.Click += btnCommanderMinMax_Click;
            chkAffListeCompleteMin.CheckedChanged += chkAffListeCompleteMin_CheckedChanged;
            chkAffTousLesProduits.CheckedChanged += chkAffTousLesProduits_CheckedChanged;
            SizeChanged += frmRapportInventaire_SizeChanged;
            btnViderEcran.Click += btnViderEcran_Click;
            cmbCategorieMin.SelectedIndexChanged += cmbCategorieMin_SelectedIndexChanged;
            btnMsgMinMaxParametre.Click += btnMsgMinMaxParametre_Click;
            txtFournEnCommande.Validating += txtFournEnCommande_Validating;
            txtFournEnCommande.TextChanged += txtFournEnCommande_TextChanged;
            cmdRechercherFournEnCommande.Click += cmdRechercherFournEnCommande_Click;
            txtProduitEnCommande.Validating += txtProduitEnCommande_Validating;
            btnRechercherProduitEnComm.Click += btnRechercherProduitEnComm_Click;
            dgvProdEnComm.CellClick += dgvProdEnComm_CellClick;
            dgvProdEnComm.CellValueNeeded += dgvProdEnComm_CellValueNeeded;
            dgvProdEnComm.ColumnHeaderMouseDoubleClick += dgvProdEnComm_ColumnHeaderMouseDoubleClick;
            qitmGenererRamassage.MenuItemActivated += qitmGenererRamassage_MenuItemActivated;
            qitmGenererRamassage2.MenuItemActivated += qitmGenererRamassage2_MenuItemActivated;
            txtNCFournisseur.Validating += txtNCFournisseur_Validating;
            txtNCFournisseur.TextChanged += txtNCFournisseur_TextChanged;
            btnNCRechercherFournisseur.Click += btnNCRechercherFournisseur_Click;
            txtNCNoCommande.Validating += txtNCNoCommande_Validating;
            btnNCRechercherCommande.Click += btnNCRechercherCommande_Click;
            btnGenererCommandeNonConfirme.Click += btnGenererCommandeNonConfirme_Click;
            dgvCommandeNonConfirme.CellClick += dgvCommandeNonConfirme_CellClick;
            txtUsager.Validating += txtUsager_Validating;
            txtUsager.TextChanged += txtUsager_TextChanged;
            btnRechercherUsager.Click += btnRechercherUsager_Click;
            txtProduit.Validating += txtProduit_Validating;
            txtProduit.TextChanged += txtProduit_TextChanged;
            btnRechercheProduit.Click += btnRechercheProduit_Click;
            dgvMouvement.CellValueNeeded += dgvMouvement_CellValueNeeded;
            dgvMouvement.ColumnHeaderMouseClick += dgvMouvement_ColumnHeaderMouseClick;
            btnGenererHistorique.Click += btnGenererHistorique_Click;
            dgvProduitMin.CellClick += dgvProduitMin_CellClick;
            dgvProduitMin.CellFormatting += dgvProduitMin_CellFormatting;
            dgvProduitMin.CellValueNeeded += dgvProduitMin_CellValueNeeded;
            dgvProduitMin.CellValuePushed += dgvProduitMin_CellValuePushed;
            radListeInvParLoc.CheckedChanged += radListeInvParLoc_CheckedChanged;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            cmbCategorie.SelectedIndexChanged += cmbCategorie_SelectedIndexChanged;
            chkParLocalisation.CheckedChanged += chkParLocalisation_CheckedChanged;
            btnNouvellePriseInv.Click += btnNouvellePriseInv_Click;
            txtFournisseur.Validating += txtFournisseur_Validating;
            txtFournisseur.TextChanged += txtFournisseur_TextChanged;
            btnRechercherFournisseur.Click += btnRechercherFournisseur_Click;
            txtClient.Validating += txtClient_Validating;
            txtClient.TextChanged += txtClient_TextChanged;
            btnRechercherClient.Click += btnRechercherClient_Click;
            txtFournisseur2.Validating += txtFournisseur2_Validating;
            txtFournisseur2.TextChanged += txtFournisseur2_TextChanged;
            btnRechercherFournisseur2.Click += btnRechercherFournisseur2_Click;
            txtFournisseurBO.Validating += txtFournisseurBO_Validating;
            txtFournisseurBO.TextChanged += txtFournisseurBO_TextChanged;
            btnRechercherFournBO.Click += btnRechercherFournBO_Click;
            dgvProduitBO.CellPainting += dgvProduitBO_CellPainting;
            dgvProduitBO.CellClick += dgvProduitBO_CellClick;
            dgvProduitBO.CellContentClick += dgvProduitBO_CellContentClick;
            dgvProduitBO.CellFormatting += dgvProduitBO_CellFormatting;
            dgvProduitBO.CellValueNeeded += dgvProduitBO_CellValueNeeded;
            dgvProduitBO.CellValuePushed += dgvProduitBO_CellValuePushed;
            dgvProduitMin.ColumnHeaderMouseClick += dgvProduitMin_ColumnHeaderMouseClick;
            dgvProduitMin.ColumnHeaderMouseDoubleClick += dgvProduitMin_ColumnHeaderMouseDoubleClick;
            btnGenererMin.Click += btnGenererMin_Click;
            qProduire.MenuItemActivated += qProduire_MenuItemActivated;
            qQuitter.MenuItemActivated += qQuitter_MenuItemActivated;
            AutoScroll = true;
            ClientSize = new Size(1200, 760);
            Name = "frmRapportInventaire";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rapports d'inventaire";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
