/*
 * Prints a list of sales-journal rows under the shared report header, sorted by category text by
 * default. DisableCategorieSortOrder drops that sort so rows print in list order.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraJournalVente : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraJournalVente(ReportHeader header, List<Client.TransfertClient.JournalVente> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The GroupField is used here only as a sort key, not as a group band.
            Detail.SortFields.Add(new DevExpress.XtraReports.UI.GroupField("CategorieToString"));
            DataSource = lst;
        }

        public void DisableCategorieSortOrder()
        {
            Detail.SortFields.Clear();
        }
    }
}
