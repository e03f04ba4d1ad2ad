using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression.Client
{
    partial class XtraOutilConceptionSoumission
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader;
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
        private XRTableCell hcodeproduit;
        private XRTableCell ccodeproduit;
        private XRTableCell hdescription;
        private XRTableCell cdescription;
        private XRTableCell hquantite;
        private XRTableCell cquantite;
        private XRTableCell hum;
        private XRTableCell cum;
        private XRTableCell hlogement;
        private XRTableCell clogement;
        private XRTableCell hcout;
        private XRTableCell ccout;
        private XRTableCell hprix;
        private XRTableCell cprix;
        private XRTableCell htotal;
        private XRTableCell ctotal;
        private XRTable tblTotal;
        private XRTableCell tcodeproduit;
        private XRTableCell tdescription;
        private XRTableCell tquantite;
        private XRTableCell tum;
        private XRTableCell tlogement;
        private XRTableCell tcout;
        private XRTableCell tprix;
        private XRTableCell ttotal;
        private GroupHeaderBand GroupHeaderGroupe;
        private XRLabel lblGroupeGroupe;
        private GroupFooterBand GroupFooterGroupe;
        private XRTable tblTotalGroupe;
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
            hcodeproduit = Gabarit.Cellule("hcodeproduit", "Produit", 1.2D);
            ccodeproduit = Gabarit.Cellule("ccodeproduit", null, 1.2D, "[NumeroProduit]");
            hdescription = Gabarit.Cellule("hdescription", "Description", 3.0D);
            cdescription = Gabarit.Cellule("cdescription", null, 3.0D, "[Description]");
            hquantite = Gabarit.Cellule("hquantite", "Qté", 0.8D);
            cquantite = Gabarit.Cellule("cquantite", null, 0.8D, "[Quantite]", "{0:n2}");
            hum = Gabarit.Cellule("hum", "Code", 0.6D);
            cum = Gabarit.Cellule("cum", null, 0.6D, "[Code]");
            hlogement = Gabarit.Cellule("hlogement", "Logements", 0.7D);
            clogement = Gabarit.Cellule("clogement", null, 0.7D, "[NbrLogement]");
            hcout = Gabarit.Cellule("hcout", "Coût", 0.9D);
            ccout = Gabarit.Cellule("ccout", null, 0.9D, "[Cout]", "{0:n2}");
            hprix = Gabarit.Cellule("hprix", "Prix", 0.9D);
            cprix = Gabarit.Cellule("cprix", null, 0.9D, "[Prix]", "{0:n2}");
            htotal = Gabarit.Cellule("htotal", "Total", 1.0D, null, null, true);
            ctotal = Gabarit.Cellule("ctotal", null, 1.0D, "[Total]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hcodeproduit, hdescription, hquantite, hum, hlogement, hcout, hprix, htotal);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, ccodeproduit, cdescription, cquantite, cum, clogement, ccout, cprix, ctotal);
            tcodeproduit = Gabarit.Cellule("tcodeproduit", "", 1.2D);
            tdescription = Gabarit.Cellule("tdescription", "", 3.0D);
            tquantite = Gabarit.Cellule("tquantite", "", 0.8D);
            tum = Gabarit.Cellule("tum", "", 0.6D);
            tlogement = Gabarit.Cellule("tlogement", "", 0.7D);
            tcout = Gabarit.Cellule("tcout", "", 0.9D);
            tprix = Gabarit.Cellule("tprix", "", 0.9D);
            ttotal = Gabarit.Total("ttotal", "[Total]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tcodeproduit, tdescription, tquantite, tum, tlogement, tcout, tprix, ttotal);
            // The list ends with the « Unités totales » lines, whose group total is the quote's: no report total over them.
            tblTotalGroupe = Gabarit.TableGroupe("tblTotalGroupe", "Groupe", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeGroupe = Gabarit.Etiquette("lblGroupeGroupe", "[NomDuGroupeVM]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 100F };
            ReportHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderGroupe = new GroupHeaderBand { Name = "GroupHeaderGroupe", HeightF = 25F, Level = 0 };
            GroupHeaderGroupe.Controls.AddRange(new XRControl[] { lblGroupeGroupe });
            GroupHeaderGroupe.GroupFields.Add(new GroupField("NomDuGroupeVM"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterGroupe = new GroupFooterBand { Name = "GroupFooterGroupe", HeightF = 25F, Level = 0 };
            GroupFooterGroupe.Controls.AddRange(new XRControl[] { tblTotalGroupe });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, GroupHeaderGroupe, Detail, GroupFooterGroupe, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
