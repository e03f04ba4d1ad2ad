/*
 * Builds an inventory movement report bound to the given list, and can print it without the
 * GroupHeaderProduit band.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Historique
{
    public partial class XtraRoulementInv : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRoulementInv(ReportHeader header, List<Entites.MouvementInv> lst, bool grouperParProduit = true)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // This runs after InitializeComponent, which creates the band. With the default true,
            // the band stays.
            if (!grouperParProduit)
                Bands.Remove(GroupHeaderProduit);
            DataSource = lst;
        }
    }
}
