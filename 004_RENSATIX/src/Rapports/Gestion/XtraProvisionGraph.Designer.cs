using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraProvisionGraph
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
        private XRTableCell hValeur;
        private XRTableCell cValeur;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tLibelle;
        private XRTableCell tGraphique;
        private XRTableCell tValeur;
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
            hValeur = Gabarit.Cellule("hValeur", "", 1.0D, null, null, true);
            cValeur = Gabarit.Cellule("cValeur", null, 1.0D, "[Valeur]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hLibelle, hGraphique, hValeur);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cLibelle, cGraphique, cValeur);
            tLibelle = Gabarit.Cellule("tLibelle", "", 2.0D);
            tGraphique = Gabarit.Cellule("tGraphique", "", 3.0D);
            tValeur = Gabarit.Total("tValeur", "[Valeur]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tLibelle, tGraphique, tValeur);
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
