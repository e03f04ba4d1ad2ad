/*
 * Assembles the main document from four prebuilt reports, stacked in parameter order.
 */
using System;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraPrincipale : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraPrincipale(XtraStatistique statistique, XtraListeClients clientsActifs, XtraEnAttenteLancement enAttenteLancement, XtraListeClients nePaiePlusFraisService)
        {
            InitializeComponent();
            sbStatistique.ReportSource = statistique;
            sbClientsActifs.ReportSource = clientsActifs;
            sbEnAttenteLancement.ReportSource = enAttenteLancement;
            // This report has the same type as clientsActifs; the two differ only in the Rapports
            // value each was built with.
            sbNePaiePlus.ReportSource = nePaiePlusFraisService;
        }
    }
}
