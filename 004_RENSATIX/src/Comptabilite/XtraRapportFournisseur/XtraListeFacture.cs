/*
 * Binds supplier invoices to a report grouped by supplier, with per-supplier and grand totals. It
 * is built in the same steps as the other supplier reports: layout, shared header, optional
 * subtitle, then data.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraListeFacture : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeFacture(ReportHeader header, List<Fournisseur.Transfert.Facture> lst) : this(header, lst, null) { }

        public XtraListeFacture(ReportHeader header, List<Fournisseur.Transfert.Facture> lst, string sousTitre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (sousTitre != null)
                pParam.Value = sousTitre;
            DataSource = lst;
        }

        /// <summary>
        /// Groups then form from adjacent rows, so a supplier appearing in two separate runs of the
        /// list gets two groups.
        /// </summary>
        public void DisableGroupOrder()
        {
            // The suppliers keep the order of the list instead of being sorted by name.
            GroupHeaderFournisseur.GroupFields[0].SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.None;
        }
    }
}
