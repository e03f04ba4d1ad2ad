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

        private static void Cols(DataGridView g, params string[] noms) { foreach (var n in noms) g.Columns.Add(n, n); }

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
            qProduireXml.Title = "Produire xml";
            qToolBar1.Items.Add(qProduireXml);
            label2 = C(new Label(), this, "label2", 8, 60, 130, 18);
            dtpAu = C(new DevExpress.XtraEditors.DateEdit(), this, "dtpAu", 144, 60, 130, 21);
            label1 = C(new Label(), this, "label1", 280, 60, 130, 18);
            dtpDu = C(new DevExpress.XtraEditors.DateEdit(), this, "dtpDu", 416, 60, 130, 21);
            label3 = C(new Label(), this, "label3", 552, 60, 130, 18);
            label4 = C(new Label(), this, "label4", 688, 60, 130, 18);
            groupBox1 = C(new GroupBox(), this, "groupBox1", 824, 60, 360, 152);
            rdnT5018Perso = C(new RadioButton(), groupBox1, "rdnT5018Perso", 6, 20, 170, 20, "T5018perso");
            rdnT5018Gouvernement = C(new RadioButton(), groupBox1, "rdnT5018Gouvernement", 182, 20, 170, 20, "T5018gouvernement");
            rdnPaiementsContractuels = C(new RadioButton(), groupBox1, "rdnPaiementsContractuels", 6, 46, 170, 20, "Paiements contractuels");
            rdnProvisionTransport = C(new RadioButton(), groupBox1, "rdnProvisionTransport", 182, 46, 170, 20, "Provision transport");
            rdnAchatsVsVentes = C(new RadioButton(), groupBox1, "rdnAchatsVsVentes", 6, 72, 170, 20, "Achats vs ventes");
            rdnAchat = C(new RadioButton(), groupBox1, "rdnAchat", 182, 72, 170, 20, "Achat");
            rdnBonLivraison = C(new RadioButton(), groupBox1, "rdnBonLivraison", 6, 98, 170, 20, "Bon livraison");
            rdnTransactionDuJour = C(new RadioButton(), groupBox1, "rdnTransactionDuJour", 182, 98, 170, 20, "Transaction du jour");
            rdnStatutBonDeVente = C(new RadioButton(), groupBox1, "rdnStatutBonDeVente", 6, 124, 170, 20, "Statut bon de vente");
            rdnCommission = C(new RadioButton(), groupBox1, "rdnCommission", 182, 124, 170, 20, "Commission");
            groupBox3 = C(new GroupBox(), this, "groupBox3", 8, 218, 436, 212);
            cmbVendeur = C(new ComboBox(), groupBox3, "cmbVendeur", 6, 20, 150, 21);
            label8 = C(new Label(), groupBox3, "label8", 162, 20, 130, 18);
            cmbSuccursale = C(new ComboBox(), groupBox3, "cmbSuccursale", 6, 47, 150, 21);
            label16 = C(new Label(), groupBox3, "label16", 162, 47, 130, 18);
            btnRechercherProduitA = C(new Button(), groupBox3, "btnRechercherProduitA", 298, 47, 26, 23, "Rechercher produit a");
            btnRechercherProduitDe = C(new Button(), groupBox3, "btnRechercherProduitDe", 330, 47, 26, 23, "Rechercher produit de");
            txtProduitA = C(new TextBox(), groupBox3, "txtProduitA", 6, 76, 130, 21);
            txtProduitDe = C(new TextBox(), groupBox3, "txtProduitDe", 142, 76, 130, 21);
            label11 = C(new Label(), groupBox3, "label11", 278, 76, 130, 18);
            label12 = C(new Label(), groupBox3, "label12", 6, 103, 130, 18);
            label10 = C(new Label(), groupBox3, "label10", 142, 103, 130, 18);
            cmbCategorieA = C(new ComboBox(), groupBox3, "cmbCategorieA", 278, 103, 150, 21);
            label9 = C(new Label(), groupBox3, "label9", 6, 130, 130, 18);
            cmbCategorieDe = C(new ComboBox(), groupBox3, "cmbCategorieDe", 142, 130, 150, 21);
            label13 = C(new Label(), groupBox3, "label13", 298, 130, 130, 18);
            label14 = C(new Label(), groupBox3, "label14", 6, 157, 130, 18);
            btnRechercherFournisseur = C(new Button(), groupBox3, "btnRechercherFournisseur", 142, 157, 26, 23, "Rechercher fournisseur");
            txtFournisseur = C(new TextBox(), groupBox3, "txtFournisseur", 174, 157, 130, 21);
            label15 = C(new Label(), groupBox3, "label15", 6, 186, 130, 18);
            label18 = C(new Label(), groupBox3, "label18", 142, 186, 130, 18);
            label17 = C(new Label(), groupBox3, "label17", 278, 186, 130, 18);
            customPanel5 = C(new RENSATIX.Flickering.CustomPanel(), this, "customPanel5", 450, 218, 360, 110);
            rdnStatutsNonLivre = C(new RadioButton(), customPanel5, "rdnStatutsNonLivre", 6, 6, 170, 20, "Statuts non livre");
            rdnStatutsEntierementLivre = C(new RadioButton(), customPanel5, "rdnStatutsEntierementLivre", 182, 6, 170, 20, "Statuts entierement livre");
            rdnStatutsPartiellementLivre = C(new RadioButton(), customPanel5, "rdnStatutsPartiellementLivre", 6, 32, 170, 20, "Statuts partiellement livre");
            rdnStatutsTous = C(new RadioButton(), customPanel5, "rdnStatutsTous", 182, 32, 170, 20, "Statuts tous");
            label20 = C(new Label(), customPanel5, "label20", 6, 58, 130, 18);
            label19 = C(new Label(), customPanel5, "label19", 142, 58, 130, 18);
            chkFacturesEntierementPayees = C(new CheckBox(), customPanel5, "chkFacturesEntierementPayees", 6, 82, 200, 20, "Factures entierement payees");
            customPanel1 = C(new RENSATIX.Flickering.CustomPanel(), this, "customPanel1", 816, 218, 360, 58);
            rdnAvecInstallations = C(new RadioButton(), customPanel1, "rdnAvecInstallations", 6, 6, 170, 20, "Avec installations");
            rdnSansInstallations = C(new RadioButton(), customPanel1, "rdnSansInstallations", 182, 6, 170, 20, "Sans installations");
            label5 = C(new Label(), customPanel1, "label5", 6, 32, 130, 18);
            customPanel2 = C(new RENSATIX.Flickering.CustomPanel(), this, "customPanel2", 8, 436, 360, 40);
            rdnSommaire = C(new RadioButton(), customPanel2, "rdnSommaire", 6, 6, 170, 20, "Sommaire");
            rdnDetaille = C(new RadioButton(), customPanel2, "rdnDetaille", 182, 6, 170, 20, "Detaille");
            groupBox2 = C(new GroupBox(), this, "groupBox2", 374, 436, 200, 40);
            grpGroup = C(new GroupBox(), this, "grpGroup", 580, 436, 436, 762, "Group");
            chkGroupeParFacture = C(new RadioButton(), grpGroup, "chkGroupeParFacture", 6, 20, 170, 20, "Groupe par facture");
            btnHelp = C(new Button(), grpGroup, "btnHelp", 182, 20, 110, 23, "Help");
            label23 = C(new Label(), grpGroup, "label23", 298, 20, 130, 18);
            label22 = C(new Label(), grpGroup, "label22", 6, 49, 130, 18);
            pictureBox1 = C(new PictureBox(), grpGroup, "pictureBox1", 142, 49, 24, 24);
            label21 = C(new Label(), grpGroup, "label21", 172, 49, 130, 18);
            label6 = C(new Label(), grpGroup, "label6", 6, 79, 130, 18);
            lstViewGroupSelectionne = C(new ListView(), grpGroup, "lstViewGroupSelectionne", 6, 103, 300, 120);
            lstViewGroupePossible = C(new ListView(), grpGroup, "lstViewGroupePossible", 6, 229, 300, 120);
            label24 = C(new Label(), grpGroup, "label24", 6, 355, 130, 18);
            chkGraphique = C(new CheckBox(), grpGroup, "chkGraphique", 142, 355, 200, 20, "Graphique");
            cmbPageBreak = C(new DevExpress.XtraEditors.CheckedComboBoxEdit(), grpGroup, "cmbPageBreak", 6, 381, 150, 21);
            label7 = C(new Label(), grpGroup, "label7", 162, 381, 130, 18);
            chkQteReelleExp = C(new CheckBox(), grpGroup, "chkQteReelleExp", 6, 408, 200, 20, "Qte reelle exp");
            btnInclureExclure = C(new QButton(), grpGroup, "btnInclureExclure", 212, 408, 110, 23, "Inclure exclure");
            rdnCommandePoseur = C(new RadioButton(), grpGroup, "rdnCommandePoseur", 6, 437, 170, 20, "Commande poseur");
            btnRechercherTransactionClient = C(new Button(), grpGroup, "btnRechercherTransactionClient", 182, 437, 26, 23, "Rechercher transaction client");
            txtTransactionClient = C(new TextBox(), grpGroup, "txtTransactionClient", 214, 437, 130, 21);
            label25 = C(new Label(), grpGroup, "label25", 6, 466, 130, 18);
            rdnAttributionHeures = C(new RadioButton(), grpGroup, "rdnAttributionHeures", 142, 466, 170, 20, "Attribution heures");
            btnRechercheClient = C(new Button(), grpGroup, "btnRechercheClient", 318, 466, 110, 23, "Recherche client");
            txtClient = C(new TextBox(), grpGroup, "txtClient", 6, 495, 130, 21);
            label26 = C(new Label(), grpGroup, "label26", 142, 495, 130, 18);
            rdnTravauxEnCours = C(new RadioButton(), grpGroup, "rdnTravauxEnCours", 6, 522, 170, 20, "Travaux en cours");
            chkInclureTransport = C(new CheckBox(), grpGroup, "chkInclureTransport", 182, 522, 200, 20, "Inclure transport");
            rdnRistourne = C(new RadioButton(), grpGroup, "rdnRistourne", 6, 548, 170, 20, "Ristourne");
            rdnReferencement = C(new RadioButton(), grpGroup, "rdnReferencement", 182, 548, 170, 20, "Referencement");
            chkExclureFactPaiementEnRetard = C(new CheckBox(), grpGroup, "chkExclureFactPaiementEnRetard", 6, 574, 200, 20, "Exclure fact paiement en retard");
            chkFiltrerParCompagnie = C(new CheckBox(), grpGroup, "chkFiltrerParCompagnie", 212, 574, 200, 20, "Filtrer par compagnie");
            chkGrouperParProjet = C(new CheckBox(), grpGroup, "chkGrouperParProjet", 6, 600, 200, 20, "Grouper par projet");
            label28 = C(new Label(), grpGroup, "label28", 212, 600, 130, 18);
            label27 = C(new Label(), grpGroup, "label27", 6, 626, 130, 18);
            btnRechercherProjet = C(new Button(), grpGroup, "btnRechercherProjet", 142, 626, 26, 23, "Rechercher projet");
            txtProjet = C(new TextBox(), grpGroup, "txtProjet", 174, 626, 130, 21);
            label29 = C(new Label(), grpGroup, "label29", 6, 655, 130, 18);
            chkSeulementProjet = C(new CheckBox(), grpGroup, "chkSeulementProjet", 142, 655, 200, 20, "Seulement projet");
            cmbTypeVente = C(new DevExpress.XtraEditors.CheckedComboBoxEdit(), grpGroup, "cmbTypeVente", 6, 681, 150, 21);
            label30 = C(new Label(), grpGroup, "label30", 162, 681, 130, 18);
            chkInclureBVAucunAvancement = C(new CheckBox(), grpGroup, "chkInclureBVAucunAvancement", 6, 708, 200, 20, "Inclure bvaucun avancement");
            chkExclureTransportCalculAvancement = C(new CheckBox(), grpGroup, "chkExclureTransportCalculAvancement", 212, 708, 200, 20, "Exclure transport calcul avancement");
            chkInclureRetenue = C(new CheckBox(), grpGroup, "chkInclureRetenue", 6, 734, 200, 20, "Inclure retenue");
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
            ClientSize = new Size(1192, 760);
            Name = "frmRapportGestion2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rapports de gestion";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
