using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    partial class XtraAvisDePaiementFr
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private DevExpress.XtraReports.Parameters.Parameter pDatePaiement;
        private DevExpress.XtraReports.Parameters.Parameter pCompagnie;
        private DevExpress.XtraReports.Parameters.Parameter pNumeroFournisseur;
        private DevExpress.XtraReports.Parameters.Parameter pNomFournisseur;
        private XRLabel lblNomFournisseur;
        private XRLabel lblMessage;
        private XRLabel lblCompagnie;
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
            pDatePaiement = Gabarit.Parametre("pDatePaiement", typeof(System.DateTime));
            pCompagnie = Gabarit.Parametre("pCompagnie");
            pNumeroFournisseur = Gabarit.Parametre("pNumeroFournisseur");
            pNomFournisseur = Gabarit.Parametre("pNomFournisseur");
            lblNomFournisseur = Gabarit.Etiquette("lblNomFournisseur", "[Parameters.pNomFournisseur]", 0F, 0F, 650F, 10F, true);
            lblMessage = Gabarit.Etiquette("lblMessage", "'Voici l''avis de votre paiement du ' + FormatString('{0:yyyy-MM-dd}', [Parameters.pDatePaiement]) + '.'", 0F, 30F, 650F, 9F, false);
            lblCompagnie = Gabarit.Etiquette("lblCompagnie", "[Parameters.pCompagnie]", 0F, 60F, 650F, 9F, false);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 90F };
            Detail.Controls.AddRange(new XRControl[] { lblNomFournisseur, lblMessage, lblCompagnie });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate, pDatePaiement, pCompagnie, pNumeroFournisseur, pNomFournisseur });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
