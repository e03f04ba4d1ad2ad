using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Analyse de risque de fraude d'une commande Shopify : niveau de chaque évaluation et ses constats.
    public partial class frmInfoCommandeEnLigneRiskFraud : QRibbonForm
    {
        public frmInfoCommandeEnLigneRiskFraud(ShopifySync.Poco.GraphQL.Order commande)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            Text = (an ? "Fraud analysis - " : "Analyse de fraude - ") + commande?.name;
            if (an) { ColNiveau.HeaderText = "Risk level"; ColConstat.HeaderText = "Finding"; ColSentiment.HeaderText = "Sentiment"; btnFermer.Text = "Close"; }
            if (commande?.risk?.assessments == null) return;
            foreach (var evaluation in commande.risk.assessments)
                foreach (var fait in evaluation.facts ?? new ShopifySync.Poco.GraphQL.Fact[0])
                    dgvRisque.Rows.Add(evaluation.riskLevel, fait.description, fait.sentiment);
        }
    }
}
