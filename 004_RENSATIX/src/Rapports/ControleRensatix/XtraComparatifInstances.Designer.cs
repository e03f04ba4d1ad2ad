using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraComparatifInstances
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
        private XRTableCell hInstance;
        private XRTableCell cInstance;
        private XRTableCell hMesure;
        private XRTableCell cMesure;
        private XRTableCell hValeur;
        private XRTableCell cValeur;
        private XRTableCell hTotal;
        private XRTableCell cTotal;
        private GroupHeaderBand GroupHeaderMesure;
        private XRLabel lblGroupeMesure;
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
            hInstance = Gabarit.Cellule("hInstance", "Instance", 2.0D);
            cInstance = Gabarit.Cellule("cInstance", null, 2.0D, "[NomInstance]");
            hMesure = Gabarit.Cellule("hMesure", "Mesure", 2.0D);
            cMesure = Gabarit.Cellule("cMesure", null, 2.0D, "[MesureToString]");
            hValeur = Gabarit.Cellule("hValeur", "Valeur", 1.0D);
            cValeur = Gabarit.Cellule("cValeur", null, 1.0D, "[Value]");
            hTotal = Gabarit.Cellule("hTotal", "Total", 1.0D);
            cTotal = Gabarit.Cellule("cTotal", null, 1.0D, "[TotalValue]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hInstance, hMesure, hValeur, hTotal);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cInstance, cMesure, cValeur, cTotal);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeMesure = Gabarit.Etiquette("lblGroupeMesure", "[LibellerToString]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderMesure = new GroupHeaderBand { Name = "GroupHeaderMesure", HeightF = 25F, Level = 0 };
            GroupHeaderMesure.Controls.AddRange(new XRControl[] { lblGroupeMesure });
            GroupHeaderMesure.GroupFields.Add(new GroupField("Mesure"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderMesure, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
