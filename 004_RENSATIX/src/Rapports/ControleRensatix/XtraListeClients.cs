/*
 * Lists archived clients with licences, keeping either those who still pay service fees or those
 * who no longer do, grouped by environment and regrouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraListeClients : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeClients(ReportHeader header, Comptabilite.Client.ControleRensatixArchive.Rapports rapport, bool colonneLicences, bool colonneHebergement)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (!colonneLicences)
                Gabarit.RetirerColonnes(this, "Licences", "Mobile");
            if (!colonneHebergement)
                Gabarit.RetirerColonnes(this, "Hebergement");
            // Only nePaiePlusFraisService keeps clients whose NePaiePlus is true; any other
            // Rapports value keeps those still paying.
            bool nePaiePlus = rapport == Comptabilite.Client.ControleRensatixArchive.Rapports.nePaiePlusFraisService;
            DataSource = new Entites.GetDatabase.ControleRensatix.Archive().GetControleAvecLicences().FindAll(c => c.NePaiePlus == nePaiePlus);
        }

        /// <summary>
        /// Environment is the outer group (Level 1), so after removing it the rows are grouped by
        /// regrouping only.
        /// </summary>
        public void RemoveGroupEnvironnement()
        {
            Bands.Remove(GroupHeaderEnvironnement);
        }

        /// <summary>
        /// After this removal, rows are grouped only by environment.
        /// </summary>
        public void RemoveGroupRegroupement()
        {
            Bands.Remove(GroupHeaderRegroupement);
        }
    }
}
