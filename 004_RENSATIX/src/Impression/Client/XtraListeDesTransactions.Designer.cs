using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraListeDesTransactions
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
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hDateRequise;
        private XRTableCell cDateRequise;
        private XRTableCell hDateTransac;
        private XRTableCell cDateTransac;
        private XRTableCell hExpedier;
        private XRTableCell cExpedier;
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hSousTotal;
        private XRTableCell cSousTotal;
        private XRTableCell hTotalPayer;
        private XRTableCell cTotalPayer;
        private XRTableCell hTypeTransac;
        private XRTableCell cTypeTransac;
        private XRTableCell hVendeur;
        private XRTableCell cVendeur;
        private XRTableCell hCourriel;
        private XRTableCell cCourriel;
        private XRTableCell hNumeroClient;
        private XRTableCell cNumeroClient;
        private XRTableCell hTelephone;
        private XRTableCell cTelephone;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tClient;
        private XRTableCell tDateRequise;
        private XRTableCell tDateTransac;
        private XRTableCell tExpedier;
        private XRTableCell tReference;
        private XRTableCell tSousTotal;
        private XRTableCell tTotalPayer;
        private XRTableCell tTypeTransac;
        private XRTableCell tVendeur;
        private XRTableCell tCourriel;
        private XRTableCell tNumeroClient;
        private XRTableCell tTelephone;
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
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[Client]");
            hDateRequise = Gabarit.Cellule("hDateRequise", "Requise", 0.9D);
            cDateRequise = Gabarit.Cellule("cDateRequise", null, 0.9D, "[DateRequise]", "{0:yyyy-MM-dd}");
            hDateTransac = Gabarit.Cellule("hDateTransac", "Date", 0.9D);
            cDateTransac = Gabarit.Cellule("cDateTransac", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hExpedier = Gabarit.Cellule("hExpedier", "Livraison", 1.0D);
            cExpedier = Gabarit.Cellule("cExpedier", null, 1.0D, "[Livraison]");
            hReference = Gabarit.Cellule("hReference", "Référence", 0.8D);
            cReference = Gabarit.Cellule("cReference", null, 0.8D, "[Reference]");
            hSousTotal = Gabarit.Cellule("hSousTotal", "Sous-total", 1.0D, null, null, true);
            cSousTotal = Gabarit.Cellule("cSousTotal", null, 1.0D, "[SousTotal]", "{0:n2}", true);
            hTotalPayer = Gabarit.Cellule("hTotalPayer", "Payé", 1.0D, null, null, true);
            cTotalPayer = Gabarit.Cellule("cTotalPayer", null, 1.0D, "[Paye]", "{0:n2}", true);
            hTypeTransac = Gabarit.Cellule("hTypeTransac", "Type", 1.0D);
            cTypeTransac = Gabarit.Cellule("cTypeTransac", null, 1.0D, "[TypeTransactionToString]");
            hVendeur = Gabarit.Cellule("hVendeur", "Vendeur", 1.2D);
            cVendeur = Gabarit.Cellule("cVendeur", null, 1.2D, "[Vendeur]");
            hCourriel = Gabarit.Cellule("hCourriel", "Courriel", 1.6D);
            cCourriel = Gabarit.Cellule("cCourriel", null, 1.6D, "[Courriel]");
            hNumeroClient = Gabarit.Cellule("hNumeroClient", "No client", 0.8D);
            cNumeroClient = Gabarit.Cellule("cNumeroClient", null, 0.8D, "[NumeroClient]");
            hTelephone = Gabarit.Cellule("hTelephone", "Téléphone", 1.0D);
            cTelephone = Gabarit.Cellule("cTelephone", null, 1.0D, "[Telephone01]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hClient, hDateRequise, hDateTransac, hExpedier, hReference, hSousTotal, hTotalPayer, hTypeTransac, hVendeur, hCourriel, hNumeroClient, hTelephone);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cClient, cDateRequise, cDateTransac, cExpedier, cReference, cSousTotal, cTotalPayer, cTypeTransac, cVendeur, cCourriel, cNumeroClient, cTelephone);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tDateRequise = Gabarit.Cellule("tDateRequise", "", 0.9D);
            tDateTransac = Gabarit.Cellule("tDateTransac", "", 0.9D);
            tExpedier = Gabarit.Cellule("tExpedier", "", 1.0D);
            tReference = Gabarit.Cellule("tReference", "", 0.8D);
            tSousTotal = Gabarit.Total("tSousTotal", "[SousTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTotalPayer = Gabarit.Total("tTotalPayer", "[Paye]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTypeTransac = Gabarit.Cellule("tTypeTransac", "", 1.0D);
            tVendeur = Gabarit.Cellule("tVendeur", "", 1.2D);
            tCourriel = Gabarit.Cellule("tCourriel", "", 1.6D);
            tNumeroClient = Gabarit.Cellule("tNumeroClient", "", 0.8D);
            tTelephone = Gabarit.Cellule("tTelephone", "", 1.0D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tClient, tDateRequise, tDateTransac, tExpedier, tReference, tSousTotal, tTotalPayer, tTypeTransac, tVendeur, tCourriel, tNumeroClient, tTelephone);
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
