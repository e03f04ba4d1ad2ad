using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraProvision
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
        private XRTableCell hGroupe;
        private XRTableCell cGroupe;
        private XRTableCell hQte;
        private XRTableCell cQte;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hProvision;
        private XRTableCell cProvision;
        private XRTableCell hComptabilise;
        private XRTableCell cComptabilise;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tGroupe;
        private XRTableCell tQte;
        private XRTableCell tUM;
        private XRTableCell tCout;
        private XRTableCell tProvision;
        private XRTableCell tComptabilise;
        private GroupHeaderBand GroupHeaderAucun;
        private XRTable tblGroupeAucun;
        private GroupHeaderBand GroupHeaderAnnee;
        private XRTable tblGroupeAnnee;
        private GroupHeaderBand GroupHeaderMois;
        private XRTable tblGroupeMois;
        private GroupHeaderBand GroupHeaderSemaine;
        private XRTable tblGroupeSemaine;
        private GroupHeaderBand GroupHeaderFournisseur;
        private XRTable tblGroupeFournisseur;
        private GroupHeaderBand GroupHeaderCategorie;
        private XRTable tblGroupeCategorie;
        private GroupHeaderBand GroupHeaderProduit;
        private XRTable tblGroupeProduit;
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
            hGroupe = Gabarit.Cellule("hGroupe", "", 2.6D);
            cGroupe = Gabarit.Cellule("cGroupe", null, 2.6D, "[Produit]");
            hQte = Gabarit.Cellule("hQte", "Qté", 0.8D, null, null, true);
            cQte = Gabarit.Cellule("cQte", null, 0.8D, "[QteAchete]", "{0:n2}", true);
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UniteMesure]");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[Cout]", "{0:n2}", true);
            hProvision = Gabarit.Cellule("hProvision", "Provision", 1.0D, null, null, true);
            cProvision = Gabarit.Cellule("cProvision", null, 1.0D, "[Provision]", "{0:n2}", true);
            hComptabilise = Gabarit.Cellule("hComptabilise", "Comptabilisé", 1.0D, null, null, true);
            cComptabilise = Gabarit.Cellule("cComptabilise", null, 1.0D, "[Comptabilise]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hGroupe, hQte, hUM, hCout, hProvision, hComptabilise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cGroupe, cQte, cUM, cCout, cProvision, cComptabilise);
            tGroupe = Gabarit.Cellule("tGroupe", "", 2.6D);
            tQte = Gabarit.Total("tQte", "[QteAchete]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tCout = Gabarit.Total("tCout", "[Cout]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProvision = Gabarit.Total("tProvision", "[Provision]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tComptabilise = Gabarit.Total("tComptabilise", "[Comptabilise]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tGroupe, tQte, tUM, tCout, tProvision, tComptabilise);
            tblGroupeAucun = Gabarit.TableGroupe("tblGroupeAucun", "Aucun", tblTotal, "'Total'");
            tblGroupeAnnee = Gabarit.TableGroupe("tblGroupeAnnee", "Annee", tblTotal, "[Annee]");
            tblGroupeMois = Gabarit.TableGroupe("tblGroupeMois", "Mois", tblTotal, "[Mois] + '/' + [Annee]");
            tblGroupeSemaine = Gabarit.TableGroupe("tblGroupeSemaine", "Semaine", tblTotal, "[Semaine]");
            tblGroupeFournisseur = Gabarit.TableGroupe("tblGroupeFournisseur", "Fournisseur", tblTotal, "[Fournisseur]");
            tblGroupeCategorie = Gabarit.TableGroupe("tblGroupeCategorie", "Categorie", tblTotal, "[Categorie]");
            tblGroupeProduit = Gabarit.TableGroupe("tblGroupeProduit", "Produit", tblTotal, "[NumeroProduit] + ' - ' + [Produit]");
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderAucun = new GroupHeaderBand { Name = "GroupHeaderAucun", HeightF = 20F, Level = 0 };
            GroupHeaderAucun.Controls.AddRange(new XRControl[] { tblGroupeAucun });
            GroupHeaderAucun.GroupFields.Add(new GroupField("AucunGrouping"));
            GroupHeaderAnnee = new GroupHeaderBand { Name = "GroupHeaderAnnee", HeightF = 20F, Level = 1 };
            GroupHeaderAnnee.Controls.AddRange(new XRControl[] { tblGroupeAnnee });
            GroupHeaderAnnee.GroupFields.Add(new GroupField("Annee"));
            GroupHeaderMois = new GroupHeaderBand { Name = "GroupHeaderMois", HeightF = 20F, Level = 2 };
            GroupHeaderMois.Controls.AddRange(new XRControl[] { tblGroupeMois });
            GroupHeaderMois.GroupFields.Add(new GroupField("Mois"));
            GroupHeaderSemaine = new GroupHeaderBand { Name = "GroupHeaderSemaine", HeightF = 20F, Level = 3 };
            GroupHeaderSemaine.Controls.AddRange(new XRControl[] { tblGroupeSemaine });
            GroupHeaderSemaine.GroupFields.Add(new GroupField("Semaine"));
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 20F, Level = 4 };
            GroupHeaderFournisseur.Controls.AddRange(new XRControl[] { tblGroupeFournisseur });
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("FournisseurID"));
            GroupHeaderCategorie = new GroupHeaderBand { Name = "GroupHeaderCategorie", HeightF = 20F, Level = 5 };
            GroupHeaderCategorie.Controls.AddRange(new XRControl[] { tblGroupeCategorie });
            GroupHeaderCategorie.GroupFields.Add(new GroupField("CategorieID"));
            GroupHeaderProduit = new GroupHeaderBand { Name = "GroupHeaderProduit", HeightF = 20F, Level = 6 };
            GroupHeaderProduit.Controls.AddRange(new XRControl[] { tblGroupeProduit });
            GroupHeaderProduit.GroupFields.Add(new GroupField("ProduitID"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderAucun, GroupHeaderAnnee, GroupHeaderMois, GroupHeaderSemaine, GroupHeaderFournisseur, GroupHeaderCategorie, GroupHeaderProduit, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
