/*
 * Sets up a print/export options dialog for one of two reports: an inventory product list or a
 * transaction list. Each constructor builds the designer controls, stores its inputs in fields,
 * fixes the report mode in impression, then calls ChargerTraduction and Chargement in that order.
 * Chargement reads impression to pick a branch and fills lstBoxColonnes from the matching column
 * enum through a two-column DataTable. It then pre-checks columns from the user's saved choices
 * (inventory) or from the transaction selection (transactions). The inventory branch also filters
 * columns by cost permission and module settings, presets a last-month date range and hooks the
 * ItemCheck handler once the initial checks are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32.SafeHandles;
using RENSATIX;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {   
        /// <summary>
        /// Products for the inventory report; set only by the inventory constructor, so it stays
        /// null when the dialog is opened for transactions.
        /// </summary>
        List<frmRechercheInv3.Produit> lstProduits;
        /// <summary>
        /// Transactions for the transaction report; set only by the second constructor and null in
        /// inventory mode.
        /// </summary>
        private List<RENSATIX.VirtualMode.VmListeTransactions> listeDesTransactions;

        /// <summary>
        /// Current sort column and order shown in lblTrierPar. In inventory mode it comes from the
        /// caller; in transaction mode Chargement replaces it with a fixed default, because that
        /// constructor never assigns it.
        /// </summary>
        private frmTrierPar.SortedResult sortedResult;
        private int? idSuccursale;
        private Rapports.ReportHeader header;

        /// <summary>
        /// Report mode chosen by the constructor; Chargement branches on it, so it must be assigned
        /// before Chargement runs.
        /// </summary>
        private Impression impression;
        /// <summary>
        /// Which kind of transactions the list holds; in transaction mode it decides several
        /// default-checked columns (dateRequise, typeTransac, totalPayer).
        /// </summary>
        RENSATIX.VirtualMode.VmListeTransactions.Selection selection;

        /// <summary>
        /// Quantity and sale-type filters copied from the inventory constructor; the transaction
        /// constructor leaves them all at their default false.
        /// </summary>
        private bool vendusEnLigneSeulement, vendusEnLotSeulement, avecQteEnMain, avecQteEnReserve, avecQteEnCommande, avecQteDispo;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.CheckedListBox lstBoxColonnes;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmExporterExcel;
        private Qios.DevSuite.Components.QToolItem qitmExporterPdf;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmExporterGabaritRensatix;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTrierPar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdnPaysage;
        private System.Windows.Forms.RadioButton rdnPortrait;
        private System.Windows.Forms.CheckBox chkGrouperParLocalisation;
        private RENSATIX.Flickering.CustomPanel pnlQteVendue;
        private ControlesRensatix.ChoixDate dtpAu;
        private System.Windows.Forms.Label label7;
        private ControlesRensatix.ChoixDate dtpDu;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Inventory-mode constructor: every argument is kept in a field as received, then
        /// translation and column loading run against those fields.
        /// </summary>
        public frmRechercheInv3Impression(List<frmRechercheInv3.Produit> lstProduits, frmTrierPar.SortedResult sortedResult, int? idSuccursale, bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool vendusEnLigneSeulement, bool vendusEnLotSeulement, Rapports.ReportHeader header)
        {
            // Must come first: ChargerTraduction and Chargement set properties on designer
            // controls, which are still null until InitializeComponent creates them.
            InitializeComponent();

            // Set before Chargement so that it takes the inventory branch and reads sortedResult
            // supplied by the caller.
            impression = Impression.listeInventaire;

            this.lstProduits = lstProduits;
            this.sortedResult = sortedResult;
            this.idSuccursale = idSuccursale;
            this.avecQteEnMain = avecQteEnMain;
            this.avecQteEnReserve = avecQteEnReserve;
            this.avecQteEnCommande = avecQteEnCommande;
            this.avecQteDispo = avecQteDispo;
            this.vendusEnLigneSeulement = vendusEnLigneSeulement;
            this.vendusEnLotSeulement = vendusEnLotSeulement;

            this.header = header;

            // Captions are set before Chargement; Chargement later overwrites lblTrierPar with the
            // sort description, so that label is not translated here.
            ChargerTraduction();

            Chargement();
        }
             
        /// <summary>
        /// Transaction-mode constructor: keeps the selection and list, leaves sortedResult and the
        /// inventory fields unset, and lets Chargement build the default sort.
        /// </summary>
        public frmRechercheInv3Impression(RENSATIX.VirtualMode.VmListeTransactions.Selection selection, List< RENSATIX.VirtualMode.VmListeTransactions> liste, RENSATIX.Rapports.ReportHeader header)
        {
            InitializeComponent();

            // Chooses the transaction branch in Chargement, which hides the inventory-only options
            // and creates sortedResult.
            impression = Impression.listeDesTransactions;

            this.selection = selection;
            listeDesTransactions = liste;

            this.header = header;

            ChargerTraduction();

            Chargement();
        }


        /// <summary>
        /// Applies English captions when Langue.IsAnglais() is true; otherwise only the export
        /// tooltip is set and all other captions keep what InitializeComponent assigned.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                // The trailing notes give the French meaning of each English text, matching the
                // captions the French interface shows.
                Text = "Print / export settings";    // Impression parametres
                qitmExporterGabaritRensatix.ToolTip = "Export to the Rensatix Excel template used for product import";
                qitmAnnuler.Title = "Cancel";
                qitmImprimer.Title = "Generate on screen / Print";
                qitmExporterExcel.Title = "Export to Excel";
                qitmExporterPdf.Title = "Export to Pdf";
                qitmExporterGabaritRensatix.Title = "Export to the Rensatix template";

                label2.Text = "Sort by";         // Trier par
                label1.Text = "Include / Exclude";//Inclure / Exclure
                // label3 explains that stock detail needs the "Stock number" column; the
                // transaction branch hides this label because it does not apply there.
                label3.Text = "* To detail the stocks, you must include the column \"Stock number\"";  // Pour inclure le détail des stocks, vous devez inclure la colonne Numéro du stock
                rdnPaysage.Text = "Landscape";
                chkGrouperParLocalisation.Text = "Group by location";
                label6.Text = "From";
                label7.Text = "To";
                label5.Text = "Qty sold for the period";
            }
            else
            {
                // Only the tooltip needs a French value here, since the French branch changes no
                // other caption.
                qitmExporterGabaritRensatix.ToolTip = "Exporter dans le gabarit Excel de Rensatix utilisé pour l'importation de produit";
            }
        }

        /// <summary>
        /// Fills the column chooser for the current report mode and applies the initial checked
        /// state; it depends on impression and on the fields set by the constructor.
        /// </summary>
        private void Chargement()
        {
            if (impression == Impression.listeInventaire)
            {
                // Presets the quantity-sold period to the whole previous month. AddMonths(-1)
                // handles the year change, so in January both pickers get December of the previous
                // year.
                dtpDu.Date = new DateTime(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month, 1);
                // DaysInMonth supplies the real last day of that month: 31 for December, 30 for
                // November, 29 for a February in a leap year.
                dtpAu.Date = new DateTime(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month, DateTime.DaysInMonth(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month));

                Entites.Parametre.Configuration config = new Entites.Parametre.Configuration(null, null, true);
                // Casts the caller's column to ListeInventaire, so an inventory-mode caller must
                // pass a SortedResult built on that enum; the label shows the column name, a dash,
                // then the sort order text.
                lblTrierPar.Text = Usager.RapportColonne.ListeInventaireToString((Usager.RapportColonne.ListeInventaire)sortedResult.Column) + " - " + sortedResult.SortOrderToString();
                // Without permission to see product costs, qToolBar3 is hidden, in line with the
                // cost columns removed in the loop below.
                if (!Auth.Usager.Permissions.VoirCoutProduits)
                    qToolBar3.Visible = false;

                // Columns added by name only are string-typed, so each ID is stored as its number
                // in text form and has to be converted back when read (see the Convert.ToInt16
                // below).
                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("Description");

                bool blnEnvoyerProduitSolvaria = Entites.Singleton.GetInstance.GetSiegeSolvariaActif;

                // Enum.GetValues returns members in order of their numeric value, so inventory
                // columns appear in enum order, unlike the transaction list, which is sorted by
                // display text.
                foreach (Usager.RapportColonne.ListeInventaire item in Enum.GetValues(typeof(Usager.RapportColonne.ListeInventaire)).Cast<Usager.RapportColonne.ListeInventaire>())
                {
                    // Si l'usager n'a pas la permission de voir les coûts
                    if (
                        (!Auth.Usager.Permissions.VoirCoutProduits) &&
                        (
                            (item == Usager.RapportColonne.ListeInventaire.coutMoyen) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutMoyenTotal) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutPromotion) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutTotal) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutUnitaire) ||
                            (item == Usager.RapportColonne.ListeInventaire.profitPotentiel) ||
                            (item == Usager.RapportColonne.ListeInventaire.provisionTransportUnitaire) ||
                            (item == Usager.RapportColonne.ListeInventaire.surchargeAchat) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutPlusProvision) ||
                            (item == Usager.RapportColonne.ListeInventaire.coutPlusProvisionTotal)
                        )
                    )
                        continue;

                    // The supplier product number column is never offered, whatever the settings;
                    // its case in the switch below therefore never matches an item.
                    if (item == Usager.RapportColonne.ListeInventaire.numeroProduitFournisseur)
                        continue;

                    // Retired, discontinued and Solvaria-product columns are listed only when
                    // SynchronisationProduitRegroupement is on.
                    if (!Singleton.GetInstance.SynchronisationProduitRegroupement && (item == Usager.RapportColonne.ListeInventaire.retire || item == Usager.RapportColonne.ListeInventaire.discontinue|| item == Usager.RapportColonne.ListeInventaire.produitSolvaria))
                        continue;

                    // dateeffective is always excluded. The process multiple factor column is
                    // excluded only when the manufacturing module is inactive.
                    if (item == Usager.RapportColonne.ListeInventaire.dateeffective)
                        continue;
                    else if (!Singleton.GetInstance.GetModuleFabricationActif && item == Usager.RapportColonne.ListeInventaire.facteur_multiple_procede)
                        continue;

                    // Each kept column becomes one row: its enum number (stored as text) and its
                    // display name from ListeInventaireToString.
                    dt.Rows.Add((int)item, Usager.RapportColonne.ListeInventaireToString(item));
                }

                // The bound DataTable becomes the item source; every item is a DataRowView, which
                // is why the loop below reads the "ID" cell from a DataRowView.
                lstBoxColonnes.DataSource = dt;
                lstBoxColonnes.ValueMember = "ID";
                lstBoxColonnes.DisplayMember = "Description";

                // Loads the current user's saved column choices, keyed by Auth.Usager.Id; each
                // ListeInv property tells whether that column was included last time.
                Usager.RapportColonne rapportColonne = new Usager.RapportColonne(Auth.Usager.Id);

                // The quantity-sold panel is shown only when the user's saved choices include the
                // quantity-sold column.
                pnlQteVendue.Visible = rapportColonne.ListeInvQteVendue; 

                // Walks the filtered list, not the whole enum, so columns removed above (such as
                // costs without permission) can never be checked. A listed column with no case
                // below, such as the process multiple factor, stays unchecked.
                for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                {
                    // The ID cell holds text, so Convert.ToInt16 parses it back to a number before
                    // the cast; for example a column stored as "12" comes back as 12 and maps to
                    // the enum member with that value.
                    Usager.RapportColonne.ListeInventaire id = (Usager.RapportColonne.ListeInventaire)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                    switch (id)
                    {
                        case Usager.RapportColonne.ListeInventaire.actif:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvActif);
                            break;
                        case Usager.RapportColonne.ListeInventaire.categorie:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCategorie);
                            break;
                        case Usager.RapportColonne.ListeInventaire.codeCategorie:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCodeCategorie);
                            break;
                        case Usager.RapportColonne.ListeInventaire.codeUM:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCodeUM);
                            break;
                        case Usager.RapportColonne.ListeInventaire.collection:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCollection);
                            break;
                        case Usager.RapportColonne.ListeInventaire.controleQuantiteVendue:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvControleQuantiteVendue);
                            break;
                        case Usager.RapportColonne.ListeInventaire.couleur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCouleur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutMoyen:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutMoyen);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutMoyenTotal:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutMoyenTotal);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutPromotion:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutPromotion);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutTotal:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutTotal);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutUnitaire:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutUnitaire);
                            break;
                        case Usager.RapportColonne.ListeInventaire.cup:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCUP);
                            break;
                        case Usager.RapportColonne.ListeInventaire.debutPromotion:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDebutPromotion);
                            break;
                        case Usager.RapportColonne.ListeInventaire.derniereCommande:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDerniereCommande);
                            break;
                        case Usager.RapportColonne.ListeInventaire.derniereReception:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDerniereReception);
                            break;
                        case Usager.RapportColonne.ListeInventaire.descriptionan:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDescriptionAn);
                            break;
                        case Usager.RapportColonne.ListeInventaire.descriptionfr:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDescriptionFr);
                            break;
                        case Usager.RapportColonne.ListeInventaire.emballage:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvEmballage);
                            break;

                        case Usager.RapportColonne.ListeInventaire.etiquette:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvEtiquette);
                            break;
                        case Usager.RapportColonne.ListeInventaire.finPromotion:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvFinPromotion);
                            break;
                        case Usager.RapportColonne.ListeInventaire.finPromotionCoutant:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvFinPromotionCoutant);
                            break;
                        case Usager.RapportColonne.ListeInventaire.fournisseur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvFournisseur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.largeur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvLargeur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.localisation:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvLocalisation);
                            break;
                        case Usager.RapportColonne.ListeInventaire.longueur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvLongueur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.lotTeinture:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvLotTeinture);
                            break;
                        case Usager.RapportColonne.ListeInventaire.marquePriveean:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvMarquePriveeAn);
                            break;
                        case Usager.RapportColonne.ListeInventaire.marquePriveefr:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvMarquePriveeFr);
                            break;
                        case Usager.RapportColonne.ListeInventaire.nbreBoiteParPalette:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNbreBoiteParPalette);
                            break;

                        case Usager.RapportColonne.ListeInventaire.nbreUniteParEmballage:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNbreUniteParEmballage);
                            break;
                        case Usager.RapportColonne.ListeInventaire.numeroFournisseur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNumeroFournisseur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.numeroProduit:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNumeroProduit);
                            break;
                        case Usager.RapportColonne.ListeInventaire.numeroProduitFournisseur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNumeroProduitFournisseur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.numeroStock:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvNumeroStock);
                            break;

                        case Usager.RapportColonne.ListeInventaire.priseInventaire:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPriseInventaire);
                            break;

                        case Usager.RapportColonne.ListeInventaire.prix1:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrix1);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prix2:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrix2);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prix3:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrix3);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prixGeler:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrixGeler);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prixPromotion:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrixPromotion);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prixTotal:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrixTotal);
                            break;
                        case Usager.RapportColonne.ListeInventaire.prixUnitaire:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrixUnitaire);
                            break;

                        case Usager.RapportColonne.ListeInventaire.prixUnitaireLiquidation:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPrixUnitaireLiquidation);
                            break;

                        case Usager.RapportColonne.ListeInventaire.profitPotentiel:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvProfitPotentiel);
                            break;
                        case Usager.RapportColonne.ListeInventaire.provisionTransportUnitaire:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvProvisionTransportUnitaire);
                            break;
                        case Usager.RapportColonne.ListeInventaire.qteDisponible:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteDisponible);
                            break;
                        case Usager.RapportColonne.ListeInventaire.qteEnCommande:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteEnCommande);
                            break;
                        case Usager.RapportColonne.ListeInventaire.qteEnMain:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteEnMain);
                            break;
                        case Usager.RapportColonne.ListeInventaire.qteEnReserve:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteEnReserve);
                            break;
                        case Usager.RapportColonne.ListeInventaire.qteNonExpedie:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteNonExpedie);
                            break;

                        case Usager.RapportColonne.ListeInventaire.seVendEnLigne:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvSeVendEnLigne);
                            break;
                        case Usager.RapportColonne.ListeInventaire.seVendEnUnLot:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvSeVendEnUnLot);
                            break;

                        case Usager.RapportColonne.ListeInventaire.style:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvStyle);
                            break;

                        case Usager.RapportColonne.ListeInventaire.surchargeAchat:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvSurchargeAchat);
                            break;

                        case Usager.RapportColonne.ListeInventaire.totalParEmballage:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvTotalParEmballage);
                            break;
                        case Usager.RapportColonne.ListeInventaire.UM:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvUM);
                            break;
                        case Usager.RapportColonne.ListeInventaire.url:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvURL);
                            break;
                        case Usager.RapportColonne.ListeInventaire.retire:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvRetire);
                            break;
                        case Usager.RapportColonne.ListeInventaire.discontinue:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvDiscontinue);
                            break;
                        case Usager.RapportColonne.ListeInventaire.produitSolvaria:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvProduitSolvaria);
                            break;

                        case Usager.RapportColonne.ListeInventaire.coutPlusProvision:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutPlusProvision);
                            break;
                        case Usager.RapportColonne.ListeInventaire.coutPlusProvisionTotal:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvCoutPlusProvisionTotal);
                            break;

                        case Usager.RapportColonne.ListeInventaire.epaisseur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvEpaisseur);
                            break;
                        case Usager.RapportColonne.ListeInventaire.poids:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPoids);
                            break;
                        case Usager.RapportColonne.ListeInventaire.poids_um:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPoidsUm);
                            break;

                        case Usager.RapportColonne.ListeInventaire.qteVendue:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvQteVendue);
                            break;
                        case Usager.RapportColonne.ListeInventaire.emplacementPlancher:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvEmplacementPlancher);
                            break;

                        case Usager.RapportColonne.ListeInventaire.typeVente:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvTypeVente);
                            break;

                        case Usager.RapportColonne.ListeInventaire.paysOrigine:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvPaysOrigine);
                            break;
                        case Usager.RapportColonne.ListeInventaire.fabricant:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvFabricant);
                            break;
                        case Usager.RapportColonne.ListeInventaire.importateur:
                            lstBoxColonnes.SetItemChecked(i, rapportColonne.ListeInvImportateur);
                            break;
                    }
                }

                // Subscribed only after the initial checks: SetItemChecked raises ItemCheck when a
                // state changes, so attaching earlier would run the handler for every restored
                // preference. The transaction branch does not attach it.
                lstBoxColonnes.ItemCheck += lstBoxColonnes_ItemCheck;
            }   // cas Impression.listeInventaire
            
            else if (impression == Impression.listeDesTransactions)
            {
                // In transaction mode the stock-detail note, qToolBar2, qToolBar3 and the location
                // grouping option do not apply and are hidden; the orientation defaults to
                // portrait.
                label3.Visible = false;

                qToolBar2.Visible = false;
                qToolBar3.Visible = false;
                chkGrouperParLocalisation.Visible = false;

                rdnPortrait.Checked = true;

                // Transaction lists always start sorted by reference, ascending; this creates the
                // sortedResult the second constructor never supplied.
                sortedResult = new frmTrierPar.SortedResult(SortOrder.Ascending, Usager.RapportColonne.ListeDesTransactions.reference);
                // Same label format as the inventory branch, but the column is read as
                // ListeDesTransactions because that is what was just stored.
                lblTrierPar.Text = Usager.RapportColonne.ListeDesTransactionsToString((Usager.RapportColonne.ListeDesTransactions)sortedResult.Column) + " - " + sortedResult.SortOrderToString();

                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("Description");

                // Ordered by display text, so the column order follows the interface language
                // rather than the enum's numeric order.
                foreach (Usager.RapportColonne.ListeDesTransactions item in Enum.GetValues(typeof(Usager.RapportColonne.ListeDesTransactions)).Cast<Usager.RapportColonne.ListeDesTransactions>().OrderBy(r => Usager.RapportColonne.ListeDesTransactionsToString(r)))
                {
                    dt.Rows.Add((int)item, Usager.RapportColonne.ListeDesTransactionsToString(item));
                }

                lstBoxColonnes.DataSource = dt;
                lstBoxColonnes.ValueMember = "ID";
                lstBoxColonnes.DisplayMember = "Description";

                // Default checks for transactions are fixed rather than loaded from saved user
                // choices; columns with no case here start unchecked.
                for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                {
                    Usager.RapportColonne.ListeDesTransactions id = (Usager.RapportColonne.ListeDesTransactions)Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                    switch (id)
                    {
                        // Reference, client, date, subtotal and salesperson are checked for every
                        // selection.
                        case Usager.RapportColonne.ListeDesTransactions.reference:
                        case Usager.RapportColonne.ListeDesTransactions.client:
                        case Usager.RapportColonne.ListeDesTransactions.dateTransac:
                        case Usager.RapportColonne.ListeDesTransactions.sousTotal:
                        case Usager.RapportColonne.ListeDesTransactions.vendeur:
                            lstBoxColonnes.SetItemChecked(i, true);
                            break;
                        case Usager.RapportColonne.ListeDesTransactions.dateRequise:
                            // The required date is checked only when the list covers all types or
                            // sales orders.
                            if (selection == RENSATIX.VirtualMode.VmListeTransactions.Selection.tous || selection == RENSATIX.VirtualMode.VmListeTransactions.Selection.bonDeVente)
                                lstBoxColonnes.SetItemChecked(i, true);
                            break;
                        case Usager.RapportColonne.ListeDesTransactions.typeTransac:
                            // The transaction type is checked only for the "all" selection, where
                            // rows of different types are mixed.
                            if (selection == RENSATIX.VirtualMode.VmListeTransactions.Selection.tous)
                                lstBoxColonnes.SetItemChecked(i, true);
                            break;
                        case Usager.RapportColonne.ListeDesTransactions.totalPayer:
                            // Amount to pay is checked for every selection except "all".
                            if (selection != RENSATIX.VirtualMode.VmListeTransactions.Selection.tous)
                                lstBoxColonnes.SetItemChecked(i, true);
                            break;
                    }
                }
            }    // cas Impression.listeDesTransactions
        }

    }
}
