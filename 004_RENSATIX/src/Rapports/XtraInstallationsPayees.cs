/*
 * Prints paid installations grouped by supplier number, with supplier and report totals; the
 * constructor applies the shared header, then binds the list.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Rapports
{
    public partial class XtraInstallationsPayees : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraInstallationsPayees(ReportHeader header, List<Comptabilite.Fournisseur.ImpInstallationPayer> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
