/*
 * Prints the min/max stock list in landscape, with one heading per supplier, and shows the
 * installation on the parameter line when the header has one.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Commande
{
    public partial class XtraMinMax : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraMinMax(ReportHeader header, List<Entites.QteMinimale> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Runs after Entete, so it replaces any pParam value set there; a null header or an
            // empty installation leaves pParam unchanged.
            if (!string.IsNullOrEmpty(header?.Installation))
                pParam.Value = header.Installation;
            DataSource = lst;
        }
    }
}
