using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    partial class XtraEtatDesResultats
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
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hTotal;
        private XRTableCell cTotal;
        private XRTableCell hTotalComparatif;
        private XRTableCell cTotalComparatif;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tDescription;
        private XRTableCell tTotal;
        private XRTableCell tTotalComparatif;
        private GroupHeaderBand GroupHeaderGroupe;
        private XRLabel lblGroupeGroupe;
        private GroupFooterBand GroupFooterGroupe;
        private XRTable tblTotalGroupe;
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
            hNumero = Gabarit.Cellule("hNumero", "Compte", 1.0D);
            cNumero = Gabarit.Cellule("cNumero", null, 1.0D, "[NumeroCompte]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 3.0D);
            cDescription = Gabarit.Cellule("cDescription", null, 3.0D, "[DescriptionCompte]");
            hTotal = Gabarit.Cellule("hTotal", "", 1.2D, null, null, true);
            cTotal = Gabarit.Cellule("cTotal", null, 1.2D, "[Total]", "{0:n2}", true);
            hTotalComparatif = Gabarit.Cellule("hTotalComparatif", "", 1.2D, null, null, true);
            cTotalComparatif = Gabarit.Cellule("cTotalComparatif", null, 1.2D, "[TotalComparatif]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDescription, hTotal, hTotalComparatif);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDescription, cTotal, cTotalComparatif);
            tNumero = Gabarit.Cellule("tNumero", "", 1.0D);
            tDescription = Gabarit.Cellule("tDescription", "", 3.0D);
            tTotal = Gabarit.Total("tTotal", "[Total]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tTotalComparatif = Gabarit.Total("tTotalComparatif", "[TotalComparatif]", 1.2D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tDescription, tTotal, tTotalComparatif);
            tblTotalGroupe = Gabarit.TableGroupe("tblTotalGroupe", "Groupe", tblTotal, null);
            // The report's total is the net income: revenue less expenses (each group's total above stays the sum of its lines).
            tTotal.ExpressionBindings["Text"].Expression = "sumSum(Iif([CategorieCompte] = 'revenus', [Total], -[Total]))";
            tTotalComparatif.ExpressionBindings["Text"].Expression = "sumSum(Iif([CategorieCompte] = 'revenus', [TotalComparatif], -[TotalComparatif]))";
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeGroupe = Gabarit.Etiquette("lblGroupeGroupe", "[CategorieToString]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderGroupe = new GroupHeaderBand { Name = "GroupHeaderGroupe", HeightF = 25F, Level = 0 };
            GroupHeaderGroupe.Controls.AddRange(new XRControl[] { lblGroupeGroupe });
            GroupHeaderGroupe.GroupFields.Add(new GroupField("CategorieCompte"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterGroupe = new GroupFooterBand { Name = "GroupFooterGroupe", HeightF = 25F, Level = 0 };
            GroupFooterGroupe.Controls.AddRange(new XRControl[] { tblTotalGroupe });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderGroupe, Detail, GroupFooterGroupe, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
