using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraAjustementPrixParDate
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
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hCoutFacture;
        private XRTableCell cCoutFacture;
        private XRTableCell hDifference;
        private XRTableCell cDifference;
        private GroupHeaderBand GroupHeaderFournisseur;
        private XRLabel lblGroupeFournisseur;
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
            hReference = Gabarit.Cellule("hReference", "Référence", 1.0D);
            cReference = Gabarit.Cellule("cReference", null, 1.0D, "[Reference]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.5D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.5D, "[Description]");
            hQuantite = Gabarit.Cellule("hQuantite", "Quantité", 0.8D, null, null, true);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.8D, "[GetQuantite]", "{0:n2}", true);
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[GetCout]", "{0:n2}", true);
            hCoutFacture = Gabarit.Cellule("hCoutFacture", "Coût facturé", 1.0D, null, null, true);
            cCoutFacture = Gabarit.Cellule("cCoutFacture", null, 1.0D, "[GetCoutPayer]", "{0:n2}", true);
            hDifference = Gabarit.Cellule("hDifference", "Différence", 1.0D, null, null, true);
            cDifference = Gabarit.Cellule("cDifference", null, 1.0D, "[GetDifference]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hReference, hDescription, hQuantite, hCout, hCoutFacture, hDifference);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cReference, cDescription, cQuantite, cCout, cCoutFacture, cDifference);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFournisseur = Gabarit.Etiquette("lblGroupeFournisseur", "[Fournisseur]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 25F, Level = 0 };
            GroupHeaderFournisseur.Controls.AddRange(new XRControl[] { lblGroupeFournisseur });
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("Fournisseur"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFournisseur, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
