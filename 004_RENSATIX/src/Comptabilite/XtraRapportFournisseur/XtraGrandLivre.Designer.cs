using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraGrandLivre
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
        private XRTableCell hCompte;
        private XRTableCell cCompte;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hDebit;
        private XRTableCell cDebit;
        private XRTableCell hCredit;
        private XRTableCell cCredit;
        private XRTableCell hDevise;
        private XRTableCell cDevise;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tCompte;
        private XRTableCell tDescription;
        private XRTableCell tDebit;
        private XRTableCell tCredit;
        private XRTableCell tDevise;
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
            hCompte = Gabarit.Cellule("hCompte", "Compte", 1.0D);
            cCompte = Gabarit.Cellule("cCompte", null, 1.0D, "[NumeroCompte]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 3.0D);
            cDescription = Gabarit.Cellule("cDescription", null, 3.0D, "[Compte]");
            hDebit = Gabarit.Cellule("hDebit", "Débit", 1.2D, null, null, true);
            cDebit = Gabarit.Cellule("cDebit", null, 1.2D, "[Debit]", "{0:n2}", true);
            hCredit = Gabarit.Cellule("hCredit", "Crédit", 1.2D, null, null, true);
            cCredit = Gabarit.Cellule("cCredit", null, 1.2D, "[Credit]", "{0:n2}", true);
            hDevise = Gabarit.Cellule("hDevise", "Devise", 0.6D);
            cDevise = Gabarit.Cellule("cDevise", null, 0.6D, "[Devise]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hCompte, hDescription, hDebit, hCredit, hDevise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cCompte, cDescription, cDebit, cCredit, cDevise);
            tCompte = Gabarit.Cellule("tCompte", "", 1.0D);
            tDescription = Gabarit.Cellule("tDescription", "", 3.0D);
            tDebit = Gabarit.Total("tDebit", "[Debit]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tCredit = Gabarit.Total("tCredit", "[Credit]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tDevise = Gabarit.Cellule("tDevise", "", 0.6D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tCompte, tDescription, tDebit, tCredit, tDevise);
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
