using DevExpress.XtraReports.UI;
using Gabarit = RENSATIX.Rapports.Gabarit;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    partial class xtraTransfertClient
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private DevExpress.XtraReports.Parameters.Parameter pFromDate;
        private DevExpress.XtraReports.Parameters.Parameter pToDate;
        private XRSubreport sbListeFactures;
        private XRSubreport sbJournalVente;
        private XRSubreport sbListePaiements;
        private XRSubreport sbInscriptionsGL;
        private XRSubreport sbGrandLivre;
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
            sbListeFactures = new XRSubreport { Name = "sbListeFactures", LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbJournalVente = new XRSubreport { Name = "sbJournalVente", LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbListePaiements = new XRSubreport { Name = "sbListePaiements", LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbInscriptionsGL = new XRSubreport { Name = "sbInscriptionsGL", LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            sbGrandLivre = new XRSubreport { Name = "sbGrandLivre", LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F), SizeF = new System.Drawing.SizeF(650F, 23F) };
            TopMargin = new TopMarginBand { Name = "TopMargin", HeightF = 50F };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin", HeightF = 50F };
            Detail = new DetailBand { Name = "Detail", HeightF = 20F };
            Detail.Controls.AddRange(new XRControl[] { sbListeFactures, sbJournalVente, sbListePaiements, sbInscriptionsGL, sbGrandLivre });
            Bands.AddRange(new Band[] { TopMargin, Detail, BottomMargin });
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pTitle, pCompany, pParam, pFromDate, pToDate });
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 50F, 50F);
        }
    }
}
