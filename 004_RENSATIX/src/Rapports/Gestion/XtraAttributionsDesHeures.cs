/*
 * Combines two reports. Once the layout is built, the given summary and detail reports become
 * subreports, with the summary printed above the detail.
 */
using System;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraAttributionsDesHeures : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAttributionsDesHeures(XtraAttributionsDesHeuresSommaire sommaire, XtraCommandePoseur detail)
        {
            InitializeComponent();
            sbSommaire.ReportSource = sommaire;
            sbDetail.ReportSource = detail;
        }
    }
}
