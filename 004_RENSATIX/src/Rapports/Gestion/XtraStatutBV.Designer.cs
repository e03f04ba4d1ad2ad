using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraStatutBV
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
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hCoutLivre;
        private XRTableCell cCoutLivre;
        private XRTableCell hPrixLivre;
        private XRTableCell cPrixLivre;
        private XRTableCell hCoutNonLivre;
        private XRTableCell cCoutNonLivre;
        private XRTableCell hPrixNonLivre;
        private XRTableCell cPrixNonLivre;
        private XRTableCell hProfit;
        private XRTableCell cProfit;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tReference;
        private XRTableCell tDate;
        private XRTableCell tClient;
        private XRTableCell tVendeur;
        private XRTableCell tStatut;
        private XRTableCell tCoutLivre;
        private XRTableCell tPrixLivre;
        private XRTableCell tCoutNonLivre;
        private XRTableCell tPrixNonLivre;
        private XRTableCell tProfit;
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
            hReference = Gabarit.Cellule("hReference", "Référence", 0.8D);
            cReference = Gabarit.Cellule("cReference", null, 0.8D, "[Reference]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateTransaction]", "{0:yyyy-MM-dd}");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[Client]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 1.2D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 1.2D, "[Vendeur]");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 1.0D);
            cStatut = Gabarit.Cellule("cStatut", null, 1.0D, "[StatutToString]");
            hCoutLivre = Gabarit.Cellule("hCoutLivre", "Coût livré", 1.0D, null, null, true);
            cCoutLivre = Gabarit.Cellule("cCoutLivre", null, 1.0D, "[CoutLivre]", "{0:n2}", true);
            hPrixLivre = Gabarit.Cellule("hPrixLivre", "Prix livré", 1.0D, null, null, true);
            cPrixLivre = Gabarit.Cellule("cPrixLivre", null, 1.0D, "[PrixLivre]", "{0:n2}", true);
            hCoutNonLivre = Gabarit.Cellule("hCoutNonLivre", "Coût non livré", 1.0D, null, null, true);
            cCoutNonLivre = Gabarit.Cellule("cCoutNonLivre", null, 1.0D, "[CoutNonLivre]", "{0:n2}", true);
            hPrixNonLivre = Gabarit.Cellule("hPrixNonLivre", "Prix non livré", 1.0D, null, null, true);
            cPrixNonLivre = Gabarit.Cellule("cPrixNonLivre", null, 1.0D, "[PrixNonLivre]", "{0:n2}", true);
            hProfit = Gabarit.Cellule("hProfit", "Profit", 1.0D, null, null, true);
            cProfit = Gabarit.Cellule("cProfit", null, 1.0D, "[Profit]", "{0:p1}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hReference, hDate, hClient, hVendeur, hStatut, hCoutLivre, hPrixLivre, hCoutNonLivre, hPrixNonLivre, hProfit);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cReference, cDate, cClient, cVendeur, cStatut, cCoutLivre, cPrixLivre, cCoutNonLivre, cPrixNonLivre, cProfit);
            tReference = Gabarit.Cellule("tReference", "", 0.8D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tVendeur = Gabarit.Cellule("tVendeur", "", 1.2D);
            tStatut = Gabarit.Cellule("tStatut", "", 1.0D);
            tCoutLivre = Gabarit.Total("tCoutLivre", "[CoutLivre]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPrixLivre = Gabarit.Total("tPrixLivre", "[PrixLivre]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tCoutNonLivre = Gabarit.Total("tCoutNonLivre", "[CoutNonLivre]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPrixNonLivre = Gabarit.Total("tPrixNonLivre", "[PrixNonLivre]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProfit = Gabarit.Agregat("tProfit", "Iif(sumSum([PrixLivre] + [PrixNonLivre]) = 0, 0, (sumSum([PrixLivre] + [PrixNonLivre]) - sumSum([CoutLivre] + [CoutNonLivre])) / sumSum([PrixLivre] + [PrixNonLivre]))", 1.0D, "{0:p1}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tReference, tDate, tClient, tVendeur, tStatut, tCoutLivre, tPrixLivre, tCoutNonLivre, tPrixNonLivre, tProfit);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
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
            Landscape = true;
        }
    }
}
