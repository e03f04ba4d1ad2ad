using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraTransactionDuJour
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
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hPrix;
        private XRTableCell cPrix;
        private XRTableCell hProfit;
        private XRTableCell cProfit;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tReference;
        private XRTableCell tType;
        private XRTableCell tClient;
        private XRTableCell tVendeur;
        private XRTableCell tCout;
        private XRTableCell tPrix;
        private XRTableCell tProfit;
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
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Parameters.pFromDate]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 0.9D);
            cReference = Gabarit.Cellule("cReference", null, 0.9D, "[Reference]");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[TypeTransactionToString]");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[Client]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 1.2D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 1.2D, "[Vendeur]");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[Cout]", "{0:n2}", true);
            hPrix = Gabarit.Cellule("hPrix", "Prix", 1.0D, null, null, true);
            cPrix = Gabarit.Cellule("cPrix", null, 1.0D, "[Prix]", "{0:n2}", true);
            hProfit = Gabarit.Cellule("hProfit", "Profit", 1.0D, null, null, true);
            cProfit = Gabarit.Cellule("cProfit", null, 1.0D, "[Profit]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hReference, hType, hClient, hVendeur, hCout, hPrix, hProfit);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cReference, cType, cClient, cVendeur, cCout, cPrix, cProfit);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tReference = Gabarit.Cellule("tReference", "", 0.9D);
            tType = Gabarit.Cellule("tType", "", 1.0D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tVendeur = Gabarit.Cellule("tVendeur", "", 1.2D);
            tCout = Gabarit.Total("tCout", "[Cout]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPrix = Gabarit.Total("tPrix", "[Prix]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProfit = Gabarit.Total("tProfit", "[Profit]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tReference, tType, tClient, tVendeur, tCout, tPrix, tProfit);
            tblTotalGroupe = Gabarit.TableGroupe("tblTotalGroupe", "Groupe", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeGroupe = Gabarit.Etiquette("lblGroupeGroupe", "[GroupeToString]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderGroupe = new GroupHeaderBand { Name = "GroupHeaderGroupe", HeightF = 25F, Level = 0 };
            GroupHeaderGroupe.Controls.AddRange(new XRControl[] { lblGroupeGroupe });
            GroupHeaderGroupe.GroupFields.Add(new GroupField("GroupeActionPosee"));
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
