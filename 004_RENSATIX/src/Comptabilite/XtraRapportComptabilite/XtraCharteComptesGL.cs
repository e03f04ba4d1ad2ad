/*
 * Builds a report over a list of CompteGL: the designer layout comes first, then the shared header
 * is applied, then the list is bound.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite
{
    public partial class XtraCharteComptesGL : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraCharteComptesGL(ReportHeader header, List<CompteGL> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
