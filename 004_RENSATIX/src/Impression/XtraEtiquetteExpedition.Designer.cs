using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression
{
    partial class XtraEtiquetteExpedition
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private XRLabel lblTitre;
        private XRLabel lblExpedieA;
        private XRLabel lblReference;
        private XRLabel lblDate;
        private XRLabel lblPalettes;
        private XRLabel lblCommentaire;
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
            lblTitre = Gabarit.Etiquette("lblTitre", null, 0F, 0F, 650F, 14F, true);
            lblExpedieA = Gabarit.Etiquette("lblExpedieA", null, 0F, 35F, 650F, 12F, true);
            lblReference = Gabarit.Etiquette("lblReference", null, 0F, 125F, 650F, 10F, false);
            lblDate = Gabarit.Etiquette("lblDate", null, 0F, 150F, 650F, 10F, false);
            lblPalettes = Gabarit.Etiquette("lblPalettes", null, 0F, 175F, 650F, 10F, true);
            lblCommentaire = Gabarit.Etiquette("lblCommentaire", null, 0F, 200F, 650F, 9F, false);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 230F };
            Detail.Controls.AddRange(new XRControl[] { lblTitre, lblExpedieA, lblReference, lblDate, lblPalettes, lblCommentaire });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
