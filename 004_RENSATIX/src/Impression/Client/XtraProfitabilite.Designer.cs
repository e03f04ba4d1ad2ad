using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraProfitabilite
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
        private XRTableCell hligne;
        private XRTableCell cligne;
        private XRTableCell hdescription;
        private XRTableCell cdescription;
        private XRTableCell hquantite;
        private XRTableCell cquantite;
        private XRTableCell hcoutUnitaire;
        private XRTableCell ccoutUnitaire;
        private XRTableCell hprovision;
        private XRTableCell cprovision;
        private XRTableCell hcoutTotal;
        private XRTableCell ccoutTotal;
        private XRTableCell hinstallationOctroye;
        private XRTableCell cinstallationOctroye;
        private XRTableCell hprixDeVente;
        private XRTableCell cprixDeVente;
        private XRTableCell hescompte;
        private XRTableCell cescompte;
        private XRTableCell hprixDeVenteModifie;
        private XRTableCell cprixDeVenteModifie;
        private XRTableCell hprixTotalActuel;
        private XRTableCell cprixTotalActuel;
        private XRTableCell hprixTotalModifie;
        private XRTableCell cprixTotalModifie;
        private XRTableCell hprofit;
        private XRTableCell cprofit;
        private XRTableCell hcoutBudgetSoumission;
        private XRTableCell ccoutBudgetSoumission;
        private XRTableCell hinstallationOctroyeEngage;
        private XRTableCell cinstallationOctroyeEngage;
        private XRTableCell hinstallationOctroyePaye;
        private XRTableCell cinstallationOctroyePaye;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tligne;
        private XRTableCell tdescription;
        private XRTableCell tquantite;
        private XRTableCell tcoutUnitaire;
        private XRTableCell tprovision;
        private XRTableCell tcoutTotal;
        private XRTableCell tinstallationOctroye;
        private XRTableCell tprixDeVente;
        private XRTableCell tescompte;
        private XRTableCell tprixDeVenteModifie;
        private XRTableCell tprixTotalActuel;
        private XRTableCell tprixTotalModifie;
        private XRTableCell tprofit;
        private XRTableCell tcoutBudgetSoumission;
        private XRTableCell tinstallationOctroyeEngage;
        private XRTableCell tinstallationOctroyePaye;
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
            hligne = Gabarit.Cellule("hligne", "Ligne", 0.5D);
            cligne = Gabarit.Cellule("cligne", null, 0.5D, "[Ligne]");
            hdescription = Gabarit.Cellule("hdescription", "Description", 2.5D);
            cdescription = Gabarit.Cellule("cdescription", null, 2.5D, "[Description]");
            hquantite = Gabarit.Cellule("hquantite", "Qté", 0.7D);
            cquantite = Gabarit.Cellule("cquantite", null, 0.7D, "[QteVendue]", "{0:n2}");
            hcoutUnitaire = Gabarit.Cellule("hcoutUnitaire", "Coût", 0.8D);
            ccoutUnitaire = Gabarit.Cellule("ccoutUnitaire", null, 0.8D, "[Cout]", "{0:n2}");
            hprovision = Gabarit.Cellule("hprovision", "Provision", 0.8D);
            cprovision = Gabarit.Cellule("cprovision", null, 0.8D, "[Provision]", "{0:n2}");
            hcoutTotal = Gabarit.Cellule("hcoutTotal", "Coût total", 1.0D, null, null, true);
            ccoutTotal = Gabarit.Cellule("ccoutTotal", null, 1.0D, "[QteVendue] * ([Cout] + [Provision])", "{0:n2}", true);
            hinstallationOctroye = Gabarit.Cellule("hinstallationOctroye", "Octroyé", 0.8D, null, null, true);
            cinstallationOctroye = Gabarit.Cellule("cinstallationOctroye", null, 0.8D, "[Octroye]", "{0:n2}", true);
            hprixDeVente = Gabarit.Cellule("hprixDeVente", "Prix", 0.8D);
            cprixDeVente = Gabarit.Cellule("cprixDeVente", null, 0.8D, "[Prix]", "{0:n2}");
            hescompte = Gabarit.Cellule("hescompte", "Esc.", 0.6D);
            cescompte = Gabarit.Cellule("cescompte", null, 0.6D, "[Escompte]", "{0:n2}");
            hprixDeVenteModifie = Gabarit.Cellule("hprixDeVenteModifie", "Prix modifié", 0.8D);
            cprixDeVenteModifie = Gabarit.Cellule("cprixDeVenteModifie", null, 0.8D, "[PrixModifiable]", "{0:n2}");
            hprixTotalActuel = Gabarit.Cellule("hprixTotalActuel", "Total actuel", 1.0D, null, null, true);
            cprixTotalActuel = Gabarit.Cellule("cprixTotalActuel", null, 1.0D, "[QteVendue] * [Prix]", "{0:n2}", true);
            hprixTotalModifie = Gabarit.Cellule("hprixTotalModifie", "Total modifié", 1.0D, null, null, true);
            cprixTotalModifie = Gabarit.Cellule("cprixTotalModifie", null, 1.0D, "[QteVendue] * [PrixModifiable]", "{0:n2}", true);
            hprofit = Gabarit.Cellule("hprofit", "Profit", 1.0D, null, null, true);
            cprofit = Gabarit.Cellule("cprofit", null, 1.0D, "[QteVendue] * ([PrixModifiable] - [Cout] - [Provision])", "{0:n2}", true);
            hcoutBudgetSoumission = Gabarit.Cellule("hcoutBudgetSoumission", "Budget", 0.8D, null, null, true);
            ccoutBudgetSoumission = Gabarit.Cellule("ccoutBudgetSoumission", null, 0.8D, "[Budget]", "{0:n2}", true);
            hinstallationOctroyeEngage = Gabarit.Cellule("hinstallationOctroyeEngage", "Engagé", 0.8D, null, null, true);
            cinstallationOctroyeEngage = Gabarit.Cellule("cinstallationOctroyeEngage", null, 0.8D, "[OctroyeEngage]", "{0:n2}", true);
            hinstallationOctroyePaye = Gabarit.Cellule("hinstallationOctroyePaye", "Payé", 0.8D, null, null, true);
            cinstallationOctroyePaye = Gabarit.Cellule("cinstallationOctroyePaye", null, 0.8D, "[OctroyePaye]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hligne, hdescription, hquantite, hcoutUnitaire, hprovision, hcoutTotal, hinstallationOctroye, hprixDeVente, hescompte, hprixDeVenteModifie, hprixTotalActuel, hprixTotalModifie, hprofit, hcoutBudgetSoumission, hinstallationOctroyeEngage, hinstallationOctroyePaye);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cligne, cdescription, cquantite, ccoutUnitaire, cprovision, ccoutTotal, cinstallationOctroye, cprixDeVente, cescompte, cprixDeVenteModifie, cprixTotalActuel, cprixTotalModifie, cprofit, ccoutBudgetSoumission, cinstallationOctroyeEngage, cinstallationOctroyePaye);
            tligne = Gabarit.Cellule("tligne", "", 0.5D);
            tdescription = Gabarit.Cellule("tdescription", "", 2.5D);
            tquantite = Gabarit.Cellule("tquantite", "", 0.7D);
            tcoutUnitaire = Gabarit.Cellule("tcoutUnitaire", "", 0.8D);
            tprovision = Gabarit.Cellule("tprovision", "", 0.8D);
            tcoutTotal = Gabarit.Total("tcoutTotal", "[QteVendue] * ([Cout] + [Provision])", 1.0D, "{0:n2}", SummaryRunning.Report);
            tinstallationOctroye = Gabarit.Total("tinstallationOctroye", "[Octroye]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tprixDeVente = Gabarit.Cellule("tprixDeVente", "", 0.8D);
            tescompte = Gabarit.Cellule("tescompte", "", 0.6D);
            tprixDeVenteModifie = Gabarit.Cellule("tprixDeVenteModifie", "", 0.8D);
            tprixTotalActuel = Gabarit.Total("tprixTotalActuel", "[QteVendue] * [Prix]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tprixTotalModifie = Gabarit.Total("tprixTotalModifie", "[QteVendue] * [PrixModifiable]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tprofit = Gabarit.Total("tprofit", "[QteVendue] * ([PrixModifiable] - [Cout] - [Provision])", 1.0D, "{0:n2}", SummaryRunning.Report);
            tcoutBudgetSoumission = Gabarit.Total("tcoutBudgetSoumission", "[Budget]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tinstallationOctroyeEngage = Gabarit.Total("tinstallationOctroyeEngage", "[OctroyeEngage]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tinstallationOctroyePaye = Gabarit.Total("tinstallationOctroyePaye", "[OctroyePaye]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tligne, tdescription, tquantite, tcoutUnitaire, tprovision, tcoutTotal, tinstallationOctroye, tprixDeVente, tescompte, tprixDeVenteModifie, tprixTotalActuel, tprixTotalModifie, tprofit, tcoutBudgetSoumission, tinstallationOctroyeEngage, tinstallationOctroyePaye);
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
