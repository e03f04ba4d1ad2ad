/*
 * Lists a caller-supplied set of clients with regrouping, licence counts and go-live date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraListeClients2 : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeClients2(ReportHeader header, List<Comptabilite.Client.ControleRensatix> lst, bool sautDePage)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // PageHeader is a report header, so the break happens once, before the title, and not
            // on every page.
            if (sautDePage)
                PageHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            DataSource = lst;
        }
    }
}
