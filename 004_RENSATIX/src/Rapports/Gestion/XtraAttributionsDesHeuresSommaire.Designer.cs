using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraAttributionsDesHeuresSommaire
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
        private XRTableCell hFournisseur;
        private XRTableCell cFournisseur;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hPayeFS;
        private XRTableCell cPayeFS;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFournisseur;
        private XRTableCell tQuantite;
        private XRTableCell tCout;
        private XRTableCell tPayeFS;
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
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 3.0D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 3.0D, "[NomFournisseur]");
            hQuantite = Gabarit.Cellule("hQuantite", "Quantité", 1.0D, null, null, true);
            cQuantite = Gabarit.Cellule("cQuantite", null, 1.0D, "[Quantite]", "{0:n2}", true);
            hCout = Gabarit.Cellule("hCout", "Coût", 1.2D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.2D, "[Cout]", "{0:n2}", true);
            hPayeFS = Gabarit.Cellule("hPayeFS", "Payé", 1.2D, null, null, true);
            cPayeFS = Gabarit.Cellule("cPayeFS", null, 1.2D, "[PayeFS]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hFournisseur, hQuantite, hCout, hPayeFS);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cFournisseur, cQuantite, cCout, cPayeFS);
            tFournisseur = Gabarit.Cellule("tFournisseur", "", 3.0D);
            tQuantite = Gabarit.Total("tQuantite", "[Quantite]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tCout = Gabarit.Total("tCout", "[Cout]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tPayeFS = Gabarit.Total("tPayeFS", "[PayeFS]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tFournisseur, tQuantite, tCout, tPayeFS);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            // Printed as a subreport, where page headers are not printed: the title and headings head the report instead.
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
