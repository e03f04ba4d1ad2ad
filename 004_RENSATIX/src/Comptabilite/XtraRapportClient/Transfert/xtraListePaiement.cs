/*
 * Prints payment rows grouped by payment date, with per-date totals and a grand total. Detail rows
 * are sorted by client name inside each date. DisableSortOrder clears that sort, and
 * RemoveGroupByDate drops both date bands.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraListePaiement : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraListePaiement(ReportHeader header, List<Client.TransfertClient.Paiement> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            Detail.SortFields.Add(new DevExpress.XtraReports.UI.GroupField("NomClient"));
            DataSource = lst;
        }

        public void DisableSortOrder()
        {
            Detail.SortFields.Clear();
        }

        public void RemoveGroupByDate()
        {
            Bands.Remove(GroupHeaderDate);
            Bands.Remove(GroupFooterDate);
        }
    }
}
