using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque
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
        private XRLabel lblDate;
        private XRLabel lblNumeroCheque;
        private XRLabel lblPayezA;
        private XRLabel lblBeneficiaire;
        private XRLabel lblMontant;
        private XRLabel lblAdresse;
        private XRLabel lblVille;
        private XRLabel lblCommentaire;
        private XRLabel lblNumeroPaiement;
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
            lblDate = Gabarit.Etiquette("lblDate", "FormatString('{0:yyyy-MM-dd}', [DatePaiement])", 480F, 0F, 170F, 10F, true);
            lblNumeroCheque = Gabarit.Etiquette("lblNumeroCheque", "[NumeroCheque]", 480F, 25F, 170F, 9F, false);
            lblPayezA = Gabarit.Etiquette("lblPayezA", null, 0F, 60F, 90F, 9F, false, "Payez à");
            lblBeneficiaire = Gabarit.Etiquette("lblBeneficiaire", "[Beneficiaire]", 90F, 60F, 390F, 10F, true);
            lblMontant = Gabarit.Etiquette("lblMontant", "FormatString('{0:c2}', [TotalCheque])", 480F, 60F, 170F, 10F, true);
            lblAdresse = Gabarit.Etiquette("lblAdresse", "[Adresse]", 90F, 85F, 390F, 9F, false);
            lblVille = Gabarit.Etiquette("lblVille", "[VilleProvinceCodePostal]", 90F, 105F, 390F, 9F, false);
            lblCommentaire = Gabarit.Etiquette("lblCommentaire", "[Commentaire]", 0F, 140F, 480F, 9F, false);
            lblNumeroPaiement = Gabarit.Etiquette("lblNumeroPaiement", "[NumeroPaiement]", 480F, 140F, 170F, 9F, false);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 170F };
            Detail.Controls.AddRange(new XRControl[] { lblDate, lblNumeroCheque, lblPayezA, lblBeneficiaire, lblMontant, lblAdresse, lblVille, lblCommentaire, lblNumeroPaiement });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
