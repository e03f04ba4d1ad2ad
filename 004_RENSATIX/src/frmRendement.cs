using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX
{
    // Rendement d'une transaction (lecture seule) : coûtant, vendant, profit, majoration et marge brute des matériaux, des installations et du total.
    public partial class frmRendement : QRibbonForm
    {
        public frmRendement(int idTransaction, bool profitSurProvision, StructProfitabilite p)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            Text = (an ? "Yield" : "Rendement") + " - " + Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransaction);
            if (an) { for (int i = 1; i < dgvRendement.Columns.Count; i++) dgvRendement.Columns[i].HeaderText = new[] { "Cost", "Selling", "Profit", "Markup", "Gross margin" }[i - 1]; }
            lblProvision.Text = profitSurProvision ? (an ? "Profit calculated on provision" : "Profit calculé sur la provision") : string.Empty;
            dgvRendement.Rows.Add(an ? "Materials" : "Matériaux", p.CoutantMateriaux.ToString("C"), p.VendantMateriaux.ToString("C"), p.ProfitMateriaux.ToString("C"), p.MarginMateriaux.ToString("N2") + " %", p.GrossMateriaux.ToString("N2") + " %");
            dgvRendement.Rows.Add(an ? "Installations" : "Installations", p.CoutantInstallation.ToString("C"), p.VendantInstallation.ToString("C"), p.ProfitInstallation.ToString("C"), p.MarginInstallation.ToString("N2") + " %", p.GrossInstallation.ToString("N2") + " %");
            dgvRendement.Rows.Add("Total", p.CoutantTotal.ToString("C"), p.VendantTotal.ToString("C"), p.ProfitTotal.ToString("C"), p.MarginTotal.ToString("N2") + " %", p.GrossTotal.ToString("N2") + " %");
        }
    }
}
