using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.RequisitionClient
{
    partial class XtraRequisitionClient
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
            bool an = Langue.IsAnglais();
            components = new System.ComponentModel.Container();
            pTitle = Gabarit.Parametre("pTitle");
            pCompany = Gabarit.Parametre("pCompany");
            pParam = Gabarit.Parametre("pParam");
            pFromDate = Gabarit.Parametre("pFromDate", typeof(System.DateTime));
            pToDate = Gabarit.Parametre("pToDate", typeof(System.DateTime));
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true,
                Gabarit.Cellule("hNumero", an ? "Number" : "Numéro", 0.7D),
                Gabarit.Cellule("hDateOuverture", an ? "Starting date" : "Date d'ouverture", 0.9D),
                Gabarit.Cellule("hClient", "Client", 1.6D),
                Gabarit.Cellule("hProduit", an ? "Product" : "Produit", 2.2D),
                Gabarit.Cellule("hQuantite", an ? "Quantity" : "Quantité", 0.8D, null, null, true),
                Gabarit.Cellule("hUM", "UM", 0.5D),
                Gabarit.Cellule("hCommentaire", an ? "Comment" : "Commentaire", 1.6D),
                Gabarit.Cellule("hStatut", an ? "Status" : "Statut", 0.8D),
                Gabarit.Cellule("hDateEnTransit", an ? "In transit" : "En transit", 0.9D));
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false,
                Gabarit.Cellule("cNumero", null, 0.7D, "[Numero]"),
                Gabarit.Cellule("cDateOuverture", null, 0.9D, "[DateOuverture]", "{0:yyyy-MM-dd}"),
                Gabarit.Cellule("cClient", null, 1.6D, "[Client]"),
                Gabarit.Cellule("cProduit", null, 2.2D, "[Produit]"),
                Gabarit.Cellule("cQuantite", null, 0.8D, "[Quantite]", "{0:0.####}", true),
                Gabarit.Cellule("cUM", null, 0.5D, "[UM]"),
                Gabarit.Cellule("cCommentaire", null, 1.6D, "[Commentaire]"),
                Gabarit.Cellule("cStatut", null, 0.8D, "[StatutToString]"),
                Gabarit.Cellule("cDateEnTransit", null, 0.9D, "[DateEnTransit]", "{0:yyyy-MM-dd}"));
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
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
