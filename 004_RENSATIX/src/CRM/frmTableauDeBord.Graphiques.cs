// CRM.frmTableauDeBord : constructeur, état des filtres, verrouillage des filtres par page et graphiques des transactions, leads et types d'appel (manquants).
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraCharts;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.CRM
{
    public partial class frmTableauDeBord : QRibbonForm
    {
        private bool canStartLoading, loadBarCalled;
        private DateTime dateDu, dateAu;
        private Comptabilite.Client clientEnCours;
        private Entites.Usager usagerEnCours;
        private Comptabilite.Fournisseur fournisseur, fournisseurService;
        private Entites.Transaction transacEnCours;

        public frmTableauDeBord()
        {
            InitializeComponent();
            cmbTypeProbleme.Items.Add(Langue.IsAnglais() ? "All" : "Tous");
            cmbTypeProbleme.Items.AddRange(Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(Entites.TypesEntite.AppelService).ToArray());
            cmbTypeProbleme.SelectedIndex = 0;
            chxDateDu.Date = dateDu = DateTime.Today.AddDays(-30);
            chxDateAu.Date = dateAu = DateTime.Today;
            canStartLoading = true;
        }

        private void resetEtBloquerClient(bool bloquer)
        {
            if (bloquer) { txtClient.ResetText(); lblClient.ResetText(); clientEnCours = null; }
            txtClient.Enabled = btnRechercherClient.Enabled = !bloquer;
        }

        private void resetEtBloquerUsager(bool bloquer)
        {
            if (bloquer) { txtUsager.ResetText(); lblUsager.ResetText(); usagerEnCours = null; }
            txtUsager.Enabled = btnRechercherUsager.Enabled = chkInclureEquipe.Enabled = !bloquer;
        }

        private void resetEtBloquerReference(bool bloquer)
        {
            if (bloquer) { txtReference.ResetText(); transacEnCours = null; }
            txtReference.Enabled = btnRechercherRef.Enabled = !bloquer;
        }

        // Les bons de retour ne se filtrent ni par fournisseur de service ni par type de problème.
        private void resetEtBloquerPourRequisition(bool bloquer)
        {
            if (bloquer) { txtFournisseurService.ResetText(); lblFournisseurService.ResetText(); fournisseurService = null; }
            txtFournisseurService.Enabled = btnFournisseurService.Enabled = cmbTypeProbleme.Enabled = !bloquer;
        }

        private int IdUsagerFiltre => usagerEnCours?.Id ?? 0;
        private string NoClientFiltre => clientEnCours?.Numero ?? string.Empty;
        private int IdTransacFiltre => transacEnCours?.IdTransaction ?? 0;

        private static void Remplir(ChartControl chart, string nom, ViewType type, IEnumerable<KeyValuePair<string, double>> points)
        {
            var s = chart.Series[nom];
            if (s == null) chart.Series.Add(s = new Series(nom, type));
            s.Points.Clear();
            foreach (var p in points) s.Points.AddPoint(p.Key, p.Value);
            chart.Visible = true;
        }

        private static KeyValuePair<string, double> Kv(string k, double v) => new KeyValuePair<string, double>(k, v);

        // Soumissions, bons de vente, soumissions gagnées et bons de vente facturés de la période, et le taux de réussite des soumissions.
        private void loadChartPie()
        {
            var crm = Entites.Singleton.GetInstance.GetDatabase.GetCrm;
            bool equipe = chkInclureEquipe.Checked, an = Langue.IsAnglais();
            int nbSoum = crm.GetNbrSoumission(IdUsagerFiltre, NoClientFiltre, chxDateDu.Date, chxDateAu.Date, IdTransacFiltre, equipe);
            int nbBv = crm.GetNbrBonVente(IdUsagerFiltre, NoClientFiltre, chxDateDu.Date, chxDateAu.Date, IdTransacFiltre, equipe);
            int nbGagne = crm.GetNbrSoumissionGagne(IdUsagerFiltre, NoClientFiltre, chxDateDu.Date, chxDateAu.Date, IdTransacFiltre, equipe);
            int nbFact = crm.GetNbrBVaFacture(IdUsagerFiltre, NoClientFiltre, chxDateDu.Date, chxDateAu.Date, IdTransacFiltre, equipe);
            Remplir(chartTransactions1, "Transactions", ViewType.Pie, new[] {
                Kv(an ? "Quotes" : "Soumissions", nbSoum), Kv(an ? "Sales orders" : "Bons de vente", nbBv),
                Kv(an ? "Quotes won" : "Soumissions gagnées", nbGagne), Kv(an ? "Sales orders invoiced" : "Bons de vente facturés", nbFact) });
            labPourcSoumission.Text = nbSoum > 0 ? Math.Round(100m * nbGagne / nbSoum, 2) + " %" : string.Empty;
            int nbPeriodes = Math.Max(1, GetDates(chxDateDu.Date, chxDateAu.Date).Count - 1);
            labMoySoumission.Text = Math.Round((decimal)nbSoum / nbPeriodes, 2).ToString();
            labMoyBv.Text = Math.Round((decimal)nbBv / nbPeriodes, 2).ToString();
        }

        // Barres par période (semaine, mois, année) ou par vendeur.
        private void loadBar()
        {
            var crm = Entites.Singleton.GetInstance.GetDatabase.GetCrm;
            bool equipe = chkInclureEquipe.Checked || chxEquipe.Checked, an = Langue.IsAnglais();
            DateTime du = chxDateDu.Date, au = chxDateAu.Date;
            var soum = crm.GetLstSoumissionEnCours(IdUsagerFiltre, NoClientFiltre, du, au, IdTransacFiltre, equipe);
            var bv = crm.GetLstBonVente(IdUsagerFiltre, NoClientFiltre, du, au, IdTransacFiltre, equipe);
            var gagne = crm.GetLstSoumissionGagne(IdUsagerFiltre, NoClientFiltre, du, au, IdTransacFiltre, equipe);
            var fact = crm.GetLstBVaFactureList(IdUsagerFiltre, NoClientFiltre, du, au, IdTransacFiltre, equipe);
            var series = new[] { an ? "Quotes" : "Soumissions", an ? "Sales orders" : "Bons de vente", an ? "Quotes won" : "Soumissions gagnées", an ? "Sales orders invoiced" : "Bons de vente facturés" };
            if (rdxVendeur.Checked)
            {
                var usagers = Entites.Singleton.GetInstance.GetDatabase.GetUsager;
                var ids = soum.Select(t => t.IdUsagerVendeur).Concat(bv.Concat(gagne).Concat(fact).Select(s => s.IdUsager)).Distinct().ToList();
                var noms = ids.ToDictionary(i => i, i => usagers.GetNomUsagerParId(i) ?? i.ToString());
                Remplir(chartTransactions2, series[0], ViewType.Bar, ids.Select(i => Kv(noms[i], soum.Count(t => t.IdUsagerVendeur == i))));
                var listes = new[] { bv, gagne, fact };
                for (int k = 0; k < 3; k++) Remplir(chartTransactions2, series[k + 1], ViewType.Bar, ids.Select(i => Kv(noms[i], listes[k].Count(s => s.IdUsager == i))));
                return;
            }
            var dates = GetDates(du, au);
            if (dates.Count < 2) return;
            string format = rdxAnnee.Checked ? "yyyy" : rdxMois.Checked ? "MMM yyyy" : "dd MMM";
            var args = dates.Take(dates.Count - 1).Select(d => d.ToString(format)).ToList();
            var comptes = new[] { CountOccurence(dates, soum), CountOccurenceSuivi(dates, bv), CountOccurenceSuivi(dates, gagne), CountOccurenceSuivi(dates, fact) };
            for (int k = 0; k < 4; k++) Remplir(chartTransactions2, series[k], ViewType.Bar, args.Select((a, i) => Kv(a, comptes[k][i])));
        }

        private List<Dashboard.ProvenanceLead> GetLeadsFiltres()
        {
            DateTime du = chxDateDu.Date, au = chxDateAu.Date;
            return Entites.Singleton.GetInstance.GetDatabase.GetCrm.getLstProvenance().FindAll(p =>
                (du == DateTime.MinValue || p.Date.Date >= du.Date) && (au == DateTime.MinValue || p.Date.Date <= au.Date) && (usagerEnCours == null || p.IdUsager == usagerEnCours.Id));
        }

        private void loadProvenanceLead() =>
            Remplir(chartProvenance, Langue.IsAnglais() ? "Lead source" : "Provenance des leads", ViewType.Pie,
                GetLeadsFiltres().GroupBy(p => p.Provenance).Select(g => Kv(g.Key, g.Sum(p => p.NombreLead))));

        private void loadTypeLead() =>
            Remplir(chartTypeLead, Langue.IsAnglais() ? "Lead type" : "Type de lead", ViewType.Pie,
                GetLeadsFiltres().GroupBy(p => p.TypeLead).Select(g => Kv(g.Key, g.Sum(p => p.NombreLead))));

        private void loadLeadGagnes()
        {
            var parUsager = GetLeadsFiltres().GroupBy(p => p.NomUsager).ToList();
            Remplir(chartLeadGagnes, "Leads", ViewType.Bar, parUsager.Select(g => Kv(g.Key, g.Sum(p => p.NombreLead))));
            Remplir(chartLeadGagnes, Langue.IsAnglais() ? "Leads won" : "Leads gagnés", ViewType.Bar, parUsager.Select(g => Kv(g.Key, g.Sum(p => p.LeadGagne))));
        }

        // Appels de service de la période par type de problème.
        private void loadTypeAppelASE()
        {
            var lst = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstAppelServicePourTableauDeBord(clientEnCours?.IdClient ?? 0, fournisseurService?.IdFournisseur ?? 0,
                fournisseur?.Numero ?? string.Empty, -1, chxDateDu.Date, chxDateAu.Date, false, false, false);
            var types = cmbTypeProbleme.Items.OfType<Entites.TypeEntite>().ToList();
            Remplir(chartASEprobleme, Langue.IsAnglais() ? "Number of service calls" : "Nombre d'appels de service", ViewType.Pie,
                lst.GroupBy(a => a.typeAppel).Select(g => Kv(types.FirstOrDefault(t => t.Id == g.Key)?.ToString() ?? g.Key.ToString(), g.Count())));
        }
    }
}
