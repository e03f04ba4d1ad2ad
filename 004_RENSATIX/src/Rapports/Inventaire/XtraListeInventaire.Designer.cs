using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Inventaire
{
    partial class XtraListeInventaire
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
        private XRTableCell hCategorie;
        private XRTableCell cCategorie;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hReserve;
        private XRTableCell cReserve;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hPrix;
        private XRTableCell cPrix;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tProduit;
        private XRTableCell tDescription;
        private XRTableCell tCategorie;
        private XRTableCell tUM;
        private XRTableCell tQuantite;
        private XRTableCell tReserve;
        private XRTableCell tCout;
        private XRTableCell tPrix;
        private GroupHeaderBand GroupHeaderLocalisation;
        private XRLabel lblGroupeLocalisation;
        private GroupFooterBand GroupFooterLocalisation;
        private XRTable tblTotalLocalisation;
        private GroupHeaderBand GroupHeaderCategorie;
        private XRLabel lblGroupeCategorie;
        private GroupFooterBand GroupFooterCategorie;
        private XRTable tblTotalCategorie;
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
            cProduit = Gabarit.Cellule("cProduit", null, 1.1D, "[NumeroProduit]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.6D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.6D, "[DescriptionFrProduit]");
            hCategorie = Gabarit.Cellule("hCategorie", "Catégorie", 1.4D);
            cCategorie = Gabarit.Cellule("cCategorie", null, 1.4D, "[DescriptionFrCategorie]");
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UniteMesure]");
            hQuantite = Gabarit.Cellule("hQuantite", "Qté", 0.8D, null, null, true);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.8D, "[Quantite]", "{0:n2}", true);
            hReserve = Gabarit.Cellule("hReserve", "Réservé", 0.8D, null, null, true);
            cReserve = Gabarit.Cellule("cReserve", null, 0.8D, "[Reserve]", "{0:n2}", true);
            hCout = Gabarit.Cellule("hCout", "Coût", 0.9D);
            cCout = Gabarit.Cellule("cCout", null, 0.9D, "[CoutAchat]", "{0:n2}");
            hPrix = Gabarit.Cellule("hPrix", "Prix", 0.9D);
            cPrix = Gabarit.Cellule("cPrix", null, 0.9D, "[Prix]", "{0:n2}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hProduit, hDescription, hCategorie, hUM, hQuantite, hReserve, hCout, hPrix);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cProduit, cDescription, cCategorie, cUM, cQuantite, cReserve, cCout, cPrix);
            tProduit = Gabarit.Cellule("tProduit", "", 1.1D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.6D);
            tCategorie = Gabarit.Cellule("tCategorie", "", 1.4D);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tQuantite = Gabarit.Total("tQuantite", "[Quantite]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tReserve = Gabarit.Total("tReserve", "[Reserve]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tCout = Gabarit.Cellule("tCout", "", 0.9D);
            tPrix = Gabarit.Cellule("tPrix", "", 0.9D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tProduit, tDescription, tCategorie, tUM, tQuantite, tReserve, tCout, tPrix);
            tblTotalLocalisation = Gabarit.TableGroupe("tblTotalLocalisation", "Localisation", tblTotal, null);
            tblTotalCategorie = Gabarit.TableGroupe("tblTotalCategorie", "Categorie", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeLocalisation = Gabarit.Etiquette("lblGroupeLocalisation", "[NomEtagere]", 0F, 2F, 900F, 9F, true);
            lblGroupeCategorie = Gabarit.Etiquette("lblGroupeCategorie", "[DescriptionFrCategorie]", 0F, 2F, 900F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderLocalisation = new GroupHeaderBand { Name = "GroupHeaderLocalisation", HeightF = 25F, Level = 1 };
            GroupHeaderLocalisation.Controls.AddRange(new XRControl[] { lblGroupeLocalisation });
            GroupHeaderLocalisation.GroupFields.Add(new GroupField("NomEtagere"));
            GroupHeaderCategorie = new GroupHeaderBand { Name = "GroupHeaderCategorie", HeightF = 25F, Level = 0 };
            GroupHeaderCategorie.Controls.AddRange(new XRControl[] { lblGroupeCategorie });
            GroupHeaderCategorie.GroupFields.Add(new GroupField("DescriptionFrCategorie"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterCategorie = new GroupFooterBand { Name = "GroupFooterCategorie", HeightF = 25F, Level = 0 };
            GroupFooterCategorie.Controls.AddRange(new XRControl[] { tblTotalCategorie });
            GroupFooterLocalisation = new GroupFooterBand { Name = "GroupFooterLocalisation", HeightF = 25F, Level = 1 };
            GroupFooterLocalisation.Controls.AddRange(new XRControl[] { tblTotalLocalisation });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderLocalisation, GroupHeaderCategorie, Detail, GroupFooterCategorie, GroupFooterLocalisation, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
