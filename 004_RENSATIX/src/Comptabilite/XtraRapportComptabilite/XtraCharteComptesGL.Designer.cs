using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    partial class XtraCharteComptesGL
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
        private XRTableCell hNumero;
        private XRTableCell cNumero;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hCategorie;
        private XRTableCell cCategorie;
        private XRTableCell hDevise;
        private XRTableCell cDevise;
        private XRTableCell hActif;
        private XRTableCell cActif;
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
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 1.0D);
            cNumero = Gabarit.Cellule("cNumero", null, 1.0D, "[Numero]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 3.0D);
            cDescription = Gabarit.Cellule("cDescription", null, 3.0D, "[Description]");
            hCategorie = Gabarit.Cellule("hCategorie", "Catégorie", 1.3D);
            cCategorie = Gabarit.Cellule("cCategorie", null, 1.3D, "[CategorieImpToString]");
            hDevise = Gabarit.Cellule("hDevise", "Devise", 0.8D);
            cDevise = Gabarit.Cellule("cDevise", null, 0.8D, "[DeviseToString]");
            hActif = Gabarit.Cellule("hActif", "Actif", 0.6D);
            cActif = Gabarit.Cellule("cActif", null, 0.6D, "[ActifToString]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDescription, hCategorie, hDevise, hActif);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDescription, cCategorie, cDevise, cActif);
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
