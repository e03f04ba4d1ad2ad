using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.PriseInventaire
{
    partial class XtraEcartInventaire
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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hAvant;
        private XRTableCell cAvant;
        private XRTableCell hApres;
        private XRTableCell cApres;
        private XRTableCell hEcart;
        private XRTableCell cEcart;
        private XRTableCell hEcartDollard;
        private XRTableCell cEcartDollard;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tProduit;
        private XRTableCell tDescription;
        private XRTableCell tUM;
        private XRTableCell tAvant;
        private XRTableCell tApres;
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
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.1D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.1D, "[Produit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.3D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.3D, "[DescriptionFr]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hAvant = Gabarit.Cellule("hAvant", "Avant", 0.8D);
            cAvant = Gabarit.Cellule("cAvant", null, 0.8D, "[QteAvant]", "{0:n2}");
            hApres = Gabarit.Cellule("hApres", "Après", 0.8D);
            cApres = Gabarit.Cellule("cApres", null, 0.8D, "[QteApres]", "{0:n2}");
            hEcart = Gabarit.Cellule("hEcart", "Écart", 0.8D, null, null, true);
            cEcart = Gabarit.Cellule("cEcart", null, 0.8D, "[GetEcartQuantite]", "{0:n2}", true);
            hEcartDollard = Gabarit.Cellule("hEcartDollard", "Écart $", 1.0D, null, null, true);
            cEcartDollard = Gabarit.Cellule("cEcartDollard", null, 1.0D, "[GetEcartDollard]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hProduit, hDescription, hUM, hAvant, hApres, hEcart, hEcartDollard);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cProduit, cDescription, cUM, cAvant, cApres, cEcart, cEcartDollard);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tProduit = Gabarit.Cellule("tProduit", "", 1.1D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.3D);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tAvant = Gabarit.Cellule("tAvant", "", 0.8D);
            tApres = Gabarit.Cellule("tApres", "", 0.8D);
            tEcart = Gabarit.Total("tEcart", "[GetEcartQuantite]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tEcartDollard = Gabarit.Total("tEcartDollard", "[GetEcartDollard]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tProduit, tDescription, tUM, tAvant, tApres, tEcart, tEcartDollard);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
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
