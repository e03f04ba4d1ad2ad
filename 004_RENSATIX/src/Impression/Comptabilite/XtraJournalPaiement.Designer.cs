using System.Drawing;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Paiement = RENSATIX.Comptabilite.Client.TransfertClient.Paiement;

namespace RENSATIX.Impression.Comptabilite
{
    partial class XtraJournalPaiement
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            XRSummary xrSummary3 = new XRSummary();
            XRSummary xrSummary4 = new XRSummary();
            XRSummary xrSummary5 = new XRSummary();
            XRSummary xrSummary6 = new XRSummary();
            this.Detail = new DetailBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.PageHeader = new PageHeaderBand();
            this.xrLabel1 = new XRLabel();
            this.pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel2 = new XRLabel();
            this.pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel3 = new XRLabel();
            this.pBranch = new DevExpress.XtraReports.Parameters.Parameter();
            this.tblHeader = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell40 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrLabel4 = new XRLabel();
            this.pDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageFooter = new PageFooterBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel22 = new XRLabel();
            this.xrLabel23 = new XRLabel();
            this.xrLabel24 = new XRLabel();
            this.xrPageInfo2 = new XRPageInfo();
            this.Total = new CalculatedField();
            this.xrControlStyle1 = new XRControlStyle();
            this.ReportFooter = new ReportFooterBand();
            this.tblPaiementsAnnules = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell32 = new XRTableCell();
            this.xrTableCell27 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.xrTableCell29 = new XRTableCell();
            this.xrTableCell30 = new XRTableCell();
            this.xrTableCell31 = new XRTableCell();
            this.xrLabel9 = new XRLabel();
            this.lblPaiement = new XRLabel();
            this.lblDepot = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.xrLabel7 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.tblTotaux = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell25 = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.xrLabel5 = new XRLabel();
            this.xrTable2 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.GroupHeader1 = new GroupHeaderBand();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrLabel10 = new XRLabel();
            this.tblTotauxGroupe = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell36 = new XRTableCell();
            this.xrTableCell37 = new XRTableCell();
            this.xrLabel11 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.lblDepotGroupe = new XRLabel();
            this.lblPaiementGroupe = new XRLabel();
            this.xrTable3 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell33 = new XRTableCell();
            this.xrTableCell34 = new XRTableCell();
            this.xrTableCell35 = new XRTableCell();
            this.Paiement = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.xrTableCell38 = new XRTableCell();
            this.xrTableCell39 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.xrTableCell42 = new XRTableCell();
            this.xrTableCell43 = new XRTableCell();
            this.xrTableCell44 = new XRTableCell();
            this.xrTableCell45 = new XRTableCell();
            this.xrTableCell46 = new XRTableCell();
            this.xrTableCell47 = new XRTableCell();
            this.xrTableCell48 = new XRTableCell();
            this.xrTableCell49 = new XRTableCell();
            this.xrTableCell50 = new XRTableCell();
            this.xrTableCell51 = new XRTableCell();
            this.xrTableCell52 = new XRTableCell();
            this.xrTableCell53 = new XRTableCell();
            this.xrTableCell54 = new XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPaiementsAnnules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotaux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotauxGroupe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Paiement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTable1 });
            this.Detail.HeightF = 25F;
            this.Detail.Name = "Detail";
            this.Detail.OddStyleName = "xrControlStyle1";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTable1
            // 
            this.xrTable1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow2 });
            this.xrTable1.SizeF = new SizeF(999.0417F, 25F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell11,
            this.xrTableCell12,
            this.xrTableCell13,
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell16,
            this.xrTableCell17,
            this.xrTableCell18,
            this.xrTableCell19,
            this.xrTableCell20,
            this.xrTableCell21});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.CanGrow = false;
            this.xrTableCell11.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "FactureToString") });
            this.xrTableCell11.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell11.Weight = 0.6999999983492263D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.CanGrow = false;
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Reference") });
            this.xrTableCell12.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell12.Weight = 0.6999999975238366D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.CanGrow = false;
            this.xrTableCell13.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DateRef", "{0:yyyy-MM-dd}") });
            this.xrTableCell13.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell13.Weight = 0.7500003855966638D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.CanGrow = false;
            this.xrTableCell14.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Client") });
            this.xrTableCell14.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell14.Weight = 0.7999999773221708D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.CanShrink = true;
            this.xrTableCell15.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "NomClient") });
            this.xrTableCell15.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UsePadding = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell15.Weight = 1.5999999534152607D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.CanShrink = true;
            this.xrTableCell16.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Montant", "{0:c2}") });
            this.xrTableCell16.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell16.Weight = 0.7999999731035282D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.CanShrink = true;
            this.xrTableCell17.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Escompte", "{0:c2}") });
            this.xrTableCell17.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell17.Weight = 0.7999999731035281D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.CanShrink = true;
            this.xrTableCell18.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Total", "{0:c2}") });
            this.xrTableCell18.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.StylePriority.UseTextAlignment = false;
            this.xrTableCell18.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell18.Weight = 0.7999989812822554D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.CanGrow = false;
            this.xrTableCell19.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "DatePaye", "{0:yyyy-MM-dd}") });
            this.xrTableCell19.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.Padding = new PaddingInfo(10, 0, 0, 0, 100F);
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UsePadding = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell19.Weight = 0.9999995883322582D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.CanShrink = true;
            this.xrTableCell20.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ModePaiement") });
            this.xrTableCell20.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 0.9999995883322582D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.CanShrink = true;
            this.xrTableCell21.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Usager") });
            this.xrTableCell21.Font = new DXFont("Segoe UI", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell21.Weight = 1.0404182888369116D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 25F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] {
            this.xrLabel1,
            this.xrLabel2,
            this.xrLabel3,
            this.tblHeader,
            this.xrLabel4});
            this.PageHeader.HeightF = 123.9583F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLabel1
            // 
            this.xrLabel1.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrLabel1.BorderColor = Color.FromArgb(70, 130, 180);
            this.xrLabel1.Borders = BorderSide.Bottom;
            this.xrLabel1.BorderWidth = 3F;
            this.xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pTitle, "Text", "") });
            this.xrLabel1.Font = new DXFont("Segoe UI", 14F);
            this.xrLabel1.ForeColor = Color.FromArgb(70, 130, 180);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(999.9999F, 40.54F);
            this.xrLabel1.StylePriority.UseBorderColor = false;
            this.xrLabel1.StylePriority.UseBorders = false;
            this.xrLabel1.StylePriority.UseBorderWidth = false;
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pTitle
            // 
            this.pTitle.Description = "Title";
            this.pTitle.Name = "pTitle";
            this.pTitle.Visible = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pCompany, "Text", "") });
            this.xrLabel2.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.54166F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(351.0417F, 20.91666F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pCompany
            // 
            this.pCompany.Description = "Company";
            this.pCompany.Name = "pCompany";
            this.pCompany.Visible = false;
            // 
            // xrLabel3
            // 
            this.xrLabel3.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pBranch, "Text", "") });
            this.xrLabel3.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.45828F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(351.0417F, 20.91658F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pBranch
            // 
            this.pBranch.Description = "Branch";
            this.pBranch.Name = "pBranch";
            this.pBranch.Visible = false;
            // 
            // tblHeader
            // 
            this.tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.tblHeader.BackColor = Color.FromArgb(70, 130, 180);
            this.tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
            this.tblHeader.Borders = BorderSide.Top;
            this.tblHeader.BorderWidth = 1F;
            this.tblHeader.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.tblHeader.ForeColor = Color.White;
            this.tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 91.37484F);
            this.tblHeader.Name = "tblHeader";
            this.tblHeader.Rows.AddRange(new XRTableRow[] { this.xrTableRow1 });
            this.tblHeader.SizeF = new SizeF(999.9999F, 25F);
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
            this.xrTableCell1,
            this.xrTableCell40,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell7,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = Color.SteelBlue;
            this.xrTableCell1.BorderColor = Color.DimGray;
            this.xrTableCell1.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell1.Borders = BorderSide.None;
            this.xrTableCell1.CanGrow = false;
            this.xrTableCell1.ForeColor = Color.White;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseBorderColor = false;
            this.xrTableCell1.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseForeColor = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = "Facture";
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 6.536855408675771D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.BackColor = Color.SteelBlue;
            this.xrTableCell40.BorderColor = Color.DimGray;
            this.xrTableCell40.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell40.Borders = BorderSide.None;
            this.xrTableCell40.CanGrow = false;
            this.xrTableCell40.ForeColor = Color.White;
            this.xrTableCell40.Name = "xrTableCell40";
            this.xrTableCell40.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell40.StylePriority.UseBackColor = false;
            this.xrTableCell40.StylePriority.UseBorderColor = false;
            this.xrTableCell40.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell40.StylePriority.UseBorders = false;
            this.xrTableCell40.StylePriority.UseForeColor = false;
            this.xrTableCell40.StylePriority.UsePadding = false;
            this.xrTableCell40.StylePriority.UseTextAlignment = false;
            this.xrTableCell40.Text = "Réf.";
            this.xrTableCell40.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell40.Weight = 6.536855377688099D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BackColor = Color.SteelBlue;
            this.xrTableCell2.BorderColor = Color.DimGray;
            this.xrTableCell2.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell2.Borders = BorderSide.None;
            this.xrTableCell2.CanGrow = false;
            this.xrTableCell2.ForeColor = Color.White;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseBackColor = false;
            this.xrTableCell2.StylePriority.UseBorderColor = false;
            this.xrTableCell2.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseForeColor = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "Date ref.";
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 7.003774825687572D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = Color.SteelBlue;
            this.xrTableCell3.BorderColor = Color.DimGray;
            this.xrTableCell3.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell3.Borders = BorderSide.None;
            this.xrTableCell3.CanGrow = false;
            this.xrTableCell3.ForeColor = Color.White;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseBorderColor = false;
            this.xrTableCell3.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseForeColor = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = "Client";
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell3.Weight = 7.47069186908891D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = Color.SteelBlue;
            this.xrTableCell4.BorderColor = Color.DimGray;
            this.xrTableCell4.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell4.Borders = BorderSide.None;
            this.xrTableCell4.CanShrink = true;
            this.xrTableCell4.ForeColor = Color.White;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseBackColor = false;
            this.xrTableCell4.StylePriority.UseBorderColor = false;
            this.xrTableCell4.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell4.StylePriority.UseBorders = false;
            this.xrTableCell4.StylePriority.UseForeColor = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "Nom du client";
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell4.Weight = 14.941382225335508D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.BackColor = Color.SteelBlue;
            this.xrTableCell7.BorderColor = Color.DimGray;
            this.xrTableCell7.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell7.Borders = BorderSide.None;
            this.xrTableCell7.CanShrink = true;
            this.xrTableCell7.ForeColor = Color.White;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseBorderColor = false;
            this.xrTableCell7.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell7.StylePriority.UseBorders = false;
            this.xrTableCell7.StylePriority.UseForeColor = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = "Montant";
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell7.Weight = 7.470691741306678D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.SteelBlue;
            this.xrTableCell5.BorderColor = Color.DimGray;
            this.xrTableCell5.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell5.Borders = BorderSide.None;
            this.xrTableCell5.CanShrink = true;
            this.xrTableCell5.ForeColor = Color.White;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseBorderColor = false;
            this.xrTableCell5.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseForeColor = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = "Escompte";
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell5.Weight = 7.4706860416214695D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.BackColor = Color.SteelBlue;
            this.xrTableCell6.BorderColor = Color.DimGray;
            this.xrTableCell6.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell6.Borders = BorderSide.None;
            this.xrTableCell6.CanShrink = true;
            this.xrTableCell6.ForeColor = Color.White;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseBackColor = false;
            this.xrTableCell6.StylePriority.UseBorderColor = false;
            this.xrTableCell6.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell6.StylePriority.UseBorders = false;
            this.xrTableCell6.StylePriority.UseForeColor = false;
            this.xrTableCell6.StylePriority.UsePadding = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = "Paiement";
            this.xrTableCell6.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell6.Weight = 7.470706346750591D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.BackColor = Color.SteelBlue;
            this.xrTableCell8.BorderColor = Color.DimGray;
            this.xrTableCell8.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell8.Borders = BorderSide.None;
            this.xrTableCell8.CanGrow = false;
            this.xrTableCell8.ForeColor = Color.White;
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Padding = new PaddingInfo(10, 0, 0, 0, 100F);
            this.xrTableCell8.StylePriority.UseBackColor = false;
            this.xrTableCell8.StylePriority.UseBorderColor = false;
            this.xrTableCell8.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell8.StylePriority.UseBorders = false;
            this.xrTableCell8.StylePriority.UseForeColor = false;
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "Date payé";
            this.xrTableCell8.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell8.Weight = 9.338361464470704D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.BackColor = Color.SteelBlue;
            this.xrTableCell9.BorderColor = Color.DimGray;
            this.xrTableCell9.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell9.Borders = BorderSide.None;
            this.xrTableCell9.CanShrink = true;
            this.xrTableCell9.ForeColor = Color.White;
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseBackColor = false;
            this.xrTableCell9.StylePriority.UseBorderColor = false;
            this.xrTableCell9.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseForeColor = false;
            this.xrTableCell9.StylePriority.UsePadding = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.Text = "Mode de pmt";
            this.xrTableCell9.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell9.Weight = 9.338361464470704D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.BackColor = Color.SteelBlue;
            this.xrTableCell10.BorderColor = Color.DimGray;
            this.xrTableCell10.BorderDashStyle = BorderDashStyle.DashDot;
            this.xrTableCell10.Borders = BorderSide.None;
            this.xrTableCell10.CanShrink = true;
            this.xrTableCell10.ForeColor = Color.White;
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell10.StylePriority.UseBackColor = false;
            this.xrTableCell10.StylePriority.UseBorderColor = false;
            this.xrTableCell10.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UseForeColor = false;
            this.xrTableCell10.StylePriority.UsePadding = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = "Usager";
            this.xrTableCell10.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell10.Weight = 9.805273997094632D;
            // 
            // xrLabel4
            // 
            this.xrLabel4.DataBindings.AddRange(new XRBinding[] { new XRBinding(this.pDate, "Text", "") });
            this.xrLabel4.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(351.0416F, 49.54163F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(399.9582F, 20.91666F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // pDate
            // 
            this.pDate.Description = "Date";
            this.pDate.Name = "pDate";
            this.pDate.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrPageInfo1,
            this.xrLabel22,
            this.xrLabel23,
            this.xrLabel24,
            this.xrPageInfo2});
            this.PageFooter.HeightF = 36.54168F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrPageInfo1.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrPageInfo1.ForeColor = Color.DimGray;
            this.xrPageInfo1.Format = "{0} | {1}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(900F, 13.54167F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 7, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(99.04175F, 23.00001F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseForeColor = false;
            this.xrPageInfo1.StylePriority.UsePadding = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel22
            // 
            this.xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
            this.xrLabel22.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(851.0835F, 13.54167F);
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
            this.xrLabel23.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.95833F);
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel23.SizeF = new SizeF(361.4586F, 12.58335F);
            this.xrLabel23.StylePriority.UseFont = false;
            this.xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.progiciel.example";
            // 
            // xrLabel24
            // 
            this.xrLabel24.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 11.37498F);
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel24.SizeF = new SizeF(61.45844F, 12.58335F);
            this.xrLabel24.StylePriority.UseFont = false;
            this.xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont("Segoe UI", 7F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrPageInfo2.Format = "{0:MMMM d, yyyy}";
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45838F, 11.37498F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(300.0002F, 12.58335F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Total
            // 
            this.Total.Expression = "[Montant] + [Escompte]";
            this.Total.Name = "Total";
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = SystemColors.Control;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new XRControl[] {
            this.tblPaiementsAnnules,
            this.xrLabel9,
            this.lblPaiement,
            this.lblDepot,
            this.xrLabel8,
            this.xrLabel7,
            this.xrLabel6,
            this.tblTotaux,
            this.xrLabel5,
            this.xrTable2});
            this.ReportFooter.HeightF = 150.5F;
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.BeforePrint += new BeforePrintEventHandler(this.ReportFooter_BeforePrint);
            // 
            // tblPaiementsAnnules
            // 
            this.tblPaiementsAnnules.LocationFloat = new DevExpress.Utils.PointFloat(0F, 132.7917F);
            this.tblPaiementsAnnules.Name = "tblPaiementsAnnules";
            this.tblPaiementsAnnules.Rows.AddRange(new XRTableRow[] { this.xrTableRow5 });
            this.tblPaiementsAnnules.SizeF = new SizeF(535.0001F, 17.70833F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell32,
            this.xrTableCell27,
            this.xrTableCell28,
            this.xrTableCell29,
            this.xrTableCell30,
            this.xrTableCell31});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.StylePriority.UseTextAlignment = false;
            this.xrTableCell32.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell32.Weight = 0.7000003051757813D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.StylePriority.UseFont = false;
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell27.Weight = 0.7000003051757813D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.StylePriority.UseTextAlignment = false;
            this.xrTableCell28.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell28.Weight = 0.7499998474121093D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.StylePriority.UseFont = false;
            this.xrTableCell29.StylePriority.UseTextAlignment = false;
            this.xrTableCell29.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell29.Weight = 0.799999237060547D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.CanGrow = false;
            this.xrTableCell30.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.StylePriority.UsePadding = false;
            this.xrTableCell30.StylePriority.UseTextAlignment = false;
            this.xrTableCell30.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell30.Weight = 1.6000004177405418D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell31.Name = "xrTableCell31";
            this.xrTableCell31.StylePriority.UseFont = false;
            this.xrTableCell31.StylePriority.UseTextAlignment = false;
            this.xrTableCell31.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell31.Weight = 0.7999998639353708D;
            // 
            // xrLabel9
            // 
            this.xrLabel9.CanShrink = true;
            this.xrLabel9.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Underline, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 109.7917F);
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(294.9999F, 23.00001F);
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UsePadding = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = "Paiements transférés annulés";
            this.xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // lblPaiement
            // 
            this.lblPaiement.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.lblPaiement.LocationFloat = new DevExpress.Utils.PointFloat(435F, 51.12502F);
            this.lblPaiement.Name = "lblPaiement";
            this.lblPaiement.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.lblPaiement.SizeF = new SizeF(100F, 17.70833F);
            this.lblPaiement.StylePriority.UseFont = false;
            this.lblPaiement.StylePriority.UsePadding = false;
            this.lblPaiement.StylePriority.UseTextAlignment = false;
            this.lblPaiement.TextAlignment = TextAlignment.MiddleRight;
            // 
            // lblDepot
            // 
            this.lblDepot.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.lblDepot.LocationFloat = new DevExpress.Utils.PointFloat(435F, 68.83335F);
            this.lblDepot.Name = "lblDepot";
            this.lblDepot.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.lblDepot.SizeF = new SizeF(100F, 17.70834F);
            this.lblDepot.StylePriority.UseFont = false;
            this.lblDepot.StylePriority.UsePadding = false;
            this.lblDepot.StylePriority.UseTextAlignment = false;
            this.lblDepot.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel8
            // 
            this.xrLabel8.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(295F, 68.83335F);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(140F, 17.70833F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UsePadding = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "Dépôt";
            this.xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            this.xrLabel7.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(295F, 51.12502F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(140F, 17.70833F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UsePadding = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "Paiement";
            this.xrLabel7.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            this.xrLabel6.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold | DXFontStyle.Underline, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(295F, 28.125F);
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(140F, 23F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UsePadding = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = "Inclut l'escompte";
            this.xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // tblTotaux
            // 
            this.tblTotaux.LocationFloat = new DevExpress.Utils.PointFloat(0F, 51.12502F);
            this.tblTotaux.Name = "tblTotaux";
            this.tblTotaux.Rows.AddRange(new XRTableRow[] { this.xrTableRow4 });
            this.tblTotaux.SizeF = new SizeF(295F, 17.70833F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell25,
            this.xrTableCell26});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.StylePriority.UseFont = false;
            this.xrTableCell25.StylePriority.UseTextAlignment = false;
            this.xrTableCell25.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell25.Weight = 1.4000001525878907D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.Padding = new PaddingInfo(0, 10, 0, 0, 100F);
            this.xrTableCell26.StylePriority.UseFont = false;
            this.xrTableCell26.StylePriority.UsePadding = false;
            this.xrTableCell26.StylePriority.UseTextAlignment = false;
            this.xrTableCell26.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell26.Weight = 1.5499998474121093D;
            // 
            // xrLabel5
            // 
            this.xrLabel5.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold | DXFontStyle.Underline, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28.125F);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(140F, 23F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UsePadding = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = "Exclue l'escompte";
            this.xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.525879E-05F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] { this.xrTableRow3 });
            this.xrTable2.SizeF = new SizeF(999.0417F, 25F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell51,
            this.xrTableCell50,
            this.xrTableCell49,
            this.xrTableCell48,
            this.xrTableCell47,
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCell24,
            this.xrTableCell52,
            this.xrTableCell53,
            this.xrTableCell54});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.CanShrink = true;
            this.xrTableCell22.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Montant") });
            this.xrTableCell22.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:c2}";
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = SummaryRunning.Report;
            this.xrTableCell22.Summary = xrSummary1;
            this.xrTableCell22.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell22.Weight = 0.7999993896484375D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.CanShrink = true;
            this.xrTableCell23.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Escompte") });
            this.xrTableCell23.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:c2}";
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = SummaryRunning.Report;
            this.xrTableCell23.Summary = xrSummary2;
            this.xrTableCell23.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell23.Weight = 0.7999993896484376D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.CanShrink = true;
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Total") });
            this.xrTableCell24.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:c2}";
            xrSummary3.IgnoreNullValues = true;
            xrSummary3.Running = SummaryRunning.Report;
            this.xrTableCell24.Summary = xrSummary3;
            this.xrTableCell24.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell24.Weight = 0.8000018310546875D;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] { new GroupField("DatePaye", XRColumnSortOrder.None) });
            this.GroupHeader1.HeightF = 11.45833F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.PageBreak = PageBreak.AfterBand;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrLabel10,
            this.tblTotauxGroupe,
            this.xrLabel11,
            this.xrLabel12,
            this.xrLabel13,
            this.lblDepotGroupe,
            this.lblPaiementGroupe,
            this.xrTable3});
            this.GroupFooter1.HeightF = 87.35417F;
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.BeforePrint += new BeforePrintEventHandler(this.GroupFooter1_BeforePrint);
            // 
            // xrLabel10
            // 
            this.xrLabel10.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold | DXFontStyle.Underline, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28.93748F);
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new PaddingInfo(0, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(140F, 23F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UsePadding = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = "Exclue l'escompte";
            this.xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // tblTotauxGroupe
            // 
            this.tblTotauxGroupe.LocationFloat = new DevExpress.Utils.PointFloat(0F, 51.9375F);
            this.tblTotauxGroupe.Name = "tblTotauxGroupe";
            this.tblTotauxGroupe.Rows.AddRange(new XRTableRow[] { this.xrTableRow7 });
            this.tblTotauxGroupe.SizeF = new SizeF(295F, 17.70833F);
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell36,
            this.xrTableCell37});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell36.Name = "xrTableCell36";
            this.xrTableCell36.StylePriority.UseFont = false;
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell36.Weight = 1.4000001525878907D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.Padding = new PaddingInfo(0, 10, 0, 0, 100F);
            this.xrTableCell37.StylePriority.UseFont = false;
            this.xrTableCell37.StylePriority.UsePadding = false;
            this.xrTableCell37.StylePriority.UseTextAlignment = false;
            this.xrTableCell37.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell37.Weight = 1.5499998474121093D;
            // 
            // xrLabel11
            // 
            this.xrLabel11.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold | DXFontStyle.Underline, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(295F, 28.93748F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(140F, 23F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UsePadding = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "Inclut l'escompte";
            this.xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(295F, 51.9375F);
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(140F, 17.70833F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UsePadding = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = "Paiement";
            this.xrLabel12.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel13
            // 
            this.xrLabel13.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(295F, 69.64583F);
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(140F, 17.70833F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UsePadding = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = "Dépôt";
            this.xrLabel13.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // lblDepotGroupe
            // 
            this.lblDepotGroupe.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.lblDepotGroupe.LocationFloat = new DevExpress.Utils.PointFloat(435F, 69.64583F);
            this.lblDepotGroupe.Name = "lblDepotGroupe";
            this.lblDepotGroupe.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.lblDepotGroupe.SizeF = new SizeF(100F, 17.70834F);
            this.lblDepotGroupe.StylePriority.UseFont = false;
            this.lblDepotGroupe.StylePriority.UsePadding = false;
            this.lblDepotGroupe.StylePriority.UseTextAlignment = false;
            this.lblDepotGroupe.TextAlignment = TextAlignment.MiddleRight;
            // 
            // lblPaiementGroupe
            // 
            this.lblPaiementGroupe.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.lblPaiementGroupe.LocationFloat = new DevExpress.Utils.PointFloat(435F, 51.9375F);
            this.lblPaiementGroupe.Name = "lblPaiementGroupe";
            this.lblPaiementGroupe.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            this.lblPaiementGroupe.SizeF = new SizeF(100F, 17.70833F);
            this.lblPaiementGroupe.StylePriority.UseFont = false;
            this.lblPaiementGroupe.StylePriority.UsePadding = false;
            this.lblPaiementGroupe.StylePriority.UseTextAlignment = false;
            this.lblPaiementGroupe.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrTable3
            // 
            this.xrTable3.AnchorHorizontal = HorizontalAnchorStyles.Both;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(1.525879E-05F, 0F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] { this.xrTableRow6 });
            this.xrTable3.SizeF = new SizeF(999.0417F, 25F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell43,
            this.xrTableCell42,
            this.xrTableCell41,
            this.xrTableCell39,
            this.xrTableCell38,
            this.xrTableCell33,
            this.xrTableCell34,
            this.xrTableCell35,
            this.xrTableCell44,
            this.xrTableCell45,
            this.xrTableCell46});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.CanShrink = true;
            this.xrTableCell33.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Montant") });
            this.xrTableCell33.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.StylePriority.UseFont = false;
            this.xrTableCell33.StylePriority.UseTextAlignment = false;
            xrSummary4.FormatString = "{0:c2}";
            xrSummary4.IgnoreNullValues = true;
            xrSummary4.Running = SummaryRunning.Group;
            this.xrTableCell33.Summary = xrSummary4;
            this.xrTableCell33.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell33.Weight = 0.7999993896484375D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.CanShrink = true;
            this.xrTableCell34.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Escompte") });
            this.xrTableCell34.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.StylePriority.UseFont = false;
            this.xrTableCell34.StylePriority.UseTextAlignment = false;
            xrSummary5.FormatString = "{0:c2}";
            xrSummary5.IgnoreNullValues = true;
            xrSummary5.Running = SummaryRunning.Group;
            this.xrTableCell34.Summary = xrSummary5;
            this.xrTableCell34.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell34.Weight = 0.7999993896484376D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.CanShrink = true;
            this.xrTableCell35.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Total") });
            this.xrTableCell35.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell35.Name = "xrTableCell35";
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.StylePriority.UseTextAlignment = false;
            xrSummary6.FormatString = "{0:c2}";
            xrSummary6.IgnoreNullValues = true;
            xrSummary6.Running = SummaryRunning.Group;
            this.xrTableCell35.Summary = xrSummary6;
            this.xrTableCell35.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell35.Weight = 0.8000018310546875D;
            // 
            // Paiement
            // 
            this.Paiement.DataSource = typeof(Paiement);
            this.Paiement.Name = "Paiement";
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.CanShrink = true;
            this.xrTableCell38.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell38.Name = "xrTableCell38";
            this.xrTableCell38.StylePriority.UseFont = false;
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell38.Weight = 1.5999969482426533D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.CanGrow = false;
            this.xrTableCell39.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell39.Name = "xrTableCell39";
            this.xrTableCell39.StylePriority.UseFont = false;
            this.xrTableCell39.StylePriority.UseTextAlignment = false;
            this.xrTableCell39.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell39.Weight = 0.7999994768416604D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.CanGrow = false;
            this.xrTableCell41.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell41.Name = "xrTableCell41";
            this.xrTableCell41.StylePriority.UseFont = false;
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            this.xrTableCell41.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell41.Weight = 0.7500000910857191D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.CanGrow = false;
            this.xrTableCell42.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell42.Name = "xrTableCell42";
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.StylePriority.UseTextAlignment = false;
            this.xrTableCell42.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell42.Weight = 0.700000246379844D;
            // 
            // xrTableCell43
            // 
            this.xrTableCell43.CanGrow = false;
            this.xrTableCell43.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell43.Name = "xrTableCell43";
            this.xrTableCell43.StylePriority.UseFont = false;
            this.xrTableCell43.StylePriority.UseTextAlignment = false;
            this.xrTableCell43.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell43.Weight = 0.700000246379844D;
            // 
            // xrTableCell44
            // 
            this.xrTableCell44.CanGrow = false;
            this.xrTableCell44.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell44.Name = "xrTableCell44";
            this.xrTableCell44.StylePriority.UseFont = false;
            this.xrTableCell44.StylePriority.UseTextAlignment = false;
            this.xrTableCell44.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell44.Weight = 1.000000611917683D;
            // 
            // xrTableCell45
            // 
            this.xrTableCell45.CanShrink = true;
            this.xrTableCell45.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell45.Name = "xrTableCell45";
            this.xrTableCell45.StylePriority.UseFont = false;
            this.xrTableCell45.StylePriority.UseTextAlignment = false;
            this.xrTableCell45.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell45.Weight = 1.000000611917683D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.CanShrink = true;
            this.xrTableCell46.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.StylePriority.UseTextAlignment = false;
            this.xrTableCell46.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell46.Weight = 1.0404180926520343D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.CanShrink = true;
            this.xrTableCell47.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.StylePriority.UseTextAlignment = false;
            this.xrTableCell47.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell47.Weight = 1.6000003051756067D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.CanGrow = false;
            this.xrTableCell48.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell48.Name = "xrTableCell48";
            this.xrTableCell48.StylePriority.UseFont = false;
            this.xrTableCell48.StylePriority.UseTextAlignment = false;
            this.xrTableCell48.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell48.Weight = 0.7999988010953103D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.CanGrow = false;
            this.xrTableCell49.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.StylePriority.UseTextAlignment = false;
            this.xrTableCell49.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell49.Weight = 0.7500009451105424D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.CanGrow = false;
            this.xrTableCell50.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.StylePriority.UseTextAlignment = false;
            this.xrTableCell50.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell50.Weight = 0.6999998836189603D;
            // 
            // xrTableCell51
            // 
            this.xrTableCell51.CanGrow = false;
            this.xrTableCell51.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell51.Name = "xrTableCell51";
            this.xrTableCell51.StylePriority.UseFont = false;
            this.xrTableCell51.StylePriority.UseTextAlignment = false;
            this.xrTableCell51.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell51.Weight = 0.6999998836189603D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.CanGrow = false;
            this.xrTableCell52.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StylePriority.UseFont = false;
            this.xrTableCell52.StylePriority.UseTextAlignment = false;
            this.xrTableCell52.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell52.Weight = 0.9999969278108961D;
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.CanShrink = true;
            this.xrTableCell53.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StylePriority.UseFont = false;
            this.xrTableCell53.StylePriority.UseTextAlignment = false;
            this.xrTableCell53.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell53.Weight = 0.9999969278108961D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.CanShrink = true;
            this.xrTableCell54.Font = new DXFont("Segoe UI", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", (byte)0) });
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.StylePriority.UseTextAlignment = false;
            this.xrTableCell54.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell54.Weight = 1.0404205033703844D;
            // 
            // XtraJournalPaiement
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter,
            this.ReportFooter,
            this.GroupHeader1,
            this.GroupFooter1});
            this.CalculatedFields.AddRange(new CalculatedField[] { this.Total });
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { this.Paiement });
            this.DataSource = this.Paiement;
            this.Landscape = true;
            this.Margins = new DXMargins(48F, 52F, 25F, 25F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pTitle,
            this.pCompany,
            this.pBranch,
            this.pDate});
            this.StyleSheet.AddRange(new XRControlStyle[] { this.xrControlStyle1 });
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPaiementsAnnules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotaux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTotauxGroupe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Paiement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pBranch;
        private DevExpress.XtraReports.Parameters.Parameter pDate;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRTable tblHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRLabel xrLabel4;
        private PageFooterBand PageFooter;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        private XRPageInfo xrPageInfo2;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource Paiement;
        private CalculatedField Total;
        private XRControlStyle xrControlStyle1;
        private ReportFooterBand ReportFooter;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRLabel xrLabel5;
        private XRTable tblTotaux;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRLabel lblPaiement;
        private XRLabel lblDepot;
        private XRLabel xrLabel8;
        private XRLabel xrLabel7;
        private XRLabel xrLabel6;
        private XRTable tblPaiementsAnnules;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRLabel xrLabel9;
        private XRTableCell xrTableCell32;
        private GroupHeaderBand GroupHeader1;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable3;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRLabel xrLabel10;
        private XRTable tblTotauxGroupe;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRLabel lblDepotGroupe;
        private XRLabel lblPaiementGroupe;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell46;
    }
}
