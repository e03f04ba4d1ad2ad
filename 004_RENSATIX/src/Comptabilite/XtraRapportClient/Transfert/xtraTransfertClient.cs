/*
 * Joins up to five reports that are already built into one document. Each report is hosted by a
 * subreport stacked in the detail band in a fixed order: invoices, sales journal, payments, GL
 * entries, then general ledger.
 */
using System;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraTransfertClient : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraTransfertClient(xtraListeFacture listeFactures, xtraJournalVente journalVente, xtraListePaiement listePaiements, xtraInscriptionsGL inscriptionsGL, xtraGrandLivre grandLivre)
        {
            InitializeComponent();
            // Each report given prints in turn, each on its own pages; a null one is left out.
            DevExpress.XtraReports.UI.XtraReport[] rapports = { listeFactures, journalVente, listePaiements, inscriptionsGL, grandLivre };
            DevExpress.XtraReports.UI.XRSubreport[] sousRapports = { sbListeFactures, sbJournalVente, sbListePaiements, sbInscriptionsGL, sbGrandLivre };
            // The two arrays are matched by index, so a new report needs its subreport at the same
            // position in both.
            for (int i = 0; i < rapports.Length; i++)
            {
                sousRapports[i].ReportSource = rapports[i];
                sousRapports[i].Visible = rapports[i] != null;
            }
        }
    }
}
