/*
 * Defines a ribbon-style form for viewing and editing a product category. The constructor builds
 * the controls, applies their captions, runs Chargement and only then records whether the
 * regrouping tab was requested. The fields hold the edit state (two modification flags, the
 * current Categories entity, and lists of online photo names, profit margins, quantity-sold
 * controls and default manufacturing processes) plus every control the designer creates.
 * ChargerTraductions sets three captions from resources in every language and, only when
 * Langue.IsAnglais is true, replaces a long series of labels, tab titles, tool item titles and
 * grid column headers with fixed English text; otherwise the texts assigned by InitializeComponent
 * stay in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Strings;
using RENSATIX.Strings.en_CA;
using Qios.DevSuite.Components;
using System.Diagnostics;
using Interfaces;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace RENSATIX
{
    public partial class frmCategorie : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Neither modification flag has an initializer, so each starts false on every new instance
        /// of the form; the category flag and the sub-category flag are separate fields and can
        /// hold different values.
        /// </summary>
        private bool isModify;
        private bool isModifySousCat;
        /// <summary>
        /// The explicit false is the same value a bool field gets by default.
        /// </summary>
        private bool afficherCat = false;
        /// <summary>
        /// Set only at the end of the constructor from its ouvrirTabBanniere argument, so any code
        /// run by Chargement during construction still reads false here; code that runs after the
        /// constructor returns sees the caller's value.
        /// </summary>
        private bool ouvrirTabRegroupement = false;
        /// <summary>
        /// A reference with no initializer, so it is null until some code assigns a Categories
        /// entity to it; any code reading it must allow for null.
        /// </summary>
        private Entites.Categories categorieEnCours;
        /// <summary>
        /// Separate photo-name lists are kept for the category and for the sub-category. Neither
        /// has an initializer, so each stays null until a list is created and assigned.
        /// </summary>
        private List<string> lstPhotoEnLigne;
        private List<string> lstPhotoEnLigneSousCat;
        /// <summary>
        /// Typed with types nested in Entites.Categories; like the photo lists, these three lists
        /// start null rather than empty.
        /// </summary>
        private List<Entites.Categories.MargeProfit> lstMarges;
        private List<Entites.Categories.ControleQteVendueFournisseur> lstControleQteVendue;
        private List<Entites.Categories.ProcedeFabricationDefaut> lstProcedeFabricationDefaut;

        /// <summary>
        /// From here on the fields are controls whose instances and layout are expected to come
        /// from InitializeComponent. ChargerTraductions only reassigns their captions, so it must
        /// run after InitializeComponent or it would dereference null fields.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar;
        /// <summary>
        /// The four navigation tool items sit on qToolBar, while Quitter and Enregistrer are
        /// declared with qToolBar1; these Qios tool items show their caption through Title, not
        /// Text.
        /// </summary>
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtCalculDeProfit;
        private System.Windows.Forms.TextBox txtTauxMinimum;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblProfit;
        private System.Windows.Forms.Label lblTauxMinimum;
        private System.Windows.Forms.Label lblDescriptionAnglaise;
        private System.Windows.Forms.TextBox txtDescriptionAn;
        private System.Windows.Forms.CheckBox chkCalculDeQuantiteParBoite;
        private System.Windows.Forms.CheckBox chkInclureDansRapportSansPose;
        private System.Windows.Forms.CheckBox chkEscompte;
        private System.Windows.Forms.CheckBox chkNumStockAutomatique;
        private System.Windows.Forms.CheckBox chkInstallation;
        /// <summary>
        /// Despite its chk prefix this is a RadioButton. ChargerTraductions gives it the "not
        /// affected" caption that is the counterpart of radIncidence.
        /// </summary>
        private System.Windows.Forms.RadioButton chkIncidenceSurLesQuantitesEnInventaire;
        private System.Windows.Forms.Label lblGroupeAcomba;
        private System.Windows.Forms.TextBox txtGroupeAcomba;
        private QToolItem qitmNouveau;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.CheckBox chkNonRetournable;
        private System.Windows.Forms.CheckBox chkRecreerStock;
        private System.Windows.Forms.Button btnRechercherGrandLivre;
        /// <summary>
        /// Declared as a Label, not a TextBox, despite its txt prefix, so the user can't edit what
        /// it displays.
        /// </summary>
        private System.Windows.Forms.Label txtDescriptionGrAcomba;
        /// <summary>
        /// Declared as a Panel even though its name reads like a group box; ChargerTraductions
        /// still assigns its Text.
        /// </summary>
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.RadioButton radIncidence;
        private System.Windows.Forms.CheckBox chkEstService;
        private System.Windows.Forms.Panel grpIncidence;
        private System.Windows.Forms.Panel grpAucuneIncidence;
        private System.Windows.Forms.CheckBox chkAjusterMorceau;
        private System.Windows.Forms.CheckBox chkReserveDispo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.Button btnRechercherCategorie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRechercherGLVente;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtGLVente;
        private System.Windows.Forms.Button btnRechercherGLAchat;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtGLAchat;
        private System.Windows.Forms.Label lblDescripGLAchat;
        private System.Windows.Forms.Label lblDescripGLVente;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkEnLigne;
        /// <summary>
        /// The main tab strip is a CustomTabCtrl whose pages below are Syncfusion TabPageAdv
        /// instances; their captions come from each page's Text.
        /// </summary>
        private CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabParametres;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPhoto;
        private System.Windows.Forms.ListView lstViewImgEnLigne;
        private QButton btnChargerPhoto;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem mnuSupprimerPhoto;
        private System.Windows.Forms.ImageList imgLstPhotoEnLigne;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabParametreEnLigne;
        private System.Windows.Forms.ComboBox cmbDetailLivraison;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabMargeProfit;
        private System.Windows.Forms.TextBox txtEscomptePrix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtMajCoutant;
        private System.Windows.Forms.Button btnRechercherFournisseur;
        private System.Windows.Forms.TextBox txtFournisseur;
        private QButton btnEnregistrerExceptionFourn;
        /// <summary>
        /// Declared with the grid columns ColFournisseur, ColFabricant, ColTauxMinimum,
        /// ColEscompte, ColEscompteAdditionnel and ColSupprimerExceptionFourn, whose headers are
        /// partly retitled in English at runtime.
        /// </summary>
        private CustomDataGridView dgvMargeProfit;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEscompteAdditionnel;
        private System.Windows.Forms.CheckBox chkAffQteDispoEnLigne;
        private System.Windows.Forms.CheckBox chkAutoriserBackorderEnLigne;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSEOFrancais;
        private System.Windows.Forms.RichTextBox txtSEOCategorieDescriptionFrancais;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.TextBox txtSEOTitleCategorieFrancais;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.RichTextBox txtSEOProduitDescriptionFrancais;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.RichTextBox txtSeoProduitTitleFrancais;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.ListView lstSEOVariableFrancais;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label110;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSEOAnglais;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ListView lstSEOVariableAnglais;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.RichTextBox txtSEODescriptionProduitAnglais;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.RichTextBox txtSEOTitleProduitAnglais;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.RichTextBox txtSEODescriptionCategorieAnglais;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtSEOTitleCategorieAnglais;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button btnSeoHelp;
        private System.Windows.Forms.Button btnSEOHelpAn;
        private QToolBar qToolBar2;
        private QToolItem qitmSupprimer;
        private QToolItem qitmChangerCode;
        private System.Windows.Forms.CheckBox chkAffPageAccueil;
        private System.Windows.Forms.Button btnSEOProduitHelp;
        private System.Windows.Forms.Button btnSEOProduitHelpAn;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.RadioButton rdnDeterminerCout;
        private System.Windows.Forms.RadioButton rdnDeterminerPrixDetail;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabRegroupement;
        private System.Windows.Forms.GroupBox grpVisibilite;
        private System.Windows.Forms.RadioButton rdxRegroupement;
        private System.Windows.Forms.RadioButton rdxSiegeSocial;
        private System.Windows.Forms.Button btnInfoSiegeSocial;
        private System.Windows.Forms.Button btnInfoRegroupement;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSousCategorie;
        private QToolBar qToolBar4;
        private QToolItem qitmSupprimerSousCat;
        private QToolBar qToolBar3;
        private QToolItem qitmViderEcranSousCat;
        private QToolItem qitmEnregistrerSousCat;
        private System.Windows.Forms.ListView lstViewImgEnLigneSousCat;
        private QButton btnChargerPhotoSousCat;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox chkAffPageAccueilSousCat;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cmbDetailLivSousCat;
        private System.Windows.Forms.CheckBox chkAutoriserBOSousCat;
        private System.Windows.Forms.CheckBox chkAffQteDisponibleSousCat;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtDescriptionAnglaisSousCat;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtDescriptionSousCat;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ImageList imgLstPhotoEnLigneSousCat;
        private System.Windows.Forms.ToolStripMenuItem mnuSupprimerPhotoSousCat;
        private System.Windows.Forms.Button btnSEOHelp2SousCat;
        private System.Windows.Forms.Button btnSEOHelpSousCat;
        private System.Windows.Forms.ListView lstSEOVariableSousCat;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.RichTextBox txtSEODescripProdSousCat;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.RichTextBox txtSEOTitleProdSousCat;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.RichTextBox txtSEODescripCatSousCat;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtSEOTitleCatSousCat;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.RichTextBox txtSEODescripAnglaisProdSousCat;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.RichTextBox txtSEOTitleAnglaisProdSousCat;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.RichTextBox txtSEODescripAnglaisCatSousCat;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox txtSEOTitleAnglaisCatSousCat;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label62;
        private QToolBar qToolBar5;
        private QToolItem qitmRechercherSousCategorie;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox cmbDelaiLivSansQte;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox cmbDelaiLivSansQteSousCat;
        private System.Windows.Forms.CheckBox chkAfficherSpecificationsProduit;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabControleQteVendue;
        private System.Windows.Forms.Label label63;
        /// <summary>
        /// Declared with the columns ColFourn, ColControleQteVendue and ColDelete, the first two of
        /// which get English headers in ChargerTraductions.
        /// </summary>
        private CustomDataGridView dgvControleQteVendue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColControleQteVendue;
        private System.Windows.Forms.DataGridViewImageColumn ColDelete;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label lblFournisseurControle;
        private System.Windows.Forms.Button btnRechercheFournisseurControle;
        private System.Windows.Forms.TextBox txtFournisseurControle;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private QButton btnSave;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.CheckBox chkMultipleDe;
        private System.Windows.Forms.CheckBox chkBoiteComplete;
        private System.Windows.Forms.Label lblSize;
        private QButton btnEnregistrerImage;
        private System.Windows.Forms.CheckBox chkSynchroniserCategorie;
        private System.Windows.Forms.Button btnAltTextHelp;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox txtAltText;
        private System.Windows.Forms.CheckBox chkStoreToile;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Button btnAltex;
        private System.Windows.Forms.Button btnSolR;
        private System.Windows.Forms.RadioButton rdnNumeroSerie;
        private System.Windows.Forms.RadioButton rdnLotTeinture;
        private System.Windows.Forms.RadioButton rdnLotProduction;
        private Flickering.CustomPanel pnlTypeLot;
        private System.Windows.Forms.Label lblTypeLot;
        private System.Windows.Forms.CheckBox chkVenduVergeCarre;
        private System.Windows.Forms.CheckBox chkVenduAuPiedCarre;
        private System.Windows.Forms.CheckBox chkProduitEnRouleau;
        private System.Windows.Forms.Button btnHelpProduitRouleau;
        private System.Windows.Forms.Button btnHelpAjusterAuMorceau;
        private System.Windows.Forms.Button btnHelpNePasUnpublishedEnLigne;
        private System.Windows.Forms.CheckBox chkNePasUnpublishedEnLigne;
        private System.Windows.Forms.CheckBox chkNePasInclureQteEnCommandeEnLigne;
        private System.Windows.Forms.ComboBox cmbTemplateProduitShopify;
        private System.Windows.Forms.Label lblTemplateProduitShopify;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Button btnRechercherFabricant;
        private System.Windows.Forms.TextBox txtFabricant;
        private System.Windows.Forms.Button btnMsgEntenteFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFabricant;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTauxMinimum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEscompte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEscompteAdditionnel;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerExceptionFourn;
        private System.Windows.Forms.Label lblExclureChamp;
        /// <summary>
        /// A CheckedListBox: each entry carries its own checked state, so the user can pick any
        /// number of fields at once.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstExclureChamps;
        private System.Windows.Forms.CheckBox chkProduitCommandeExpedie;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabProcedeFabrication;
        private System.Windows.Forms.Label lblProcedeFabricationDefaut;
        private System.Windows.Forms.Label lblInfoProcedeFabricationDefaut;
        private QButton btnAjouterProcedeFabricationDefaut;
        /// <summary>
        /// Declared with three columns: code, description and a delete image column. Only the
        /// description column is retitled in English.
        /// </summary>
        private CustomDataGridView dgvProcedeFabricationDefaut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeProcedeDefaut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionProcedeDefaut;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimerProcedeDefaut;
        /// <summary>
        /// Starts null. It stays null until some code assigns a container to it, so anything that
        /// reads it must handle that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructeurs
        /// <summary>
        /// The order matters. Controls must exist before captions are set, and captions are set
        /// before Chargement runs. The optional argument defaults to false, so callers that pass
        /// nothing do not request the regrouping tab. The parameter is named for the banner while
        /// the field is named for regrouping; the rdxRegroupement radio button is captioned
        /// "Banner" in English, which ties the two names together.
        /// </summary>
        public frmCategorie(bool ouvrirTabBanniere = false)
        {
            InitializeComponent();
            ChargerTraductions();
            Chargement();
            // Assigned after Chargement returns, so Chargement itself can't depend on the
            // requested value.
            ouvrirTabRegroupement = ouvrirTabBanniere;
        }
        #endregion

        /// <summary>
        /// Charger les traductions
        /// </summary>
        private void ChargerTraductions()
        {
            // These three captions come from the ParametreCategorie resource class for both
            // languages. Only the texts inside the IsAnglais branch below are hard-coded.
            Text = ParametreCategorie.CategorieProd;
            lblDescription.Text = ParametreCategorie.Description;
            lblDescriptionAnglaise.Text = ParametreCategorie.DescriptionAn;

            // When this returns false, nothing below runs and every control keeps the caption it
            // received in InitializeComponent.
            if (Langue.IsAnglais())
            {
                // The two inventory-effect radio buttons get opposite captions: radIncidence reads
                // "affected" and the chk-named RadioButton reads "not affected".
                radIncidence.Text = "Inventory Quantities Affected";
                chkIncidenceSurLesQuantitesEnInventaire.Text = "Inventory Quantities Not Affected";
                chkNumStockAutomatique.Text = "Generates an automatic stock # at the order (Applies to products with a dye lot)";
                chkRecreerStock.Text = "Must recreate stock in case of return or transfer";
                chkReserveDispo.Text = "Reserves the available quantity in the inventory (Must be ordered from the purchase agreement)";
                chkTransport.Text = "Is a transport / delivery fee collected";
                chkEstService.Text = "Is a service that must be ordered (The reception is not mandatory)";
                chkProduitCommandeExpedie.Text = "Is a product that can be ordered and shipped (inventory quantities are not managed)";
                groupBox1.Text = "Reservation method in inventory";
                // WinForms treats a single & in a CheckBox caption as a mnemonic marker when
                // UseMnemonic is on, which is the default, so the doubled && shows as one literal
                // ampersand: "units && total SF" displays as "units & total SF".
                chkCalculDeQuantiteParBoite.Text = "Displays the number of boxes and units on the delivery slip and the customer's invoice if configured in the inventory record (Number of units && total SF)";
                chkInclureDansRapportSansPose.Text = "Include in the sale report without installation and the commission report without installation";
                chkEnLigne.Text = "Sold online";
                tabPhoto.Text = "Online picture";
                btnChargerPhoto.Text = "Upload picture";
                lblTauxMinimum.Text = "Min. profit on sale";
                label5.Text = "* Minimum profit margin can also be controlled by user";
                tabParametres.Text = "Settings";
                tabMargeProfit.Text = "Selling price control";
                lblProfit.Text = "Markup rate on net cost (default)";
                label8.Text = "Cost markup or discount on MSRP (used when ordering from supplier or creating code)";
                label9.Text = "Supplier";
                label10.Text = "Cost markup";
                label11.Text = "Discount on MSRP";
                // Column headers can be set here because the columns already exist once
                // InitializeComponent has added them to their grids.
                ColFournisseur.HeaderText = "Supplier";
                ColTauxMinimum.HeaderText = "Markup";
                ColEscompte.HeaderText = "Dis. on MSRP";
                label15.Text = "G.L. sale account";
                label25.Text = "G.L. purchase account";
                tabParametreEnLigne.Text = "Online settings";
                label20.Text = "Delivery notice with qty on hand";
                label46.Text = "Delivery notice without qty on hand";
                label14.Text = "Additional discount";
                ColEscompteAdditionnel.HeaderText = "Additional dis.";
                btnEnregistrerExceptionFourn.Text = "Save";
                chkAutoriserBackorderEnLigne.Text = "Authorize orders even if the stock is not in inventory";
                chkAffQteDispoEnLigne.Text = "Show available quantity";
                // tabParametreEnLigne receives the same English caption here as a few lines above,
                // so the tab's final text is unchanged.
                tabParametreEnLigne.Text = "Online settings";
                tabSEOFrancais.Text = "SEO - French";
                tabSEOAnglais.Text = "SEO - English";
                label101.Text = "SEO - Category";
                label104.Text = "SEO - Product";
                label107.Text = "Add a variable";
                label108.Text = "Drag";
                label110.Text = "Drop";
                label39.Text = "SEO - Category";
                label36.Text = "SEO - Product";
                label33.Text = "Add a variable";
                label31.Text = "Drag";
                label32.Text = "Drop";
                lblCode.Text = "Number";
                // Tool items get their caption through Title. Setting Text here would not give the
                // same result as the other controls in this method.
                qitmSupprimer.Title = "Delete";
                qitmChangerCode.Title = "Change number";
                chkAffPageAccueil.Text = "Show category on home page";
                // The two Environment.NewLine values leave one blank line between the instruction
                // and the explanation. The example in the text works like this: a standard
                // salesperson limited to a 70% discount still needs an authorization when the
                // discounted price falls below the minimum profit on sale typed here.
                label6.Text = "* Please enter the desired minimum markup (percentage) " + Environment.NewLine + Environment.NewLine + "The markup entered will take precedence over the maximum discount that a standard salesperson will be entitled to (set from the user settings). For example if the standard salesperson has a maximum discount of 70%, an authorization will be required if the new discounted price does not respect the min profit. on sale.";
                rdnDeterminerPrixDetail.Text = "Determine the suggested retail price";
                rdnDeterminerCout.Text = "Determine your supplier price";
                label23.Text = "Determine the supplier price or suggested retail price";
                lblGroupeAcomba.Text = "Acomba products cat.";
                // The captions Banner and Headquarters cover the two visibility choices inside
                // grpVisibilite, whose title is set further down.
                rdxRegroupement.Text = "Banner";
                rdxSiegeSocial.Text = "Headquarters";
                tabSousCategorie.Text = "Sub-category";
                // The sub-category tab has its own tool items for emptying the screen, saving,
                // deleting and listing existing entries, each retitled through Title like the main
                // toolbar.
                qitmViderEcranSousCat.Title = "Empty screen";
                qitmEnregistrerSousCat.Title = "Save";
                qitmSupprimerSousCat.Title = "Delete";
                qitmRechercherSousCategorie.Title = "Existing sub-categories";
                label40.Text = "English description";
                label44.Text = "E-Commerce picture";
                btnChargerPhotoSousCat.Text = "Upload picture";
                label42.Text = "E-Commerce settings";
                label45.Text = "New sub-category";
                chkAffPageAccueilSousCat.Text = "Show sub-category on home page";
                chkAutoriserBOSousCat.Text = "Authorize orders even if the product is not in stock";
                chkAffQteDisponibleSousCat.Text = "Show available quantity";
                label43.Text = "Delivery notice with qty on hand";
                label47.Text = "Delivery notice without qty on hand";
                label54.Text = "SEO - Category";
                // Sub-category SEO labels put the word English in front, while the French and
                // English category SEO tabs carry the language in their tab title.
                label55.Text = "English Meta « Title »";
                label56.Text = "English Meta « Description »";
                label51.Text = "SEO - Product";
                label57.Text = "English « Title »";
                label58.Text = "English « Description »";
                label48.Text = "Add variable";
                label60.Text = "Drag";
                label61.Text = "Drop";
                chkAfficherSpecificationsProduit.Text = "Show product characteristics";
                tabControleQteVendue.Text = "Control of the quantity sold";
                label63.Text = "Specify the control of the quantity sold of this category by the supplier";
                label66.Text = "Reminder on the control of the quantity sold for the selected supplier (used when ordering or creating a code)";
                label65.Text = "Supplier";
                label67.Text = "Control of the quantity sold";
                chkBoiteComplete.Text = "Sells by the box";
                chkMultipleDe.Text = "Sells in multiples of";
                ColFourn.HeaderText = "Supplier";
                ColControleQteVendue.HeaderText = "Control of the quantity sold";
                
                // The manufacturing-process tab, its two explanatory labels, the add button and
                // the description column header are translated together here. The code column
                // header is left as the designer set it.
                tabProcedeFabrication.Text = "Manufacturing processes";
                lblProcedeFabricationDefaut.Text = "Default manufacturing processes by category";
                lblInfoProcedeFabricationDefaut.Text = "Configure the manufacturing processes that will be automatically added to products in this category that are sent to production.";
                btnAjouterProcedeFabricationDefaut.Text = "Add process";
                ColDescriptionProcedeDefaut.HeaderText = "Process";
                btnSave.Text = "Save";
                grpVisibilite.Text = "Visibility";
                chkSynchroniserCategorie.Text = "Synchronize this category during product updates to merchants";
                // The character limits appear only inside these label captions; nothing in this
                // method checks the lengths of the related text boxes. The same 70 and 320 limits
                // are repeated for the French SEO labels and the English SEO tab.
                label102.Text = "Meta « Title » (70 characters max)";
                label103.Text = "Meta « Description » (320 characters max)";
                label105.Text = "Meta « Title » (70 characters max)";
                label106.Text = "Meta « Description » (320 characters max)";
                label38.Text = "Meta « Title » (70 characters max)";
                label37.Text = "Meta « Description » (320 characters max)";
                label35.Text = "Meta « Title » (70 characters max)";
                label34.Text = "Meta « Description » (320 characters max)";
                // Alt text gets its own 255-character caption, distinct from the SEO meta limits
                // above.
                label68.Text = "Alt Text (255 characters max)";
                chkStoreToile.Text = "Is a category for Blinds / Shades. Enables the attachment of specialized forms with the sending of the Rensatix order to the supplier.";
                label69.Text = "Example of form";
                lblTypeLot.Text = "Type of lot";
                rdnLotTeinture.Text = "Dye lot";
                rdnLotProduction.Text = "Production lot";
                rdnNumeroSerie.Text = "Serial number";
                // The three sale-unit and roll check boxes and the lot-type radio buttons get
                // English captions here. Their checked states are not changed.
                chkAjusterMorceau.Text = "Adjust to the piece (mainly applies to ceramic)";
                chkProduitEnRouleau.Text = "Product in roll";
                chkVenduAuPiedCarre.Text = "Sold per square foot";
                chkVenduVergeCarre.Text = "Sold by the square yard";
                chkNePasInclureQteEnCommandeEnLigne.Text = "Do not include order quantities for online sales";
                // The escaped \" sequences put literal double quotes around the quoted setting
                // name inside this caption.
                chkNePasUnpublishedEnLigne.Text = "Keep products in the online catalog even if there is no more stock and the parameter \"Allow orders even if the stock is not in inventory\" is not checked.";
                lblTemplateProduitShopify.Text = "Shopify Product Record Template";
                label70.Text = "Suggested Account : Income Account";
                label71.Text = "Suggested Account : Expense Account";
                // label24 is retitled near the end, apart from the other markup labels; its
                // position in this list has no effect on the result.
                label24.Text = "Default markup for category";
                label73.Text = "Manufacturer";
                ColFabricant.HeaderText = "Manufacturer";
                // This is the last assignment in the branch. Captions added to the form later will
                // stay untranslated unless a matching line is added inside this if block.
                lblExclureChamp.Text = "Please select the fields you want to exclude from updates pushed by the banner. Products pushed by the group will not update the selected fields.";
            }
        }
    }
}
