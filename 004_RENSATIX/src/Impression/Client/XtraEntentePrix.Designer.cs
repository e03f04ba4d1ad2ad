using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraEntentePrix
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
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
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hPrixRegulier;
        private XRTableCell cPrixRegulier;
        private XRTableCell hPrixNet;
        private XRTableCell cPrixNet;
        private XRSubreport sbCategories;
        private ReportFooterBand ReportFooter;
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
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.2D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.2D, "[NumeroProduit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 3.0D);
            cDescription = Gabarit.Cellule("cDescription", null, 3.0D, "[DescriptionProduit]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hPrixRegulier = Gabarit.Cellule("hPrixRegulier", "Prix régulier", 1.0D);
            cPrixRegulier = Gabarit.Cellule("cPrixRegulier", null, 1.0D, "[PrixRegulier]", "{0:n2}");
            hPrixNet = Gabarit.Cellule("hPrixNet", "Prix net", 1.0D);
            cPrixNet = Gabarit.Cellule("cPrixNet", null, 1.0D, "[PrixNet]", "{0:n2}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hProduit, hDescription, hUM, hPrixRegulier, hPrixNet);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cProduit, cDescription, cUM, cPrixRegulier, cPrixNet);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            sbCategories = new XRSubreport { Name = "sbCategories", LocationFloat = new DevExpress.Utils.PointFloat(0F, 5F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 30F };
            ReportFooter.Controls.AddRange(new XRControl[] { sbCategories });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
