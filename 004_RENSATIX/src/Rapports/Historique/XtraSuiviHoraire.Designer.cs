using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Historique
{
    partial class XtraSuiviHoraire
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
        private XRTableCell hOccurence;
        private XRTableCell cOccurence;
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hFournisseur;
        private XRTableCell cFournisseur;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hUsager;
        private XRTableCell cUsager;
        private XRTableCell hSuccursale;
        private XRTableCell cSuccursale;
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
            hDate = Gabarit.Cellule("hDate", "Date", 1.0D);
            cDate = Gabarit.Cellule("cDate", null, 1.0D, "[Date]", "{0:yyyy-MM-dd HH:mm}");
            hOccurence = Gabarit.Cellule("hOccurence", "Occurrence", 0.9D);
            cOccurence = Gabarit.Cellule("cOccurence", null, 0.9D, "[DateOccurence]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 0.8D);
            cReference = Gabarit.Cellule("cReference", null, 0.8D, "[Reference]");
            hClient = Gabarit.Cellule("hClient", "Client", 1.5D);
            cClient = Gabarit.Cellule("cClient", null, 1.5D, "[Client]");
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 1.4D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 1.4D, "[FournisseurService]");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 1.0D);
            cStatut = Gabarit.Cellule("cStatut", null, 1.0D, "[Statut]");
            hUsager = Gabarit.Cellule("hUsager", "Usager", 1.0D);
            cUsager = Gabarit.Cellule("cUsager", null, 1.0D, "[Usager]");
            hSuccursale = Gabarit.Cellule("hSuccursale", "Succursale", 1.0D);
            cSuccursale = Gabarit.Cellule("cSuccursale", null, 1.0D, "[Succursale]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hDate, hOccurence, hReference, hClient, hFournisseur, hStatut, hUsager, hSuccursale);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cDate, cOccurence, cReference, cClient, cFournisseur, cStatut, cUsager, cSuccursale);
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
