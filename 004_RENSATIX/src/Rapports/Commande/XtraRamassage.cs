/*
 * Prints on-order product lines in landscape, grouped by supplier, with quantity ordered, quantity
 * to receive and client per line.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Commande
{
    public partial class XtraRamassage : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRamassage(ReportHeader header, List<BO.EnCommande> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
