using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Solvaria_Regroupement.Impressions
{
    public partial class XtraPaiementsShopify : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraPaiementsShopify(ReportHeader header, List<frmPaiementsShopify.PaiementShopify> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            DataSource = lst;
        }
    }
}
