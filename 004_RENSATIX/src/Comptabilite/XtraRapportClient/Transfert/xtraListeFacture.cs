/*
 * Prints a list of invoice entries in landscape under the shared header, grouped by province with
 * per-group totals and a grand total. RemoveTaxGrouping drops both group bands, leaving one list
 * with the grand total. DisableGroupOrder keeps the bands but stops sorting by province.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraListeFacture : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraListeFacture(ReportHeader header, List<Client.TransfertClient.Inscription> lst, bool transfert)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }

        public void RemoveTaxGrouping()
        {
            Bands.Remove(GroupHeaderTaxe);
            Bands.Remove(GroupFooterTaxe);
        }

        public void DisableGroupOrder()
        {
            // The tax groups keep the order of the list.
            GroupHeaderTaxe.GroupFields[0].SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.None;
        }
    }
}
