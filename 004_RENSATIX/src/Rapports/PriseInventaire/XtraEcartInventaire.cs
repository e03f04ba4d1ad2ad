/*
 * Prints a list of inventory discrepancy rows. The constructor builds the layout, applies the
 * shared header and then binds the caller's list as data.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.PriseInventaire
{
    public partial class XtraEcartInventaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEcartInventaire(ReportHeader header, List<frmRapportInventaire.EcartInventaire> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
