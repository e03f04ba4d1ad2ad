/*
 * Merges two reports into one document: the constructor sets them as sources of two subreports
 * stacked in the only detail band, with a page break between them so the second report starts on a
 * new page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.PriseInventaire
{
    public class XtraJumelerRapports : DevExpress.XtraReports.UI.XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private XRSubreport xrSubreport2;
        private XRPageBreak xrPageBreak1;
        private XRSubreport xrSubreport1;
        private IContainer components = null;

        public XtraJumelerRapports(XtraReport report1, XtraReport report2)
        {
            // Creates the subreport controls, so it must run before the ReportSource assignments.
            InitializeComponent();
            xrSubreport1.ReportSource = report1;
            xrSubreport2.ReportSource = report2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.Detail = new DetailBand();
            this.xrSubreport2 = new XRSubreport();
            this.xrPageBreak1 = new XRPageBreak();
            this.xrSubreport1 = new XRSubreport();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 23F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 24F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
                this.xrSubreport2,
                this.xrPageBreak1,
                this.xrSubreport1});
            this.Detail.HeightF = 48F;
            this.Detail.Name = "Detail";
            // 
            // xrSubreport2
            // 
            this.xrSubreport2.LocationFloat = new PointFloat(0F, 25F);
            this.xrSubreport2.Name = "xrSubreport2";
            this.xrSubreport2.SizeF = new SizeF(771.0001F, 23F);
            // 
            // xrPageBreak1
            // 
            this.xrPageBreak1.LocationFloat = new PointFloat(0F, 23F);
            this.xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrSubreport1
            // 
            this.xrSubreport1.LocationFloat = new PointFloat(0F, 0F);
            this.xrSubreport1.Name = "xrSubreport1";
            this.xrSubreport1.SizeF = new SizeF(771.0001F, 23F);
            // 
            // XtraJumelerRapports
            // 
            this.Bands.AddRange(new Band[] {
                this.TopMargin,
                this.BottomMargin,
                this.Detail});
            this.Font = new DXFont("Arial", 9.75F);
            this.Margins = new DXMargins(39F, 40F, 23F, 24F);
            this.Version = "22.1";
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
