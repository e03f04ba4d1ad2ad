using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Solvaria_Regroupement.Impressions
{
    partial class XtraPaiementsShopify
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
        private XRTableCell hCommande;
        private XRTableCell cCommande;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hStatut;
        private XRTableCell cStatut;
        private XRTableCell hTotal;
        private XRTableCell cTotal;
        private XRTableCell hPaiement;
        private XRTableCell cPaiement;
        private XRTableCell hNet;
        private XRTableCell cNet;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tCommande;
        private XRTableCell tDate;
        private XRTableCell tType;
        private XRTableCell tStatut;
        private XRTableCell tTotal;
        private XRTableCell tPaiement;
        private XRTableCell tNet;
        private GroupHeaderBand GroupHeaderMarchand;
        private XRLabel lblGroupeMarchand;
        private GroupFooterBand GroupFooterMarchand;
        private XRTable tblTotalMarchand;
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
            hCommande = Gabarit.Cellule("hCommande", "Commande", 1.0D);
            cCommande = Gabarit.Cellule("cCommande", null, 1.0D, "[OrderNumber]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[PaymentCreatedAt]", "{0:yyyy-MM-dd}");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[KindToString]");
            hStatut = Gabarit.Cellule("hStatut", "Statut", 1.0D);
            cStatut = Gabarit.Cellule("cStatut", null, 1.0D, "[StatusToString]");
            hTotal = Gabarit.Cellule("hTotal", "Total", 1.0D, null, null, true);
            cTotal = Gabarit.Cellule("cTotal", null, 1.0D, "[Total]", "{0:n2}", true);
            hPaiement = Gabarit.Cellule("hPaiement", "Paiement", 1.0D, null, null, true);
            cPaiement = Gabarit.Cellule("cPaiement", null, 1.0D, "[Payment]", "{0:n2}", true);
            hNet = Gabarit.Cellule("hNet", "Net", 1.0D, null, null, true);
            cNet = Gabarit.Cellule("cNet", null, 1.0D, "[TotalPaymentNet]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hCommande, hDate, hType, hStatut, hTotal, hPaiement, hNet);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cCommande, cDate, cType, cStatut, cTotal, cPaiement, cNet);
            tCommande = Gabarit.Cellule("tCommande", "", 1.0D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tType = Gabarit.Cellule("tType", "", 1.0D);
            tStatut = Gabarit.Cellule("tStatut", "", 1.0D);
            tTotal = Gabarit.Total("tTotal", "[TotalCommande]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPaiement = Gabarit.Total("tPaiement", "[PaiementSigne]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tNet = Gabarit.Total("tNet", "[NetCommande]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tCommande, tDate, tType, tStatut, tTotal, tPaiement, tNet);
            tblTotalMarchand = Gabarit.TableGroupe("tblTotalMarchand", "Marchand", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeMarchand = Gabarit.Etiquette("lblGroupeMarchand", "[Marchand]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderMarchand = new GroupHeaderBand { Name = "GroupHeaderMarchand", HeightF = 25F, Level = 0 };
            GroupHeaderMarchand.Controls.AddRange(new XRControl[] { lblGroupeMarchand });
            GroupHeaderMarchand.GroupFields.Add(new GroupField("Marchand"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterMarchand = new GroupFooterBand { Name = "GroupFooterMarchand", HeightF = 25F, Level = 0 };
            GroupFooterMarchand.Controls.AddRange(new XRControl[] { tblTotalMarchand });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderMarchand, Detail, GroupFooterMarchand, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
