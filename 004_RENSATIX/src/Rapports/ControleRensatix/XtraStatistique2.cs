/*
 * Declares the layout members of a DevExpress XtraReport that shows client and subscription
 * statistics: page bands, a title parameter, labels, tables of counts, proportions and monthly and
 * annual fees, two charts and two Windows Forms binding sources. No values are computed here. The
 * only non-control state is the flag and the year. Most table cells follow one naming scheme: a
 * label cell, then value cells whose suffix (none, Proportion, Frais, FraisAnn) names the column
 * they belong to.
 */
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraStatistique2 : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Starts false. The initializer only restates the bool default, so anything that reads the
        /// flag before it is assigned sees false.
        /// </summary>
        private bool PourFacturationAnnuelle = false;
        /// <summary>
        /// Holds the int default of 0 until it is assigned, so any use before assignment sees year
        /// 0 rather than a calendar year.
        /// </summary>
        private int year;

        /// <summary>
        /// There is one field per band kind. XtraReports prints the page header and footer on every
        /// page and the detail band once per data-source record, or once when no data source is
        /// set.
        /// </summary>
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        /// <summary>
        /// XtraReports fills XRPageInfo controls when the report is generated, such as a page
        /// number or date depending on their configured kind, so nothing needs to assign their
        /// text.
        /// </summary>
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel22;
        private XRPageInfo xrPageInfo1;
        private XRLabel txtTitre;
        /// <summary>
        /// Client-type table: a header row, then Detaillant, Distributeur and total rows, each with
        /// a label cell and a count cell. The matching Proportion cells are declared further down
        /// with the other added columns.
        /// </summary>
        private XRTable tblTypeDeClient;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell4;
        private XRTableCell cellDetaillant;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell3;
        private XRTableCell cellDistributeur;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell7;
        private XRTableCell cellClientTotal;
        /// <summary>
        /// An XtraReports parameter can be bound to control text or set by the caller before
        /// generation. This lets a title reach the report without writing txtTitre directly.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private XRLabel lblMoyenneLicenceParClient;
        private XRLabel xrLabel1;
        /// <summary>
        /// Client-per-group table with a header row and one data row. Unlike the other tables, none
        /// of its cells has a descriptive name.
        /// </summary>
        private XRTable tblClientParRegroupement;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        /// <summary>
        /// Licence table: a three-cell header, then Proprietaire, Complete, Lite, Nomade and Total
        /// rows. Each row has a label, a count cell and a Frais cell, so a row's count and its fee
        /// are shown side by side.
        /// </summary>
        private XRTable tblLicences;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell18;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell12;
        private XRTableCell cellLicProprietaire;
        private XRTableCell cellLicProprietaireFrais;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell14;
        private XRTableCell cellLicComplete;
        private XRTableCell cellLicCompleteFrais;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell16;
        private XRTableCell cellLicLite;
        private XRTableCell cellLicLiteFrais;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell22;
        private XRTableCell cellLicNomade;
        private XRTableCell cellLicNomadeFrais;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell25;
        private XRTableCell cellLicTotal;
        private XRTableCell cellLicTotalFrais;
        /// <summary>
        /// Module table: CRM, truck inventory, POS, Easypost and the two catalogue rows, each with
        /// count and Frais cells. In the closing row only the third cell has a name
        /// (cellModuleTotal), so that row carries a single module total rather than one per column.
        /// </summary>
        private XRTable tblModule;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell17;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell19;
        private XRTableCell cellCRM;
        private XRTableCell cellCRMFrais;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell23;
        private XRTableCell cellInventaireCamion;
        private XRTableCell cellInventaireCamionFrais;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell27;
        private XRTableCell cellPOS;
        private XRTableCell cellPOSFrais;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell30;
        private XRTableCell cellEasypost;
        private XRTableCell cellEasypostFrais;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell33;
        private XRTableCell cellAccesCatalogue;
        private XRTableCell cellAccesCatalogueFrais;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell36;
        private XRTableCell cellDistribueCatalogue;
        private XRTableCell cellDistribueCatalogueFrais;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell cellModuleTotal;
        /// <summary>
        /// Shopify table: base, multichannel and additional-branch rows, each with count and Frais
        /// cells, then a row whose only named cell is the fee total.
        /// </summary>
        private XRTable tblShopify;
        private XRTableRow xrTableRow21;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell28;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell29;
        private XRTableCell cellShopify;
        private XRTableCell cellShopifyFrais;
        private XRTableRow xrTableRow23;
        private XRTableCell xrTableCell34;
        private XRTableCell cellShopifyMultiChannel;
        private XRTableCell cellShopifyMultiChannelFrais;
        private XRTableRow xrTableRow24;
        private XRTableCell xrTableCell38;
        private XRTableCell cellShopifySuccAdditionel;
        private XRTableCell cellShopifySuccAdditionelFrais;
        private XRTableRow xrTableRow26;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell45;
        private XRTableCell cellShopifyFraisTotal;
        /// <summary>
        /// Shopify grouping table, split into head-office and merchant rows, with the same count,
        /// Frais and fee-total layout as tblShopify.
        /// </summary>
        private XRTable tblShopifyRegroupement;
        private XRTableRow xrTableRow25;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell35;
        private XRTableRow xrTableRow27;
        private XRTableCell xrTableCell37;
        private XRTableCell cellShopifyBureauChef;
        private XRTableCell cellShopifyBureauChefFrais;
        private XRTableRow xrTableRow28;
        private XRTableCell xrTableCell41;
        private XRTableCell cellShopifyMarchand;
        private XRTableCell cellShopifyMarchandFrais;
        private XRTableRow xrTableRow30;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell cellShopifyRegroupementFraisTotal;
        /// <summary>
        /// Totals table holding only fee values: the monthly total, a LannefenCouture line, a net
        /// monthly line and an annual line. None of its rows has a count column.
        /// </summary>
        private XRTable tblTotaux;
        private XRTableRow xrTableRow29;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell42;
        private XRTableRow xrTableRow31;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell46;
        private XRTableCell cellFraisTotalMensuel;
        private XRTableRow xrTableRow32;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell51;
        private XRTableCell cellFraisLannefenCouture;
        private XRTableRow xrTableRow33;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTableCell cellFraisTotalMensuelNet;
        private XRTableRow xrTableRow34;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell52;
        private XRTableCell cellFraisTotalAnnuel;
        /// <summary>
        /// From here on, the declarations add cells that pair with earlier ones by name. Each
        /// Proportion cell matches a count cell and each FraisAnn cell matches a Frais cell, which
        /// gives the existing tables proportion and annual-fee columns.
        /// </summary>
        private XRTableCell xrTableCell55;
        private XRTableCell cellDetaillantProportion;
        private XRTableCell cellDistributeurProportion;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell57;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell65;
        private XRTableCell cellLicProprietaireProportion;
        private XRTableCell cellLicProprietaireFraisAnn;
        private XRTableCell cellLicCompleteProportion;
        private XRTableCell cellLicCompleteFraisAnn;
        private XRTableCell cellLicLiteProportion;
        private XRTableCell cellLicLiteFraisAnn;
        private XRTableCell cellLicNomadeProportion;
        private XRTableCell cellLicNomadeFraisAnn;
        private XRTableCell xrTableCell64;
        /// <summary>
        /// The licence and module total rows gain only a FraisAnn cell, so totals have no
        /// proportion column.
        /// </summary>
        private XRTableCell cellLicTotalFraisAnn;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell70;
        private XRTableCell cellCRMProportion;
        private XRTableCell cellCRMFraisAnn;
        private XRTableCell cellInventaireCamionProportion;
        private XRTableCell cellInventaireCamionFraisAnn;
        private XRTableCell cellPOSProportion;
        private XRTableCell cellPOSFraisAnn;
        private XRTableCell cellEasypostProportion;
        private XRTableCell cellEasypostFraisAnn;
        private XRTableCell cellAccesCatalogueProportion;
        private XRTableCell cellAccesCatalogueFraisAnn;
        private XRTableCell cellDistribueCatalogueProportion;
        private XRTableCell cellDistribueCatalogueFraisAnn;
        private XRTableCell xrTableCell69;
        private XRTableCell cellModuleTotalAnn;
        /// <summary>
        /// Storage-cloud row with the full five-cell pattern: label, count, proportion, monthly fee
        /// and annual fee.
        /// </summary>
        private XRTableRow xrTableRow35;
        private XRTableCell xrTableCell61;
        private XRTableCell cellStorageCloud;
        private XRTableCell cellStorageCloudProportion;
        private XRTableCell cellStorageCloudFrais;
        private XRTableCell cellStorageCloudFraisAnn;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell71;
        private XRTableCell cellShopifyProportion;
        private XRTableCell cellShopifyFraisAnn;
        private XRTableCell cellShopifyMultiChannelProportion;
        private XRTableCell cellShopifyMultiChannelFraisAnn;
        private XRTableCell xrTableCell67;
        private XRTableCell cellShopifySuccAdditionelFraisAnn;
        private XRTableCell xrTableCell68;
        /// <summary>
        /// The Shopify and Shopify-grouping fee totals get annual counterparts in the same way. The
        /// additional-branch and head-office rows get a FraisAnn cell here, but neither has a named
        /// Proportion cell.
        /// </summary>
        private XRTableCell cellShopifyFraisTotalAnn;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell66;
        private XRTableCell cellShopifyBureauChefFraisAnn;
        private XRTableCell cellShopifyMarchandProportion;
        private XRTableCell cellShopifyMarchandFraisAnn;
        private XRTableCell xrTableCell73;
        private XRTableCell cellShopifyRegroupementFraisAnn;
        /// <summary>
        /// Payment-terminal table. Its first data row has no named cells. The centralised-Shopify
        /// and inter-company catalogue-sharing rows follow the five-cell pattern.
        /// </summary>
        private XRTable tblTerminalPmt;
        private XRTableRow xrTableRow36;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell75;
        private XRTableCell xrTableCell76;
        private XRTableRow xrTableRow37;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell78;
        private XRTableCell xrTableCell79;
        private XRTableRow xrTableRow38;
        private XRTableCell xrTableCell80;
        private XRTableCell cellShopifyCentraliser;
        private XRTableCell cellShopifyCentraliserProportion;
        private XRTableCell cellShopifyCentraliserFrais;
        private XRTableCell cellShopifyCentraliserFraisAnn;
        private XRTableRow xrTableRow39;
        private XRTableCell xrTableCell81;
        private XRTableCell cellPartageCatalogueInterCie;
        private XRTableCell cellPartageCatalogueInterCieProportion;
        private XRTableCell cellPartageCatalogueInterCieFrais;
        private XRTableCell cellPartageCatalogueInterCieFraisAnn;
        /// <summary>
        /// Miscellaneous table. Its one data row carries the monthly payment count and its
        /// proportion, with no fee cells.
        /// </summary>
        private XRTable tblMisc;
        private XRTableRow xrTableRow40;
        private XRTableCell xrTableCell82;
        private XRTableCell xrTableCell83;
        private XRTableCell xrTableCell84;
        private XRTableRow xrTableRow41;
        private XRTableCell xrTableCell85;
        private XRTableCell cellPmtMensuel;
        private XRTableCell cellPmtMensuelProportion;
        /// <summary>
        /// A BindingSource wraps a list for Windows Forms-style data binding. Declaring two lets
        /// separate report controls, such as the two charts, bind to different lists.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        /// <summary>
        /// First XRChart. Its series and data member are not set by anything declared here.
        /// </summary>
        private XRChart xrChart1;
        /// <summary>
        /// Subcontractor licence row with the five-cell pattern, so it has both a proportion and
        /// monthly and annual fees, like the other licence rows.
        /// </summary>
        private XRTableRow xrTableRow42;
        private XRTableCell xrTableCell86;
        private XRTableCell cellLicSousTraitant;
        private XRTableCell cellLicSousTraitantProportion;
        private XRTableCell cellLicSousTraitantFrais;
        private XRTableCell cellLicSousTraitantFraisAnn;
        /// <summary>
        /// Subcontractor client row with only label, count and proportion cells. This matches the
        /// client-type rows rather than the fee-bearing rows.
        /// </summary>
        private XRTableRow xrTableRow43;
        private XRTableCell xrTableCell87;
        private XRTableCell cellSousTraitant;
        private XRTableCell cellSousTraitantProportion;
        /// <summary>
        /// Second XRChart, declared separately from xrChart1 so the two can show different data.
        /// </summary>
        private XRChart xrChart2;
        /// <summary>
        /// Banner-synchronisation row with the full five-cell pattern: count, proportion, monthly
        /// fee and annual fee.
        /// </summary>
        private XRTableRow xrTableRow44;
        private XRTableCell xrTableCell88;
        private XRTableCell cellSynchroBanniere;
        private XRTableCell cellSynchroBanniereProportion;
        private XRTableCell cellSynchroBanniereFrais;
        private XRTableCell cellSynchroBanniereFraisAnn;
        /// <summary>
        /// POS-client row with label, count and proportion only. It counts clients, so like the
        /// other client rows it has no fee cells.
        /// </summary>
        private XRTableRow xrTableRow45;
        private XRTableCell xrTableCell89;
        private XRTableCell cellClientPOS;
        private XRTableCell cellClientPOSProportion;
    }
}
