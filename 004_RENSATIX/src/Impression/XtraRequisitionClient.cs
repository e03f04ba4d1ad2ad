/*
 * Joins a details report and a label report as two subreports of one document.
 */
using System;

namespace RENSATIX.Impression
{
    public partial class XtraRequisitionClient : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRequisitionClient(XtraRequisitionClientDetails details, XtraRequisitionClientEtiquette etiquette, bool inclureDetails, bool inclureEtiquette)
        {
            InitializeComponent();
            sbDetails.ReportSource = details;
            // A part shows only when it is requested and supplied, so a null source stays hidden
            // even with its flag set.
            sbDetails.Visible = inclureDetails && details != null;
            sbEtiquette.ReportSource = etiquette;
            sbEtiquette.Visible = inclureEtiquette && etiquette != null;
        }
    }
}
