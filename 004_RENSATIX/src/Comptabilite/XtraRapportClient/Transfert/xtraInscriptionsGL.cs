/*
 * Prints GL entries from InscriptionGL rows, one line each with number, date, client, module and
 * account, plus a report total of Montant.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Transfert
{
    public partial class xtraInscriptionsGL : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraInscriptionsGL(ReportHeader header, List<Client.TransfertClient.InscriptionGL> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
