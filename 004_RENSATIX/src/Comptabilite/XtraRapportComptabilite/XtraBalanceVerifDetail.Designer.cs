using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    partial class XtraBalanceVerifDetail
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
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hNumero;
        private XRTableCell cNumero;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hDebit;
        private XRTableCell cDebit;
        private XRTableCell hCredit;
        private XRTableCell cCredit;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tType;
        private XRTableCell tNumero;
        private XRTableCell tDescription;
        private XRTableCell tDebit;
        private XRTableCell tCredit;
        private XRLabel lblCompte;
        private ReportHeaderBand ReportHeader;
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
            hDate = Gabarit.Cellule("hDate", "Date", 1.0D);
            cDate = Gabarit.Cellule("cDate", null, 1.0D, "[Date]", "{0:yyyy-MM-dd}");
            hType = Gabarit.Cellule("hType", "Type", 1.3D);
            cType = Gabarit.Cellule("cType", null, 1.3D, "[TypeTransactionToString]");
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 0.8D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.8D, "[Numero]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.5D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.5D, "[Description]");
            hDebit = Gabarit.Cellule("hDebit", "Débit", 1.1D, null, null, true);
            cDebit = Gabarit.Cellule("cDebit", null, 1.1D, "[GetDebit]", "{0:n2}", true);
            hCredit = Gabarit.Cellule("hCredit", "Crédit", 1.1D, null, null, true);
            cCredit = Gabarit.Cellule("cCredit", null, 1.1D, "[GetCredit]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hType, hNumero, hDescription, hDebit, hCredit);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cType, cNumero, cDescription, cDebit, cCredit);
            tDate = Gabarit.Cellule("tDate", "", 1.0D);
            tType = Gabarit.Cellule("tType", "", 1.3D);
            tNumero = Gabarit.Cellule("tNumero", "", 0.8D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.5D);
            tDebit = Gabarit.Total("tDebit", "[GetDebit]", 1.1D, "{0:n2}", SummaryRunning.Report);
            tCredit = Gabarit.Total("tCredit", "[GetCredit]", 1.1D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tType, tNumero, tDescription, tDebit, tCredit);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblCompte = Gabarit.Etiquette("lblCompte", null, 0F, 0F, 650F, 10F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 30F };
            ReportHeader.Controls.AddRange(new XRControl[] { lblCompte });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, ReportHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
