/*
 * Renders a client statement from a list of RapportClient rows, optionally ordering detail rows by
 * IdReference. The Remove methods drop the month or year bands and must run before the document is
 * created.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraReleveClient : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraReleveClient(ReportHeader header, List<Client.RapportClient> lst, bool groupeParTransaction)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Rows sharing an IdReference print next to each other.
            if (groupeParTransaction)
                Detail.SortFields.Add(new DevExpress.XtraReports.UI.GroupField("IdReference"));
            DataSource = lst;
        }

        public void RemoveGroupMois()
        {
            Bands.Remove(GroupHeaderMois);
            Bands.Remove(GroupFooterMois);
        }

        /// <summary>
        /// The year header stays.
        /// </summary>
        public void RemoveFooterAnnee()
        {
            Bands.Remove(GroupFooterAnnee);
        }

        public void RemoveGroupAnnee()
        {
            Bands.Remove(GroupHeaderAnnee);
            Bands.Remove(GroupFooterAnnee);
        }
    }
}
