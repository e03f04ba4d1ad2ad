/*
 * Backorder report: the designer layout is built first, then the shared header applied, then rows
 * bound.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Commande
{
    public partial class XtraBO : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraBO(ReportHeader header, List<VirtualMode.VmBackorder> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
