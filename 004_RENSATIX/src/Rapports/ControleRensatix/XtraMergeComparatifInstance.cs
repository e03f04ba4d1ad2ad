/*
 * Stacks a comparison report above two client lists as subreports in one detail band.
 */
using System;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraMergeComparatifInstance : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraMergeComparatifInstance(XtraComparatifInstances comparatif, XtraListeClients2 instance1, XtraListeClients2 instance2)
        {
            // The subreport controls exist only after InitializeComponent, so the sources are
            // assigned afterwards.
            InitializeComponent();
            sbComparatif.ReportSource = comparatif;
            sbInstance1.ReportSource = instance1;
            sbInstance2.ReportSource = instance2;
        }
    }
}
