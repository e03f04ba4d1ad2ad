/*
 * Lists contractual holdbacks from RapportClient rows grouped by NumeroClient, with report-wide
 * totals of Montant and Solde.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraRetenueContractuelle : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRetenueContractuelle(ReportHeader header, List<Client.RapportClient> lst)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the report's controls exist.
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
