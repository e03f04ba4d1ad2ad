/*
 * Builds the profitability report for one transaction. It sets the title for the chosen language
 * and the reference, removes every Profitabilite column the user did not pick, and then binds the
 * detail rows.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX.Impression.Client
{
    public partial class XtraProfitabilite : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraProfitabilite(Transaction transaction, List<Usager.RapportColonne.Profitabilite> colonnes, List<Transaction.ProfitabiliteDetail> lst, frmProfitabilite frmProfitabilite, bool profitSurProvision, bool paysage)
        {
            InitializeComponent();
            // Replaces the landscape layout fixed in InitializeComponent with the caller's choice.
            Landscape = paysage;
            pTitle.Value = Langue.IsAnglais() ? "PROFITABILITY" : "PROFITABILITÉ";
            pParam.Value = transaction.Reference.ToString();
            // Only the columns the user checked stay.
            foreach (Usager.RapportColonne.Profitabilite colonne in Enum.GetValues(typeof(Usager.RapportColonne.Profitabilite)))
                if (!colonnes.Contains(colonne))
                    Gabarit.RetirerColonnes(this, colonne.ToString());
            // Footer totals are summed over these rows for the whole report.
            DataSource = lst;
        }
    }
}
