using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraInscriptions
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
        private XRTableCell hFournisseur;
        private XRTableCell cFournisseur;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hCompte;
        private XRTableCell cCompte;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private XRTableCell hDevise;
        private XRTableCell cDevise;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tDate;
        private XRTableCell tFournisseur;
        private XRTableCell tType;
        private XRTableCell tCompte;
        private XRTableCell tDescription;
        private XRTableCell tMontant;
        private XRTableCell tDevise;
        private XRTable tblTotalCredit;
        private XRTableCell tMontantCredit;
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
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 0.8D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.8D, "[Numero]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 2.0D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 2.0D, "[Fournisseur]");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[GetTypeInscriptionToString]");
            hCompte = Gabarit.Cellule("hCompte", "Compte", 0.9D);
            cCompte = Gabarit.Cellule("cCompte", null, 0.9D, "[NumeroCompte]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.0D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.0D, "[Compte]");
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[MontantAff]", "{0:n2}", true);
            hDevise = Gabarit.Cellule("hDevise", "Devise", 0.6D);
            cDevise = Gabarit.Cellule("cDevise", null, 0.6D, "[Devise]");
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDate, hFournisseur, hType, hCompte, hDescription, hMontant, hDevise);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDate, cFournisseur, cType, cCompte, cDescription, cMontant, cDevise);
            tNumero = Gabarit.Cellule("tNumero", "", 0.8D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tFournisseur = Gabarit.Cellule("tFournisseur", "", 2.0D);
            tType = Gabarit.Cellule("tType", "", 1.0D);
            tCompte = Gabarit.Cellule("tCompte", "", 0.9D);
            // The lines are debits and credits: their totals, apart, are set by the report (XtraInscriptions.cs).
            tDescription = Gabarit.Cellule("tDescription", "Total débit", 2.0D);
            tMontant = Gabarit.Cellule("tMontant", "", 1.0D, null, null, true);
            tDevise = Gabarit.Cellule("tDevise", "", 0.6D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tDate, tFournisseur, tType, tCompte, tDescription, tMontant, tDevise);
            tMontantCredit = Gabarit.Cellule("tMontantCredit", "", 1.0D, null, null, true);
            tblTotalCredit = Gabarit.Table("tblTotalCredit", 20F, 650F, false, Gabarit.Cellule("tCreditVide", "", 5.6D), Gabarit.Cellule("tDescriptionCredit", "Total crédit", 2.0D), tMontantCredit, Gabarit.Cellule("tDeviseCredit", "", 0.6D));
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 45F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal, tblTotalCredit });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
