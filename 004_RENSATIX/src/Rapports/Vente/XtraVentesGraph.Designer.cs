using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Vente
{
    partial class XtraVentesGraph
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
        private XRTableCell hLibelle;
        private XRTableCell cLibelle;
        private XRTableCell hGraphique;
        private XRTableCell cGraphique;
        private XRTableCell hVentes;
        private XRTableCell cVentes;
        private XRTableCell hProfit;
        private XRTableCell cProfit;
        private XRTableCell hProportion;
        private XRTableCell cProportion;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tLibelle;
        private XRTableCell tGraphique;
        private XRTableCell tVentes;
        private XRTableCell tProfit;
        private XRTableCell tProportion;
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
            hLibelle = Gabarit.Cellule("hLibelle", "", 2.0D);
            cLibelle = Gabarit.Cellule("cLibelle", null, 2.0D, "[Libelle]");
            hGraphique = Gabarit.Cellule("hGraphique", "", 3.0D);
            cGraphique = Gabarit.Cellule("cGraphique", null, 3.0D, "[Graphique]");
            hVentes = Gabarit.Cellule("hVentes", "Ventes", 1.0D, null, null, true);
            cVentes = Gabarit.Cellule("cVentes", null, 1.0D, "[Ventes]", "{0:n2}", true);
            hProfit = Gabarit.Cellule("hProfit", "Profit", 1.0D, null, null, true);
            cProfit = Gabarit.Cellule("cProfit", null, 1.0D, "[Profit]", "{0:n2}", true);
            hProportion = Gabarit.Cellule("hProportion", "Proportion", 0.8D);
            cProportion = Gabarit.Cellule("cProportion", null, 0.8D, "[Proportion]", "{0:p1}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hLibelle, hGraphique, hVentes, hProfit, hProportion);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cLibelle, cGraphique, cVentes, cProfit, cProportion);
            tLibelle = Gabarit.Cellule("tLibelle", "", 2.0D);
            tGraphique = Gabarit.Cellule("tGraphique", "", 3.0D);
            tVentes = Gabarit.Total("tVentes", "[Ventes]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProfit = Gabarit.Total("tProfit", "[Profit]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProportion = Gabarit.Cellule("tProportion", "", 0.8D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tLibelle, tGraphique, tVentes, tProfit, tProportion);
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
