using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Historique
{
    partial class XtraSuiviTransactionDetail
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
        private XRTableCell hLigne;
        private XRTableCell cLigne;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hCommande;
        private XRTableCell cCommande;
        private XRTableCell hExpedie;
        private XRTableCell cExpedie;
        private XRTableCell hReserve;
        private XRTableCell cReserve;
        private XRTableCell hPrix;
        private XRTableCell cPrix;
        private XRTableCell hEscompte;
        private XRTableCell cEscompte;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hUsager;
        private XRTableCell cUsager;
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
            hLigne = Gabarit.Cellule("hLigne", "Ligne", 0.5D);
            cLigne = Gabarit.Cellule("cLigne", null, 0.5D, "[Ligne]");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.1D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.1D, "[ProduitStock]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.4D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.4D, "[Description]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hCommande = Gabarit.Cellule("hCommande", "Commandé", 0.7D);
            cCommande = Gabarit.Cellule("cCommande", null, 0.7D, "[QteComm]", "{0:n2}");
            hExpedie = Gabarit.Cellule("hExpedie", "Expédié", 0.7D);
            cExpedie = Gabarit.Cellule("cExpedie", null, 0.7D, "[QteExp]", "{0:n2}");
            hReserve = Gabarit.Cellule("hReserve", "Réservé", 0.7D);
            cReserve = Gabarit.Cellule("cReserve", null, 0.7D, "[QteRes]", "{0:n2}");
            hPrix = Gabarit.Cellule("hPrix", "Prix", 0.8D);
            cPrix = Gabarit.Cellule("cPrix", null, 0.8D, "[PrixUnitaire]", "{0:n2}");
            hEscompte = Gabarit.Cellule("hEscompte", "Esc.", 0.6D);
            cEscompte = Gabarit.Cellule("cEscompte", null, 0.6D, "[Escompte]", "{0:n2}");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 0.9D);
            cStatut = Gabarit.Cellule("cStatut", null, 0.9D, "[Statut]");
            hUsager = Gabarit.Cellule("hUsager", "Usager", 0.9D);
            cUsager = Gabarit.Cellule("cUsager", null, 0.9D, "[Usager]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hLigne, hProduit, hDescription, hUM, hCommande, hExpedie, hReserve, hPrix, hEscompte, hStatut, hUsager);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cLigne, cProduit, cDescription, cUM, cCommande, cExpedie, cReserve, cPrix, cEscompte, cStatut, cUsager);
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
