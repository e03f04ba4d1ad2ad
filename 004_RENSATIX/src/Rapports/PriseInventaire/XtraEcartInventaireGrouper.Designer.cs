using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.PriseInventaire
{
    partial class XtraEcartInventaireGrouper
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ReportHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private XRLabel lblTitre;
        private XRLabel lblCompagnie;
        private XRLabel lblParam;
        private XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private XRTable tblHeader;
        private XRTable tblDetail;
        private XRTableCell hGroupe;
        private XRTableCell cGroupe;
        private XRTableCell hEcart;
        private XRTableCell cEcart;
        private XRTableCell hEcartDollard;
        private XRTableCell cEcartDollard;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tGroupe;
        private XRTableCell tEcart;
        private XRTableCell tEcartDollard;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pTitle = Gabarit.Parametre("pTitle");
            pCompany = Gabarit.Parametre("pCompany");
            pParam = Gabarit.Parametre("pParam");
            pFromDate = Gabarit.Parametre("pFromDate", typeof(System.DateTime));
            pToDate = Gabarit.Parametre("pToDate", typeof(System.DateTime));
            hGroupe = Gabarit.Cellule("hGroupe", "Groupe", 3.0D);
            cGroupe = Gabarit.Cellule("cGroupe", null, 3.0D, "[DescriptionFrCat]");
            hEcart = Gabarit.Cellule("hEcart", "Écart qté", 1.2D, null, null, true);
            cEcart = Gabarit.Cellule("cEcart", null, 1.2D, "[EcartQuantiteGrouper]", "{0:n2}", true);
            hEcartDollard = Gabarit.Cellule("hEcartDollard", "Écart $", 1.2D, null, null, true);
            cEcartDollard = Gabarit.Cellule("cEcartDollard", null, 1.2D, "[EcartDollardGrouper]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hGroupe, hEcart, hEcartDollard);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cGroupe, cEcart, cEcartDollard);
            tGroupe = Gabarit.Cellule("tGroupe", "", 3.0D);
            tEcart = Gabarit.Total("tEcart", "[EcartQuantiteGrouper]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tEcartDollard = Gabarit.Total("tEcartDollard", "[EcartDollardGrouper]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tGroupe, tEcart, tEcartDollard);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            // Printed only as a subreport (XtraJumelerRapports), where page headers are not printed: the title and headings head the report instead.
            PageHeader = new ReportHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
