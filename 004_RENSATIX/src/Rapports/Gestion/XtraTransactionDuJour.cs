/*
 * Binds Transaction.DuJour rows to a layout grouped by GroupeActionPosee, with cost, price and
 * profit totals. The row date cell shows pFromDate, not a row field.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraTransactionDuJour : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraTransactionDuJour(ReportHeader header, List<Transaction.DuJour> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
