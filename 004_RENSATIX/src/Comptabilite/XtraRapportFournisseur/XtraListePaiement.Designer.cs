using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    partial class XtraListePaiement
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
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hMode;
        private XRTableCell cMode;
        private XRTableCell hCheque;
        private XRTableCell cCheque;
        private XRTableCell hEscompte;
        private XRTableCell cEscompte;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tDate;
        private XRTableCell tFournisseur;
        private XRTableCell tFacture;
        private XRTableCell tMode;
        private XRTableCell tCheque;
        private XRTableCell tEscompte;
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
            hNumero = Gabarit.Cellule("hNumero", "Numéro", 0.7D);
            cNumero = Gabarit.Cellule("cNumero", null, 0.7D, "[Numero]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hFournisseur = Gabarit.Cellule("hFournisseur", "Fournisseur", 2.0D);
            cFournisseur = Gabarit.Cellule("cFournisseur", null, 2.0D, "[Fournisseur]");
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.0D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[Facture]");
            hMode = Gabarit.Cellule("hMode", "Mode", 1.0D);
            cMode = Gabarit.Cellule("cMode", null, 1.0D, "[ModePaiement]");
            hCheque = Gabarit.Cellule("hCheque", "Chèque", 0.7D);
            cCheque = Gabarit.Cellule("cCheque", null, 0.7D, "[Cheque]");
            hEscompte = Gabarit.Cellule("hEscompte", "Escompte", 0.9D, null, null, true);
            cEscompte = Gabarit.Cellule("cEscompte", null, 0.9D, "[Escompte]", "{0:n2}", true);
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDate, hFournisseur, hFacture, hMode, hCheque, hEscompte, hMontant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDate, cFournisseur, cFacture, cMode, cCheque, cEscompte, cMontant);
            tNumero = Gabarit.Cellule("tNumero", "", 0.7D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tFournisseur = Gabarit.Cellule("tFournisseur", "", 2.0D);
            tFacture = Gabarit.Cellule("tFacture", "", 1.0D);
            tMode = Gabarit.Cellule("tMode", "", 1.0D);
            tCheque = Gabarit.Cellule("tCheque", "", 0.7D);
            tEscompte = Gabarit.Total("tEscompte", "[Escompte]", 0.9D, "{0:n2}", SummaryRunning.Report);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tDate, tFournisseur, tFacture, tMode, tCheque, tEscompte, tMontant);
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
            Detail.SortFields.Add(new GroupField("Date"));
        }
    }
}
