using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraArchiveDepotDirect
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
        private XRTableCell hFournisseur;
        private XRTableCell cFournisseur;
        private XRTableCell hInstitution;
        private XRTableCell cInstitution;
        private XRTableCell hSuccursale;
        private XRTableCell cSuccursale;
        private XRTableCell hCompte;
        private XRTableCell cCompte;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tReference;
        private XRTableCell tFournisseur;
        private XRTableCell tInstitution;
        private XRTableCell tSuccursale;
        private XRTableCell tCompte;
        private XRTableCell tMontant;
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
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateDepot]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 0.8D);
            cReference = Gabarit.Cellule("cReference", null, 0.8D, "[Reference]");
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 2.2D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 2.2D, "[Fournisseur]");
            hInstitution = Gabarit.Cellule("hInstitution", "Institution", 0.8D);
            cInstitution = Gabarit.Cellule("cInstitution", null, 0.8D, "[Institution]");
            hSuccursale = Gabarit.Cellule("hSuccursale", "Succursale", 0.8D);
            cSuccursale = Gabarit.Cellule("cSuccursale", null, 0.8D, "[Succursale]");
            hCompte = Gabarit.Cellule("hCompte", "Compte", 1.0D);
            cCompte = Gabarit.Cellule("cCompte", null, 1.0D, "[Compte]");
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hReference, hFournisseur, hInstitution, hSuccursale, hCompte, hMontant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cReference, cFournisseur, cInstitution, cSuccursale, cCompte, cMontant);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tReference = Gabarit.Cellule("tReference", "", 0.8D);
            tFournisseur = Gabarit.Cellule("tFournisseur", "", 2.2D);
            tInstitution = Gabarit.Cellule("tInstitution", "", 0.8D);
            tSuccursale = Gabarit.Cellule("tSuccursale", "", 0.8D);
            tCompte = Gabarit.Cellule("tCompte", "", 1.0D);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tReference, tFournisseur, tInstitution, tSuccursale, tCompte, tMontant);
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
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, Detail, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
