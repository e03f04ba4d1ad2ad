/*
 * Prints CommandePoseur rows grouped by supplier, then transaction, with per-group and report
 * totals. The constructor lists the given transaction, supplier and client in the filter line, and
 * can hide detail rows. The two public methods reshape the built layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraCommandePoseur : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraCommandePoseur(ReportHeader header, List<CommandePoseur> lst, Entites.Transaction transaction, RENSATIX.Comptabilite.Fournisseur fournisseur, RENSATIX.Comptabilite.Client client, Entites.CommandePoseur.Type type, bool sommaire)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            List<string> filtres = new List<string>();
            if (transaction != null)
                filtres.Add("# " + transaction.Reference);
            if (fournisseur != null)
                filtres.Add(fournisseur.Nom);
            if (client != null)
                filtres.Add(client.Nom);
            // With no filter pParam is left untouched; reference 1234 and supplier ABC give "#
            // 1234   ABC".
            if (filtres.Count > 0)
                pParam.Value = string.Join("   ", filtres);
            // Only the Detail band is hidden, so group headers and total footers still print.
            if (sommaire)
                Detail.Visible = false;
            DataSource = lst;
        }

        // Filtered on one client: the transaction groups follow one another under the supplier without repeating the client.
        public void AjusteFiltrerParClient()
        {
            // Clearing first makes the shorter expression replace the designer's binding rather
            // than add to it.
            lblGroupeTransaction.ExpressionBindings.Clear();
            lblGroupeTransaction.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "'# ' + [Reference]"));
        }

        /// <summary>
        /// Header and footer go together, so transaction grouping and its subtotals vanish while
        /// supplier and report totals remain.
        /// </summary>
        public void RemoveGroupHeaderTransaction()
        {
            Bands.Remove(GroupHeaderTransaction);
            Bands.Remove(GroupFooterTransaction);
        }
    }
}
