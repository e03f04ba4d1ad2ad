using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    partial class XtraAvisPaiement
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
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private XRTableCell hEscompte;
        private XRTableCell cEscompte;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tReference;
        private XRTableCell tDate;
        private XRTableCell tDescription;
        private XRTableCell tMontant;
        private XRTableCell tEscompte;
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
            hReference = Gabarit.Cellule("hReference", "Référence", 1.2D);
            cReference = Gabarit.Cellule("cReference", "", 1.2D);
            hDate = Gabarit.Cellule("hDate", "Date", 1.0D);
            cDate = Gabarit.Cellule("cDate", "", 1.0D, null, "{0:yyyy-MM-dd}");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.4D);
            cDescription = Gabarit.Cellule("cDescription", "", 2.4D);
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            hEscompte = Gabarit.Cellule("hEscompte", "Escompte", 1.0D, null, null, true);
            cEscompte = Gabarit.Cellule("cEscompte", null, 1.0D, "[Escompte]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hReference, hDate, hDescription, hMontant, hEscompte);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cReference, cDate, cDescription, cMontant, cEscompte);
            tReference = Gabarit.Cellule("tReference", "", 1.2D);
            tDate = Gabarit.Cellule("tDate", "", 1.0D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.4D);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tEscompte = Gabarit.Total("tEscompte", "[Escompte]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tReference, tDate, tDescription, tMontant, tEscompte);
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
