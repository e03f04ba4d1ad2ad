using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Commande
{
    partial class XtraBO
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
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hEnMain;
        private XRTableCell cEnMain;
        private XRTableCell hReserve;
        private XRTableCell cReserve;
        private XRTableCell hEnCommande;
        private XRTableCell cEnCommande;
        private XRTableCell hDisponible;
        private XRTableCell cDisponible;
        private XRTableCell hACommander;
        private XRTableCell cACommander;
        private XRTableCell hRequise;
        private XRTableCell cRequise;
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
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.1D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.1D, "[Produit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.6D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.6D, "[Description]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hEnMain = Gabarit.Cellule("hEnMain", "En main", 0.8D);
            cEnMain = Gabarit.Cellule("cEnMain", null, 0.8D, "[EnMain]", "{0:n2}");
            hReserve = Gabarit.Cellule("hReserve", "Réservé", 0.8D);
            cReserve = Gabarit.Cellule("cReserve", null, 0.8D, "[Reserve]", "{0:n2}");
            hEnCommande = Gabarit.Cellule("hEnCommande", "En commande", 0.8D);
            cEnCommande = Gabarit.Cellule("cEnCommande", null, 0.8D, "[EnCommande]", "{0:n2}");
            hDisponible = Gabarit.Cellule("hDisponible", "Dispo.", 0.8D);
            cDisponible = Gabarit.Cellule("cDisponible", null, 0.8D, "[Disponible]", "{0:n2}");
            hACommander = Gabarit.Cellule("hACommander", "À commander", 0.8D);
            cACommander = Gabarit.Cellule("cACommander", null, 0.8D, "[ACommander]", "{0:n2}");
            hRequise = Gabarit.Cellule("hRequise", "Requise", 0.9D);
            cRequise = Gabarit.Cellule("cRequise", null, 0.9D, "[DateRequise]", "{0:yyyy-MM-dd}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hProduit, hDescription, hUM, hEnMain, hReserve, hEnCommande, hDisponible, hACommander, hRequise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cProduit, cDescription, cUM, cEnMain, cReserve, cEnCommande, cDisponible, cACommander, cRequise);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFournisseur = Gabarit.Etiquette("lblGroupeFournisseur", "[Fournisseur]", 0F, 2F, 900F, 9F, true);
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
            Landscape = true;
        }
    }
}
