using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    partial class XtraComptesDetailles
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
        private XRTableCell hNumero;
        private XRTableCell cNumero;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hDebit;
        private XRTableCell cDebit;
        private XRTableCell hCredit;
        private XRTableCell cCredit;
        private XRTableCell hSolde;
        private XRTableCell cSolde;
        private XRTableCell hDevise;
        private XRTableCell cDevise;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tNumero;
        private XRTableCell tDescription;
        private XRTableCell tDebit;
        private XRTableCell tCredit;
        private XRTableCell tSolde;
        private XRTableCell tDevise;
        private GroupHeaderBand GroupHeaderCompte;
        private XRLabel lblGroupeCompte;
        private GroupFooterBand GroupFooterCompte;
        private XRTable tblTotalCompte;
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
            hDate = Gabarit.Cellule("hDate", "Date", 1.0D);
            cDate = Gabarit.Cellule("cDate", null, 1.0D, "[Date]", "{0:yyyy-MM-dd}");
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 0.8D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.8D, "[NumeroTransaction]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.6D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.6D, "[Description]");
            hDebit = Gabarit.Cellule("hDebit", "Débit", 1.1D, null, null, true);
            cDebit = Gabarit.Cellule("cDebit", null, 1.1D, "[Debit]", "{0:n2}", true);
            hCredit = Gabarit.Cellule("hCredit", "Crédit", 1.1D, null, null, true);
            cCredit = Gabarit.Cellule("cCredit", null, 1.1D, "[Credit]", "{0:n2}", true);
            hSolde = Gabarit.Cellule("hSolde", "Solde", 1.1D);
            cSolde = Gabarit.Cellule("cSolde", null, 1.1D, "[Solde]", "{0:n2}");
            hDevise = Gabarit.Cellule("hDevise", "Devise", 0.6D);
            cDevise = Gabarit.Cellule("cDevise", null, 0.6D, "[Devise]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hNumero, hDescription, hDebit, hCredit, hSolde, hDevise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cNumero, cDescription, cDebit, cCredit, cSolde, cDevise);
            tDate = Gabarit.Cellule("tDate", "", 1.0D);
            tNumero = Gabarit.Cellule("tNumero", "", 0.8D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.6D);
            tDebit = Gabarit.Total("tDebit", "[Debit]", 1.1D, "{0:n2}", SummaryRunning.Report);
            tCredit = Gabarit.Total("tCredit", "[Credit]", 1.1D, "{0:n2}", SummaryRunning.Report);
            tSolde = Gabarit.Cellule("tSolde", "", 1.1D);
            tDevise = Gabarit.Cellule("tDevise", "", 0.6D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tNumero, tDescription, tDebit, tCredit, tSolde, tDevise);
            tblTotalCompte = Gabarit.TableGroupe("tblTotalCompte", "Compte", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            // The description is taken from the account's lines: its first line, the balance brought forward, has none.
            lblGroupeCompte = Gabarit.Etiquette("lblGroupeCompte", "[NumeroCompteGL] + ' ' + sumMax([DescriptionGL])", 0F, 2F, 650F, 9F, true);
            lblGroupeCompte.Summary = new XRSummary(SummaryRunning.Group);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderCompte = new GroupHeaderBand { Name = "GroupHeaderCompte", HeightF = 25F, Level = 0 };
            GroupHeaderCompte.Controls.AddRange(new XRControl[] { lblGroupeCompte });
            GroupHeaderCompte.GroupFields.Add(new GroupField("NumeroCompteGL"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterCompte = new GroupFooterBand { Name = "GroupFooterCompte", HeightF = 25F, Level = 0 };
            GroupFooterCompte.Controls.AddRange(new XRControl[] { tblTotalCompte });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderCompte, Detail, GroupFooterCompte, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
