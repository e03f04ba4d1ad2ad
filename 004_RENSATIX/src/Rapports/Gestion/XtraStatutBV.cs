/*
 * Builds a report over a list of StatutBV rows. It builds the layout, applies the shared header,
 * optionally sets a note in pParam, then binds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraStatutBV : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraStatutBV(ReportHeader header, List<StatutBV> lst, bool selonQteReelleExpediee)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Runs after Gabarit.Entete, so this French or English note replaces any value it gave
            // pParam.
            if (selonQteReelleExpediee)
                pParam.Value = Langue.IsAnglais() ? "According to the quantity actually shipped" : "Selon la quantité réellement expédiée";
            DataSource = lst;
        }
    }
}
