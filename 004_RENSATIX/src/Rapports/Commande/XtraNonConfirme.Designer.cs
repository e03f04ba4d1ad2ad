using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Commande
{
    partial class XtraNonConfirme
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
            // One line per purchase order: the callers fill the order fields of CommandeFournisseur (from the on-screen list).
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true,
                Gabarit.Cellule("hNoCommande", "Commande", 1.1D),
                Gabarit.Cellule("hDate", "Date", 0.9D),
                Gabarit.Cellule("hReception", "Réception prévue", 0.9D),
                Gabarit.Cellule("hFournisseur", "Fournisseur", 1.6D),
                Gabarit.Cellule("hUsager", "Usager", 1.2D),
                Gabarit.Cellule("hSuccursale", "Succursale", 1.1D),
                Gabarit.Cellule("hCommentaire", "Commentaire", 1.6D));
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false,
                Gabarit.Cellule("cNoCommande", null, 1.1D, "[NoCommande]"),
                Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}"),
                Gabarit.Cellule("cReception", null, 0.9D, "[DateReceptionPrevue]", "{0:yyyy-MM-dd}"),
                Gabarit.Cellule("cFournisseur", null, 1.6D, "[Fournisseur]"),
                Gabarit.Cellule("cUsager", null, 1.2D, "[StrUsager]"),
                Gabarit.Cellule("cSuccursale", null, 1.1D, "[StrSuccursale]"),
                Gabarit.Cellule("cCommentaire", null, 1.6D, "[Commentaire]"));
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
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
