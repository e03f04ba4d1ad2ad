/*
 * Binds transaction detail lines to a landscape report, where each list item prints one table row
 * with its quantities, price and discount.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Historique
{
    public partial class XtraSuiviTransactionDetail : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraSuiviTransactionDetail(ReportHeader header, List<Entites.SuiviTransaction.Detail> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
