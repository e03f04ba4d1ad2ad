/*
 * Prints any two reports one after the other as subreports of one document, the first above the
 * second.
 */
using System;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraMergeReports : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraMergeReports(DevExpress.XtraReports.UI.XtraReport premier, DevExpress.XtraReports.UI.XtraReport second)
        {
            InitializeComponent();
            sbPremier.ReportSource = premier;
            sbSecond.ReportSource = second;
        }
    }
}
