/*
 * Prints a caller-supplied list of clients awaiting launch, one row per client, with dates
 * formatted yyyy-MM-dd.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraEnAttenteLancement2 : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEnAttenteLancement2(ReportHeader header, List<Comptabilite.Client.ControleRensatix> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
