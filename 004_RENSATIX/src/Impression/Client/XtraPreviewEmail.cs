/*
 * Shows an email body as one label in a one-band report for preview.
 */
using System;

namespace RENSATIX.Impression.Client
{
    public partial class XtraPreviewEmail : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraPreviewEmail(string corps)
        {
            InitializeComponent();
            lblCorps.Text = corps;
        }
    }
}
