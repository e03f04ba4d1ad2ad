// Bloc Designer de frmRapportGestion2 (manquant) : les contrôles que le code utilise, créés, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmRapportGestion2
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            imageList1 = new ImageList(components);
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            Controls.Add(qRibbonCaption1);
            qToolBar1 = C(new QToolBar(), this, "qToolBar1", 0, 28, 300, 25);
            qQuitter = new QToolItem(components);
            qQuitter.Title = "Quitter";
            qToolBar1.Items.Add(qQuitter);
            qProduire = new QToolItem(components);
            qProduire.Title = "Produire";
            qToolBar1.Items.Add(qProduire);
            qProduireXml = new QToolItem(components);
            qProduireXml.Title = "Produire le XML";
            qToolBar1.Items.Add(qProduireXml);
            // Les dates : le code déplace label1 au-dessus de dtpAu (« Générer en date du ») quand dtpDu est caché.
            label1 = C(new Label(), this, "label1", 8, 63, 110, 18, "Du");
            dtpDu = C(new DevExpress.XtraEditors.DateEdit(), this, "dtpDu", 120, 60, 130, 21);
            label3 = C(new Label(), this, "label3", 256, 63, 150, 18);
            label2 = C(new Label(), this, "label2", 8, 90, 110, 18, "Au");
            dtpAu = C(new DevExpress.XtraEditors.DateEdit(), this, "dtpAu", 120, 87, 130, 21);
            label4 = C(new Label(), this, "label4", 256, 90, 150, 18);
            // Les rapports : un seul groupe de boutons radio.
            groupBox1 = C(new GroupBox(), this, "groupBox1", 8, 116, 600, 420, "Rapports");
            rdnCommission = C(new RadioButton(), groupBox1, "rdnCommission", 8, 20, 590, 20, "Commissions");
            rdnBonLivraison = C(new RadioButton(), groupBox1, "rdnBonLivraison", 8, 46, 590, 20, "Bons de préparation émis, préparés et partiellement expédiés");
            rdnProvisionTransport = C(new RadioButton(), groupBox1, "rdnProvisionTransport", 8, 72, 590, 20, "Provisions de transport");
            rdnAchat = C(new RadioButton(), groupBox1, "rdnAchat", 8, 98, 590, 20, "Achats");
            rdnPaiementsContractuels = C(new RadioButton(), groupBox1, "rdnPaiementsContractuels", 8, 124, 590, 20, "Paiements contractuels (T5018)");
            rdnStatutBonDeVente = C(new RadioButton(), groupBox1, "rdnStatutBonDeVente", 8, 150, 590, 20, "Statut des bons de vente non facturés");
            rdnAchatsVsVentes = C(new RadioButton(), groupBox1, "rdnAchatsVsVentes", 8, 176, 590, 20, "Achats vs ventes");
            rdnTransactionDuJour = C(new RadioButton(), groupBox1, "rdnTransactionDuJour", 8, 202, 590, 20, "Transactions du jour");
            rdnT5018Gouvernement = C(new RadioButton(), groupBox1, "rdnT5018Gouvernement", 8, 228, 590, 20, "T5018 en format Pdf ou Xml pour le gouvernement (2 fournisseurs de service par feuille Pdf)");
            rdnT5018Perso = C(new RadioButton(), groupBox1, "rdnT5018Perso", 8, 254, 590, 20, "Générer les feuillets T5018 pour vous et vos fournisseurs de service (1 par feuillet)");
            rdnCommandePoseur = C(new RadioButton(), groupBox1, "rdnCommandePoseur", 8, 280, 590, 20, "Bon de travail de l'installateur");
            rdnAttributionHeures = C(new RadioButton(), groupBox1, "rdnAttributionHeures", 8, 306, 590, 20, "Attributions des heures");
            rdnReferencement = C(new RadioButton(), groupBox1, "rdnReferencement", 8, 332, 590, 20, "Ristourne sur volume des référents");
            rdnRistourne = C(new RadioButton(), groupBox1, "rdnRistourne", 8, 358, 590, 20, "Ristourne sur volume des clients");
            rdnTravauxEnCours = C(new RadioButton(), groupBox1, "rdnTravauxEnCours", 8, 384, 590, 20, "Travaux en cours");
            groupBox3 = C(new GroupBox(), this, "groupBox3", 616, 60, 568, 272, "Filtre");
            label8 = C(new Label(), groupBox3, "label8", 6, 23, 100, 18, "Vendeur");
            cmbVendeur = C(new ComboBox(), groupBox3, "cmbVendeur", 126, 20, 200, 21);
            label16 = C(new Label(), groupBox3, "label16", 6, 50, 100, 18, "Succursale");
            cmbSuccursale = C(new ComboBox(), groupBox3, "cmbSuccursale", 126, 47, 200, 21);
            label14 = C(new Label(), groupBox3, "label14", 6, 77, 100, 18, "Catégorie");
            label13 = C(new Label(), groupBox3, "label13", 126, 77, 24, 18, "De");
            cmbCategorieDe = C(new ComboBox(), groupBox3, "cmbCategorieDe", 152, 74, 170, 21);
            label9 = C(new Label(), groupBox3, "label9", 328, 77, 20, 18, "À");
            cmbCategorieA = C(new ComboBox(), groupBox3, "cmbCategorieA", 350, 74, 170, 21);
            label10 = C(new Label(), groupBox3, "label10", 6, 104, 100, 18, "Produit");
            label12 = C(new Label(), groupBox3, "label12", 126, 104, 24, 18, "De");
            txtProduitDe = C(new TextBox(), groupBox3, "txtProduitDe", 152, 101, 140, 21);
            btnRechercherProduitDe = C(new Button(), groupBox3, "btnRechercherProduitDe", 296, 100, 26, 23, "...");
            label11 = C(new Label(), groupBox3, "label11", 328, 104, 20, 18, "À");
            txtProduitA = C(new TextBox(), groupBox3, "txtProduitA", 350, 101, 140, 21);
            btnRechercherProduitA = C(new Button(), groupBox3, "btnRechercherProduitA", 494, 100, 26, 23, "...");
            label15 = C(new Label(), groupBox3, "label15", 6, 131, 100, 18, "Fournisseur");
            txtFournisseur = C(new TextBox(), groupBox3, "txtFournisseur", 126, 128, 140, 21);
            btnRechercherFournisseur = C(new Button(), groupBox3, "btnRechercherFournisseur", 270, 127, 26, 23, "...");
            label18 = C(new Label(), groupBox3, "label18", 306, 131, 130, 18);
            label26 = C(new Label(), groupBox3, "label26", 6, 158, 100, 18, "Client");
            txtClient = C(new TextBox(), groupBox3, "txtClient", 126, 155, 140, 21);
            btnRechercheClient = C(new Button(), groupBox3, "btnRechercheClient", 270, 154, 26, 23, "...");
            label17 = C(new Label(), groupBox3, "label17", 306, 158, 130, 18);
            label25 = C(new Label(), groupBox3, "label25", 6, 180, 118, 32, "No de référence\n(transaction client)");
            txtTransactionClient = C(new TextBox(), groupBox3, "txtTransactionClient", 126, 185, 140, 21);
            btnRechercherTransactionClient = C(new Button(), groupBox3, "btnRechercherTransactionClient", 270, 184, 26, 23, "...");
            label29 = C(new Label(), groupBox3, "label29", 6, 218, 100, 18, "Projet");
            txtProjet = C(new TextBox(), groupBox3, "txtProjet", 126, 215, 140, 21);
            btnRechercherProjet = C(new Button(), groupBox3, "btnRechercherProjet", 270, 214, 26, 23, "...");
            chkSeulementProjet = C(new CheckBox(), groupBox3, "chkSeulementProjet", 306, 216, 250, 20, "Inclure seulement les projets");
            label30 = C(new Label(), groupBox3, "label30", 6, 245, 100, 18, "Type de vente");
            cmbTypeVente = C(new DevExpress.XtraEditors.CheckedComboBoxEdit(), groupBox3, "cmbTypeVente", 126, 242, 200, 21);
            groupBox2 = C(new GroupBox(), this, "groupBox2", 616, 338, 568, 118, "Paramètres - Général");
            customPanel1 = C(new RENSATIX.Flickering.CustomPanel(), groupBox2, "customPanel1", 6, 18, 556, 24);
            rdnAvecInstallations = C(new RadioButton(), customPanel1, "rdnAvecInstallations", 0, 2, 200, 20, "Avec installations");
            rdnSansInstallations = C(new RadioButton(), customPanel1, "rdnSansInstallations", 210, 2, 200, 20, "Sans installations");
            label5 = C(new Label(), customPanel1, "label5", 420, 4, 130, 18);
            customPanel2 = C(new RENSATIX.Flickering.CustomPanel(), groupBox2, "customPanel2", 6, 44, 556, 24);
            rdnSommaire = C(new RadioButton(), customPanel2, "rdnSommaire", 0, 2, 200, 20, "Sommaire");
            rdnDetaille = C(new RadioButton(), customPanel2, "rdnDetaille", 210, 2, 200, 20, "Détaillé");
            chkGroupeParFacture = C(new RadioButton(), customPanel2, "chkGroupeParFacture", 420, 2, 130, 20, "Par facture");
            chkQteReelleExp = C(new CheckBox(), groupBox2, "chkQteReelleExp", 6, 70, 556, 20, "Générer à partir de la quantité réelle expédiée");
            chkInclureTransport = C(new CheckBox(), groupBox2, "chkInclureTransport", 6, 92, 556, 20, "Inclure les frais de transport / livraison");
            customPanel5 = C(new RENSATIX.Flickering.CustomPanel(), this, "customPanel5", 616, 462, 568, 88);
            label20 = C(new Label(), customPanel5, "label20", 0, 0, 400, 18, "Paramètres - Statut des bons de vente");
            rdnStatutsNonLivre = C(new RadioButton(), customPanel5, "rdnStatutsNonLivre", 6, 20, 270, 20, "Aucun B.P. émis");
            rdnStatutsPartiellementLivre = C(new RadioButton(), customPanel5, "rdnStatutsPartiellementLivre", 286, 20, 270, 20, "B.P. partiellement émis");
            rdnStatutsEntierementLivre = C(new RadioButton(), customPanel5, "rdnStatutsEntierementLivre", 6, 42, 270, 20, "B.P. entièrement émis");
            rdnStatutsTous = C(new RadioButton(), customPanel5, "rdnStatutsTous", 286, 42, 270, 20, "Tous");
            chkFacturesEntierementPayees = C(new CheckBox(), customPanel5, "chkFacturesEntierementPayees", 6, 64, 270, 20, "Factures entièrement payées");
            label19 = C(new Label(), customPanel5, "label19", 286, 66, 270, 18);
            label27 = C(new Label(), this, "label27", 616, 556, 400, 18, "Paramètres - Ristourne sur volume");
            chkExclureFactPaiementEnRetard = C(new CheckBox(), this, "chkExclureFactPaiementEnRetard", 622, 576, 280, 20, "Exclure les factures payées en retard");
            chkFiltrerParCompagnie = C(new CheckBox(), this, "chkFiltrerParCompagnie", 902, 576, 280, 20, "Filtrer les clients de type Compagnie");
            label28 = C(new Label(), this, "label28", 616, 602, 400, 18, "Paramètres - Travaux en cours");
            chkGrouperParProjet = C(new CheckBox(), this, "chkGrouperParProjet", 622, 622, 280, 20, "Grouper par projet");
            chkInclureRetenue = C(new CheckBox(), this, "chkInclureRetenue", 902, 622, 280, 20, "Inclure les retenues contractuelles");
            chkInclureBVAucunAvancement = C(new CheckBox(), this, "chkInclureBVAucunAvancement", 622, 644, 560, 20, "Inclure les bons de vente sans avancement");
            chkExclureTransportCalculAvancement = C(new CheckBox(), this, "chkExclureTransportCalculAvancement", 622, 666, 560, 20, "Exclure les provisions et frais de transport du calcul de l'avancement");
            grpGroup = C(new GroupBox(), this, "grpGroup", 8, 542, 600, 214, "Grouper par");
            label6 = C(new Label(), grpGroup, "label6", 6, 18, 250, 18, "Groupes possibles");
            label21 = C(new Label(), grpGroup, "label21", 300, 18, 290, 18, "Groupes inclus dans le rapport");
            lstViewGroupePossible = C(new ListView(), grpGroup, "lstViewGroupePossible", 6, 38, 250, 110);
            pictureBox1 = C(new PictureBox(), grpGroup, "pictureBox1", 264, 80, 28, 24);
            lstViewGroupSelectionne = C(new ListView(), grpGroup, "lstViewGroupSelectionne", 300, 38, 290, 110);
            label22 = C(new Label(), grpGroup, "label22", 6, 150, 100, 18, "Glisser");
            label24 = C(new Label(), grpGroup, "label24", 300, 150, 100, 18, "Déposer");
            label23 = C(new Label(), grpGroup, "label23", 410, 150, 100, 18);
            btnInclureExclure = C(new QButton(), grpGroup, "btnInclureExclure", 6, 178, 140, 23, "Inclure / Exclure");
            chkGraphique = C(new CheckBox(), grpGroup, "chkGraphique", 160, 180, 120, 20, "Graphique");
            label7 = C(new Label(), grpGroup, "label7", 290, 182, 90, 18, "Saut de page");
            cmbPageBreak = C(new DevExpress.XtraEditors.CheckedComboBoxEdit(), grpGroup, "cmbPageBreak", 384, 179, 200, 21);
            btnHelp = C(new Button(), grpGroup, "btnHelp", 520, 148, 70, 23, "Aide");
            lstViewGroupePossible.ItemDrag += lstViewGroupePossible_ItemDrag;
            lstViewGroupSelectionne.DragDrop += lstViewGroupSelectionne_DragDrop;
            lstViewGroupSelectionne.DragEnter += lstViewGroupSelectionne_DragEnter;
            lstViewGroupSelectionne.ItemDrag += lstViewGroupSelectionne_ItemDrag;
            dtpDu.EditValueChanged += dtpDu_EditValueChanged;
            dtpAu.EditValueChanged += dtpAu_EditValueChanged;
            btnHelp.Click += btnHelp_Click;
            btnInclureExclure.Click += btnInclureExclure_Click;
            btnRechercherTransactionClient.Click += btnRechercherTransactionClient_Click;
            btnRechercheClient.Click += btnRechercheClient_Click;
            chkQteReelleExp.CheckedChanged += chkQteReelleExp_CheckedChanged;
            rdnTravauxEnCours.CheckedChanged += rdnTravauxEnCours_CheckedChanged;
            btnRechercherProjet.Click += btnRechercherProjet_Click;
            txtProjet.Validating += txtProjet_Validating;
            qProduireXml.MenuItemActivated += qProduireXml_MenuItemActivated;
            chkFacturesEntierementPayees.CheckedChanged += chkFacturesEntierementPayees_CheckedChanged;
            rdnCommission.CheckedChanged += rdnCommission_CheckedChanged;
            rdnReferencement.CheckedChanged += rdnReferencement_CheckedChanged;
            rdnRistourne.CheckedChanged += rdnRistourne_CheckedChanged;
            rdnStatutBonDeVente.CheckedChanged += rdnStatutBonDeVente_CheckedChanged;
            rdnTransactionDuJour.CheckedChanged += rdnTransactionDuJour_CheckedChanged;
            rdnBonLivraison.CheckedChanged += rdnBonLivraison_CheckedChanged;
            rdnAchat.CheckedChanged += rdnAchat_CheckedChanged;
            rdnAchatsVsVentes.CheckedChanged += rdnAchatsVsVentes_CheckedChanged;
            rdnProvisionTransport.CheckedChanged += rdnProvisionTransport_CheckedChanged;
            rdnPaiementsContractuels.CheckedChanged += rdnPaiementsContractuels_CheckedChanged;
            rdnT5018Gouvernement.CheckedChanged += rdnT5018Gouvernement_CheckedChanged;
            rdnT5018Perso.CheckedChanged += rdnT5018Perso_CheckedChanged;
            rdnCommandePoseur.CheckedChanged += rdnCommandePoseur_CheckedChanged;
            rdnAttributionHeures.CheckedChanged += rdnAttributionHeures_CheckedChanged;
            btnRechercherFournisseur.Click += btnRechercherFournisseur_Click;
            txtFournisseur.Validating += txtFournisseur_Validating;
            cmbCategorieDe.SelectedIndexChanged += cmbCategorieDe_SelectedIndexChanged;
            cmbCategorieA.SelectedIndexChanged += cmbCategorieA_SelectedIndexChanged;
            btnRechercherProduitDe.Click += btnRechercherProduitDe_Click;
            btnRechercherProduitA.Click += btnRechercherProduitA_Click;
            txtProduitDe.Validating += txtProduitDe_Validating;
            txtProduitA.Validating += txtProduitA_Validating;
            lstViewGroupePossible.DragDrop += lstViewGroupePossible_DragDrop;
            lstViewGroupePossible.DragEnter += lstViewGroupePossible_DragEnter;
            qProduire.MenuItemActivated += qProduire_MenuItemActivated;
            qQuitter.MenuItemActivated += qQuitter_MenuItemActivated;
            AutoScroll = true;
            ClientSize = new Size(1192, 764);
            Name = "frmRapportGestion2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rapports de gestion";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
