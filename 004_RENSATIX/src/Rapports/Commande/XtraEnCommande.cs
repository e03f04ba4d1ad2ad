/*
 * Prints the on-order list: builds the layout, applies the shared header, writes a bilingual total
 * line, then binds the rows.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Commande
{
    public partial class XtraEnCommande : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEnCommande(ReportHeader header, List<BO.EnCommande> lst, decimal total)
        {
            // Creates lblTotal, which the total line below needs, so it must run first.
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The c2 format uses the current culture's currency symbol with two decimals.
            lblTotal.Text = (Langue.IsAnglais() ? "Total on order: " : "Total en commande : ") + total.ToString("c2");
            DataSource = lst;
        }
    }
}
