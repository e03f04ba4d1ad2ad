/*
 * Prints one row per invoice line with cost, billed cost and difference; the constructor builds
 * the layout, fills the header, then binds the list.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraAjustementPrix : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAjustementPrix(ReportHeader header, List<Fournisseur.FactureFournisseur.Detail.VirtualMode> lst, Fournisseur.FactureFournisseur facture)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // With no invoice, pParam is left untouched.
            if (facture != null)
                pParam.Value = facture.Numero + " - " + facture.Date.ToString("yyyy-MM-dd");
            DataSource = lst;
        }
    }
}
