using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    partial class xtraJournalVente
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
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hCategorie;
        private XRTableCell cCategorie;
        private XRTableCell hGLVente;
        private XRTableCell cGLVente;
        private XRTableCell hVendant;
        private XRTableCell cVendant;
        private XRTableCell hGLAchat;
        private XRTableCell cGLAchat;
        private XRTableCell hCoutant;
        private XRTableCell cCoutant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tProduit;
        private XRTableCell tCategorie;
        private XRTableCell tGLVente;
        private XRTableCell tVendant;
        private XRTableCell tGLAchat;
        private XRTableCell tCoutant;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.0D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[NoFacture]");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.5D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.5D, "[Produit]");
            hCategorie = Gabarit.Cellule("hCategorie", "Catégorie", 1.5D);
            cCategorie = Gabarit.Cellule("cCategorie", null, 1.5D, "[CategorieToString]");
            hGLVente = Gabarit.Cellule("hGLVente", "GL vente", 0.8D);
            cGLVente = Gabarit.Cellule("cGLVente", null, 0.8D, "[GLVente]");
            hVendant = Gabarit.Cellule("hVendant", "Vendant", 1.0D, null, null, true);
            cVendant = Gabarit.Cellule("cVendant", null, 1.0D, "[Vendant]", "{0:n2}", true);
            hGLAchat = Gabarit.Cellule("hGLAchat", "GL achat", 0.8D);
            cGLAchat = Gabarit.Cellule("cGLAchat", null, 0.8D, "[GLAchat]");
            hCoutant = Gabarit.Cellule("hCoutant", "Coûtant", 1.0D, null, null, true);
            cCoutant = Gabarit.Cellule("cCoutant", null, 1.0D, "[Coutant]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hFacture, hProduit, hCategorie, hGLVente, hVendant, hGLAchat, hCoutant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cFacture, cProduit, cCategorie, cGLVente, cVendant, cGLAchat, cCoutant);
            tFacture = Gabarit.Cellule("tFacture", "", 1.0D);
            tProduit = Gabarit.Cellule("tProduit", "", 1.5D);
            tCategorie = Gabarit.Cellule("tCategorie", "", 1.5D);
            tGLVente = Gabarit.Cellule("tGLVente", "", 0.8D);
            tVendant = Gabarit.Total("tVendant", "[Vendant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tGLAchat = Gabarit.Cellule("tGLAchat", "", 0.8D);
            tCoutant = Gabarit.Total("tCoutant", "[Coutant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tFacture, tProduit, tCategorie, tGLVente, tVendant, tGLAchat, tCoutant);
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
