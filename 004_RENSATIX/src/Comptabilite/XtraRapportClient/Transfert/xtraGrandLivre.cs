/*
 * Prints general-ledger lines from GrandLivre rows with account, description, debit, credit and
 * currency, and totals debit and credit at report end.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraGrandLivre : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraGrandLivre(ReportHeader header, List<Client.TransfertClient.GrandLivre> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
