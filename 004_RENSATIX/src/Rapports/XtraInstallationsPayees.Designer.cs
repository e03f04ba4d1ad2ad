using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports
{
    partial class XtraInstallationsPayees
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
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hLigne;
        private XRTableCell cLigne;
        private XRTableCell hInstallation;
        private XRTableCell cInstallation;
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tReference;
        private XRTableCell tLigne;
        private XRTableCell tInstallation;
        private XRTableCell tFacture;
        private XRTableCell tDate;
        private XRTableCell tCout;
        private XRTableCell tMontant;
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
            hReference = Gabarit.Cellule("hReference", "Référence", 0.8D);
            cReference = Gabarit.Cellule("cReference", null, 0.8D, "[Reference]");
            hLigne = Gabarit.Cellule("hLigne", "Ligne", 0.5D);
            cLigne = Gabarit.Cellule("cLigne", null, 0.5D, "[Ligne]");
            hInstallation = Gabarit.Cellule("hInstallation", "Installation", 2.0D);
            cInstallation = Gabarit.Cellule("cInstallation", null, 2.0D, "[Installation]");
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.0D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[NumeroFacture]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateFacture]", "{0:yyyy-MM-dd}");
            hCout = Gabarit.Cellule("hCout", "Coût total", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[CoutTotal]", "{0:n2}", true);
            hMontant = Gabarit.Cellule("hMontant", "Payé", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[MontantPayer]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hReference, hLigne, hInstallation, hFacture, hDate, hCout, hMontant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cReference, cLigne, cInstallation, cFacture, cDate, cCout, cMontant);
            tReference = Gabarit.Cellule("tReference", "", 0.8D);
            tLigne = Gabarit.Cellule("tLigne", "", 0.5D);
            tInstallation = Gabarit.Cellule("tInstallation", "", 2.0D);
            tFacture = Gabarit.Cellule("tFacture", "", 1.0D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tCout = Gabarit.Total("tCout", "[CoutTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tMontant = Gabarit.Total("tMontant", "[MontantPayer]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tReference, tLigne, tInstallation, tFacture, tDate, tCout, tMontant);
            tblTotalFournisseur = Gabarit.TableGroupe("tblTotalFournisseur", "Fournisseur", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFournisseur = Gabarit.Etiquette("lblGroupeFournisseur", "[NumeroFournisseur] + ' - ' + [NomFournisseur] + ' ' + [NumeroRBQ]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 25F, Level = 0 };
            GroupHeaderFournisseur.Controls.AddRange(new XRControl[] { lblGroupeFournisseur });
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("NumeroFournisseur"));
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
