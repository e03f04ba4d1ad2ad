using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Historique
{
    partial class XtraRoulementInv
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
        private XRTableCell hStock;
        private XRTableCell cStock;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hTransaction;
        private XRTableCell cTransaction;
        private XRTableCell hUsager;
        private XRTableCell cUsager;
        private XRTableCell hAvant;
        private XRTableCell cAvant;
        private XRTableCell hEnMain;
        private XRTableCell cEnMain;
        private XRTableCell hReserve;
        private XRTableCell cReserve;
        private XRTableCell hCommande;
        private XRTableCell cCommande;
        private XRTableCell hCommentaire;
        private XRTableCell cCommentaire;
        private GroupHeaderBand GroupHeaderProduit;
        private XRLabel lblGroupeProduit;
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
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateMouvement]", "{0:yyyy-MM-dd}");
            hStock = Gabarit.Cellule("hStock", "Stock", 0.6D);
            cStock = Gabarit.Cellule("cStock", null, 0.6D, "[NumStck]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.2D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.2D, "[Description]");
            hTransaction = Gabarit.Cellule("hTransaction", "Transaction", 0.9D);
            cTransaction = Gabarit.Cellule("cTransaction", null, 0.9D, "[NoTransaction]");
            hUsager = Gabarit.Cellule("hUsager", "Usager", 1.0D);
            cUsager = Gabarit.Cellule("cUsager", null, 1.0D, "[Usager]");
            hAvant = Gabarit.Cellule("hAvant", "Valeur", 0.7D);
            cAvant = Gabarit.Cellule("cAvant", null, 0.7D, "[ValeurModifie]", "{0:n2}");
            hEnMain = Gabarit.Cellule("hEnMain", "En main", 0.7D);
            cEnMain = Gabarit.Cellule("cEnMain", null, 0.7D, "[QteEnMain]", "{0:n2}");
            hReserve = Gabarit.Cellule("hReserve", "Réservé", 0.7D);
            cReserve = Gabarit.Cellule("cReserve", null, 0.7D, "[QteRes]", "{0:n2}");
            hCommande = Gabarit.Cellule("hCommande", "Commandé", 0.7D);
            cCommande = Gabarit.Cellule("cCommande", null, 0.7D, "[QteComm]", "{0:n2}");
            hCommentaire = Gabarit.Cellule("hCommentaire", "Commentaire", 1.5D);
            cCommentaire = Gabarit.Cellule("cCommentaire", null, 1.5D, "[Commentaire]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hDate, hStock, hDescription, hTransaction, hUsager, hAvant, hEnMain, hReserve, hCommande, hCommentaire);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cDate, cStock, cDescription, cTransaction, cUsager, cAvant, cEnMain, cReserve, cCommande, cCommentaire);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeProduit = Gabarit.Etiquette("lblGroupeProduit", "[Produit]", 0F, 2F, 900F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderProduit = new GroupHeaderBand { Name = "GroupHeaderProduit", HeightF = 25F, Level = 0 };
            GroupHeaderProduit.Controls.AddRange(new XRControl[] { lblGroupeProduit });
            GroupHeaderProduit.GroupFields.Add(new GroupField("Produit"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderProduit, Detail, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
