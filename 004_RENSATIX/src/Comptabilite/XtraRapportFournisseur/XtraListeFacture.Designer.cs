using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraListeFacture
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
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hSousTotal;
        private XRTableCell cSousTotal;
        private XRTableCell hTaxe1;
        private XRTableCell cTaxe1;
        private XRTableCell hTaxe2;
        private XRTableCell cTaxe2;
        private XRTableCell hTotal;
        private XRTableCell cTotal;
        private XRTableCell hDevise;
        private XRTableCell cDevise;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tDate;
        private XRTableCell tType;
        private XRTableCell tSousTotal;
        private XRTableCell tTaxe1;
        private XRTableCell tTaxe2;
        private XRTableCell tTotal;
        private XRTableCell tDevise;
        private GroupHeaderBand GroupHeaderFournisseur;
        private XRLabel lblGroupeFournisseur;
        private GroupFooterBand GroupFooterFournisseur;
        private XRTable tblTotalFournisseur;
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
            hNumero = Gabarit.Cellule("hNumero", "Facture", 1.0D);
            cNumero = Gabarit.Cellule("cNumero", null, 1.0D, "[Numero]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[TypeFactureToStringSansMentionFournisseur]");
            hSousTotal = Gabarit.Cellule("hSousTotal", "Sous-total", 1.0D, null, null, true);
            cSousTotal = Gabarit.Cellule("cSousTotal", null, 1.0D, "[SousTotal]", "{0:n2}", true);
            hTaxe1 = Gabarit.Cellule("hTaxe1", "TPS", 0.8D, null, null, true);
            cTaxe1 = Gabarit.Cellule("cTaxe1", null, 0.8D, "[Taxe1]", "{0:n2}", true);
            hTaxe2 = Gabarit.Cellule("hTaxe2", "TVQ", 0.8D, null, null, true);
            cTaxe2 = Gabarit.Cellule("cTaxe2", null, 0.8D, "[Taxe2]", "{0:n2}", true);
            hTotal = Gabarit.Cellule("hTotal", "Total", 1.0D, null, null, true);
            cTotal = Gabarit.Cellule("cTotal", null, 1.0D, "[Total]", "{0:n2}", true);
            hDevise = Gabarit.Cellule("hDevise", "Devise", 0.6D);
            cDevise = Gabarit.Cellule("cDevise", null, 0.6D, "[Devise]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDate, hType, hSousTotal, hTaxe1, hTaxe2, hTotal, hDevise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDate, cType, cSousTotal, cTaxe1, cTaxe2, cTotal, cDevise);
            tNumero = Gabarit.Cellule("tNumero", "", 1.0D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tType = Gabarit.Cellule("tType", "", 1.0D);
            tSousTotal = Gabarit.Total("tSousTotal", "[SousTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTaxe1 = Gabarit.Total("tTaxe1", "[Taxe1]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tTaxe2 = Gabarit.Total("tTaxe2", "[Taxe2]", 0.8D, "{0:n2}", SummaryRunning.Report);
            tTotal = Gabarit.Total("tTotal", "[Total]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tDevise = Gabarit.Cellule("tDevise", "", 0.6D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tDate, tType, tSousTotal, tTaxe1, tTaxe2, tTotal, tDevise);
            tblTotalFournisseur = Gabarit.TableGroupe("tblTotalFournisseur", "Fournisseur", tblTotal, null);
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
            GroupFooterFournisseur = new GroupFooterBand { Name = "GroupFooterFournisseur", HeightF = 25F, Level = 0 };
            GroupFooterFournisseur.Controls.AddRange(new XRControl[] { tblTotalFournisseur });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFournisseur, Detail, GroupFooterFournisseur, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
