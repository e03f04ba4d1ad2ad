using System.Linq;
using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Inventaire
{
    partial class XtraListeInventaire2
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
        private XRTable tblTotal;
        private ReportFooterBand ReportFooter;
        private XRTableCell hnumeroProduit;
        private XRTableCell cnumeroProduit;
        private XRTableCell hnumeroProduitFournisseur;
        private XRTableCell cnumeroProduitFournisseur;
        private XRTableCell hnumeroStock;
        private XRTableCell cnumeroStock;
        private XRTableCell hdescriptionfr;
        private XRTableCell cdescriptionfr;
        private XRTableCell hdescriptionan;
        private XRTableCell cdescriptionan;
        private XRTableCell hmarquePriveefr;
        private XRTableCell cmarquePriveefr;
        private XRTableCell hmarquePriveean;
        private XRTableCell cmarquePriveean;
        private XRTableCell hcodeUM;
        private XRTableCell ccodeUM;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hcodeCategorie;
        private XRTableCell ccodeCategorie;
        private XRTableCell hcategorie;
        private XRTableCell ccategorie;
        private XRTableCell hnumeroFournisseur;
        private XRTableCell cnumeroFournisseur;
        private XRTableCell hfournisseur;
        private XRTableCell cfournisseur;
        private XRTableCell hurl;
        private XRTableCell curl;
        private XRTableCell hcup;
        private XRTableCell ccup;
        private XRTableCell hcouleur;
        private XRTableCell ccouleur;
        private XRTableCell hcollection;
        private XRTableCell ccollection;
        private XRTableCell hstyle;
        private XRTableCell cstyle;
        private XRTableCell hlongueur;
        private XRTableCell clongueur;
        private XRTableCell hlargeur;
        private XRTableCell clargeur;
        private XRTableCell hemballage;
        private XRTableCell cemballage;
        private XRTableCell hnbreUniteParEmballage;
        private XRTableCell cnbreUniteParEmballage;
        private XRTableCell htotalParEmballage;
        private XRTableCell ctotalParEmballage;
        private XRTableCell hnbreBoiteParPalette;
        private XRTableCell cnbreBoiteParPalette;
        private XRTableCell hlotTeinture;
        private XRTableCell clotTeinture;
        private XRTableCell hetiquette;
        private XRTableCell cetiquette;
        private XRTableCell hderniereCommande;
        private XRTableCell cderniereCommande;
        private XRTableCell hqteEnMain, cqteEnMain, hcoutUnitaire, ccoutUnitaire, hcoutTotal, ccoutTotal, hprixUnitaire, cprixUnitaire, hprixTotal, cprixTotal;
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
            hnumeroProduit = Gabarit.Cellule("hnumeroProduit", "Produit", 1.1D);
            cnumeroProduit = Gabarit.Cellule("cnumeroProduit", null, 1.1D, "[NumeroProduit]");
            hnumeroProduitFournisseur = Gabarit.Cellule("hnumeroProduitFournisseur", "No fourn.", 1.0D);
            cnumeroProduitFournisseur = Gabarit.Cellule("cnumeroProduitFournisseur", null, 1.0D, "[NumeroProduitFournisseur]");
            hnumeroStock = Gabarit.Cellule("hnumeroStock", "Stock", 0.6D);
            cnumeroStock = Gabarit.Cellule("cnumeroStock", null, 0.6D, "[NumeroStock]");
            hdescriptionfr = Gabarit.Cellule("hdescriptionfr", "Description", 2.2D);
            cdescriptionfr = Gabarit.Cellule("cdescriptionfr", null, 2.2D, "[DescriptionFr]");
            hdescriptionan = Gabarit.Cellule("hdescriptionan", "Description (an)", 2.2D);
            cdescriptionan = Gabarit.Cellule("cdescriptionan", null, 2.2D, "[DescriptionAn]");
            hmarquePriveefr = Gabarit.Cellule("hmarquePriveefr", "Marque privée", 1.2D);
            cmarquePriveefr = Gabarit.Cellule("cmarquePriveefr", null, 1.2D, "[MarquePriveeFr]");
            hmarquePriveean = Gabarit.Cellule("hmarquePriveean", "Private label", 1.2D);
            cmarquePriveean = Gabarit.Cellule("cmarquePriveean", null, 1.2D, "[MarquePriveeAn]");
            hcodeUM = Gabarit.Cellule("hcodeUM", "UM", 0.5D);
            ccodeUM = Gabarit.Cellule("ccodeUM", null, 0.5D, "[CodeUM]");
            hUM = Gabarit.Cellule("hUM", "Unité", 0.8D);
            cUM = Gabarit.Cellule("cUM", null, 0.8D, "[UMFr]");
            hcodeCategorie = Gabarit.Cellule("hcodeCategorie", "Cat.", 0.6D);
            ccodeCategorie = Gabarit.Cellule("ccodeCategorie", null, 0.6D, "[CodeCategorie]");
            hcategorie = Gabarit.Cellule("hcategorie", "Catégorie", 1.2D);
            ccategorie = Gabarit.Cellule("ccategorie", null, 1.2D, "[CategorieFr]");
            hnumeroFournisseur = Gabarit.Cellule("hnumeroFournisseur", "No fourn.", 0.8D);
            cnumeroFournisseur = Gabarit.Cellule("cnumeroFournisseur", null, 0.8D, "[NumeroFournisseur]");
            hfournisseur = Gabarit.Cellule("hfournisseur", "Fournisseur", 1.3D);
            cfournisseur = Gabarit.Cellule("cfournisseur", null, 1.3D, "[Fournisseur]");
            hurl = Gabarit.Cellule("hurl", "URL", 1.2D);
            curl = Gabarit.Cellule("curl", null, 1.2D, "[URL]");
            hcup = Gabarit.Cellule("hcup", "CUP", 1.0D);
            ccup = Gabarit.Cellule("ccup", null, 1.0D, "[CUP]");
            hcouleur = Gabarit.Cellule("hcouleur", "Couleur", 0.9D);
            ccouleur = Gabarit.Cellule("ccouleur", null, 0.9D, "[Couleur]");
            hcollection = Gabarit.Cellule("hcollection", "Collection", 0.9D);
            ccollection = Gabarit.Cellule("ccollection", null, 0.9D, "[Collection]");
            hstyle = Gabarit.Cellule("hstyle", "Style", 0.9D);
            cstyle = Gabarit.Cellule("cstyle", null, 0.9D, "[Style]");
            hlongueur = Gabarit.Cellule("hlongueur", "Longueur", 0.7D);
            clongueur = Gabarit.Cellule("clongueur", null, 0.7D, "[Longueur]", "{0:n2}");
            hlargeur = Gabarit.Cellule("hlargeur", "Largeur", 0.7D);
            clargeur = Gabarit.Cellule("clargeur", null, 0.7D, "[Largeur]", "{0:n2}");
            hemballage = Gabarit.Cellule("hemballage", "Emballage", 0.9D);
            cemballage = Gabarit.Cellule("cemballage", null, 0.9D, "[EmballageFr]");
            hnbreUniteParEmballage = Gabarit.Cellule("hnbreUniteParEmballage", "Unités/emb.", 0.7D);
            cnbreUniteParEmballage = Gabarit.Cellule("cnbreUniteParEmballage", null, 0.7D, "[NbreUniteParEmballage]", "{0:n2}");
            htotalParEmballage = Gabarit.Cellule("htotalParEmballage", "Total/emb.", 0.7D);
            ctotalParEmballage = Gabarit.Cellule("ctotalParEmballage", null, 0.7D, "[TotalParEmballage]", "{0:n2}");
            hnbreBoiteParPalette = Gabarit.Cellule("hnbreBoiteParPalette", "Boîtes/pal.", 0.7D);
            cnbreBoiteParPalette = Gabarit.Cellule("cnbreBoiteParPalette", null, 0.7D, "[NbreBoiteParPalette]", "{0:n2}");
            hlotTeinture = Gabarit.Cellule("hlotTeinture", "Lot", 0.8D);
            clotTeinture = Gabarit.Cellule("clotTeinture", null, 0.8D, "[LotTeinture]");
            hetiquette = Gabarit.Cellule("hetiquette", "Étiquette", 0.8D);
            cetiquette = Gabarit.Cellule("cetiquette", null, 0.8D, "[Etiquette]");
            hderniereCommande = Gabarit.Cellule("hderniereCommande", "Dern. commande", 0.9D);
            cderniereCommande = Gabarit.Cellule("cderniereCommande", null, 0.9D, "[DerniereCommande]");
            hqteEnMain = Gabarit.Cellule("hqteEnMain", "En main", 0.7D, null, null, true);
            cqteEnMain = Gabarit.Cellule("cqteEnMain", null, 0.7D, "[QteEnMain]", "{0:n2}", true);
            hcoutUnitaire = Gabarit.Cellule("hcoutUnitaire", "Coût", 0.7D, null, null, true);
            ccoutUnitaire = Gabarit.Cellule("ccoutUnitaire", null, 0.7D, "[CoutUnitaire]", "{0:n2}", true);
            hcoutTotal = Gabarit.Cellule("hcoutTotal", "Coût total", 0.8D, null, null, true);
            ccoutTotal = Gabarit.Cellule("ccoutTotal", null, 0.8D, "[CoutTotal]", "{0:n2}", true);
            hprixUnitaire = Gabarit.Cellule("hprixUnitaire", "Prix", 0.7D, null, null, true);
            cprixUnitaire = Gabarit.Cellule("cprixUnitaire", null, 0.7D, "[PrixUnitaire]", "{0:n2}", true);
            hprixTotal = Gabarit.Cellule("hprixTotal", "Prix total", 0.8D, null, null, true);
            cprixTotal = Gabarit.Cellule("cprixTotal", null, 0.8D, "[PrixTotal]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hnumeroProduit, hnumeroProduitFournisseur, hnumeroStock, hdescriptionfr, hdescriptionan, hmarquePriveefr, hmarquePriveean, hcodeUM, hUM, hcodeCategorie, hcategorie, hnumeroFournisseur, hfournisseur, hurl, hcup, hcouleur, hcollection, hstyle, hlongueur, hlargeur, hemballage, hnbreUniteParEmballage, htotalParEmballage, hnbreBoiteParPalette, hlotTeinture, hetiquette, hderniereCommande, hqteEnMain, hcoutUnitaire, hcoutTotal, hprixUnitaire, hprixTotal);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cnumeroProduit, cnumeroProduitFournisseur, cnumeroStock, cdescriptionfr, cdescriptionan, cmarquePriveefr, cmarquePriveean, ccodeUM, cUM, ccodeCategorie, ccategorie, cnumeroFournisseur, cfournisseur, curl, ccup, ccouleur, ccollection, cstyle, clongueur, clargeur, cemballage, cnbreUniteParEmballage, ctotalParEmballage, cnbreBoiteParPalette, clotTeinture, cetiquette, cderniereCommande, cqteEnMain, ccoutUnitaire, ccoutTotal, cprixUnitaire, cprixTotal);
            // One total cell per column, so that the columns left out are taken out of the totals too.
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tblDetail.Rows[0].Cells.Cast<XRTableCell>().Select(c =>
                c == ccoutTotal || c == cprixTotal ? Gabarit.Total("t" + c.Name.Substring(1), c == ccoutTotal ? "[CoutTotal]" : "[PrixTotal]", c.Weight, "{0:n2}", SummaryRunning.Report) : Gabarit.Cellule("t" + c.Name.Substring(1), "", c.Weight)).ToArray());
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
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
