/*
 * Builds a report from the given list of Remboursement entries. InitializeComponent runs first,
 * then Gabarit.Entete applies the header, then the list becomes the data source.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Solvaria_Regroupement.Impressions
{
    public partial class xtraRembourserMarchand : DevExpress.XtraReports.UI.XtraReport
    {
        public xtraRembourserMarchand(ReportHeader header, List<frmRembourserMarchands.Remboursement> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
