using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.PriseInventaire
{
    partial class XtraPriseInventaire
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
        private XRTableCell hCategorie;
        private XRTableCell cCategorie;
        private XRTableCell hLocalisation;
        private XRTableCell cLocalisation;
        private XRTableCell hLotTeinture;
        private XRTableCell cLotTeinture;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tProduit;
        private XRTableCell tDescription;
        private XRTableCell tCategorie;
        private XRTableCell tLocalisation;
        private XRTableCell tLotTeinture;
        private XRTableCell tUM;
        private XRTableCell tQuantite;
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
            cProduit = Gabarit.Cellule("cProduit", null, 1.2D, "[Produit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.5D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.5D, "[DescriptionFr]");
            hCategorie = Gabarit.Cellule("hCategorie", "Catégorie", 1.4D);
            cCategorie = Gabarit.Cellule("cCategorie", null, 1.4D, "[DescriptionFrCat]");
            hLocalisation = Gabarit.Cellule("hLocalisation", "Localisation", 1.0D);
            cLocalisation = Gabarit.Cellule("cLocalisation", null, 1.0D, "[Localisation]");
            hLotTeinture = Gabarit.Cellule("hLotTeinture", "Lot", 0.8D);
            cLotTeinture = Gabarit.Cellule("cLotTeinture", null, 0.8D, "[LotTeinture]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hQuantite = Gabarit.Cellule("hQuantite", "Qté", 0.8D, null, null, true);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.8D, "[Quantite]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hProduit, hDescription, hCategorie, hLocalisation, hLotTeinture, hUM, hQuantite);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cProduit, cDescription, cCategorie, cLocalisation, cLotTeinture, cUM, cQuantite);
            tProduit = Gabarit.Cellule("tProduit", "", 1.2D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.5D);
            tCategorie = Gabarit.Cellule("tCategorie", "", 1.4D);
            tLocalisation = Gabarit.Cellule("tLocalisation", "", 1.0D);
            tLotTeinture = Gabarit.Cellule("tLotTeinture", "", 0.8D);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tQuantite = Gabarit.Total("tQuantite", "[Quantite]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tProduit, tDescription, tCategorie, tLocalisation, tLotTeinture, tUM, tQuantite);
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
