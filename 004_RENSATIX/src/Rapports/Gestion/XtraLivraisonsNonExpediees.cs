/*
 * Builds a landscape report over the given LivraisonNonExpedie rows with a report-wide cost total,
 * binding the list after layout and header.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraLivraisonsNonExpediees : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraLivraisonsNonExpediees(ReportHeader header, List<LivraisonNonExpedie> lst, int idSuccursale = 0)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
