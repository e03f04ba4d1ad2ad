/*
 * Prints one line per supplier that sums that supplier's invoices: total, paid, amount due,
 * discount and net payment. The constructor builds the layout, sets the footer and captions, fills
 * the four hidden header parameters and binds the invoice list. Rows are grouped by supplier id
 * and the detail band has zero height, so individual invoices never print and only the group sums
 * show. Without a context, clicking a supplier name in preview opens that supplier's payment
 * window, using the invoice row stored on the cell before it printed.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

#endregion

namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Rapport
{

    public class XtraEscomptePermisSommaire : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Optional. When it is null, the report uses the default footer, takes the language from
        /// Langue, and lets a preview click open the payment window.
        /// </summary>
        private readonly SupplierReportContext context;

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pDate;
        private DevExpress.XtraReports.Parameters.Parameter pCriteria;
        private XRLabel txtTitre;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private XRLabel xrLabel3;
        private XRLabel xrLabel4;
        private XRTable tblHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell lblTypeTransaction;
        private XRTableCell lblCycle1;
        private XRTableCell lblCycle2;
        private XRTableCell lblCycle3;
        private XRTableCell lblDevise;
        private XRTableCell xrTableCell1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel24;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRControlStyle xrControlStyle1;
        private GroupHeaderBand groupHeaderBand1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private System.ComponentModel.IContainer components = null;

        public XtraEscomptePermisSommaire(RENSATIX.Rapports.ReportHeader header, System.Collections.Generic.List<Fournisseur.FactureFournisseur> lstFactures, SupplierReportContext context = null)
        {
            this.context = context;
            InitializeComponent();
            // Rebuilds the document whenever the paper kind or orientation changes in preview, so
            // the layout follows the new page settings.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            this.xrLabel23.Text = context != null ? context.Footer : Methodes.ReportFooterFinePrints();

            ChargerTraduction();

            pTitle.Value            = header.Title;
            pCompany.Value          = header.Company;
            // FromDate must have a value, because reading Value on an empty nullable throws.
            pDate.Value             = header.FromDate.Value;
            pCriteria.Value         = header.Reference;

            // The group field has no sort order, so only consecutive invoices of the same supplier
            // merge into one line: supplier ids 5, 5, 7, 5 print three lines.
            objectDataSource1.DataSource = lstFactures;
        }

        private void ChargerTraduction()
        {
            bool isEnglish = context != null ? context.English : Langue.IsAnglais();
            // The French captions are the designer defaults, so only English needs to replace
            // them.
            if (isEnglish)
            {
                this.xrLabel1.Text = "Dated of";
                this.lblTypeTransaction.Text = "Supplier";
                this.lblCycle2.Text = "Paid";
                this.lblCycle3.Text = "Amt due";
                this.lblDevise.Text = "Discount";
                this.xrTableCell1.Text = "Net pmt";
                this.xrLabel24.Text = "Printed on";
            }
        }

        private void xrTableCell2_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            // The click handler reads the brick's Value, not this Url.
            e.Brick.Url = "URL";
        }

        /// <summary>
        /// DevExpress copies a control's Tag into its brick's Value, which is how the click handler
        /// gets the invoice row for this line.
        /// </summary>
        private void xrTableCell2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((DevExpress.XtraReports.UI.XRTableCell)sender).Tag = GetCurrentRow();
        }

        private void xrTableCell2_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            if (context != null) return;
            Fournisseur.FactureFournisseur row = (Fournisseur.FactureFournisseur)e.Brick.Value;
            Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(row.IdFournisseur);
            frmPaiementFournisseur win = new frmPaiementFournisseur(0, fournisseur.Numero);
            win.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each sum runs per group. The net column adds Solde minus EscompteSuggere and counts
        /// nulls as zero, so Solde 100 with discount 2 plus Solde 50 with no discount gives 148.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            XRSummary xrSummary3 = new XRSummary();
            XRSummary xrSummary4 = new XRSummary();
            XRSummary xrSummary5 = new XRSummary();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.Detail = new DetailBand();
            this.PageHeader = new PageHeaderBand();
            this.PageFooter = new PageFooterBand();
            this.pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            this.pDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pCriteria = new DevExpress.XtraReports.Parameters.Parameter();
            this.txtTitre = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel1 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.xrLabel4 = new XRLabel();
            this.tblHeader = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.lblTypeTransaction = new XRTableCell();
            this.lblCycle1 = new XRTableCell();
            this.lblCycle2 = new XRTableCell();
            this.lblCycle3 = new XRTableCell();
            this.lblDevise = new XRTableCell();
            this.xrTableCell1 = new XRTableCell();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.xrPageInfo2 = new XRPageInfo();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel24 = new XRLabel();
            this.xrLabel22 = new XRLabel();
            this.xrLabel23 = new XRLabel();
            this.xrControlStyle1 = new XRControlStyle();
            this.groupHeaderBand1 = new GroupHeaderBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 24F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.txtTitre,
            this.xrLabel2,
            this.xrLabel1,
            this.xrLabel3,
            this.xrLabel4,
            this.tblHeader});
            this.PageHeader.HeightF = 133.0833F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrPageInfo2,
            this.xrPageInfo1,
            this.xrLabel24,
            this.xrLabel22,
            this.xrLabel23});
            this.PageFooter.HeightF = 35.16673F;
            this.PageFooter.Name = "PageFooter";
            // 
            // pTitle
            // 
            this.pTitle.Description = "Title";
            this.pTitle.Name = "pTitle";
            this.pTitle.Visible = false;
            // 
            // pCompany
            // 
            this.pCompany.Description = "Company";
            this.pCompany.Name = "pCompany";
            this.pCompany.Visible = false;
            // 
            // pDate
            // 
            this.pDate.Description = "Date";
            this.pDate.Name = "pDate";
            this.pDate.Visible = false;
            // 
            // pCriteria
            // 
            this.pCriteria.Description = "Criteria";
            this.pCriteria.Name = "pCriteria";
            this.pCriteria.Visible = false;
            // 
            // txtTitre
            // 
            this.txtTitre.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.txtTitre.BorderColor = Color.FromArgb(70, 130, 180);
            this.txtTitre.Borders = BorderSide.Bottom;
            this.txtTitre.BorderWidth = 3F;
            this.txtTitre.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Parameters].[pTitle]")});
            this.txtTitre.Font = new DXFont("Segoe UI", 14F);
            this.txtTitre.ForeColor = Color.FromArgb(70, 130, 180);
            this.txtTitre.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 0F);
            this.txtTitre.Name = "txtTitre";
            this.txtTitre.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.txtTitre.SizeF = new SizeF(749F, 40.53999F);
            this.txtTitre.StylePriority.UseBorderColor = false;
            this.txtTitre.StylePriority.UseBorders = false;
            this.txtTitre.StylePriority.UseBorderWidth = false;
            this.txtTitre.StylePriority.UseFont = false;
            this.txtTitre.StylePriority.UseForeColor = false;
            this.txtTitre.StylePriority.UseTextAlignment = false;
            this.txtTitre.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Parameters].[pCompany]")});
            this.xrLabel2.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 52.04169F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(351.0417F, 20.91666F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(516.6249F, 52.04169F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(100F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "En date du";
            this.xrLabel1.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel3
            // 
            this.xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Parameters].[pDate]")});
            this.xrLabel3.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(616.625F, 52.04169F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(133.3751F, 23F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.TextAlignment = TextAlignment.MiddleRight;
            this.xrLabel3.TextFormatString = "{0:yyyy-MM-dd}";
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Parameters].[pCriteria]")});
            this.xrLabel4.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0.999999F, 72.95831F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(351.0417F, 20.91666F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // tblHeader
            // 
            this.tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblHeader.BackColor = Color.FromArgb(70, 130, 180);
            this.tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
            this.tblHeader.Borders = BorderSide.Top;
            this.tblHeader.BorderWidth = 1F;
            this.tblHeader.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.tblHeader.ForeColor = Color.White;
            this.tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 102.875F);
            this.tblHeader.Name = "tblHeader";
            this.tblHeader.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.tblHeader.SizeF = new SizeF(750F, 25F);
            this.tblHeader.StylePriority.UseBackColor = false;
            this.tblHeader.StylePriority.UseBorderColor = false;
            this.tblHeader.StylePriority.UseBorders = false;
            this.tblHeader.StylePriority.UseBorderWidth = false;
            this.tblHeader.StylePriority.UseFont = false;
            this.tblHeader.StylePriority.UseForeColor = false;
            this.tblHeader.StylePriority.UseTextAlignment = false;
            this.tblHeader.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.lblTypeTransaction,
            this.lblCycle1,
            this.lblCycle2,
            this.lblCycle3,
            this.lblDevise,
            this.xrTableCell1});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // lblTypeTransaction
            // 
            this.lblTypeTransaction.BackColor = Color.SteelBlue;
            this.lblTypeTransaction.BorderColor = Color.DimGray;
            this.lblTypeTransaction.BorderDashStyle = BorderDashStyle.DashDot;
            this.lblTypeTransaction.Borders = BorderSide.None;
            this.lblTypeTransaction.CanGrow = false;
            this.lblTypeTransaction.ForeColor = Color.White;
            this.lblTypeTransaction.Name = "lblTypeTransaction";
            this.lblTypeTransaction.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.lblTypeTransaction.StylePriority.UseBackColor = false;
            this.lblTypeTransaction.StylePriority.UseBorderColor = false;
            this.lblTypeTransaction.StylePriority.UseBorderDashStyle = false;
            this.lblTypeTransaction.StylePriority.UseBorders = false;
            this.lblTypeTransaction.StylePriority.UseForeColor = false;
            this.lblTypeTransaction.StylePriority.UsePadding = false;
            this.lblTypeTransaction.StylePriority.UseTextAlignment = false;
            this.lblTypeTransaction.Text = "Fournisseur";
            this.lblTypeTransaction.TextAlignment = TextAlignment.MiddleLeft;
            this.lblTypeTransaction.Weight = 30.992723415130072D;
            // 
            // lblCycle1
            // 
            this.lblCycle1.BackColor = Color.SteelBlue;
            this.lblCycle1.BorderColor = Color.DimGray;
            this.lblCycle1.BorderDashStyle = BorderDashStyle.DashDot;
            this.lblCycle1.Borders = BorderSide.None;
            this.lblCycle1.ForeColor = Color.White;
            this.lblCycle1.Name = "lblCycle1";
            this.lblCycle1.StylePriority.UseBackColor = false;
            this.lblCycle1.StylePriority.UseBorderColor = false;
            this.lblCycle1.StylePriority.UseBorderDashStyle = false;
            this.lblCycle1.StylePriority.UseBorders = false;
            this.lblCycle1.StylePriority.UseForeColor = false;
            this.lblCycle1.StylePriority.UseTextAlignment = false;
            this.lblCycle1.Text = "Total";
            this.lblCycle1.TextAlignment = TextAlignment.MiddleRight;
            this.lblCycle1.Weight = 8.10578964723323D;
            // 
            // lblCycle2
            // 
            this.lblCycle2.BackColor = Color.SteelBlue;
            this.lblCycle2.BorderColor = Color.DimGray;
            this.lblCycle2.BorderDashStyle = BorderDashStyle.DashDot;
            this.lblCycle2.Borders = BorderSide.None;
            this.lblCycle2.ForeColor = Color.White;
            this.lblCycle2.Name = "lblCycle2";
            this.lblCycle2.StylePriority.UseBackColor = false;
            this.lblCycle2.StylePriority.UseBorderColor = false;
            this.lblCycle2.StylePriority.UseBorderDashStyle = false;
            this.lblCycle2.StylePriority.UseBorders = false;
            this.lblCycle2.StylePriority.UseForeColor = false;
            this.lblCycle2.StylePriority.UseTextAlignment = false;
            this.lblCycle2.Text = "Payé";
            this.lblCycle2.TextAlignment = TextAlignment.MiddleRight;
            this.lblCycle2.Weight = 8.105789489631515D;
            // 
            // lblCycle3
            // 
            this.lblCycle3.BackColor = Color.SteelBlue;
            this.lblCycle3.BorderColor = Color.DimGray;
            this.lblCycle3.BorderDashStyle = BorderDashStyle.DashDot;
            this.lblCycle3.Borders = BorderSide.None;
            this.lblCycle3.ForeColor = Color.White;
            this.lblCycle3.Name = "lblCycle3";
            this.lblCycle3.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.lblCycle3.StylePriority.UseBackColor = false;
            this.lblCycle3.StylePriority.UseBorderColor = false;
            this.lblCycle3.StylePriority.UseBorderDashStyle = false;
            this.lblCycle3.StylePriority.UseBorders = false;
            this.lblCycle3.StylePriority.UseForeColor = false;
            this.lblCycle3.StylePriority.UsePadding = false;
            this.lblCycle3.StylePriority.UseTextAlignment = false;
            this.lblCycle3.Text = "Mtn dû";
            this.lblCycle3.TextAlignment = TextAlignment.MiddleRight;
            this.lblCycle3.Weight = 8.10578927024224D;
            // 
            // lblDevise
            // 
            this.lblDevise.BackColor = Color.SteelBlue;
            this.lblDevise.BorderColor = Color.DimGray;
            this.lblDevise.BorderDashStyle = BorderDashStyle.DashDot;
            this.lblDevise.Borders = BorderSide.None;
            this.lblDevise.CanGrow = false;
            this.lblDevise.ForeColor = Color.White;
            this.lblDevise.Name = "lblDevise";
            this.lblDevise.StylePriority.UseBackColor = false;
            this.lblDevise.StylePriority.UseBorderColor = false;
            this.lblDevise.StylePriority.UseBorderDashStyle = false;
            this.lblDevise.StylePriority.UseBorders = false;
            this.lblDevise.StylePriority.UseForeColor = false;
            this.lblDevise.StylePriority.UseTextAlignment = false;
            this.lblDevise.Text = "Escompte";
            this.lblDevise.TextAlignment = TextAlignment.MiddleRight;
            this.lblDevise.Weight = 8.105789020748436D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = Color.SteelBlue;
            this.xrTableCell1.BorderColor = Color.DimGray;
            this.xrTableCell1.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell1.Borders = BorderSide.None;
            this.xrTableCell1.ForeColor = Color.White;
            this.xrTableCell1.Multiline = true;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseBorderColor = false;
            this.xrTableCell1.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseForeColor = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = "Pmt net";
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell1.Weight = 8.105790119677925D;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(Fournisseur.FactureFournisseur);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont("Segoe UI", 7F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(63.54171F, 10.00001F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(300.0002F, 12.58335F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrPageInfo1.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrPageInfo1.ForeColor = Color.DimGray;
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(650.9584F, 12.16672F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 7, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(99.04175F, 23.00001F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseForeColor = false;
            this.xrPageInfo1.StylePriority.UsePadding = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo1.TextFormatString = "{0} | {1}";
            // 
            // xrLabel24
            // 
            this.xrLabel24.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(2.083318F, 10.00001F);
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel24.SizeF = new SizeF(61.45844F, 12.58335F);
            this.xrLabel24.StylePriority.UseFont = false;
            this.xrLabel24.Text = "Imprimé le";
            // 
            // xrLabel22
            // 
            this.xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrLabel22.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(602.0417F, 12.16672F);
            this.xrLabel22.Name = "xrLabel22";
            this.xrLabel22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel22.SizeF = new SizeF(48.91663F, 23.00001F);
            this.xrLabel22.StylePriority.UseFont = false;
            this.xrLabel22.StylePriority.UseForeColor = false;
            this.xrLabel22.StylePriority.UseTextAlignment = false;
            this.xrLabel22.Text = "Page";
            this.xrLabel22.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel23
            // 
            this.xrLabel23.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(2.083318F, 22.58336F);
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel23.SizeF = new SizeF(361.4586F, 12.58335F);
            this.xrLabel23.StylePriority.UseFont = false;
            this.xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = SystemColors.ButtonFace;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // groupHeaderBand1
            // 
            this.groupHeaderBand1.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.groupHeaderBand1.GroupFields.AddRange(new GroupField[] {
            new GroupField("IdFournisseur", XRColumnSortOrder.None)});
            this.groupHeaderBand1.HeightF = 19F;
            this.groupHeaderBand1.Name = "groupHeaderBand1";
            // 
            // xrTable1
            // 
            this.xrTable1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0.0001220703F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.OddStyleName = "xrControlStyle1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2});
            this.xrTable1.SizeF = new SizeF(750F, 19F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Fournisseur]")});
            this.xrTableCell2.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell2.Multiline = true;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "xrTableCell2";
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 3.2499999999999996D;
            this.xrTableCell2.BeforePrint += new BeforePrintEventHandler(this.xrTableCell2_BeforePrint);
            this.xrTableCell2.PreviewMouseMove += new PreviewMouseEventHandler(this.xrTableCell2_PreviewMouseMove);
            this.xrTableCell2.PreviewClick += new PreviewMouseEventHandler(this.xrTableCell2_PreviewClick);
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "sumSum([Total])")});
            this.xrTableCell3.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell3.Multiline = true;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = SummaryRunning.Group;
            this.xrTableCell3.Summary = xrSummary1;
            this.xrTableCell3.Text = "xrTableCell3";
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell3.TextFormatString = "{0:c2}";
            this.xrTableCell3.Weight = 0.849999694824219D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "sumSum([Paye])")});
            this.xrTableCell4.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell4.Multiline = true;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = SummaryRunning.Group;
            this.xrTableCell4.Summary = xrSummary2;
            this.xrTableCell4.Text = "xrTableCell4";
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell4.TextFormatString = "{0:c2}";
            this.xrTableCell4.Weight = 0.8500003051757816D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "sumSum([Solde])")});
            this.xrTableCell5.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell5.Multiline = true;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = SummaryRunning.Group;
            this.xrTableCell5.Summary = xrSummary3;
            this.xrTableCell5.Text = "xrTableCell5";
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell5.TextFormatString = "{0:c2}";
            this.xrTableCell5.Weight = 0.8500003051757816D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "sumSum([EscompteSuggere])")});
            this.xrTableCell6.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell6.Multiline = true;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            xrSummary4.Running = SummaryRunning.Group;
            this.xrTableCell6.Summary = xrSummary4;
            this.xrTableCell6.Text = "xrTableCell6";
            this.xrTableCell6.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell6.TextFormatString = "{0:c2}";
            this.xrTableCell6.Weight = 0.8500003051757816D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "sumSum(IsNull([Solde], 0) - IsNull([EscompteSuggere], 0))")});
            this.xrTableCell7.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] {
            new DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell7.Multiline = true;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new PaddingInfo(2, 3, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            xrSummary5.Running = SummaryRunning.Group;
            this.xrTableCell7.Summary = xrSummary5;
            this.xrTableCell7.Text = "xrTableCell7";
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell7.TextFormatString = "{0:c2}";
            this.xrTableCell7.Weight = 0.8500003051757816D;
            // 
            // XtraEscomptePermisSommaire
            // 
            this.Bands.AddRange(new Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.groupHeaderBand1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Font = new DXFont("Arial", 9.75F);
            this.Margins = new DXMargins(50F, 50F, 25F, 24F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pTitle,
            this.pCompany,
            this.pDate,
            this.pCriteria});
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1});
            this.Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
