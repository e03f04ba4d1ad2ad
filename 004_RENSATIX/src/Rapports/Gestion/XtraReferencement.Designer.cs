using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraReferencement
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
        private XRTableCell hDate;
        private XRTableCell cDate;
        private XRTableCell hClient;
        private XRTableCell cClient;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hVente;
        private XRTableCell cVente;
        private XRTableCell hProfit;
        private XRTableCell cProfit;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tDate;
        private XRTableCell tClient;
        private XRTableCell tDescription;
        private XRTableCell tCout;
        private XRTableCell tVente;
        private XRTableCell tProfit;
        private GroupHeaderBand GroupHeaderFacture;
        private XRLabel lblGroupeFacture;
        private GroupFooterBand GroupFooterFacture;
        private XRTable tblTotalFacture;
        private GroupHeaderBand GroupHeaderVendeur;
        private XRTable tblGroupeVendeur;
        private GroupFooterBand GroupFooterVendeur;
        private XRTable tblTotalVendeur;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 0.9D);
            cFacture = Gabarit.Cellule("cFacture", null, 0.9D, "[NumeroFacture]");
            hDate = Gabarit.Cellule("hDate", "Date", 0.9D);
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[DateFacture]", "{0:yyyy-MM-dd}");
            hClient = Gabarit.Cellule("hClient", "Client", 1.8D);
            cClient = Gabarit.Cellule("cClient", null, 1.8D, "[Client]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 2.2D);
            cDescription = Gabarit.Cellule("cDescription", null, 2.2D, "[Description]");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[Cost]", "{0:n2}", true);
            hVente = Gabarit.Cellule("hVente", "Vente", 1.0D, null, null, true);
            cVente = Gabarit.Cellule("cVente", null, 1.0D, "[Sale]", "{0:n2}", true);
            hProfit = Gabarit.Cellule("hProfit", "Profit", 1.0D, null, null, true);
            cProfit = Gabarit.Cellule("cProfit", null, 1.0D, "[Profit]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 900F, true, hFacture, hDate, hClient, hDescription, hCout, hVente, hProfit);
            tblDetail = Gabarit.Table("tblDetail", 0F, 900F, false, cFacture, cDate, cClient, cDescription, cCout, cVente, cProfit);
            tFacture = Gabarit.Cellule("tFacture", "", 0.9D);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tClient = Gabarit.Cellule("tClient", "", 1.8D);
            tDescription = Gabarit.Cellule("tDescription", "", 2.2D);
            tCout = Gabarit.Total("tCout", "[Cost]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tVente = Gabarit.Total("tVente", "[Sale]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tProfit = Gabarit.Total("tProfit", "[Profit]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 900F, true, tFacture, tDate, tClient, tDescription, tCout, tVente, tProfit);
            tblTotalFacture = Gabarit.TableGroupe("tblTotalFacture", "Facture", tblTotal, null);
            tblGroupeVendeur = Gabarit.TableGroupe("tblGroupeVendeur", "Vendeur", tblTotal, "[NumeroReferencement] + ' - ' + [Referencement]");
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 900F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 450F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 900F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(750F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFacture = Gabarit.Etiquette("lblGroupeFacture", "[NumeroFacture] + ' - ' + [Client]", 0F, 2F, 900F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFacture = new GroupHeaderBand { Name = "GroupHeaderFacture", HeightF = 25F, Level = 0 };
            GroupHeaderFacture.Controls.AddRange(new XRControl[] { lblGroupeFacture });
            GroupHeaderFacture.GroupFields.Add(new GroupField("NumeroFacture"));
            GroupHeaderVendeur = new GroupHeaderBand { Name = "GroupHeaderVendeur", HeightF = 20F, Level = 0 };
            GroupHeaderVendeur.Controls.AddRange(new XRControl[] { tblGroupeVendeur });
            GroupHeaderVendeur.GroupFields.Add(new GroupField("ClientIDReferencement"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterFacture = new GroupFooterBand { Name = "GroupFooterFacture", HeightF = 25F, Level = 0 };
            GroupFooterFacture.Controls.AddRange(new XRControl[] { tblTotalFacture });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFacture, GroupHeaderVendeur, Detail, GroupFooterFacture, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            Landscape = true;
            GroupHeaderVendeur.Level = 1;
            tblTotalVendeur = Gabarit.Table("tblTotalVendeur", 0F, 900F, true, Gabarit.Cellule("vFacture", "", 0.9D), Gabarit.Cellule("vDate", "", 0.9D), Gabarit.Cellule("vClient", "", 1.8D), Gabarit.Cellule("vDescription", "", 2.2D),
                Gabarit.Total("vCout", "[Cost]", 1D, "{0:n2}", SummaryRunning.Group), Gabarit.Total("vVente", "[Sale]", 1D, "{0:n2}", SummaryRunning.Group), Gabarit.Total("vProfit", "[Profit]", 1D, "{0:n2}", SummaryRunning.Group));
            GroupFooterVendeur = new GroupFooterBand { Name = "GroupFooterVendeur", HeightF = 25F, Level = 1 };
            GroupFooterVendeur.Controls.Add(tblTotalVendeur);
            Bands.Add(GroupFooterVendeur);
        }
    }
}
