using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Historique
{
    partial class XtraSuiviTransactionEntete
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
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hUsager;
        private XRTableCell cUsager;
        private XRTableCell hSousTotal;
        private XRTableCell cSousTotal;
        private XRTableCell hPaiement;
        private XRTableCell cPaiement;
        private XRTableCell hTotalPaye;
        private XRTableCell cTotalPaye;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tClient;
        private XRTableCell tVendeur;
        private XRTableCell tUsager;
        private XRTableCell tSousTotal;
        private XRTableCell tPaiement;
        private XRTableCell tTotalPaye;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.0D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[Facture]");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[Client]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 1.3D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 1.3D, "[Vendeur]");
            hUsager = Gabarit.Cellule("hUsager", "Usager", 1.2D);
            cUsager = Gabarit.Cellule("cUsager", null, 1.2D, "[Usager]");
            hSousTotal = Gabarit.Cellule("hSousTotal", "Sous-total", 1.0D, null, null, true);
            cSousTotal = Gabarit.Cellule("cSousTotal", null, 1.0D, "[SousTotal]", "{0:n2}", true);
            hPaiement = Gabarit.Cellule("hPaiement", "Paiement", 1.0D, null, null, true);
            cPaiement = Gabarit.Cellule("cPaiement", null, 1.0D, "[Paiement]", "{0:n2}", true);
            hTotalPaye = Gabarit.Cellule("hTotalPaye", "Total payé", 1.0D, null, null, true);
            cTotalPaye = Gabarit.Cellule("cTotalPaye", null, 1.0D, "[TotalPaye]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hFacture, hClient, hVendeur, hUsager, hSousTotal, hPaiement, hTotalPaye);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cFacture, cClient, cVendeur, cUsager, cSousTotal, cPaiement, cTotalPaye);
            tFacture = Gabarit.Cellule("tFacture", "", 1.0D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tVendeur = Gabarit.Cellule("tVendeur", "", 1.3D);
            tUsager = Gabarit.Cellule("tUsager", "", 1.2D);
            tSousTotal = Gabarit.Total("tSousTotal", "[SousTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPaiement = Gabarit.Total("tPaiement", "[Paiement]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTotalPaye = Gabarit.Total("tTotalPaye", "[TotalPaye]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tFacture, tClient, tVendeur, tUsager, tSousTotal, tPaiement, tTotalPaye);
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
