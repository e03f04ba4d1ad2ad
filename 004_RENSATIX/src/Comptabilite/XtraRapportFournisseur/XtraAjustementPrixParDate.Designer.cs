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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hTotalModifie;
        private XRTableCell cTotalModifie;
        private GroupHeaderBand GroupHeaderFacture;
        private XRLabel lblGroupeFacture;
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
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 1.2D);
            cReference = Gabarit.Cellule("cReference", null, 1.2D, "[GetReference]");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.2D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.2D, "[Produit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.2D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.2D, "[DescriptionFr]");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[Cout]", "{0:n2}");
            hTotalModifie = Gabarit.Cellule("hTotalModifie", "Coût corrigé", 1.0D);
            cTotalModifie = Gabarit.Cellule("cTotalModifie", null, 1.0D, "[TotalModifie]", "{0:n2}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hReference, hProduit, hDescription, hCout, hTotalModifie);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cReference, cProduit, cDescription, cCout, cTotalModifie);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFacture = Gabarit.Etiquette("lblGroupeFacture", "[GetFournisseurNom] + ' - ' + [Facture]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFacture = new GroupHeaderBand { Name = "GroupHeaderFacture", HeightF = 25F, Level = 0 };
            GroupHeaderFacture.Controls.AddRange(new XRControl[] { lblGroupeFacture });
            GroupHeaderFacture.GroupFields.Add(new GroupField("Facture"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFacture, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
