/*
 * Builds an account statement over client report rows, grouped by client, then project, then
 * transaction type. A caller can drop the project or type grouping by removing that group's header
 * and footer bands before the report is generated.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraEtatDeCompte : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEtatDeCompte(ReportHeader header, List<Client.RapportClient> lst, int cycle)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (header != null && header.FromDate.HasValue)
                pParam.Value = (Langue.IsAnglais() ? "As of " : "En date du ") + header.FromDate.Value.ToLongDateString();
            DataSource = lst;
        }

        public void RemoveGroupProjet()
        {
            Bands.Remove(GroupHeaderProjet);
            Bands.Remove(GroupFooterProjet);
        }

        public void RemoveGroupTypeTransaction()
        {
            Bands.Remove(GroupHeaderType);
            Bands.Remove(GroupFooterType);
        }
    }
}
