/*
 * Binds SuiviHoraire rows to a landscape report laid out by InitializeComponent, which prints one
 * Detail row per list item.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Historique
{
    public partial class XtraSuiviHoraire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraSuiviHoraire(ReportHeader header, List<Entites.SuiviHoraire> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
