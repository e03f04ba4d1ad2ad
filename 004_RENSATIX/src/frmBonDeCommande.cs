using CsvHelper;
using ControlesRensatix;
using Dapper;
using DevExpress.Data.SchedulerIntegration;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Native.WebClientUIControl;
using DevExpress.XtraScheduler;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Categories;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        /// <summary>
        /// indique si la recherche de produit est en cours
        /// </summary>
        private bool rechercheEnCours;
        private bool chargementProduitEnCours;//indique si le chargement des proprietes d'un produit pour l'ajout dans le tableau des item de commande est en cours
        /// <summary>
        /// indique si l'action liée à la commande est modifier le stock ou pas
        /// Si ajusterSelonDispo == true , on modifie le stok(on met à jour)
        /// Par défaut il est à true
        /// </summary>
        private bool ajusterSelonDispo;
        /// <summary>
        /// si 'true' il n'est pas possible de modifier quoi que ce soit 
        /// : voir detail/ informations au detail d'une commande enregistrée (faite en cours)
        /// </summary>
        private bool consultation;
        /// <summary>
        /// Commande en cours
        /// </summary>
        private CommandeFournisseur commandeEnCours;
        /// <summary>
        /// Detail d'article d'une commande
        /// </summary>
        private List<DetailCommande> detailsCommande; //Liste des articles detail de la comande en cours d'elaboration
        /// <summary>
        /// Detail d'une entente avec un fournisseur
        /// </summary>
        private List<Entente.Detail> detailsEntente;
        /// <summary>
        /// Entente de prix d'un fournisseur
        /// </summary>
        private List<MargeProfit> ententesPrixFournisseur;

        private List<Comptabilite.Fournisseur.CatalogueFournisseur> lstClesCatalogueFournisseur;//liste des cles asscoiés au fourn.
        /// <summary>
        /// Fournisseur dans le bon de commande en cours
        /// </summary>
        private Fournisseur fournisseurEnCours;

        private Provenance provenance;           //Creation d'une commande vierge ou Recuperation du reception
        /// <summary>
        /// 1ere taxe sur la commande
        /// Tps pour la Quebec
        /// </summary>
        private string taxe1;
        /// <summary>
        /// 2eme taxe 
        /// Tvq pour le Québec
        /// </summary>
        private string taxe2;
        /// <summary>
        /// Montant de la tps
        /// </summary>
        private decimal taxe1Rate;

        private decimal taxe2Rate;

        /// <summary>
        /// Chooses which path Enter takes while typing line fields (Reference, Description, UM,
        /// Cost, Freight): editing an existing line or adding a new one. It is set to true after a
        /// report import.
        /// </summary>
        private bool isModify;//permet de swetcher entre la modification de commande et la creation de cmd pour evalluer le chemin approprié lorsqu'on appuide sur entrer
                              // si on saisir un champ pour activer l'ajout d'une ligne dans le dgvItem : Reference , Description , UM , Cout;FraisTransport  


        private bool syncToSupplier;//indique si la commandeEnCours doit etre synchronisée avec la plateforme du fournisseur

        /// <summary>
        /// When set, this flag causes product validation to be skipped.
        /// </summary>
        private bool annulerProductValidating;

        private Comptabilite.Client.Note suiviEnCours;
        //font supplementaire pour composant
        Font fclickable;
        Font fdefault;
        Font funderline;
        Font fstrike;
        private DeviseSelectionner deviseSelectionner;

        /// <summary>
        /// Le produit du fournisseur qui est en cours d'elaboration
        /// </summary>
        private CatalalogueProduitFournisseur.CatalogueProduit.Product produitFournisseurSelectionne;
        /// <summary>
        /// indique le numero de ligne en modification quand on appuie sur le button ajouter en mode modification d'une commande
        /// </summary>
        public int IdLigneTransactionAModifier;

        private QToolBarHost qToolBarHost1;
        private QToolBar qtbEchImprimer;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmAnnuler;
        private TextBox txtTransport;
        private Label lblProvisionTransportTotal;
        private TextBox txtTotalTaxe1;
        private Label lblTotalTaxe1;
        private TextBox txtSousTotal;
        private Label lblSousTotal;
        private TextBox txtTotalTaxe2;
        private Label lblTotalTaxe2;
        private TextBox txtTotal;
        private Label lblTotalTotal;
        private PictureBox btnRechercheProduit;
        private Panel groupBox2;
        private TextBox txtCout;
        private TextBox txtDescription;
        private TextBox txtProduit;
        private ChoixDate chdDateReception;
        private Label lblCommande;
        private TextBox txtCommande;
        private Label lblReceptionPrevueLe;
        private Label lblEtiquette;
        private Label lblPrixDetail;
        private Label lblCoutProduit;
        private TextBox txtEtiquette;
        private TextBox txtPrixVente;
        private ImageList imgList;
        private Label lblDescription;
        private Label lblUniteMesure;
        private Label lblCodeProduit;
        private Label lblNoCommande;
        private TextBox txtNo;
        private Label lblSuccursaleALivrer;
        private Label lblPrepose;
        private TextBox txtPrepose;
        private Label lblNomFournisseur;
        private Label lblCommentaire;
        private RichTextBox txtCommentaire;
        private Label lblUsager;
        private Label lblVendeur;
        private Label lblReference;
        private TextBox txtFacture;
        private Label lblFournisseurRessource;
        private Label lblPersRess;
        private Label lblFournisseurWeb;
        private Label lblCourriel;
        private Label lblFournisseurTelecopieur;
        private Label lblTelecopieur;
        private Label lblProvisionTransport;
        private TextBox txtFraisTransport;
        private PictureBox pictureBox6;
        private Panel panSomme;
        private System.Windows.Forms.ToolTip tltpBoutons;
        private ComboBox cmboxUVente;
        private QRibbonCaption qRibbonCaption1;
        private PictureBox btnFrmRecherche;
        private TextBox txtFournisseur;
        private Label lblNom;
        private Label lblNoFourn;
        private QToolBar qToolBar2;
        private QToolItem qImprimer;
        private ContextMenuStrip contextMenuStrip1;
        private Label lblCoutTransport;
        private TextBox txtFraisFixe;
        private QToolBar qToolBar;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private Label lblNoFournisseur;
        private Label lblFournisseurProduit;
        private Button btnAjouterItem;
        private Button btnViderChampsDetails;
        private ComboBox cmboxCategorie;
        private Label lblCategories;
        private Label lblNbrUnite;
        private Label lblLargeur;
        private Label lblLongueur;
        private Label lblStyle;
        private Label lblCouleur;
        private CustomDataGridView dgvInventaire;
        private TextBox txtLargeur;
        private TextBox txtCouleur;
        private TextBox txtStyle;
        private TextBox txtLongueur;
        private TextBox txtQtePrBoite;
        private Label lblUsagerDetail;
        private CustomDataGridView dgvItem;
        private Label lblAdresse;
        private Label lblFournisseurAdr;
        private Label lblFournisseurTelephone;
        private Label lblTelephone;
        private TextBox txtVendeur;
        private PictureBox btnAfficherUsager;
        public Label lblIdCommande;
        private ComboBox cmboxSuccursaleActive;
        private ComboBox cmboxUMesure;
        private Label lblNomVendeur;
        private QToolItem qImporterLigne;
        private QToolItem qEnvoyerCourriel;
        private QToolItem qImporter;
        private CustomDataGridView dgvEntente;
        private Label lblTransportNegocier;
        private CheckBox chkBackOrder;
        private GroupBox grpRappel;
        private ChoixDate dtpRappel;
        private Label lblDateRappel;
        private ComboBox cmbDateRappel;
        private Label lblCommentaireRappel;
        private RichTextBox txtCommentaireRappel;
        private Label lblSelonDateApprox;
        private CheckBox chkCommandeConfirme;
        private Label lblDescriptionFraisFixe;
        private TextBox txtPiedCarreTotal;
        private Label lblPiedCarreTotal;
        private CheckBox chkBoiteComplete;
        private TextBox txtDateCommande;
        private Label lblDateCommande;
        private CheckBox chkAvisera;
        private ComboBox cmbModeLivraison;
        private Label label1;
        private ToolStripMenuItem mnuRepeterCommande;
        private CheckBox chkResChezFourn;
        private QToolItem qitmRapport;
        private Label label2;
        private ComboBox cmbAdresseLivraison;
        private CheckBox chkParCourriel;
        private CheckBox chkParTelephone;
        private Label lblEnregistre;
        private CheckBox chkMultipleDe;
        private ToolStripMenuItem mnuModifierSurcharge;
        private QToolBar qToolBar3;
        private QToolItem qToolActivite;
        private Flickering.CustomPanel customPanel1;
        private QToolItem qToolProchainSuivi;
        private TextBox txtNbreBoiteParPalette;
        private Label label3;
        private Label lblMsgCommandeConvertie;
        private Label lblUM;
        private TextBox txtPoid;
        private ComboBox cmbPoid;
        private Label label24;
        private CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetail;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDevise;
        private ComboBox cmbDevise;
        private Label label4;
        private TextBox txtTauxChange;
        private Label lblTauxChange;
        private Label lblExplicatifTauxChange;
        private QButton btnTauxActuel;
        private Label label12;
        private Label lblDeviseSousTotal;
        private Label lblDeviseCoutTransport;
        private Label lblDeviseProvisionTotal;
        private Label lblDeviseTotal;
        private Label lblDeviseCout;
        private Label lblDevisePrixReg;
        private Label lblDeviseProvision;
        private Button btnDeviseEtrangere;
        private Button btnDeviseDefault;
        private QToolItem qitmSynchroniserFournisseur;
        private Label txtStatutCommande;
        private Label lblStatutCommande;
        private QToolItem qitmFloatingWindow;
        private CheckBox chkParPortail;
        private Label lblMSRP;
        private Label lblQteDisponibleFournisseur;
        private TextBox txtMultipleDe;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetailSuite;
        private ComboBox cmbAdresseExpedition;
        private Label label5;
        private Label label6;
        private TextBox txtAdresseLivraison3;
        private TextBox txtAdresseLivraison2;
        private TextBox txtAdresseLivraison;
        private Label label23;
        private Label lblConfigurerAdresseExpedition;
        private TextBox txtCommentaireExpedition;
        private ToolStripMenuItem mnuProfitabilite;
        private Flickering.CustomPanel pnlMessageCoutProduit;
        private Label label7;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn sequence;
        private DataGridViewTextBoxColumn produit;
        private DataGridViewTextBoxColumn description;
        private DataGridViewTextBoxColumn ColDateReq;
        private DataGridViewTextBoxColumn ColModeLiv;
        private DataGridViewTextBoxColumn ACommander;
        private DataGridViewTextBoxColumn qteCommande;
        private DataGridViewTextBoxColumn qteRecu;
        private DataGridViewTextBoxColumn um;
        private DataGridViewTextBoxColumn cout;
        private DataGridViewTextBoxColumn fraisTransport;
        private DataGridViewTextBoxColumn total;
        private DataGridViewImageColumn supprimer;
        private Button btnEnregistrementSupplementaire;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem btnEnregistrerEtGenererNouveauStock;
        private ToolStripMenuItem btnEnregistrerDansStockExistant;
        private QMenuItem qitmCommanderTout;
        private CustomTabCtrl customTabCtrl2;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInventaire;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntentePrix;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabProvisionTransport;
        private DataGridViewTextBoxColumn colonneEmplacement;
        private DataGridViewTextBoxColumn colonneQuantite;
        private DataGridViewTextBoxColumn colonneReserve;
        private DataGridViewTextBoxColumn QteCommandee;
        private DataGridViewTextBoxColumn disponible;
        private DataGridViewTextBoxColumn colonneMinimum;
        private DataGridViewTextBoxColumn ColMaximum;
        private DataGridViewTextBoxColumn ColDescrip;
        private DataGridViewTextBoxColumn ColUnite;
        private DataGridViewTextBoxColumn ColFixe;
        private DataGridViewTextBoxColumn ColFrequence;
        private CustomDataGridView dgvEntentePrix;
        private DataGridViewTextBoxColumn ColCategorieEntentePrix;
        private DataGridViewTextBoxColumn ColFabricant;
        private DataGridViewTextBoxColumn ColEscompteSurPDSF;
        private DataGridViewTextBoxColumn ColEscompteSupplementaire;
        private Label label9;
        private Label label8;
        private TextBox txtDateDernierPrixPayer;
        private Label label10;
        private TextBox txtDernierPrixPayer;
        private TextBox txtPrixNetPerso;
        private Label label15;
        private TextBox txtEscompteSuppPerso;
        private Label label14;
        private TextBox txtEscomptePerso;
        private Label label13;
        private Label label11;
        private TextBox txtCouvrance;
        private Label lblCouvrance;
        private TextBox txtEpaisseur;
        private Label lblEpaisseur;
        private ToolStripMenuItem mnuDiviserLaCommande;

        /// <summary>
        /// Public so the caller can tell after the form closes whether an order was created.
        /// </summary>
        public bool CommandeCreer = false;

        private IContainer components = null;

        public frmBonDeCommande()
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            provenance = Provenance.interne;
            commandeEnCours = new CommandeFournisseur();
            // When CRM is inactive the activity button is hidden. The constructors that go on to
            // set Enabled = true leave it hidden, since Enabled does not change Visible.
            if (!Singleton.GetInstance.GetCrmActif)
                qToolActivite.Visible = false;
            // A new blank order is loaded with no transaction lines.
            Chargement(null);
        }
        public frmBonDeCommande(CommandeFournisseur comm, Provenance provenance, List<Entites.Transaction.Detail> lst)
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.provenance = provenance;
            // The caller's order object is used as is, not copied, so changes made on this form
            // are made on the caller's instance.
            commandeEnCours = comm;
            if (!Singleton.GetInstance.GetCrmActif)
                qToolActivite.Visible = false;
            qToolActivite.Enabled = true;
            // The transaction lines are given to Chargement so they can be loaded onto the new
            // order.
            Chargement(lst);
        }

        /// <summary>
        /// Ce constructeur est utilisé lorsqu'on ouvre une commande qui n'a pas été convertie en liste de reception
        /// </summary>
        public frmBonDeCommande(CommandeFournisseur comm, Provenance provenance, bool consultation)
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.provenance = provenance;
            commandeEnCours = comm;
            // consultation must be set before Chargement runs; the controls are then disabled
            // afterwards, so anything Chargement enables is still locked in read-only mode.
            this.consultation = consultation;
            if (!Singleton.GetInstance.GetCrmActif)
                qToolActivite.Visible = false;
            qToolActivite.Enabled = true;
            Chargement(null);
            // Read-only mode disables save, cancel, the item grid, navigation, printing, the
            // report button and every header and detail input, so the order cannot be changed from
            // this form.
            if (consultation)
            {
                qitmEnregistrer.Enabled = false;
                qitmAnnuler.Enabled = false;
                dgvItem.Enabled = false;
                qToolBar.Enabled = false;
                qtbEchImprimer.Enabled = false;
                txtNo.Enabled = false;
                pictureBox6.Enabled = false;
                chkCommandeConfirme.Enabled = false;
                chkParCourriel.Enabled = false;
                chkParPortail.Enabled = false;
                chkParTelephone.Enabled = false;
                // The header fields are locked through EnableChampEntete rather than one by one.
                EnableChampEntete(false);
                groupBox2.Enabled = false;
                qitmRapport.Enabled = false;
            }
        }
        public frmBonDeCommande(Provenance prov, List<QteMinimale> lstMin, List<VmBackorder> lstBackorder, bool aCommanderSelonEnMain)
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            provenance = prov;
            commandeEnCours = new CommandeFournisseur();
            if (!Singleton.GetInstance.GetCrmActif)
                qToolActivite.Visible = false;
            Chargement(null);
            // Groups by supplier number so the check below can tell whether all minimum-stock
            // rows, and separately all back-order rows, come from a single supplier; each group
            // count is the number of distinct suppliers.
            var lesMin = (lstMin ?? new List<QteMinimale>()).GroupBy(m => m.NoFournisseur); // s'il y a une ou plsrs qt minimales avec le meme numero de fournisseur , alors q deux fournisseurs differents
            var lesBo = (lstBackorder ?? new List<VmBackorder>()).GroupBy(p => p.NoFournisseur); // Meme chose pour les backorders

            // s'il ne sagis que d'un seul fournisseur pour les backorder et aucun (0) pour las qtminimale  OU
            // s'il ne sagis que d'un seul fournisseur pour les qtminimale et aucun (0) pour les backorders  OU
            // les deux proviennent d'un seul et même fournisseur alors...

            if ((lesMin.Count() == 0 && lesBo.Count() == 1) || (lesMin.Count() == 1 && lesBo.Count() == 0) || (lesMin.Count() == 1 && lesBo.Count() == 1 && lstMin[0].NoFournisseur == lstBackorder[0].NoFournisseur))
            {
                Fournisseur four = null;
                // Minimum-stock rows take precedence for the supplier lookup. When both lists have
                // one group, the earlier condition has already shown the two supplier numbers are
                // equal, so either lookup gives the same supplier.
                if (lesMin.Count() == 1)
                {
                    four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(lstMin[0].NoFournisseur, null);
                }
                else if (lesBo.Count() == 1)
                {
                    four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(lstBackorder[0].NoFournisseur, null);
                }

                // The lookup can return null for a number that matches no supplier; the supplier
                // fields and taxes are then left unset, but the rows are still imported below.
                if (four != null)
                {
                    // The order's supplier number and fournisseurEnCours are set before the
                    // synchronisation, tax group and supplier card steps because those steps work
                    // on the current supplier.
                    commandeEnCours.Fournisseur = four.Numero;
                    fournisseurEnCours = four;
                    EnableSynchronisationAuFournisseur();// active le transfert des ordres aux fournisseurs à l'aide de galaxy
                    txtFournisseur.Text = four.Numero;
                    AttribuerGroupTaxe();
                    RemplirCarteFournisseur(four, true);
                }
            }

            // Rows are imported only when the form is opened from a report; with any other
            // provenance the lists serve only to choose the supplier above.
            if (provenance == Provenance.rapport) //importation de backorder ou de qte minimale selon le rapport
            {
                // Each list is checked for null separately, so a report can pass only back orders
                // or only minimum quantities. The GroupBy calls above treat a null list as empty.
                if (lstBackorder != null)
                    ImporterBo(lstBackorder);
                if (lstMin != null)
                    ImporterMinimale(lstMin, aCommanderSelonEnMain);

                // Imported rows put the form into modify mode so that pressing Enter follows the
                // path for an existing order rather than the one for creating a new order.
                isModify = true;
            }
        }
        /// <summary>
        /// Route de consultation et de modification d'une commande brouillon a la base de donnée
        /// </summary>
        public frmBonDeCommande(MySqlCommand commande, CommandeFournisseur comm, Provenance provenance, bool consultation)
        {
            InitializeComponent();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.provenance = provenance;
            commandeEnCours = comm;
            this.consultation = consultation;
            if (!Singleton.GetInstance.GetCrmActif)
                qToolActivite.Visible = false;
            qToolActivite.Enabled = true;
            
            // Draft orders are loaded through Chargement2 with the command supplied by the caller
            // instead of through Chargement; no transaction lines are passed.
            Chargement2(commande, null);
            
            // The same read-only lockdown as in the consultation constructor, applied after the
            // draft has been loaded.
            if (consultation)
            {
                qitmEnregistrer.Enabled = false;
                qitmAnnuler.Enabled = false;
                dgvItem.Enabled = false;
                qToolBar.Enabled = false;
                qtbEchImprimer.Enabled = false;
                txtNo.Enabled = false;
                
                pictureBox6.Enabled = false;
                chkCommandeConfirme.Enabled = false;
                chkParCourriel.Enabled = false;
                chkParPortail.Enabled = false;
                chkParTelephone.Enabled = false;
                EnableChampEntete(false);
                groupBox2.Enabled = false;
                qitmRapport.Enabled = false;
            }

        }

        /// <summary>
        /// Converts the distributor order id to an int. It returns 0 when there is no distributor
        /// order, when the catalogue supplier is of the grandeurflooring type, or when the id is
        /// not numeric, so callers must read 0 as "no usable numeric id".
        /// </summary>
        private int GetCommandeDistributeurIdAsInt(CommandeFournisseur.CommandeDistributeur cd, Comptabilite.Fournisseur.CatalogueFournisseur cf)
        {
            if (cd == null)
                return 0;
            // For grandeurflooring suppliers the id is never converted, and 0 is always returned
            // for them.
            if (cf != null && cf.TypeFournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
                return 0;
            try
            {
                // Convert.ToInt32 gives 0 for a null id. An id that is out of Int32 range throws
                // OverflowException, which the catch below does not handle.
                return Convert.ToInt32(cd.Id);
            }
            catch (FormatException)
            {
                // A non-numeric id is treated the same as a missing one.
                return 0;
            }
        }
    }
}
