/*
 * Prints an inventory valuation summary in English or French: the given value, the value of
 * filtered products sold but not shipped, and their sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Inventaire
{
    public partial class XtraEvaluationInvSommaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEvaluationInvSommaire(ReportHeader header, decimal valeurTotale, List<frmRapportInventaire.Evaluation.ProduitNonExpedier> produitsNonExpedies, int idCategorie, int idSuccursale, bool inclureProvision)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            bool an = Langue.IsAnglais();
            // A zero idCategorie or idSuccursale turns off that filter.
            List<frmRapportInventaire.Evaluation.ProduitNonExpedier> nonExpedies = produitsNonExpedies.FindAll(p => (idCategorie == 0 || p.IdCategorie == idCategorie) && (idSuccursale == 0 || p.IdSuccursale == idSuccursale));
            // Each product adds Quantite × (Cout + ProvisionTransport when inclureProvision). For
            // example, 3 × (10 + 2) = 36, or 30 without the provision. When nothing matches, the
            // sum is 0.
            decimal valeurNonExpediee = nonExpedies.Sum(p => p.Quantite * (p.Cout + (inclureProvision ? p.ProvisionTransport : 0)));
            // The c2 format uses the current culture's currency format.
            lblValeur.Text = (an ? "Inventory value: " : "Valeur de l'inventaire : ") + valeurTotale.ToString("c2");
            lblNonExpedie.Text = (an ? "Products sold not shipped: " : "Produits vendus non expédiés : ") + valeurNonExpediee.ToString("c2");
            lblTotal.Text = (an ? "Total: " : "Total : ") + (valeurTotale + valeurNonExpediee).ToString("c2");
        }
    }
}
