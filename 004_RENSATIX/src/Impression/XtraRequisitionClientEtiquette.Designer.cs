using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Impression
{
    partial class XtraRequisitionClientEtiquette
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
        private XRLabel lblTransporteur;
        private XRLabel lblNombre;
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
            lblTransporteur = Gabarit.Etiquette("lblTransporteur", null, 0F, 125F, 650F, 10F, false);
            lblNombre = Gabarit.Etiquette("lblNombre", null, 0F, 150F, 650F, 10F, false);
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 180F };
            Detail.Controls.AddRange(new XRControl[] { lblTitre, lblExpedieA, lblTransporteur, lblNombre });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
