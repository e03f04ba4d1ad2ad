/*
 * Builds the awaiting-launch report. Unlike XtraEnAttenteLancement2, it loads its own rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraEnAttenteLancement : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEnAttenteLancement(ReportHeader header)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The rows are read from the archive once, when the report is constructed, not when it
            // is printed.
            DataSource = new Entites.GetDatabase.ControleRensatix.Archive().GetControleEnAttenteDeLancement();
        }
    }
}
