using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Rapports.Gestion
{
    partial class XtraCommandePoseur
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ReportHeaderBand PageHeader;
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
        private XRTableCell hDebut;
        private XRTableCell cDebut;
        private XRTableCell hCode;
        private XRTableCell cCode;
        private XRTableCell hDescription;
        private XRTableCell cDescription;
        private XRTableCell hQuantite;
        private XRTableCell cQuantite;
        private XRTableCell hUM;
        private XRTableCell cUM;
        private XRTableCell hTaux;
        private XRTableCell cTaux;
        private XRTableCell hCout;
        private XRTableCell cCout;
        private XRTableCell hPayeFS;
        private XRTableCell cPayeFS;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tNumero;
        private XRTableCell tDebut;
        private XRTableCell tCode;
        private XRTableCell tDescription;
        private XRTableCell tQuantite;
        private XRTableCell tUM;
        private XRTableCell tTaux;
        private XRTableCell tCout;
        private XRTableCell tPayeFS;
        private GroupHeaderBand GroupHeaderFournisseur;
        private XRLabel lblGroupeFournisseur;
        private GroupFooterBand GroupFooterFournisseur;
        private XRTable tblTotalFournisseur;
        private GroupHeaderBand GroupHeaderTransaction;
        private XRLabel lblGroupeTransaction;
        private GroupFooterBand GroupFooterTransaction;
        private XRTable tblTotalTransaction;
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
            hNumero = Gabarit.Cellule("hNumero", "Commande", 1.0D);
            cNumero = Gabarit.Cellule("cNumero", null, 1.0D, "[Numero]");
            hDebut = Gabarit.Cellule("hDebut", "Début", 0.9D);
            cDebut = Gabarit.Cellule("cDebut", null, 0.9D, "[DebutTravaux]", "{0:yyyy-MM-dd}");
            hCode = Gabarit.Cellule("hCode", "Code", 1.3D);
            cCode = Gabarit.Cellule("cCode", null, 1.3D, "[Code]");
            hDescription = Gabarit.Cellule("hDescription", "Description", 1.8D);
            cDescription = Gabarit.Cellule("cDescription", null, 1.8D, "[Description]");
            hQuantite = Gabarit.Cellule("hQuantite", "Qté", 0.7D, null, null, true);
            cQuantite = Gabarit.Cellule("cQuantite", null, 0.7D, "[Quantite]", "{0:n2}", true);
            hUM = Gabarit.Cellule("hUM", "UM", 0.5D);
            cUM = Gabarit.Cellule("cUM", null, 0.5D, "[UM]");
            hTaux = Gabarit.Cellule("hTaux", "Taux", 0.8D);
            cTaux = Gabarit.Cellule("cTaux", null, 0.8D, "[TauxHoraire]", "{0:n2}");
            hCout = Gabarit.Cellule("hCout", "Coût", 1.0D, null, null, true);
            cCout = Gabarit.Cellule("cCout", null, 1.0D, "[Quantite] * [Cout]", "{0:n2}", true);
            hPayeFS = Gabarit.Cellule("hPayeFS", "Payé", 1.0D, null, null, true);
            cPayeFS = Gabarit.Cellule("cPayeFS", null, 1.0D, "[PayeFS]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hNumero, hDebut, hCode, hDescription, hQuantite, hUM, hTaux, hCout, hPayeFS);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cNumero, cDebut, cCode, cDescription, cQuantite, cUM, cTaux, cCout, cPayeFS);
            tNumero = Gabarit.Cellule("tNumero", "", 1.0D);
            tDebut = Gabarit.Cellule("tDebut", "", 0.9D);
            tCode = Gabarit.Cellule("tCode", "", 1.3D);
            tDescription = Gabarit.Cellule("tDescription", "", 1.8D);
            tQuantite = Gabarit.Total("tQuantite", "[Quantite]", 0.7D, "{0:n2}", SummaryRunning.Report);
            tUM = Gabarit.Cellule("tUM", "", 0.5D);
            tTaux = Gabarit.Cellule("tTaux", "", 0.8D);
            tCout = Gabarit.Total("tCout", "[Quantite] * [Cout]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPayeFS = Gabarit.Total("tPayeFS", "[PayeFS]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tNumero, tDebut, tCode, tDescription, tQuantite, tUM, tTaux, tCout, tPayeFS);
            tblTotalFournisseur = Gabarit.TableGroupe("tblTotalFournisseur", "Fournisseur", tblTotal, null);
            tblTotalTransaction = Gabarit.TableGroupe("tblTotalTransaction", "Transaction", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeFournisseur = Gabarit.Etiquette("lblGroupeFournisseur", "[NomFournisseur] + ' ' + [RBQFournisseur]", 0F, 2F, 650F, 9F, true);
            lblGroupeTransaction = Gabarit.Etiquette("lblGroupeTransaction", "'# ' + [Reference] + ' - ' + [NomClient]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            // Printed as a subreport, where page headers are not printed: the title and headings head the report instead.
            PageHeader = new ReportHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderFournisseur = new GroupHeaderBand { Name = "GroupHeaderFournisseur", HeightF = 25F, Level = 1 };
            GroupHeaderFournisseur.Controls.AddRange(new XRControl[] { lblGroupeFournisseur });
            GroupHeaderFournisseur.GroupFields.Add(new GroupField("IdFournisseur"));
            GroupHeaderTransaction = new GroupHeaderBand { Name = "GroupHeaderTransaction", HeightF = 25F, Level = 0 };
            GroupHeaderTransaction.Controls.AddRange(new XRControl[] { lblGroupeTransaction });
            GroupHeaderTransaction.GroupFields.Add(new GroupField("IdTransaction"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterTransaction = new GroupFooterBand { Name = "GroupFooterTransaction", HeightF = 25F, Level = 0 };
            GroupFooterTransaction.Controls.AddRange(new XRControl[] { tblTotalTransaction });
            GroupFooterFournisseur = new GroupFooterBand { Name = "GroupFooterFournisseur", HeightF = 25F, Level = 1 };
            GroupFooterFournisseur.Controls.AddRange(new XRControl[] { tblTotalFournisseur });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderFournisseur, GroupHeaderTransaction, Detail, GroupFooterTransaction, GroupFooterFournisseur, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
