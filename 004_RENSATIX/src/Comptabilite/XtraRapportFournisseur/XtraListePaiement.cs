/*
 * Binds supplier payments to a report sorted by Date, with discount and amount totals at the end.
 * It is built in the same steps as the other supplier reports.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraListePaiement : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListePaiement(ReportHeader header, List<Fournisseur.Transfert.Paiement> lst) : this(header, lst, null) { }

        public XtraListePaiement(ReportHeader header, List<Fournisseur.Transfert.Paiement> lst, string sousTitre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (sousTitre != null)
                pParam.Value = sousTitre;
            DataSource = lst;
        }

        /// <summary>
        /// Call this before the report is generated for it to take effect. It also removes any sort
        /// field added after construction.
        /// </summary>
        public void DisableSortOrder()
        {
            // The payments keep the order of the list instead of being sorted by date.
            Detail.SortFields.Clear();
        }
    }
}
