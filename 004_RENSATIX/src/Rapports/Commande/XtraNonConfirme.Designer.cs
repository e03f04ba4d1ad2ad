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
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDetails;
        private XRTableCell cDetails;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hExpedition;
        private XRTableCell cExpedition;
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
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.2D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.2D, "[CodeProduit]");
            hDetails = Gabarit.Cellule("hDetails", "Description", 3.0D);
            cDetails = Gabarit.Cellule("cDetails", null, 3.0D, "[Details]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hQuantite = Gabarit.Cellule("hQuantite", "Qté", 0.8D);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.8D, "[QteCommande]", "{0:n2}");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 1.0D);
            cStatut = Gabarit.Cellule("cStatut", null, 1.0D, "[Statut]");
            hExpedition = Gabarit.Cellule("hExpedition", "Expédition", 1.0D);
            cExpedition = Gabarit.Cellule("cExpedition", null, 1.0D, "[DateExpedition]", "{0:yyyy-MM-dd}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hProduit, hDetails, hUM, hQuantite, hStatut, hExpedition);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cProduit, cDetails, cUM, cQuantite, cStatut, cExpedition);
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
