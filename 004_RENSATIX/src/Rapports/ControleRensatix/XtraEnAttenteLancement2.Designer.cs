using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraEnAttenteLancement2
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
        private XRTableCell hNumero;
        private XRTableCell cNumero;
        private XRTableCell hNom;
        private XRTableCell cNom;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tNom;
        private XRTableCell tDate;
        private XRTableCell tMontant;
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
            hNumero = Gabarit.Cellule("hNumero", "Client", 1.0D);
            cNumero = Gabarit.Cellule("cNumero", null, 1.0D, "[NumeroClient]");
            hNom = Gabarit.Cellule("hNom", "Nom", 3.0D);
            cNom = Gabarit.Cellule("cNom", null, 3.0D, "[NomClient]");
            hDate = Gabarit.Cellule("hDate", "Date", 1.0D);
            cDate = Gabarit.Cellule("cDate", null, 1.0D, "[Date]", "{0:yyyy-MM-dd}");
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hNom, hDate, hMontant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cNom, cDate, cMontant);
            tNumero = Gabarit.Cellule("tNumero", "", 1.0D);
            tNom = Gabarit.Cellule("tNom", "", 3.0D);
            tDate = Gabarit.Cellule("tDate", "", 1.0D);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tNom, tDate, tMontant);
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
