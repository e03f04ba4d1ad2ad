using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression
{
    partial class XtraHoraire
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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hAdresse;
        private XRTableCell cAdresse;
        private XRTableCell hFournisseur;
        private XRTableCell cFournisseur;
        private XRTableCell hVehicule;
        private XRTableCell cVehicule;
        private XRTableCell hTemps;
        private XRTableCell cTemps;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hCommentaire;
        private XRTableCell cCommentaire;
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
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]");
            hReference = Gabarit.Cellule("hReference", "Référence", 0.9D);
            cReference = Gabarit.Cellule("cReference", null, 0.9D, "[ReferenceLivraison]");
            hClient = Gabarit.Cellule("hClient", "Client", 1.5D);
            cClient = Gabarit.Cellule("cClient", null, 1.5D, "[Client]");
            hAdresse = Gabarit.Cellule("hAdresse", "Adresse", 1.8D);
            cAdresse = Gabarit.Cellule("cAdresse", null, 1.8D, "[Adresse]");
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 1.2D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 1.2D, "[FournisseurService]");
            hVehicule = Gabarit.Cellule("hVehicule", "Véhicule", 0.8D);
            cVehicule = Gabarit.Cellule("cVehicule", null, 0.8D, "[Vehicule]");
            hTemps = Gabarit.Cellule("hTemps", "Temps", 0.6D);
            cTemps = Gabarit.Cellule("cTemps", null, 0.6D, "[TempsReserve]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 0.9D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 0.9D, "[Vendeur]");
            hCommentaire = Gabarit.Cellule("hCommentaire", "Commentaire", 1.8D);
            cCommentaire = Gabarit.Cellule("cCommentaire", null, 1.8D, "[Commentaire]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hDate, hReference, hClient, hAdresse, hFournisseur, hVehicule, hTemps, hVendeur, hCommentaire);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cDate, cReference, cClient, cAdresse, cFournisseur, cVehicule, cTemps, cVendeur, cCommentaire);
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
