namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraPayerAuFS
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pBranch;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell colFactureHeader;
        private DevExpress.XtraReports.UI.XRTableCell colClientHeader;
        private DevExpress.XtraReports.UI.XRTableCell colDescriptionHeader;
        private DevExpress.XtraReports.UI.XRTableCell colCategorieHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource PayerAuFS;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.GroupHeaderBand FournisseurGroupHeader;
        private DevExpress.XtraReports.UI.XRTable tblFournisseur;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell colMontantFournisseur;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.GroupFooterBand FournisseurGroupFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DevExpress.Drawing.DXFont CreerPolice(float taille, DevExpress.Drawing.DXFontStyle style)
        {
            return new DevExpress.Drawing.DXFont("Segoe UI", taille, style, DevExpress.Drawing.DXGraphicsUnit.Point,
                new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)0) });
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo objectConstructorInfo1 = new DevExpress.DataAccess.ObjectBinding.ObjectConstructorInfo();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter1 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter2 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter3 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter4 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter5 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.DataAccess.ObjectBinding.Parameter parameter6 = new DevExpress.DataAccess.ObjectBinding.Parameter();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            tblHeader = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            colFactureHeader = new DevExpress.XtraReports.UI.XRTableCell();
            colClientHeader = new DevExpress.XtraReports.UI.XRTableCell();
            colDescriptionHeader = new DevExpress.XtraReports.UI.XRTableCell();
            colCategorieHeader = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            pTitle = new DevExpress.XtraReports.Parameters.Parameter();
            pCompany = new DevExpress.XtraReports.Parameters.Parameter();
            pFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            pToDate = new DevExpress.XtraReports.Parameters.Parameter();
            pBranch = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            FournisseurGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            tblFournisseur = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            colMontantFournisseur = new DevExpress.XtraReports.UI.XRTableCell();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            FournisseurGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            PayerAuFS = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblFournisseur).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PayerAuFS).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            //
            // Detail
            //
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 25F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            Detail.BeforePrint += Detail_BeforePrint;
            //
            // xrTable1
            //
            xrTable1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(5.5631E-05F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.OddStyleName = "xrControlStyle1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(750F, 25F);
            //
            // xrTableRow2
            //
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell1, xrTableCell3, xrTableCell4, xrTableCell5 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            //
            // xrTableCell1
            //
            xrTableCell1.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 2.0999993896484375D;
            //
            // xrTableCell3
            //
            xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NumeroPaiment]")});
            xrTableCell3.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell3.Weight = 1.3500006103515623D;
            //
            // xrTableCell4
            //
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Date]")});
            xrTableCell4.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.TextFormatString = "{0:yyyy-MM-dd}";
            xrTableCell4.Weight = 0.9999993896484374D;
            //
            // xrTableCell5
            //
            xrTableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Montant]")});
            xrTableCell5.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell5.TextFormatString = "{0:c2}";
            xrTableCell5.Weight = 0.94D;
            //
            // TopMargin
            //
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // BottomMargin
            //
            BottomMargin.HeightF = 26.04167F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            //
            // PageHeader
            //
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { tblHeader, xrLabel1, xrLabel2, xrLabel11, xrLabel10, xrLabel13, xrLabel12, xrLabel3 });
            PageHeader.HeightF = 136.4583F;
            PageHeader.Name = "PageHeader";
            //
            // tblHeader
            //
            tblHeader.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblHeader.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = System.Drawing.Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            tblHeader.ForeColor = System.Drawing.Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 99.37496F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(749.0002F, 25F);
            tblHeader.StylePriority.UseBackColor = false;
            tblHeader.StylePriority.UseBorderColor = false;
            tblHeader.StylePriority.UseBorders = false;
            tblHeader.StylePriority.UseBorderWidth = false;
            tblHeader.StylePriority.UseFont = false;
            tblHeader.StylePriority.UseForeColor = false;
            tblHeader.StylePriority.UseTextAlignment = false;
            tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            //
            // xrTableRow1
            //
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { colFactureHeader, colClientHeader, colDescriptionHeader, colCategorieHeader });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            //
            // colFactureHeader
            //
            colFactureHeader.BackColor = System.Drawing.Color.SteelBlue;
            colFactureHeader.BorderColor = System.Drawing.Color.DimGray;
            colFactureHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            colFactureHeader.Borders = DevExpress.XtraPrinting.BorderSide.None;
            colFactureHeader.ForeColor = System.Drawing.Color.White;
            colFactureHeader.Name = "colFactureHeader";
            colFactureHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            colFactureHeader.StylePriority.UseBackColor = false;
            colFactureHeader.StylePriority.UseBorderColor = false;
            colFactureHeader.StylePriority.UseBorderDashStyle = false;
            colFactureHeader.StylePriority.UseBorders = false;
            colFactureHeader.StylePriority.UseForeColor = false;
            colFactureHeader.StylePriority.UsePadding = false;
            colFactureHeader.StylePriority.UseTextAlignment = false;
            colFactureHeader.Text = "Fournisseur de service";
            colFactureHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colFactureHeader.Weight = 5.889588476052888D;
            //
            // colClientHeader
            //
            colClientHeader.BackColor = System.Drawing.Color.SteelBlue;
            colClientHeader.BorderColor = System.Drawing.Color.DimGray;
            colClientHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            colClientHeader.Borders = DevExpress.XtraPrinting.BorderSide.None;
            colClientHeader.ForeColor = System.Drawing.Color.White;
            colClientHeader.Name = "colClientHeader";
            colClientHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 2, 0, 0, 100F);
            colClientHeader.StylePriority.UseBackColor = false;
            colClientHeader.StylePriority.UseBorderColor = false;
            colClientHeader.StylePriority.UseBorderDashStyle = false;
            colClientHeader.StylePriority.UseBorders = false;
            colClientHeader.StylePriority.UseForeColor = false;
            colClientHeader.StylePriority.UsePadding = false;
            colClientHeader.StylePriority.UseTextAlignment = false;
            colClientHeader.Text = "Numéro de paiement";
            colClientHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colClientHeader.Weight = 3.7861641511713398D;
            //
            // colDescriptionHeader
            //
            colDescriptionHeader.BackColor = System.Drawing.Color.SteelBlue;
            colDescriptionHeader.BorderColor = System.Drawing.Color.DimGray;
            colDescriptionHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            colDescriptionHeader.Borders = DevExpress.XtraPrinting.BorderSide.None;
            colDescriptionHeader.ForeColor = System.Drawing.Color.White;
            colDescriptionHeader.Name = "colDescriptionHeader";
            colDescriptionHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            colDescriptionHeader.StylePriority.UseBackColor = false;
            colDescriptionHeader.StylePriority.UseBorderColor = false;
            colDescriptionHeader.StylePriority.UseBorderDashStyle = false;
            colDescriptionHeader.StylePriority.UseBorders = false;
            colDescriptionHeader.StylePriority.UseForeColor = false;
            colDescriptionHeader.StylePriority.UsePadding = false;
            colDescriptionHeader.StylePriority.UseTextAlignment = false;
            colDescriptionHeader.Text = "Date paiement";
            colDescriptionHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            colDescriptionHeader.Weight = 2.804566081506016D;
            //
            // colCategorieHeader
            //
            colCategorieHeader.BackColor = System.Drawing.Color.SteelBlue;
            colCategorieHeader.BorderColor = System.Drawing.Color.DimGray;
            colCategorieHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            colCategorieHeader.Borders = DevExpress.XtraPrinting.BorderSide.None;
            colCategorieHeader.ForeColor = System.Drawing.Color.White;
            colCategorieHeader.Name = "colCategorieHeader";
            colCategorieHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            colCategorieHeader.StylePriority.UseBackColor = false;
            colCategorieHeader.StylePriority.UseBorderColor = false;
            colCategorieHeader.StylePriority.UseBorderDashStyle = false;
            colCategorieHeader.StylePriority.UseBorders = false;
            colCategorieHeader.StylePriority.UseForeColor = false;
            colCategorieHeader.StylePriority.UsePadding = false;
            colCategorieHeader.StylePriority.UseTextAlignment = false;
            colCategorieHeader.Text = "Montant";
            colCategorieHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            colCategorieHeader.Weight = 2.6362920728716643D;
            //
            // xrLabel1
            //
            xrLabel1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrLabel1.BorderColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel1.BorderWidth = 3F;
            xrLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pTitle]")});
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 14F);
            xrLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(5.5631E-05F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(749.9999F, 40.54165F);
            xrLabel1.StylePriority.UseBorderColor = false;
            xrLabel1.StylePriority.UseBorders = false;
            xrLabel1.StylePriority.UseBorderWidth = false;
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // xrLabel2
            //
            xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pCompany]")});
            xrLabel2.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(5.5631E-05F, 49.54166F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(351.0417F, 20.91666F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // xrLabel11
            //
            xrLabel11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pFromDate]")});
            xrLabel11.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 49.54166F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(294.8334F, 20.91666F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.TextFormatString = "{0:MMMM d, yyyy}";
            //
            // xrLabel10
            //
            xrLabel10.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(363.0209F, 49.54166F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(91.14587F, 20.91666F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.Text = "Du";
            //
            // xrLabel13
            //
            xrLabel13.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(363.0209F, 70.45831F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(91.14587F, 20.91664F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.Text = "Au";
            //
            // xrLabel12
            //
            xrLabel12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pToDate]")});
            xrLabel12.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(454.1667F, 70.45831F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(294.8334F, 20.91664F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.TextFormatString = "{0:MMMM d, yyyy}";
            //
            // xrLabel3
            //
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.pBranch]")});
            xrLabel3.Font = CreerPolice(9.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(5.5631E-05F, 70.45831F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(351.0417F, 20.91658F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            //
            // pTitle
            //
            pTitle.Description = "Title";
            pTitle.Name = "pTitle";
            pTitle.Visible = false;
            //
            // pCompany
            //
            pCompany.Description = "Company";
            pCompany.Name = "pCompany";
            pCompany.Visible = false;
            //
            // pFromDate
            //
            pFromDate.Description = "From Date";
            pFromDate.Name = "pFromDate";
            pFromDate.Visible = false;
            //
            // pToDate
            //
            pToDate.Description = "To Date";
            pToDate.Name = "pToDate";
            pToDate.Visible = false;
            //
            // pBranch
            //
            pBranch.Description = "Branch";
            pBranch.Name = "pBranch";
            pBranch.Visible = false;
            //
            // PageFooter
            //
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo1, xrLabel22, xrLabel23, xrLabel24, xrPageInfo2 });
            PageFooter.HeightF = 36.7084F;
            PageFooter.Name = "PageFooter";
            //
            // xrPageInfo1
            //
            xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = CreerPolice(12F, DevExpress.Drawing.DXFontStyle.Regular);
            xrPageInfo1.ForeColor = System.Drawing.Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(650.9583F, 13.70835F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(99.04175F, 23F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseForeColor = false;
            xrPageInfo1.StylePriority.UsePadding = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfo1.TextFormatString = "{0} | {1}";
            //
            // xrLabel22
            //
            xrLabel22.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrLabel22.Font = CreerPolice(12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel22.ForeColor = System.Drawing.Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(602.0416F, 13.70835F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            //
            // xrLabel23
            //
            xrLabel23.Font = CreerPolice(6.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 24.12505F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4584F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
            //
            // xrLabel24
            //
            xrLabel24.Font = CreerPolice(6.75F, DevExpress.Drawing.DXFontStyle.Regular);
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(0F, 11.54167F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.4585F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            //
            // xrPageInfo2
            //
            xrPageInfo2.Font = CreerPolice(7F, DevExpress.Drawing.DXFontStyle.Regular);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45847F, 11.54167F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            //
            // FournisseurGroupHeader
            //
            FournisseurGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { tblFournisseur });
            FournisseurGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("PoseurID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            FournisseurGroupHeader.HeightF = 25F;
            FournisseurGroupHeader.Name = "FournisseurGroupHeader";
            //
            // tblFournisseur
            //
            tblFournisseur.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            tblFournisseur.LocationFloat = new DevExpress.Utils.PointFloat(0.5000353F, 0F);
            tblFournisseur.Name = "tblFournisseur";
            tblFournisseur.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow3 });
            tblFournisseur.SizeF = new System.Drawing.SizeF(748.5001F, 25F);
            //
            // xrTableRow3
            //
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell6, xrTableCell8, xrTableCell9, colMontantFournisseur });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            //
            // xrTableCell6
            //
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NomFS]")});
            xrTableCell6.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell6.Weight = 2.0999993896484375D;
            //
            // xrTableCell8
            //
            xrTableCell8.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell8.Weight = 1.3500006103515623D;
            //
            // xrTableCell9
            //
            xrTableCell9.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell9.Weight = 0.9999993896484374D;
            //
            // colMontantFournisseur
            //
            colMontantFournisseur.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Montant])")});
            colMontantFournisseur.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            colMontantFournisseur.Name = "colMontantFournisseur";
            colMontantFournisseur.StylePriority.UseFont = false;
            colMontantFournisseur.StylePriority.UseTextAlignment = false;
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            colMontantFournisseur.Summary = xrSummary1;
            colMontantFournisseur.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            colMontantFournisseur.TextFormatString = "{0:c2}";
            colMontantFournisseur.Weight = 0.94D;
            //
            // xrControlStyle1
            //
            xrControlStyle1.BackColor = System.Drawing.SystemColors.Control;
            xrControlStyle1.Name = "xrControlStyle1";
            //
            // FournisseurGroupFooter
            //
            FournisseurGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable3 });
            FournisseurGroupFooter.HeightF = 37.5F;
            FournisseurGroupFooter.Name = "FournisseurGroupFooter";
            //
            // xrTable3
            //
            xrTable3.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0.5000353F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow4 });
            xrTable3.SizeF = new System.Drawing.SizeF(748.5001F, 25F);
            //
            // xrTableRow4
            //
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell11, xrTableCell13, xrTableCell14, xrTableCell15 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            //
            // xrTableCell11
            //
            xrTableCell11.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UseTextAlignment = false;
            xrTableCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell11.Weight = 2.0999993896484375D;
            //
            // xrTableCell13
            //
            xrTableCell13.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.StylePriority.UseFont = false;
            xrTableCell13.StylePriority.UseTextAlignment = false;
            xrTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell13.Weight = 1.3500006103515623D;
            //
            // xrTableCell14
            //
            xrTableCell14.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.StylePriority.UseFont = false;
            xrTableCell14.StylePriority.UseTextAlignment = false;
            xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell14.Weight = 0.9999993896484374D;
            //
            // xrTableCell15
            //
            xrTableCell15.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Montant])")});
            xrTableCell15.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.StylePriority.UseFont = false;
            xrTableCell15.StylePriority.UseTextAlignment = false;
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrTableCell15.Summary = xrSummary2;
            xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell15.TextFormatString = "{0:c2}";
            xrTableCell15.Weight = 0.94D;
            //
            // PayerAuFS
            //
            parameter1.Name = "idPoseur";
            parameter1.Type = typeof(int);
            parameter1.ValueInfo = "0";
            parameter2.Name = "noFourn";
            parameter2.Type = typeof(string);
            parameter3.Name = "nomFs";
            parameter3.Type = typeof(string);
            parameter4.Name = "mtn";
            parameter4.Type = typeof(decimal);
            parameter4.ValueInfo = "0";
            parameter5.Name = "date";
            parameter5.Type = typeof(System.DateTime);
            parameter5.ValueInfo = "1753-01-01";
            parameter6.Name = "seq";
            parameter6.Type = typeof(string);
            objectConstructorInfo1.Parameters.AddRange(new DevExpress.DataAccess.ObjectBinding.Parameter[] { parameter1, parameter2, parameter3, parameter4, parameter5, parameter6 });
            PayerAuFS.Constructor = objectConstructorInfo1;
            PayerAuFS.DataSource = typeof(PayerAuFS);
            PayerAuFS.Name = "PayerAuFS";
            //
            // ReportFooter
            //
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            ReportFooter.HeightF = 35.41667F;
            ReportFooter.Name = "ReportFooter";
            //
            // xrTable2
            //
            xrTable2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.5000353F, 10.00001F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5 });
            xrTable2.SizeF = new System.Drawing.SizeF(749.5F, 25F);
            //
            // xrTableRow5
            //
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell10, xrTableCell17, xrTableCell18, xrTableCell19 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            //
            // xrTableCell10
            //
            xrTableCell10.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseFont = false;
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell10.Weight = 2.0999993896484375D;
            //
            // xrTableCell17
            //
            xrTableCell17.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell17.Name = "xrTableCell17";
            xrTableCell17.StylePriority.UseFont = false;
            xrTableCell17.StylePriority.UseTextAlignment = false;
            xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell17.Weight = 1.3500006103515623D;
            //
            // xrTableCell18
            //
            xrTableCell18.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Regular);
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.StylePriority.UseFont = false;
            xrTableCell18.StylePriority.UseTextAlignment = false;
            xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell18.Weight = 0.9999993896484374D;
            //
            // xrTableCell19
            //
            xrTableCell19.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
                new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Montant])")});
            xrTableCell19.Font = CreerPolice(9F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell19.Name = "xrTableCell19";
            xrTableCell19.StylePriority.UseFont = false;
            xrTableCell19.StylePriority.UseTextAlignment = false;
            xrSummary3.IgnoreNullValues = true;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            xrTableCell19.Summary = xrSummary3;
            xrTableCell19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell19.TextFormatString = "{0:c2}";
            xrTableCell19.Weight = 0.94D;
            //
            // XtraPayerAuFS
            //
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader, PageFooter, FournisseurGroupHeader, FournisseurGroupFooter, ReportFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { PayerAuFS });
            DataSource = PayerAuFS;
            Margins = new DevExpress.Drawing.DXMargins(49F, 51F, 25F, 26F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pBranch, pFromDate, pToDate });
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblFournisseur).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).EndInit();
            ((System.ComponentModel.ISupportInitialize)PayerAuFS).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
