/*
 * Combines up to five finished reports into one document, each placed in its own subreport slot
 * stacked in the single detail band. The order is trial balance, detailed accounts, balance sheet,
 * income statement, chart.
 */
using System;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraDonneesComptables : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraDonneesComptables(XtraBalanceVerif balance, XtraComptesDetailles comptesDetailles, XtraBilan bilan, XtraEtatDesResultats etatDesResultats, XtraCharteComptesGL charte)
        {
            InitializeComponent();
            // Each chosen report follows the previous one on a new page; a null one is left out.
            DevExpress.XtraReports.UI.XtraReport[] rapports = { balance, comptesDetailles, bilan, etatDesResultats, charte };
            DevExpress.XtraReports.UI.XRSubreport[] sousRapports = { sbBalance, sbComptesDetailles, sbBilan, sbEtatDesResultats, sbCharte };
            // The two arrays are parallel: index i pairs a report with its slot, so both must keep
            // the same order and length.
            for (int i = 0; i < rapports.Length; i++)
            {
                sousRapports[i].ReportSource = rapports[i];
                sousRapports[i].Visible = rapports[i] != null;
            }
        }
    }
}
