using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraListeClients : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeClients(ReportHeader header, List<Client> lst, Client.RapportClient.TriePar trierPar)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The buying group column only shows when the list is sorted by it.
            if (trierPar != Client.RapportClient.TriePar.banniere)
                Gabarit.RetirerColonnes(this, "Banniere");
            DataSource = lst;
        }
    }
}
