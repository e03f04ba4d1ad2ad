using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.ControleRensatix
{
    partial class XtraListeClients
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ReportHeaderBand PageHeader;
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
        private XRTableCell hNom;
        private XRTableCell cNom;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hLicences;
        private XRTableCell cLicences;
        private XRTableCell hMobile;
        private XRTableCell cMobile;
        private XRTableCell hHebergement;
        private XRTableCell cHebergement;
        private XRTableCell hLancement;
        private XRTableCell cLancement;
        private GroupHeaderBand GroupHeaderEnvironnement;
        private XRLabel lblGroupeEnvironnement;
        private GroupHeaderBand GroupHeaderRegroupement;
        private XRLabel lblGroupeRegroupement;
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
            hNom = Gabarit.Cellule("hNom", "Client", 2.4D);
            cNom = Gabarit.Cellule("cNom", null, 2.4D, "[NomClient]");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[TypeClient]");
            hLicences = Gabarit.Cellule("hLicences", "Licences", 0.7D);
            cLicences = Gabarit.Cellule("cLicences", null, 0.7D, "[LicencesRensatix]");
            hMobile = Gabarit.Cellule("hMobile", "Mobile", 0.7D);
            cMobile = Gabarit.Cellule("cMobile", null, 0.7D, "[LicencesMobile]");
            hHebergement = Gabarit.Cellule("hHebergement", "Hébergement", 0.8D);
            cHebergement = Gabarit.Cellule("cHebergement", null, 0.8D, "[HebergementComplet]");
            hLancement = Gabarit.Cellule("hLancement", "Lancement", 0.9D);
            cLancement = Gabarit.Cellule("cLancement", null, 0.9D, "[LancementOfficiel]", "{0:yyyy-MM-dd}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNom, hType, hLicences, hMobile, hHebergement, hLancement);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNom, cType, cLicences, cMobile, cHebergement, cLancement);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeEnvironnement = Gabarit.Etiquette("lblGroupeEnvironnement", "[EnvironnementClient]", 0F, 2F, 650F, 9F, true);
            lblGroupeRegroupement = Gabarit.Etiquette("lblGroupeRegroupement", "[RegroupementClient]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            // Printed as a subreport, where page headers are not printed: the title and headings head the report instead.
            PageHeader = new ReportHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderEnvironnement = new GroupHeaderBand { Name = "GroupHeaderEnvironnement", HeightF = 25F, Level = 1 };
            GroupHeaderEnvironnement.Controls.AddRange(new XRControl[] { lblGroupeEnvironnement });
            GroupHeaderEnvironnement.GroupFields.Add(new GroupField("EnvironnementClient"));
            GroupHeaderRegroupement = new GroupHeaderBand { Name = "GroupHeaderRegroupement", HeightF = 25F, Level = 0 };
            GroupHeaderRegroupement.Controls.AddRange(new XRControl[] { lblGroupeRegroupement });
            GroupHeaderRegroupement.GroupFields.Add(new GroupField("RegroupementClient"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderEnvironnement, GroupHeaderRegroupement, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
