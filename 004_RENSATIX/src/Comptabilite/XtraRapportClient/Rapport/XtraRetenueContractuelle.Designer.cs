using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    partial class XtraRetenueContractuelle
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
        private XRTableCell hProjet;
        private XRTableCell cProjet;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private XRTableCell hPourcentage;
        private XRTableCell cPourcentage;
        private XRTableCell hRetenue;
        private XRTableCell cRetenue;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tReference;
        private XRTableCell tProjet;
        private XRTableCell tMontant;
        private XRTableCell tPourcentage;
        private XRTableCell tRetenue;
        private GroupHeaderBand GroupHeaderClient;
        private XRLabel lblGroupeClient;
        private GroupFooterBand GroupFooterClient;
        private XRTable tblTotalClient;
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
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 1.1D);
            cReference = Gabarit.Cellule("cReference", null, 1.1D, "[Reference]");
            hProjet = Gabarit.Cellule("hProjet", "Projet", 1.6D);
            cProjet = Gabarit.Cellule("cProjet", null, 1.6D, "[NomProjetToString]");
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            hPourcentage = Gabarit.Cellule("hPourcentage", "%", 0.6D);
            cPourcentage = Gabarit.Cellule("cPourcentage", null, 0.6D, "[Retenue]", "{0:p2}");
            hRetenue = Gabarit.Cellule("hRetenue", "Retenue", 1.0D, null, null, true);
            cRetenue = Gabarit.Cellule("cRetenue", null, 1.0D, "[Solde]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hReference, hProjet, hMontant, hPourcentage, hRetenue);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cReference, cProjet, cMontant, cPourcentage, cRetenue);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tReference = Gabarit.Cellule("tReference", "", 1.1D);
            tProjet = Gabarit.Cellule("tProjet", "", 1.6D);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPourcentage = Gabarit.Cellule("tPourcentage", "", 0.6D);
            tRetenue = Gabarit.Total("tRetenue", "[Solde]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tReference, tProjet, tMontant, tPourcentage, tRetenue);
            tblTotalClient = Gabarit.TableGroupe("tblTotalClient", "Client", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeClient = Gabarit.Etiquette("lblGroupeClient", "[NumeroClient] + ' - ' + [NomClient]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderClient = new GroupHeaderBand { Name = "GroupHeaderClient", HeightF = 25F, Level = 0 };
            GroupHeaderClient.Controls.AddRange(new XRControl[] { lblGroupeClient });
            GroupHeaderClient.GroupFields.Add(new GroupField("NumeroClient"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterClient = new GroupFooterBand { Name = "GroupFooterClient", HeightF = 25F, Level = 0 };
            GroupFooterClient.Controls.AddRange(new XRControl[] { tblTotalClient });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderClient, Detail, GroupFooterClient, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
