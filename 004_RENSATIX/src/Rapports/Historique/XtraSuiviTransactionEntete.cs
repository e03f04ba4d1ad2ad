/*
 * Binds transaction headers to a landscape report whose footer sums SousTotal, Paiement and
 * TotalPaye over every row.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Historique
{
    public partial class XtraSuiviTransactionEntete : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraSuiviTransactionEntete(ReportHeader header, List<Entites.SuiviTransaction.Entete> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
