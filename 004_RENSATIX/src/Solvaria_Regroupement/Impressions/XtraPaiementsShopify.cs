/*
 * Wraps each Shopify payment in a Ligne for the report, adding a signed payment and a per-order
 * first-line flag. The designer's group and report totals sum PaiementSigne, TotalCommande and
 * NetCommande rather than the raw columns. As a result, an order with several payments adds its
 * total and net only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Solvaria_Regroupement.Impressions
{
    public partial class XtraPaiementsShopify : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraPaiementsShopify(ReportHeader header, List<frmPaiementsShopify.PaiementShopify> lst)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Les sommes comptent le remboursement en négatif (comme la grille l'affiche) et le total et le net
            // de chaque commande une fois, à sa première ligne.
            var commandes = new HashSet<string>();
            DataSource = lst.Select(p => new Ligne
            {
                Marchand = p.Marchand, OrderNumber = p.OrderNumber, PaymentCreatedAt = p.PaymentCreatedAt, KindToString = p.KindToString,
                StatusToString = p.StatusToString, Total = p.Total, TotalPaymentNet = p.TotalPaymentNet, Payment = p.Payment,
                PaiementSigne = p.Kind == "REFUND" ? p.Payment * (-1) : p.Payment,
                PremiereDeLaCommande = commandes.Add(p.OrderNumber ?? string.Empty)
            }).ToList();
        }

        // Une ligne du rapport : un paiement et sa commande.
        public class Ligne
        {
            public string Marchand { get; set; }
            public string OrderNumber { get; set; }
            public DateTime PaymentCreatedAt { get; set; }
            public string KindToString { get; set; }
            public string StatusToString { get; set; }
            public decimal Total { get; set; }
            public decimal Payment { get; set; }
            public decimal TotalPaymentNet { get; set; }
            public decimal PaiementSigne { get; set; }
            public bool PremiereDeLaCommande { get; set; }
            public decimal TotalCommande => PremiereDeLaCommande ? Total : 0m;
            public decimal NetCommande => PremiereDeLaCommande ? TotalPaymentNet : 0m;
        }
    }
}
