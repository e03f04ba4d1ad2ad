/*
 * Builds the schedule report: the shared header is applied first, the subtitle goes into pParam,
 * and each list item fills one detail row.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Impression
{
    public partial class XtraHoraire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraHoraire(ReportHeader header, string sousTitre, InstallationAssignation.Type type, List<frmImpressionHoraire.ImpHoraire> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            pParam.Value = sousTitre;
            DataSource = lst;
        }
    }
}
