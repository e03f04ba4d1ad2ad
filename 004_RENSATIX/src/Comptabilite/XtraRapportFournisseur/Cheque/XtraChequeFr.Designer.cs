using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque
{
    partial class XtraChequeFr
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private XRTable tblHeader;
        private XRTable tblDetail;
        private XRTableCell hFacture;
        private XRTableCell cFacture;
        private XRTableCell hDateFacture;
        private XRTableCell cDateFacture;
        private XRTableCell hCommentaire;
        private XRTableCell cCommentaire;
        private XRTableCell hPaiement;
        private XRTableCell cPaiement;
        private XRTableCell hEscompte;
        private XRTableCell cEscompte;
        private XRTableCell hTotal;
        private XRTableCell cTotal;
        private ReportFooterBand ReportFooter;
        private XRTable tblTotal;
        private XRTableCell tFacture;
        private XRTableCell tDateFacture;
        private XRTableCell tCommentaire;
        private XRTableCell tPaiement;
        private XRTableCell tEscompte;
        private XRTableCell tTotal;
        private XRLabel lblDate;
        private XRLabel lblNumeroCheque;
        private XRLabel lblPayezA;
        private XRLabel lblBeneficiaire;
        private XRLabel lblMontant;
        private XRLabel lblAdresse;
        private XRLabel lblVille;
        private XRLabel lblCommentaire;
        private XRLabel lblNumeroPaiement;
        private PageHeaderBand PageHeader;
        private ReportHeaderBand ReportHeader;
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
            hFacture = Gabarit.Cellule("hFacture", "Facture", 1.2D);
            cFacture = Gabarit.Cellule("cFacture", null, 1.2D, "[Facture]");
            hDateFacture = Gabarit.Cellule("hDateFacture", "Date", 1.0D);
            cDateFacture = Gabarit.Cellule("cDateFacture", null, 1.0D, "[DateFacture]", "{0:yyyy-MM-dd}");
            hCommentaire = Gabarit.Cellule("hCommentaire", "Commentaire", 2.0D);
            cCommentaire = Gabarit.Cellule("cCommentaire", null, 2.0D, "[CommentaireFacture]");
            hPaiement = Gabarit.Cellule("hPaiement", "Paiement", 1.0D, null, null, true);
            cPaiement = Gabarit.Cellule("cPaiement", null, 1.0D, "[Paiement]", "{0:n2}", true);
            hEscompte = Gabarit.Cellule("hEscompte", "Escompte", 1.0D, null, null, true);
            cEscompte = Gabarit.Cellule("cEscompte", null, 1.0D, "[Escompte]", "{0:n2}", true);
            hTotal = Gabarit.Cellule("hTotal", "Total", 1.0D, null, null, true);
            cTotal = Gabarit.Cellule("cTotal", null, 1.0D, "[PaiementPlusEscompte]", "{0:n2}", true);
            tblHeader = Gabarit.Table("tblHeader", 0F, 650F, true, hFacture, hDateFacture, hCommentaire, hPaiement, hEscompte, hTotal);
            tblDetail = Gabarit.Table("tblDetail", 0F, 650F, false, cFacture, cDateFacture, cCommentaire, cPaiement, cEscompte, cTotal);
            tFacture = Gabarit.Cellule("tFacture", "", 1.2D);
            tDateFacture = Gabarit.Cellule("tDateFacture", "", 1.0D);
            tCommentaire = Gabarit.Cellule("tCommentaire", "", 2.0D);
            tPaiement = Gabarit.Total("tPaiement", "[Paiement]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tEscompte = Gabarit.Total("tEscompte", "[Escompte]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tTotal = Gabarit.Total("tTotal", "[PaiementPlusEscompte]", 1.0D, "{0:n2}", SummaryRunning.Report);
            tblTotal = Gabarit.Table("tblTotal", 0F, 650F, true, tFacture, tDateFacture, tCommentaire, tPaiement, tEscompte, tTotal);
            lblDate = Gabarit.Etiquette("lblDate", null, 480F, 0F, 170F, 10F, true);
            lblNumeroCheque = Gabarit.Etiquette("lblNumeroCheque", null, 480F, 25F, 170F, 9F, false);
            lblPayezA = Gabarit.Etiquette("lblPayezA", null, 0F, 60F, 90F, 9F, false, "Payez à");
            lblBeneficiaire = Gabarit.Etiquette("lblBeneficiaire", null, 90F, 60F, 390F, 10F, true);
            lblMontant = Gabarit.Etiquette("lblMontant", null, 480F, 60F, 170F, 10F, true);
            lblAdresse = Gabarit.Etiquette("lblAdresse", null, 90F, 85F, 390F, 9F, false);
            lblVille = Gabarit.Etiquette("lblVille", null, 90F, 105F, 390F, 9F, false);
            lblCommentaire = Gabarit.Etiquette("lblCommentaire", null, 0F, 140F, 480F, 9F, false);
            lblNumeroPaiement = Gabarit.Etiquette("lblNumeroPaiement", null, 480F, 140F, 170F, 9F, false);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            PageHeader = new PageHeaderBand { Name = "PageHeader", HeightF = 25F };
            PageHeader.Controls.AddRange(new XRControl[] { tblHeader });
            ReportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 170F };
            ReportHeader.Controls.AddRange(new XRControl[] { lblDate, lblNumeroCheque, lblPayezA, lblBeneficiaire, lblMontant, lblAdresse, lblVille, lblCommentaire, lblNumeroPaiement });
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { tblDetail });
            ReportFooter = new ReportFooterBand { Name = "ReportFooter", HeightF = 25F };
            ReportFooter.Controls.AddRange(new XRControl[] { tblTotal });
            Bands.AddRange(new Band[] { TopMargin, PageHeader, ReportHeader, Detail, ReportFooter, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
