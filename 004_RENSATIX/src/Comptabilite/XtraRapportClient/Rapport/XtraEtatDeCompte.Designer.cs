using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    partial class XtraEtatDeCompte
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
        private XRTableCell hType;
        private XRTableCell cType;
        private XRTableCell hCommande;
        private XRTableCell cCommande;
        private XRTableCell hTerme;
        private XRTableCell cTerme;
        private XRTableCell hMontant;
        private XRTableCell cMontant;
        private XRTableCell hPaye;
        private XRTableCell cPaye;
        private XRTableCell hSolde;
        private XRTableCell cSolde;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tDate;
        private XRTableCell tReference;
        private XRTableCell tType;
        private XRTableCell tCommande;
        private XRTableCell tTerme;
        private XRTableCell tMontant;
        private XRTableCell tPaye;
        private XRTableCell tSolde;
        private GroupHeaderBand GroupHeaderClient;
        private XRLabel lblGroupeClient;
        private GroupFooterBand GroupFooterClient;
        private XRTable tblTotalClient;
        private GroupHeaderBand GroupHeaderProjet;
        private XRLabel lblGroupeProjet;
        private GroupFooterBand GroupFooterProjet;
        private XRTable tblTotalProjet;
        private GroupHeaderBand GroupHeaderType;
        private XRLabel lblGroupeType;
        private GroupFooterBand GroupFooterType;
        private XRTable tblTotalType;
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
            cDate = Gabarit.Cellule("cDate", null, 0.9D, "[Date]", "{0:yyyy-MM-dd}");
            hReference = Gabarit.Cellule("hReference", "Référence", 1.1D);
            cReference = Gabarit.Cellule("cReference", null, 1.1D, "[Reference]");
            hType = Gabarit.Cellule("hType", "Type", 1.1D);
            cType = Gabarit.Cellule("cType", null, 1.1D, "[TypeInscriptionToString]");
            hCommande = Gabarit.Cellule("hCommande", "Commande", 1.0D);
            cCommande = Gabarit.Cellule("cCommande", null, 1.0D, "[CommandeClient]");
            hTerme = Gabarit.Cellule("hTerme", "Terme", 1.0D);
            cTerme = Gabarit.Cellule("cTerme", null, 1.0D, "[DescriptionTermePaiement]");
            hMontant = Gabarit.Cellule("hMontant", "Montant", 1.0D, null, null, true);
            cMontant = Gabarit.Cellule("cMontant", null, 1.0D, "[Montant]", "{0:n2}", true);
            hPaye = Gabarit.Cellule("hPaye", "Payé", 1.0D, null, null, true);
            cPaye = Gabarit.Cellule("cPaye", null, 1.0D, "[Paye]", "{0:n2}", true);
            hSolde = Gabarit.Cellule("hSolde", "Solde", 1.0D, null, null, true);
            cSolde = Gabarit.Cellule("cSolde", null, 1.0D, "[Solde]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 75F, 650F, true, hDate, hReference, hType, hCommande, hTerme, hMontant, hPaye, hSolde);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cDate, cReference, cType, cCommande, cTerme, cMontant, cPaye, cSolde);
            tDate = Gabarit.Cellule("tDate", "", 0.9D);
            tReference = Gabarit.Cellule("tReference", "", 1.1D);
            tType = Gabarit.Cellule("tType", "", 1.1D);
            tCommande = Gabarit.Cellule("tCommande", "", 1.0D);
            tTerme = Gabarit.Cellule("tTerme", "", 1.0D);
            tMontant = Gabarit.Total("tMontant", "[Montant]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tPaye = Gabarit.Total("tPaye", "[Paye]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tSolde = Gabarit.Total("tSolde", "[Solde]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tDate, tReference, tType, tCommande, tTerme, tMontant, tPaye, tSolde);
            tblTotalClient = Gabarit.TableGroupe("tblTotalClient", "Client", tblTotal, null);
            tblTotalProjet = Gabarit.TableGroupe("tblTotalProjet", "Projet", tblTotal, null);
            tblTotalType = Gabarit.TableGroupe("tblTotalType", "Type", tblTotal, null);
            lblTitre = Gabarit.Etiquette("lblTitre", "[Parameters.pTitle]", 0F, 0F, 650F, 14F, true);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompany]", 0F, 32F, 325F);
            lblParam = Gabarit.Etiquette("lblParam", "[Parameters.pParam]", 0F, 52F, 650F);
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", LocationFloat = new DevExpress.Utils.PointFloat(500F, 0F), SizeF = new System.Drawing.SizeF(150F, 20F), TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight, TextFormatString = "Page {0} / {1}" };
            lblGroupeClient = Gabarit.Etiquette("lblGroupeClient", "[NumeroClient] + ' - ' + [NomClient] + ' ' + [AdresseClient1] + ' ' + [AdresseClient2]", 0F, 2F, 650F, 9F, true);
            lblGroupeProjet = Gabarit.Etiquette("lblGroupeProjet", "[NomProjetToString]", 0F, 2F, 650F, 9F, true);
            lblGroupeType = Gabarit.Etiquette("lblGroupeType", "[TypeTransactionToString]", 0F, 2F, 650F, 9F, true);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 100F };
            PageHeader.Controls.AddRange(new XRControl[] { lblTitre, lblCompagnie, lblParam, tblHeader, xrPageInfo1 });
            GroupHeaderClient = new GroupHeaderBand { Name = "GroupHeaderClient", HeightF = 25F, Level = 2 };
            GroupHeaderClient.Controls.AddRange(new XRControl[] { lblGroupeClient });
            GroupHeaderClient.GroupFields.Add(new GroupField("NumeroClient"));
            GroupHeaderProjet = new GroupHeaderBand { Name = "GroupHeaderProjet", HeightF = 25F, Level = 1 };
            GroupHeaderProjet.Controls.AddRange(new XRControl[] { lblGroupeProjet });
            GroupHeaderProjet.GroupFields.Add(new GroupField("IdProjet"));
            GroupHeaderType = new GroupHeaderBand { Name = "GroupHeaderType", HeightF = 25F, Level = 0 };
            GroupHeaderType.Controls.AddRange(new XRControl[] { lblGroupeType });
            GroupHeaderType.GroupFields.Add(new GroupField("TypeTransaction"));
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            GroupFooterType = new GroupFooterBand { Name = "GroupFooterType", HeightF = 25F, Level = 0 };
            GroupFooterType.Controls.AddRange(new XRControl[] { tblTotalType });
            GroupFooterProjet = new GroupFooterBand { Name = "GroupFooterProjet", HeightF = 25F, Level = 1 };
            GroupFooterProjet.Controls.AddRange(new XRControl[] { tblTotalProjet });
            GroupFooterClient = new GroupFooterBand { Name = "GroupFooterClient", HeightF = 25F, Level = 2 };
            GroupFooterClient.Controls.AddRange(new XRControl[] { tblTotalClient });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            PageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 25F };
            Bands.AddRange(new Band[] { TopMargin, PageHeader, GroupHeaderClient, GroupHeaderProjet, GroupHeaderType, Detail, GroupFooterType, GroupFooterProjet, GroupFooterClient, ReportFooter, PageFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
            GroupHeaderClient.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
        }
    }
}
