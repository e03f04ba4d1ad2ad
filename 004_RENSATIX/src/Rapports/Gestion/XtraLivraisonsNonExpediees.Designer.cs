using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraLivraisonsNonExpediees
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
        private XRTableCell hLivraison;
        private XRTableCell cLivraison;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tLivraison;
        private XRTableCell tDate;
        private XRTableCell tProduit;
        private XRTableCell tDescription;
        private XRTableCell tUM;
        private XRTableCell tQuantite;
        private XRTableCell tStatut;
        private XRTableCell tCout;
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
            hLivraison = Gabarit.Cellule("hLivraison", "Livraison", 1.0D);
            cLivraison = Gabarit.Cellule("cLivraison", null, 1.0D, "[NumeroLivraison]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "IsNull([DateLivraisonStr], [DatePrevueSortiInventairePhysique])", "{0:yyyy-MM-dd}");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.1D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.1D, "[ProduitStock]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.5D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.5D, "[ProduitDescription]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hQuantite = Gabarit.Cellule("hQuantite", "Qté", 0.7D);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.7D, "[QteLivre]", "{0:n2}");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 1.0D);
            cStatut = Gabarit.Cellule("cStatut", null, 1.0D, "[Statut]");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[TotalCout]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hLivraison, hDate, hProduit, hDescription, hUM, hQuantite, hStatut, hCout);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cLivraison, cDate, cProduit, cDescription, cUM, cQuantite, cStatut, cCout);
            tLivraison = Gabarit.Cellule("tLivraison", "", 1.0D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tProduit = Gabarit.Cellule("tProduit", "", 1.1D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.5D);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tQuantite = Gabarit.Cellule("tQuantite", "", 0.7D);
            tStatut = Gabarit.Cellule("tStatut", "", 1.0D);
            tCout = Gabarit.Total("tCout", "[TotalCout]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tLivraison, tDate, tProduit, tDescription, tUM, tQuantite, tStatut, tCout);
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
