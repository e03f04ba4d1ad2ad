using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Commande
{
    partial class XtraEnCommande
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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hProduit;
        private XRTableCell cProduit;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hCommande;
        private XRTableCell cCommande;
        private XRTableCell hRecu;
        private XRTableCell cRecu;
        private XRTableCell hARecevoir;
        private XRTableCell cARecevoir;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hPrevu;
        private XRTableCell cPrevu;
        private GroupHeaderBand GroupHeaderFournisseur;
        private XRLabel lblGroupeFournisseur;
        private XRLabel lblTotal;
        private ReportFooterBand ReportFooter;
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
            hNumero = Gabarit.Cellule("hNumero", "Commande", 0.8D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.8D, "[Numero]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateDeCommande]");
            hProduit = Gabarit.Cellule("hProduit", "Produit", 1.0D);
            cProduit = Gabarit.Cellule("cProduit", null, 1.0D, "[CodeProd]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.4D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.4D, "[DescriptionProduit]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hCommande = Gabarit.Cellule("hCommande", "Commandé", 0.8D);
            cCommande = Gabarit.Cellule("cCommande", null, 0.8D, "[Commande]", "{0:n2}");
            hRecu = Gabarit.Cellule("hRecu", "Reçu", 0.8D);
            cRecu = Gabarit.Cellule("cRecu", null, 0.8D, "[Recu]", "{0:n2}");
            hARecevoir = Gabarit.Cellule("hARecevoir", "À recevoir", 0.8D);
            cARecevoir = Gabarit.Cellule("cARecevoir", null, 0.8D, "[ARecevoir]", "{0:n2}");
            hCout = Gabarit.Cellule("hCout", "Coût", 0.9D);
            cCout = Gabarit.Cellule("cCout", null, 0.9D, "[Cout]", "{0:n2}");
            hPrevu = Gabarit.Cellule("hPrevu", "Prévu le", 0.9D);
            cPrevu = Gabarit.Cellule("cPrevu", null, 0.9D, "[PrevuLe]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hNumero, hDate, hProduit, hDescription, hUM, hCommande, hRecu, hARecevoir, hCout, hPrevu);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cNumero, cDate, cProduit, cDescription, cUM, cCommande, cRecu, cARecevoir, cCout, cPrevu);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFournisseur = Gabarit.Etiquette("lblGroupeFournisseur", "[Fournisseur]", 0F, 2F, 900F, 9F, true);
            lblTotal = Gabarit.Etiquette("lblTotal", null, 0F, 5F, 900F, 10F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 25F, Level = 0 };
            GroupHeaderFournisseur.Controls.AddRange(new XRControl[] { lblGroupeFournisseur });
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("Fournisseur"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 30F };
            ReportFooter.Controls.AddRange(new XRControl[] { lblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFournisseur, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
