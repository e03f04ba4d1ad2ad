/*
 * Prints one row per supplier order under the shared header; the layout decides which
 * CommandeFournisseur fields appear.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Commande
{
    public partial class XtraNonConfirme : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraNonConfirme(ReportHeader header, List<CommandeFournisseur> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
