/*
 * Prints instance comparisons grouped by Mesure, each group headed by its LibellerToString text,
 * with instance, measure, value and total columns.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraComparatifInstances : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraComparatifInstances(ReportHeader header, List<Comptabilite.Client.ControleRensatix.ComparatifInstances> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
