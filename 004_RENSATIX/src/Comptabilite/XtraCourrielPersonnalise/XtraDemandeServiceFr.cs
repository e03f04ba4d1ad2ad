/*
 * Builds the French service-request message, whose link text and link target both come from
 * SetUrl.
 */
using System;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    public partial class XtraDemandeServiceFr : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraDemandeServiceFr()
        {
            InitializeComponent();
        }

        public void SetUrl(string url)
        {
            pUrl.Value = url;
            // Makes the printed URL clickable.
            lblUrl.NavigateUrl = url;
        }
    }
}
