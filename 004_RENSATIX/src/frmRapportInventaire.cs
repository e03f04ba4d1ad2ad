/*
 * Builds one report window and lays out its option panels before any data is loaded. The
 * constructor first creates the controls with InitializeComponent, then sets the form's size and
 * stacks most report panels on a single origin so they share one rectangle. Side option panels go
 * in a column at x = 720, with another at x = 976, and selected grids get fixed heights. The
 * constructor ends with ChargerTraduction and then Chargement, after all positions and sizes are
 * set. The list fields and the timer have no initializer, so they start null and are not touched
 * by the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportInventaire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        #region CONSTANTES

        /// <summary>
        /// Left edge shared by the stacked report panels. With PANEL_SIZE_W the right edge is 264 +
        /// 970 = 1234, just inside the 1244 outer width the constructor gives the form.
        /// </summary>
        private const int PANEL_LOCATION_X = 264;

        /// <summary>
        /// Top edge shared by the stacked panels and by the side panels at x = 720 and x = 976.
        /// With PANEL_SIZE_H the bottom edge is 100 + 630 = 730, just inside the 740 outer height
        /// the constructor sets.
        /// </summary>
        private const int PANEL_LOCATION_Y = 100;

        /// <summary>
        /// Width given to only the six panels that the constructor resizes. The other stacked
        /// panels keep the width they got from InitializeComponent, so changing this value does not
        /// move their right edges.
        /// </summary>
        private const int PANEL_SIZE_W = 970;

        /// <summary>
        /// Height given to the same six resized panels. The grid heights below (508, 528, 548) must
        /// fit inside it together with the grid's own top offset, or the grid's lower rows are cut
        /// off by the panel.
        /// </summary>
        private const int PANEL_SIZE_H = 630;

        /// <summary>
        /// Height applied only to dgvCommandeNonConfirme. The other three grids use the literal
        /// heights 528 and 508, so editing this constant changes that one grid alone.
        /// </summary>
        private const int DGV_HEIGHT = 548;

        #endregion

        #region VARIABLES

        /// <summary>
        /// No initializer, so the field holds null until something assigns a timer. Any code that
        /// changes or disposes it has to check for null first.
        /// </summary>
        System.Threading.Timer timer = default;

        /// <summary>
        /// Left null by this declaration. Nothing in the constructor reads it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// This list and the four after it have no initializer and the constructor does not fill
        /// them, so each is null until assigned. Code that reads them must allow for null, not just
        /// for an empty list.
        /// </summary>
        private List<VirtualMode.VmBackorder> lstProduitBO;
        private List<Entites.QteMinimale> lstMin;
        private List<Entites.QteMinimale> lstMinTotal;
        private List<BO.EnCommande> lstProduitEnCommande;
        private List<Entites.MouvementInv> lstAffMouvement;
        /// <summary>
        /// Public field, so code outside this class can read or replace the form reference it
        /// holds. The constructor does not set it, so it starts null.
        /// </summary>
        public frmBonDeCommande FrmBonDeCommande;

        #endregion PROPRIÉTÉS

        #region CONTRÔLES

        /// <summary>
        /// Every control field below is positioned or sized only after InitializeComponent has
        /// assigned it. A control that InitializeComponent leaves unassigned would still be null
        /// when the constructor reaches its layout line, and that line would throw.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qQuitter;
        private Qios.DevSuite.Components.QToolItem qProduire;
        private RadioButton radEvaluationParCategorie;
        private RadioButton radEvaluationParStock;
        private Panel panel1;
        private RadioButton radDetaille;
        private RadioButton radSommaire;
        private ComboBox cmbCategorie;
        private Label label1;
        private RadioButton radListeInvParCat;
        private RadioButton radListeInvParProduit;
        private CheckBox chkLstInvExclureQteAZero;
        private CheckBox chkLstInvInclureInactif;
        private RadioButton radListeInvParLoc;
        private ComboBox cmbLocalisation;
        private CheckBox chkExclureCoutants;
        private Label lblSuccursale;
        private ComboBox cmbSuccursale;
        private ControlesRensatix.ChoixDate dtpEval;
        private Label label6;
        private Label label5;
        private Label label7;
        private Label lblRapport;
        private Flickering.CustomPanel pnlEvaluationInv;
        private Label label2;
        private Flickering.CustomPanel pnlListeInv;
        private Flickering.CustomPanel pnlPriseInv;
        private Label lblDateDebut;
        private Label lblDatePriseInvPourCategorie;
        private Label lblTxtPriseInvCat;
        private Flickering.CustomPanel pnlSuccursaleCategorie;
        private Flickering.CustomPanel pnlListePriseInv;
        private CheckBox chkParLocalisation;
        private ComboBox cmbALoc;
        private Label label4;
        private ComboBox cmbDeLoc;
        private Label label8;
        private CheckBox chkAfficherEcartAZero;
        private Qios.DevSuite.Components.QButton btnNouvellePriseInv;
        private Flickering.CustomPanel pnlBonsDeRetour;
        private Label label9;
        private ControlesRensatix.ChoixDate dteDateAu;
        private Label label10;
        private ControlesRensatix.ChoixDate dteDateDu;
        private GroupBox gbFormat;
        private RadioButton radTous;
        private RadioButton radEnTransit;
        private RadioButton radFerme;
        private RadioButton radOuvert;
        private Button btnRechercherFournisseur;
        private Label label11;
        private TextBox txtFournisseur;
        private Label lblNomFournisseur;
        private Flickering.CustomPanel pnlBackorder;
        private Label lblFournisseurBO;
        private Button btnRechercherFournBO;
        private Label label12;
        private TextBox txtFournisseurBO;
        private CheckBox chkAffModeReservation2;
        private CheckBox chkAffSansDateReq;
        private CheckBox chkAffTousProduitSansReserve;
        private CheckBox chkAffProduitAvecMin;
        private CustomCtrl.CustomDataGridView dgvProduitBO;
        private DataGridViewTextBoxColumn ColProduitBO;
        private DataGridViewTextBoxColumn ColDescriptionBO;
        private DataGridViewTextBoxColumn ColDisponibleBO;
        private DataGridViewTextBoxColumn ColEnMainBO;
        private DataGridViewTextBoxColumn ColReserveBO;
        private DataGridViewTextBoxColumn ColEnCommBO;
        private DataGridViewTextBoxColumn ColFournisseurBO;
        private DataGridViewTextBoxColumn ColDateReqBO;
        private DataGridViewImageColumn ColBVConnexeBO;
        private DataGridViewTextBoxColumn ColACommandeBO;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private ImageList imgColumnHeader;
        private Qios.DevSuite.Components.QButton btnGenererBO;
        private GroupBox grpLegende;
        private Label label13;
        private Label label14;
        private Qios.DevSuite.Components.QButton btnCommander;
        private Flickering.CustomPanel pnlMinMax;
        private Label lblFournisseurMin;
        private Button btnRechercherFournMin;
        private Label label15;
        private TextBox txtFournisseurMin;
        private CheckBox chkAffListeCompleteMin;
        private RadioButton rdQteDispo;
        private RadioButton rdQteEnMain;
        private Qios.DevSuite.Components.QButton btnGenererMin;
        private CustomCtrl.CustomDataGridView dgvProduitMin;
        private Qios.DevSuite.Components.QButton btnCommanderMinMax;
        private Flickering.CustomPanel pnlProduitsEnCommande;
        private Label lblDescriptionEnCommande;
        private Button btnRechercherProduitEnComm;
        private TextBox txtProduitEnCommande;
        private Label lblProduit;
        private Label lblFournEnCommande;
        private Button cmdRechercherFournEnCommande;
        private TextBox txtFournEnCommande;
        private Label lblFournisseurProduits;
        private Panel grpReception;
        private ControlesRensatix.ChoixDate dtpReceptionAu;
        private Label lblAu;
        private ControlesRensatix.ChoixDate dtpReceptionDu;
        private Label lblDu;
        private Label label16;
        private ComboBox cmbStatut;
        private Label label17;
        private ComboBox cmbModeLivraison;
        private Label label18;
        private Qios.DevSuite.Components.QButton btnGenererProduitEnCommande;
        private CustomCtrl.CustomDataGridView dgvProdEnComm;
        private Panel pnlCommandesNonConfirmees;
        private Button btnNCRechercherCommande;
        private Label lblNCFournisseur;
        private Button btnNCRechercherFournisseur;
        private TextBox txtNCFournisseur;
        private Label lblFournisseurCommandes;
        private TextBox txtNCNoCommande;
        private Label lblNoCommande;
        private Qios.DevSuite.Components.QButton btnGenererCommandeNonConfirme;
        private CustomCtrl.CustomDataGridView dgvCommandeNonConfirme;
        private DataGridViewTextBoxColumn ColIdCommande;
        private DataGridViewTextBoxColumn ColNoCommande;
        private DataGridViewTextBoxColumn ColDateCommandeNC;
        private DataGridViewTextBoxColumn ColDateReceptionPrevue;
        private DataGridViewTextBoxColumn ColFournisseur;
        private DataGridViewTextBoxColumn ColUsager;
        private DataGridViewTextBoxColumn ColSuccALivrer;
        private DataGridViewTextBoxColumn ColCommentaire;
        private Flickering.CustomPanel pnlMouvement;
        private ComboBox cmbAction;
        private Label lblActionPosee;
        private Qios.DevSuite.Components.QButton btnGenererHistorique;
        private Button btnRechercherUsager;
        private ComboBox cmbProvenance;
        private Label lblProvenance;
        private TextBox txtReference;
        private Label lblRefInventaire;
        private TextBox txtUsager;
        private Label lblUsagerInventaire;
        private Label label19;
        private Button btnRechercheProduit;
        private TextBox txtProduit;
        private Label lblProduitStock;
        private ControlesRensatix.ChoixDate dtpAu;
        private ControlesRensatix.ChoixDate dtpDu;
        private Label label20;
        private CustomCtrl.CustomDataGridView dgvMouvement;
        private DataGridViewTextBoxColumn ColIdMouvement;
        private DataGridViewTextBoxColumn ColProduit;
        private DataGridViewTextBoxColumn ColStock;
        private DataGridViewTextBoxColumn ColDescrip;
        private DataGridViewTextBoxColumn ColUsagerMouvement;
        private DataGridViewTextBoxColumn ColSucc;
        private DataGridViewTextBoxColumn ColDateMouvement;
        private DataGridViewTextBoxColumn ColTransation;
        private DataGridViewTextBoxColumn ColCommentaireMouvement;
        private DataGridViewTextBoxColumn ColModifie;
        private DataGridViewTextBoxColumn ColProvenance;
        private DataGridViewTextBoxColumn ColAction;
        private DataGridViewTextBoxColumn ColEnMain;
        private DataGridViewTextBoxColumn ColReserve;
        private DataGridViewTextBoxColumn ColEnCommandeMouvement;
        private DataGridViewTextBoxColumn ColCout;
        private Label lblLegende;
        private Label lblTotalCommande;
        private Label lblExclueTx;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarInventaire;
        private DevExpress.XtraNavBar.NavBarGroup navBarAudit;
        private DevExpress.XtraNavBar.NavBarGroup navBarCommandes;
        private RadioButton rdnEnCours;
        private Label lblCorps;
        private Label lblTitre;
        private Label lblDebutNouvellePriseInventaire;
        private RadioButton rdnEvaluationParFournisseur;
        private CheckBox chkInclureProvisionEvalInv;
        private CheckBox chkAffTousLesProduits;
        private TextBox txtFournisseurFiltre;
        private TextBox txtDescriptionFiltre;
        private TextBox txtProduitFiltre;
        private Qios.DevSuite.Components.QButton btnViderEcran;
        private DataGridViewTextBoxColumn ColProduitMin;
        private DataGridViewTextBoxColumn ColDescriptionMin;
        private DataGridViewTextBoxColumn ColMin;
        private DataGridViewTextBoxColumn ColMax;
        private DataGridViewTextBoxColumn ColEnMainMin;
        private DataGridViewTextBoxColumn ColResMin;
        private DataGridViewTextBoxColumn ColEnCommMin;
        private DataGridViewTextBoxColumn ColDispoMin;
        private DataGridViewTextBoxColumn ColFournisseurMin;
        private DataGridViewTextBoxColumn ColCategorieMin;
        private DataGridViewTextBoxColumn ColSuccursaleMin;
        private DataGridViewImageColumn ColBvConnexeMin;
        private DataGridViewTextBoxColumn ColACommMin;
        private DataGridViewCheckBoxColumn ColSelectionnerMin;
        private ComboBox cmbCategorieMin;
        private CheckBox chkInclColLotTeinture;
        private CheckBox chkInclColCategorieProduit;
        private Label label22;
        private Flickering.CustomPanel pnlColonnesPriseInv;
        private Flickering.CustomPanel pnlFournisseurBR;
        private Flickering.CustomPanel pnlClientBR;
        private Label lblClient;
        private Button btnRechercherClient;
        private TextBox txtClient;
        private Label lblClient2;
        private Flickering.CustomPanel pnlLivNonExp;
        private ControlesRensatix.ChoixDate dtpLivNonExp;
        private Label label23;
        private Label label24;
        private RadioButton rdnDescriptionProduit;
        private RadioButton rdnCodeProduit;
        private RadioButton rdnDateLivraisonCueillette;
        private RadioButton rdnDateCreation;
        private RadioButton rdnTrierParDescription;
        private RadioButton rdnTrierParCodeProduit;
        private Label label25;
        private Flickering.CustomPanel pnlTrierEcartInv;
        private RadioButton rdnTrierParCategorie;
        private Flickering.CustomPanel pnlGrouperEcartInv;
        private RadioButton rdnGrouperParFournisseur;
        private RadioButton rdnGrouperParCategorie;
        private RadioButton rdnGrouperParStock;
        private RadioButton rdnGrouperParProduit;
        private Label label26;
        private RadioButton rdnNePasGrouper;
        private RadioButton rdnTrierParLocalisation;
        private Flickering.CustomPanel pnlFiltrerParFournisseur;
        private Label lblFournisseur2;
        private Button btnRechercherFournisseur2;
        private TextBox txtFournisseur2;
        private Label label28;
        private Label label27;
        private CheckBox chkExclureProduitsEnCommande;
        private CheckBox chkExclureActivitesSansIncidenceEnMain;
        private DataGridViewTextBoxColumn ColNoCommande2;
        private DataGridViewTextBoxColumn ColDateCommande;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColFournisseur2;
        private DataGridViewTextBoxColumn ColStatut;
        private DataGridViewTextBoxColumn ColRefFourn;
        private DataGridViewTextBoxColumn ColPrevueLe;
        private DataGridViewTextBoxColumn ColCommande;
        private DataGridViewTextBoxColumn ColRecue;
        private DataGridViewTextBoxColumn ColArecevoir;
        private DataGridViewTextBoxColumn ColCoutProduitEnComm;
        private DataGridViewTextBoxColumn ColModeLiv;
        private DataGridViewCheckBoxColumn ColSelectionnerProdEnComm;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmGenererRamassage;
        private ControlesRensatix.ChoixDate dtpDateRequiseMinMax;
        private Label label3;
        private ControlesRensatix.ChoixDate dtpDateRequiseMinAu;
        private Label label21;
        private Button btnMsgMinMaxParametre;
        private ControlesRensatix.ChoixDate dtpDateRequiseAuBO;
        private Label label29;
        private ControlesRensatix.ChoixDate dtpDateRequiseDuBO;
        private Label label30;
        private Qios.DevSuite.Components.QMenuItem qitmGenererRamassage2;

        #endregion

        #region ÉVÉNEMENTS

        /// <summary>
        /// Runs the whole layout in a fixed order: create controls, set the window to 1244 × 740,
        /// place and size panels and grids, then load. Size is set before the panels move, so the
        /// stacked panels (right edge 1234, bottom 730) are checked against the final outer size
        /// and not the size set by InitializeComponent.
        /// </summary>
        public frmRapportInventaire()
        {
            // Has to come first, because every later statement dereferences a control field that
            // this call assigns. If it is moved down or removed, the first Location assignment
            // fails with a null reference.
            InitializeComponent();

            //initialisation du WIDTH et HEIGHT a la dimension maximal utilise
            Size = new Size(1244, 740);
            //pour que les panels apparaissent au bon endroit(sans avoir a clicker sur une rubrique pour les faire se placer)
            pnlLivNonExp.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            // This panel and the others set to PANEL_LOCATION_X, PANEL_LOCATION_Y occupy the same
            // rectangle and overlap. At most the topmost visible one is seen there. Giving one of
            // them a different origin would show it beside the others instead of in their place.
            pnlEvaluationInv.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlListeInv.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlPriseInv.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            // Starts the right-hand column at x = 720, inside the stacked area that begins at x =
            // 264. The controls in this column therefore sit over the right part of whichever main
            // panel is showing.
            pnlListePriseInv.Location = new Point(720, PANEL_LOCATION_Y);
            // Keeps the Y that InitializeComponent gave this panel and adds 20 to it. For example,
            // a designer Y of 300 becomes 320. The shift is relative, so running this line a
            // second time would move the panel another 20 pixels down.
            pnlColonnesPriseInv.Location = new Point(720, pnlColonnesPriseInv.Location.Y + 20);
            // This line and the next two change only X to 720 and keep the designer's Y. The three
            // panels line up in the right-hand column while keeping their vertical order from
            // InitializeComponent.
            pnlTrierEcartInv.Location = new Point(720, pnlTrierEcartInv.Location.Y);
            pnlFiltrerParFournisseur.Location = new Point(720, pnlFiltrerParFournisseur.Location.Y);
            pnlGrouperEcartInv.Location = new Point(720, pnlGrouperEcartInv.Location.Y);
            pnlBonsDeRetour.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlBackorder.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlMinMax.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlProduitsEnCommande.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlCommandesNonConfirmees.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);
            pnlMouvement.Location = new Point(PANEL_LOCATION_X, PANEL_LOCATION_Y);

            // Puts this panel at x = 976, to the right of the 720 column, at the same top edge of
            // 100. It lies inside the stacked panels' span, which runs to x = 1234.
            pnlSuccursaleCategorie.Location = new Point(976, PANEL_LOCATION_Y);
            // Absolute point measured from the button's parent container, not from the form,
            // because Location is always relative to the parent. Moving the button to another
            // container changes where this point falls on screen.
            btnNouvellePriseInv.Location = new Point(607, 87);
            // Same parent-relative rule as the button above. It is placed at a fixed point of
            // (600, 32), not derived from the shared panel constants, so changing those constants
            // does not move it.
            chkAfficherEcartAZero.Location = new Point(600, 32);

            // dimensionner tous les panels principaux a l'identique
            pnlBackorder.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);
            // pnlBackorder and the next four panels are resized to 970 × 630. pnlLivNonExp,
            // pnlEvaluationInv, pnlListeInv and pnlBonsDeRetour are not resized here and keep the
            // sizes InitializeComponent gave them.
            pnlMinMax.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);
            pnlProduitsEnCommande.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);
            pnlCommandesNonConfirmees.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);
            pnlMouvement.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);
            pnlPriseInv.Size = new Size(PANEL_SIZE_W, PANEL_SIZE_H);

            //dimensionner la hauteur de tous de datagridview
            dgvCommandeNonConfirme.Size = new Size(dgvCommandeNonConfirme.Size.Width, DGV_HEIGHT);
            // Keeps the grid's current width and replaces only its height. Grid heights run from
            // 508 through 528 to 548, so within the 630-pixel panel the room left below and above
            // the grid shrinks from 122 to 82 pixels, before subtracting the grid's own top
            // offset.
            dgvProdEnComm.Size = new Size(dgvProdEnComm.Size.Width, 528);
            dgvProduitBO.Size = new Size(dgvProduitBO.Size.Width, 528);
            // The shortest of the grids at 508 pixels, which leaves the most room in its panel for
            // other controls.
            dgvProduitMin.Size = new Size(dgvProduitMin.Size.Width, 508);

            // Called only after every position and size is final, so anything it or Chargement
            // measures or changes on the controls starts from the finished layout. The order
            // between these two calls is fixed here: ChargerTraduction first, then Chargement.
            ChargerTraduction();
            Chargement();
        }
        #endregion EVENEMENTS
    }
}
