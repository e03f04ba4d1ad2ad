/*
 * Holds the controls of a data import and migration form, and reserves a quantity for a
 * transaction line against a stock item in one branch. The constructor builds the controls before
 * anything else runs, and two helpers create new MySQL connection and command objects.
 * EnregistrerPriorite reads the stock totals and the priorities already recorded for that stock
 * and branch, and works out the part not yet reserved. It then writes priority rows in a fixed
 * order: on hand first, then on order, then in transfer, until the requested quantity is placed or
 * the sources run out.
 */
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Fournisseur;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.Produit;


namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        Thread newThread;
        Object token;

        /// <summary>
        /// Public, unlike most of the controls, so code outside the form can update this label and
        /// progress bar.
        /// </summary>
        public Label lblQuantite;
        public ProgressBar pbQuantite;
        private Button btnAnnuler;
        public Button btnInventaire;
        public Button btnCategories;
        public Button btnMesures;
        public Button btnDisponibilite;
        public Button btnSocietes;
        public Button btnMouvement;
        public Button btnUsagers;
        public Button btnRabais;
        public Button btnTypeAppel;
        public Button btnBatiment;
        public Button btnPiece;
        public Button btnPaiements;
        public Button btnFacturation;
        public Button btnHistoFacture;
        public Button btnCommande;
        public Button btnTypeFS;
        public Button btnAppelService;
        public Button btnHoraire;
        public Button btnReparation;
        public Button btnLivraison;
        public Button btnRequisition;
        private TextBox txtSuccursale;
        private Label label1;
        public Button btnEntenteFourn;
        public Button btnReception;
        public Button btnMesSurface;
        public Button btnNote;
        public CheckBox chkBatiment;
        public CheckBox chkPiece;
        public CheckBox chkCategorie;
        public CheckBox chkTypeAS;
        public CheckBox chkSociete;
        public CheckBox chkMesure;
        public CheckBox chkInventaire;
        public CheckBox chkUsager;
        public CheckBox chkFS;
        public CheckBox chkRabais;
        public CheckBox chkEntente;
        public CheckBox chkDisponibilite;
        public CheckBox chkAppel;
        public CheckBox chkInstallation;
        public CheckBox chkRequisition;
        public CheckBox chkReparation;
        public CheckBox chkCommande;
        public CheckBox chkFacturation;
        public CheckBox chkSurface;
        public CheckBox chkReception;
        public CheckBox chkNote;
        public CheckBox chkLivraison;
        public CheckBox chkmouvement;
        public CheckBox chkHistorique;
        public CheckBox chkPaiement;
        public CheckBox chkCoupe;
        public Button btnCoupe;
        public CheckBox chkPJ;
        public Button btnPiecesJointes;
        public Button btnInsererFacturation;
        public CheckBox chkPayable1;
        public Button btnPayableFournisseur;
        public CheckBox chkPayable2;
        public Button btnPayableFournService;
        private Button btnInsererMouvement;
        public Button btnInsertHistoFacture;
        private Label label2;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button btnInsererProduit;
        public Button btnInsererHoraire;
        private Button btnVendeurManquant;
        private Button button18;
        private Button button19;
        public Button btnEchantillon;
        private Button button20;
        private Button button21;
        private Button btnInsererProduitManquant;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label3;
        public CheckBox chkEchantillon;
        private Button btnImporterSelection;
        private Button btnNoteClientAcomba;
        private Button btnInsererNoteClient;
        private Button btnMigrationAuNouveauBV;
        private Label lblModule;
        private Button btnRemettreSousTotal;
        private Button button1;
        private GroupBox groupBox3;
        private Button btnMigrerExerciceEtPeriode;
        private Button btnMigrerDevise;
        private Button btnMigrerCompteGL;
        private Button btnMigrerRecevable;
        private Button btnMigrerClientRecevable;
        private Button btnMigrerecritureComptable;
        private Button btnMigrerInscriptionClient;
        private Button btnPmtInsClientManquant;
        private Button btnMigrerTermePaiement;
        private Button btnChampsManquantTransaction;
        private Label label4;
        private Button btnMigrerChampManquantTaxe;
        private Button btnMigrerChampsManquantsPaiements;
        private Button btnMigrerFactureNonTrans;
        private Button btnGenererGlPaiement;
        private Button btnAgeDesComptes;
        private Button btnMigrerPayable;
        private Button btnMigrerChampManquantFourn;
        private Button btnMigrerFactureFournisseur;
        private Button btnMigrerFactureRensatix;
        private Button btnMigrerPmtFournisseur;
        private Button btnMigrerContactDepotDirect;
        private GroupBox groupBox4;
        private Button btmMigrerNumAcombaPayableFourn;
        private Button btnInscritGLPayableFourn;
        private Button btnMigrerFactureManquantePayableFourn;
        private Button btnMigrerConciliationBancaire;
        private Button btnMigrerParametrageTaxe;
        private Button btnMigrerPaiementClient;
        private Button btnMigrerAgeCompte;
        private Button btnMigrerTotauxPayable;
        private Button btnMigrerFactureManquantInsClient;
        private Button btnMigrerExerciceManquant;
        private Button btnMigrerFactFournPayerEnEntier;
        private GroupBox groupBox5;
        private Button btnDoublonNumeroEcritureComptable;
        private Label lblCliquezMoi;
        private Button btnMigrerModePmtEtTaxes;
        private Button btnModifierCodeProduitLorvoto;
        private Button btnMigrerTermePmtPayable;
        private Button btnCodeFournisseurToSolvaria;
        private Button btnUsedAmount;
        private Button btnDoublonCodeFournSolvaria;
        private Button btnCorrigerFactureAZero;
        private Button btnImporterBalanceXML;
        private Button btnReglementDepotAcombaX;
        private Button btnImporterCodeFournisseur;
        private CheckBox chkParAnnee;
        private Button btnMigrerNoteClient;
        private Button btnEquipeRepartitionManquant;
        private Button btnMigrerAgeDesComptes2;
        private Button btnAgeDesComptes2;
        private Button btnAjouterTotauxFactureFournisseur;
        private Button btnMigrerPmtObnovo;
        private Button btnMigrerFacturesClientTotauxManquant;
        private Button btnCorrigerFacturesRelieAPlusDuneInsClient;
        private Button btnCorrigerFactureAZeroAucuneInsClient;
        private Button btnScriptCRM;
        private Button btnMigerChampReferenceFactFourn;
        private Button btnUTF8;
        private Button btnImporterUneInscriptionClient;
        private Button btnTruncateFirstPart;
        private Button btnImporterDepotClient;
        private Button btnImporterContactClientEtatDeCompte;
        private Button btnMigrerSeulementDepot;
        private Button btnFouillerProduitSolvaria;
        private Button btnEnleverDoublonSolvaria;
        private Button btnMigrerStockBoutiqueEnLigne;
        private Button btnImporterContactClientDallenia;
        private Button btnScriptSolvaria;
        private Button btnRelierPaiementsAuxFactures;
        private Button btnScriptDesktopLite;
        private Button qitmImporterCharteGLModele;
        private Button btnEpurerAC;
        private Button btnAjusterAC;
        private GroupBox groupBox6;
        private TextBox txtFichierProjetsActif;
        private Label label5;
        private Button btnFichierTransactionsVendant;
        private TextBox txtFichierTransactionsVendant;
        private Label label7;
        private Button btnFichierTransactionCoutant;
        private TextBox txtFichierTransactionsCoutant;
        private Label label6;
        private Button btnRechercherFichierProjetsActif;
        private Button btnDemarrerMigrationJALRINEX;
        private Button btnFichierTECProjet;
        private TextBox txtFichierTECProjet;
        private Label label8;
        private CheckBox chkNePasCommitMigrationTEC;
        private CheckBox chkGenererLogsMigrationTEC;
        private Button btnFichierListeProduits;
        private TextBox txtFichierListeProduits;
        private Label label9;
        private Button btnImporterListeProduits;
        private Button btnVerifierModifFacturerA;
        /// <summary>
        /// Designer container for components; it stays null until InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because every control field above is null until it
        /// creates them.
        /// </summary>
        public frmImportation()
        {
            InitializeComponent();
            token = new Object();
        }

    

        /// <summary>
        /// Each call returns a new connection object built from
        /// Util.GetConnectionStringLocalInfile; it is not opened here, so the caller must open and
        /// dispose it.
        /// </summary>
        private MySqlConnection GetMySqlConnection()
        {
            return new MySqlConnection(Util.GetConnectionStringLocalInfile());
        }
         
        /// <summary>
        /// Returns an empty command with no connection or text; the caller must set both before
        /// running it.
        /// </summary>
        private MySqlCommand GetMySqlCommand()
        {
            return new MySqlCommand();
        }

        /// <summary>
        /// Splits qteRes across three sources for stock idStck in branch idSuccursale, and inserts
        /// one priority row per source it draws on. Each row is linked to the transaction line
        /// idLigneTransac, has order 0 and uses the current time.
        /// </summary>
        private void EnregistrerPriorite(int idLigneTransac, decimal qteRes, int idStck, int idSuccursale)
        {

            // Current stock totals for the item and branch; only disponible, enmain and encommande
            // are read below.
            StructInventaire stock = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(idStck, idSuccursale, true);
            // Quantities already held by existing priorities, split the same way, so they can be
            // taken off the stock totals.
            StructPriorite priorite = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParStckEtSucc(idStck, idSuccursale);

            decimal qteTransfert = 0;
            // The transfer quantity is only queried when more than one branch has statut true;
            // otherwise it stays 0 and the transfer stage below never runs.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1)
                qteTransfert = Singleton.GetInstance.GetDatabase.GetInventaire.GetQteEnTransfertParStckEtSucc(idStck, idSuccursale);

            // When disponible is 0 or less, nothing is reserved, even if on-order or in-transfer
            // quantities exist.
            if (stock.disponible > 0)
            {
                decimal qteEnMainPourStock = 0, qteEncommandePourStock = 0, qteTransfertPourStock = 0;

                // Free on-hand quantity is stock minus what priorities already hold, e.g. enmain
                // 10 with 4 already reserved gives 6. If priorities already cover all of it, the
                // value stays 0 rather than going negative.
                if (stock.enmain > 0 &&  priorite.enmain < stock.enmain)
                    qteEnMainPourStock = stock.enmain - priorite.enmain;

                // Same calculation for quantities on order, e.g. encommande 5 with 5 reserved
                // leaves 0 and the order stage is skipped.
                if (stock.encommande > 0 && priorite.encommande < stock.encommande)
                    qteEncommandePourStock = stock.encommande - priorite.encommande;

                // Same calculation for quantities in transfer, using the value queried above
                // instead of a stock field.
                if (qteTransfert > 0 && priorite.entransfert < qteTransfert)
                    qteTransfertPourStock = qteTransfert - priorite.entransfert;

                // qteTraite is what is still left to place; each stage below takes its share from
                // it. With qteRes 0, a positive free on-hand quantity still passes the first test,
                // so a row with quantity 0 is written.
                decimal qteTraite = qteRes;
                // On-hand stock covers everything: one inventory row for the full quantity, e.g. 5
                // wanted with 6 free. qteTraite becomes 0, so the order and transfer stages are
                // skipped.
                if (qteEnMainPourStock > 0 && qteEnMainPourStock >= qteTraite)
                {
                    Transaction.Priorite priori = new Transaction.Priorite(idPriorite: 0, idLigneTransac: idLigneTransac, idSucc: idSuccursale, 
                        date: DateTime.Now, ordre: 0, qte: qteTraite, reserveSur: Transaction.Priorite.ReserveSur.inventaire);
                    qteTraite = 0;
                    // Inserted with idStck and true as the arguments; the row's order field is the
                    // 0 given in the constructor.
                    priori.InsertSansOrdre(idStck, true);
                }
                else if (qteEnMainPourStock > 0 && qteEnMainPourStock < qteTraite)
                {
                    Transaction.Priorite priori = new Transaction.Priorite(idPriorite: 0, idLigneTransac: idLigneTransac, idSucc: idSuccursale, date: DateTime.Now, ordre: 0, qte: qteEnMainPourStock, reserveSur: Transaction.Priorite.ReserveSur.inventaire);
                    qteTraite -= qteEnMainPourStock;
                    priori.InsertSansOrdre(idStck, true);
                }

                // Each later stage also checks that qteTraite is still above 0, so it runs only
                // when earlier sources fell short.
                if (qteTraite > 0 && qteEncommandePourStock > 0 && qteEncommandePourStock >= qteTraite)
                {
                    Transaction.Priorite priori = new Transaction.Priorite(idPriorite: 0, idLigneTransac: idLigneTransac, idSucc: idSuccursale, date: DateTime.Now, ordre: 0, qte: qteTraite, reserveSur: Transaction.Priorite.ReserveSur.commande);
                    qteTraite = 0;
                    priori.InsertSansOrdre(idStck, true);
                }
                else if (qteTraite > 0 && qteEncommandePourStock > 0 && qteEncommandePourStock < qteTraite)
                {
                    Transaction.Priorite priori = new Transaction.Priorite(idPriorite: 0, idLigneTransac: idLigneTransac, idSucc: idSuccursale, date: DateTime.Now, ordre: 0, qte: qteEncommandePourStock, reserveSur: Transaction.Priorite.ReserveSur.commande);
                    qteTraite -= qteEncommandePourStock;
                    priori.InsertSansOrdre(idStck, true);
                }

                // Last source. Any quantity still left after this stage is not recorded anywhere,
                // e.g. 8 wanted with 6 on hand, 1 on order and 0 in transfer leaves 1 unreserved.
                if (qteTraite > 0 && qteTransfertPourStock > 0 && qteTransfertPourStock >= qteTraite)
                {
                    // Positional arguments in the same order as the named ones above: id 0, line,
                    // branch, date, order 0, quantity, source.
                    Transaction.Priorite priori = new Transaction.Priorite(0, idLigneTransac, idSuccursale, DateTime.Now, 0, qteTraite, Transaction.Priorite.ReserveSur.transfert);
                    qteTraite = 0;
                    priori.InsertSansOrdre(idStck, true);
                }
                else if (qteTraite > 0 && qteTransfertPourStock > 0 && qteTransfertPourStock < qteTraite)
                {
                    Transaction.Priorite priori = new Transaction.Priorite(0, idLigneTransac, idSuccursale, DateTime.Now, 0, qteTransfertPourStock, Transaction.Priorite.ReserveSur.transfert);
                    qteTraite -= qteTransfertPourStock;
                    priori.InsertSansOrdre(idStck, true);
                }
            }

        }
    }
}
