using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraTravauxEnCours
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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hSousTotal;
        private XRTableCell cSousTotal;
        private XRTableCell hCoutTotal;
        private XRTableCell cCoutTotal;
        private XRTableCell hComptabilise;
        private XRTableCell cComptabilise;
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hAvancement;
        private XRTableCell cAvancement;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tReference;
        private XRTableCell tDate;
        private XRTableCell tClient;
        private XRTableCell tSousTotal;
        private XRTableCell tCoutTotal;
        private XRTableCell tComptabilise;
        private XRTableCell tFacture;
        private XRTableCell tAvancement;
        private GroupHeaderBand GroupHeaderProjet;
        private XRLabel lblGroupeProjet;
        private GroupFooterBand GroupFooterProjet;
        private XRTable tblTotalProjet;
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
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateTransaction]", "{0:yyyy-MM-dd}");
            hClient = Gabarit.Cellule("hClient", "Client", 2.0D);
            cClient = Gabarit.Cellule("cClient", null, 2.0D, "[Client]");
            hSousTotal = Gabarit.Cellule("hSousTotal", "Prix projet", 1.0D, null, null, true);
            cSousTotal = Gabarit.Cellule("cSousTotal", null, 1.0D, "[SousTotal]", "{0:n2}", true);
            hCoutTotal = Gabarit.Cellule("hCoutTotal", "Coût évolutif", 1.0D, null, null, true);
            cCoutTotal = Gabarit.Cellule("cCoutTotal", null, 1.0D, "[CoutTotal]", "{0:n2}", true);
            hComptabilise = Gabarit.Cellule("hComptabilise", "Coût engagé", 1.0D, null, null, true);
            cComptabilise = Gabarit.Cellule("cComptabilise", null, 1.0D, "[CoutComptabiliser]", "{0:n2}", true);
            hFacture = Gabarit.Cellule("hFacture", "Facturé", 1.0D, null, null, true);
            cFacture = Gabarit.Cellule("cFacture", null, 1.0D, "[PrixFacturer]", "{0:n2}", true);
            hAvancement = Gabarit.Cellule("hAvancement", "Avancement", 0.8D);
            cAvancement = Gabarit.Cellule("cAvancement", null, 0.8D, "[Avancement]", "{0:p1}");
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hReference, hDate, hClient, hSousTotal, hCoutTotal, hComptabilise, hFacture, hAvancement);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cReference, cDate, cClient, cSousTotal, cCoutTotal, cComptabilise, cFacture, cAvancement);
            tReference = Gabarit.Cellule("tReference", "", 0.8D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tClient = Gabarit.Cellule("tClient", "", 2.0D);
            tSousTotal = Gabarit.Total("tSousTotal", "[SousTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tCoutTotal = Gabarit.Total("tCoutTotal", "[CoutTotal]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tComptabilise = Gabarit.Total("tComptabilise", "[CoutComptabiliser]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tFacture = Gabarit.Total("tFacture", "[PrixFacturer]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tAvancement = Gabarit.Cellule("tAvancement", "", 0.8D);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tReference, tDate, tClient, tSousTotal, tCoutTotal, tComptabilise, tFacture, tAvancement);
            tblTotalProjet = Gabarit.TableGroupe("tblTotalProjet", "Projet", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeProjet = Gabarit.Etiquette("lblGroupeProjet", "[NumeroProjet] + ' - ' + [NomProjet]", 0F, 2F, 900F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderProjet = new GroupHeaderBand { Name = "GroupHeaderProjet", HeightF = 25F, Level = 0 };
            GroupHeaderProjet.Controls.AddRange(new XRControl[] { lblGroupeProjet });
            GroupHeaderProjet.GroupFields.Add(new GroupField("IdProjet"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterProjet = new GroupFooterBand { Name = "GroupFooterProjet", HeightF = 25F, Level = 0 };
            GroupFooterProjet.Controls.AddRange(new XRControl[] { tblTotalProjet });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderProjet, Detail, GroupFooterProjet, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
        }
    }
}
