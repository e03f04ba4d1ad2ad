using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    partial class xtraListePaiement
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
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hReference;
        private XRTableCell cReference;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hMode;
        private XRTableCell cMode;
        private XRTableCell hEscompte;
        private XRTableCell cEscompte;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tReference;
        private XRTableCell tClient;
        private XRTableCell tType;
        private XRTableCell tMode;
        private XRTableCell tEscompte;
        private XRTableCell tMontant;
        private GroupHeaderBand GroupHeaderDate;
        private XRLabel lblGroupeDate;
        private GroupFooterBand GroupFooterDate;
        private XRTable tblTotalDate;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.0D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[Facture]");
            hReference = Gabarit.Cellule("hReference", "Référence", 1.0D);
            cReference = Gabarit.Cellule("cReference", null, 1.0D, "[Reference]");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[NomClient]");
            hType = Gabarit.Cellule("hType", "Type", 1.0D);
            cType = Gabarit.Cellule("cType", null, 1.0D, "[TypePaiementToString]");
            hMode = Gabarit.Cellule("hMode", "Mode", 1.0D);
            cMode = Gabarit.Cellule("cMode", null, 1.0D, "[ModePaiement]");
            hEscompte = Gabarit.Cellule("hEscompte", "Escompte", 0.9D, null, null, true);
            cEscompte = Gabarit.Cellule("cEscompte", null, 0.9D, "[Escompte]", "{0:n2}", true);
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hFacture, hReference, hClient, hType, hMode, hEscompte, hMontant);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cFacture, cReference, cClient, cType, cMode, cEscompte, cMontant);
            tFacture = Gabarit.Cellule("tFacture", "", 1.0D);
            tReference = Gabarit.Cellule("tReference", "", 1.0D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tType = Gabarit.Cellule("tType", "", 1.0D);
            tMode = Gabarit.Cellule("tMode", "", 1.0D);
            tEscompte = Gabarit.Total("tEscompte", "[Escompte]", 0.9D, "{0:n2}", SummaryRunning.Report);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tFacture, tReference, tClient, tType, tMode, tEscompte, tMontant);
            tblTotalDate = Gabarit.TableGroupe("tblTotalDate", "Date", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeDate = Gabarit.Etiquette("lblGroupeDate", "FormatString('{0:yyyy-MM-dd}', [DatePaye])", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderDate = new GroupHeaderBand { Name = "GroupHeaderDate", HeightF = 25F, Level = 0 };
            GroupHeaderDate.Controls.AddRange(new XRControl[] { lblGroupeDate });
            GroupHeaderDate.GroupFields.Add(new GroupField("DatePaye"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterDate = new GroupFooterBand { Name = "GroupFooterDate", HeightF = 25F, Level = 0 };
            GroupFooterDate.Controls.AddRange(new XRControl[] { tblTotalDate });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderDate, Detail, GroupFooterDate, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
