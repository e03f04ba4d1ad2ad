using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraEnAttenteLancement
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
        private XRTableCell hNom;
        private XRTableCell cNom;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hDemo;
        private XRTableCell cDemo;
        private XRTableCell hCompagnie;
        private XRTableCell cCompagnie;
        private XRTableCell hLancement;
        private XRTableCell cLancement;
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
            hNom = Gabarit.Cellule("hNom", "Client", 2.4D);
            cNom = Gabarit.Cellule("cNom", null, 2.4D, "[NomClient]");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[TypeClient]");
            hDemo = Gabarit.Cellule("hDemo", "Démo installée", 1.0D);
            cDemo = Gabarit.Cellule("cDemo", null, 1.0D, "[DemoInstalle]", "{0:yyyy-MM-dd}");
            hCompagnie = Gabarit.Cellule("hCompagnie", "Compagnie installée", 1.0D);
            cCompagnie = Gabarit.Cellule("cCompagnie", null, 1.0D, "[CompagnieInstalle]", "{0:yyyy-MM-dd}");
            hLancement = Gabarit.Cellule("hLancement", "Lancement", 1.0D);
            cLancement = Gabarit.Cellule("cLancement", null, 1.0D, "[LancementOfficiel]", "{0:yyyy-MM-dd}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNom, hType, hDemo, hCompagnie, hLancement);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNom, cType, cDemo, cCompagnie, cLancement);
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
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
