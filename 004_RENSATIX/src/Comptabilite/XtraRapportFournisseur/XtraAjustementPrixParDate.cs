/*
 * Lists adjustment lines across invoices, grouped under one heading per Fournisseur value; the
 * constructor builds the layout, fills the header and binds the list.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraAjustementPrixParDate : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAjustementPrixParDate(ReportHeader header, List<Fournisseur.FactureFournisseur.Detail.VirtualMode> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
