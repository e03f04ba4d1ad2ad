/*
 * Prints up to two prebuilt reports as subreports, materials then installations, each printed only
 * when its flag is true.
 */
using System;

namespace RENSATIX.Impression.Client
{
    public partial class XtraOutilConception : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraOutilConception(XtraOutilConceptionSoumission installations, XtraOutilConceptionSoumission materiaux, bool imprimerMateriaux, bool imprimerInstallations)
        {
            // Must run first, since it creates both subreport controls assigned below.
            InitializeComponent();
            sbMateriaux.ReportSource = materiaux;
            sbMateriaux.Visible = imprimerMateriaux;
            sbInstallations.ReportSource = installations;
            sbInstallations.Visible = imprimerInstallations;
        }
    }
}
