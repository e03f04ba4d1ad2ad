using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Comptabilite
{
    partial class XtraListeFacture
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
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hSousTotal;
        private XRTableCell cSousTotal;
        private XRTableCell hTaxe1;
        private XRTableCell cTaxe1;
        private XRTableCell hTaxe2;
        private XRTableCell cTaxe2;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tDate;
        private XRTableCell tClient;
        private XRTableCell tVendeur;
        private XRTableCell tSousTotal;
        private XRTableCell tTaxe1;
        private XRTableCell tTaxe2;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 0.9D);
            cFacture = Gabarit.Cellule("cFacture", null, 0.9D, "[NoFacture]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateFacture]", "{0:yyyy-MM-dd}");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[NomClient]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 1.2D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 1.2D, "[NomVendeur]");
            hSousTotal = Gabarit.Cellule("hSousTotal", "Sous-total", 1.0D, null, null, true);
            cSousTotal = Gabarit.Cellule("cSousTotal", null, 1.0D, "[SousTotal]", "{0:n2}", true);
            hTaxe1 = Gabarit.Cellule("hTaxe1", "TPS", 0.8D, null, null, true);
            cTaxe1 = Gabarit.Cellule("cTaxe1", null, 0.8D, "[Taxe1]", "{0:n2}", true);
            hTaxe2 = Gabarit.Cellule("hTaxe2", "TVQ", 0.8D, null, null, true);
            cTaxe2 = Gabarit.Cellule("cTaxe2", null, 0.8D, "[Taxe2]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hFacture, hDate, hClient, hVendeur, hSousTotal, hTaxe1, hTaxe2);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cFacture, cDate, cClient, cVendeur, cSousTotal, cTaxe1, cTaxe2);
            tFacture = Gabarit.Cellule("tFacture", "", 0.9D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tVendeur = Gabarit.Cellule("tVendeur", "", 1.2D);
            tSousTotal = Gabarit.Total("tSousTotal", "[SousTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTaxe1 = Gabarit.Total("tTaxe1", "[Taxe1]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tTaxe2 = Gabarit.Total("tTaxe2", "[Taxe2]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tFacture, tDate, tClient, tVendeur, tSousTotal, tTaxe1, tTaxe2);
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
