/*
 * Builds a report over the given CommandePoseur list: the designer layout is created first, then
 * the header is applied to it, then the list is bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraAttributionsDesHeuresSommaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAttributionsDesHeuresSommaire(ReportHeader header, List<CommandePoseur> lst, Entites.CommandePoseur.Type type)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
