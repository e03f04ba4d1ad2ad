using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraListeClients2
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
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hRegroupement;
        private XRTableCell cRegroupement;
        private XRTableCell hLicences;
        private XRTableCell cLicences;
        private XRTableCell hLite;
        private XRTableCell cLite;
        private XRTableCell hNomade;
        private XRTableCell cNomade;
        private XRTableCell hGoLive;
        private XRTableCell cGoLive;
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
            hClient = Gabarit.Cellule("hClient", "Client", 2.6D);
            cClient = Gabarit.Cellule("cClient", null, 2.6D, "[Client]");
            hRegroupement = Gabarit.Cellule("hRegroupement", "Regroupement", 1.2D);
            cRegroupement = Gabarit.Cellule("cRegroupement", null, 1.2D, "[RegroupementClient]");
            hLicences = Gabarit.Cellule("hLicences", "Licences", 0.7D);
            cLicences = Gabarit.Cellule("cLicences", null, 0.7D, "[LicenceComplete]");
            hLite = Gabarit.Cellule("hLite", "Lite", 0.6D);
            cLite = Gabarit.Cellule("cLite", null, 0.6D, "[LicenceLite]");
            hNomade = Gabarit.Cellule("hNomade", "Nomade", 0.6D);
            cNomade = Gabarit.Cellule("cNomade", null, 0.6D, "[LicenceNomade]");
            hGoLive = Gabarit.Cellule("hGoLive", "Lancement", 0.9D);
            cGoLive = Gabarit.Cellule("cGoLive", null, 0.9D, "[GoLive]", "{0:yyyy-MM-dd}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hClient, hRegroupement, hLicences, hLite, hNomade, hGoLive);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cClient, cRegroupement, cLicences, cLite, cNomade, cGoLive);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 500F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            // Also merged as a subreport (XtraMergeReports), where page headers are not printed and where sautDePage breaks the page before it: the title and headings head the report instead.
            PageHeader = new ReportHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
