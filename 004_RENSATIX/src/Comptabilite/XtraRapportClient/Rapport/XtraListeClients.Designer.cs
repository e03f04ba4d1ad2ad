using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    partial class XtraListeClients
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
        private XRTableCell hBanniere;
        private XRTableCell cBanniere;
        private XRTableCell hNumero;
        private XRTableCell cNumero;
        private XRTableCell hNom;
        private XRTableCell cNom;
        private XRTableCell hAdresse;
        private XRTableCell cAdresse;
        private XRTableCell hProvince;
        private XRTableCell cProvince;
        private XRTableCell hTelephone;
        private XRTableCell cTelephone;
        private XRTableCell hCourriel;
        private XRTableCell cCourriel;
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
            hBanniere = Gabarit.Cellule("hBanniere", "Groupe d'achat / Région", 1.2D);
            cBanniere = Gabarit.Cellule("cBanniere", null, 1.2D, "[GetBanniere]");
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 0.8D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.8D, "[Numero]");
            hNom = Gabarit.Cellule("hNom", "Nom", 2.0D);
            cNom = Gabarit.Cellule("cNom", null, 2.0D, "[Nom]");
            hAdresse = Gabarit.Cellule("hAdresse", "Adresse", 2.0D);
            cAdresse = Gabarit.Cellule("cAdresse", null, 2.0D, "[Adresse]");
            hProvince = Gabarit.Cellule("hProvince", "Prov/État", 0.7D);
            cProvince = Gabarit.Cellule("cProvince", null, 0.7D, "[GetProvince]");
            hTelephone = Gabarit.Cellule("hTelephone", "Téléphone", 1.1D);
            cTelephone = Gabarit.Cellule("cTelephone", null, 1.1D, "[GetTelephone]");
            hCourriel = Gabarit.Cellule("hCourriel", "Courriel", 1.6D);
            cCourriel = Gabarit.Cellule("cCourriel", null, 1.6D, "[Courriel]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hBanniere, hNumero, hNom, hAdresse, hProvince, hTelephone, hCourriel);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cBanniere, cNumero, cNom, cAdresse, cProvince, cTelephone, cCourriel);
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
