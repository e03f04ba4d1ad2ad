using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    partial class XtraDonneesComptables
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private XRSubreport sbBalance;
        private XRSubreport sbComptesDetailles;
        private XRSubreport sbBilan;
        private XRSubreport sbEtatDesResultats;
        private XRSubreport sbCharte;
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
            sbBalance = new XRSubreport { Name = "sbBalance", LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbComptesDetailles = new XRSubreport { Name = "sbComptesDetailles", LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbBilan = new XRSubreport { Name = "sbBilan", LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbEtatDesResultats = new XRSubreport { Name = "sbEtatDesResultats", LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbCharte = new XRSubreport { Name = "sbCharte", LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { sbBalance, sbComptesDetailles, sbBilan, sbEtatDesResultats, sbCharte });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
