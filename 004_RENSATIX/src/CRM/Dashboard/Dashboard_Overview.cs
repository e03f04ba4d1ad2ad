/*
 * Feeds the overview dashboard laid out in the designer partial with data read from MySQL. The
 * constructor builds the layout, applies English labels when needed, then calls five query
 * methods; each opens its own connection and returns a list of one of the nested row classes. From
 * the transaction and new-client lists it also derives one KeyMetrics row that compares the
 * current month-to-date with the same span one month earlier. Each list is then assigned to its
 * object data source, whose dashboard items bind to the row classes' public properties by name, so
 * renaming a property breaks its binding.
 */
using DevExpress.DashboardCommon;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.CRM.Dashboard
{
    public partial class Dashboard_Overview : DevExpress.DashboardCommon.Dashboard
    {
        public Dashboard_Overview()
        {
            // InitializeComponent must run first: ChargerTraduction and the lines below index
            // cards, panes and series that it creates.
            InitializeComponent();
            ChargerTraduction();

            // The current period runs from the first of this month to now, e.g. 1 to 17 March when
            // run on 17 March.
            DateTime du;
            DateTime au;
            List<MouvementTransactions> lstMouvementTransactions;
            List<MouvementTransactions> lstMouvementTransactionsAnterieures;
            List<TransactionDuJour> lstTransactionDuJour;
            List<OccupationFS> lstOccupationFS;
            List<NouveauClient> lstNouveauClient;
            List<AppelServiceEtBonDeRetour> lstAppelsEtRetour;
            KeyMetrics keyMetrics;

            du = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            au = DateTime.Now;

            if (Langue.IsAnglais())
            {
                // These captions overwrite the designer names in both languages, because they
                // embed the current dates and so cannot be fixed at design time.
                grpMouvementDesTransactions.Name = string.Format("As of {0} to {1}", du.ToLongDateString(), au.ToLongDateString());
                chartOccupationFS.Name = string.Format("Busiest service providers {0} - {1}", DateTime.Now.ToShortDateString(), DateTime.Now.AddMonths(1).ToShortDateString());
            }
            else
            {
                grpMouvementDesTransactions.Name = string.Format("Pour la période du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());
                chartOccupationFS.Name = string.Format("Achalandage des fournisseurs de service {0} - {1}", DateTime.Now.ToShortDateString(), DateTime.Now.AddMonths(1).ToShortDateString());
            }

            // The previous-period transaction list is fetched below with the same span shifted
            // back one month; only its totals are kept, in KeyMetrics.
            lstMouvementTransactions = GetMouvementTransactions(du, au);
            lstTransactionDuJour = GetTransactionDuJour();
            lstOccupationFS = GetLstOccupationFs();
            lstNouveauClient = GetLstNouveauClient();
            lstAppelsEtRetour = GetLstAppelsEtRetour();

            keyMetrics = new KeyMetrics();
            // The current and previous totals become the ActualValue and TargetValue of the same
            // card, so the card shows the variation between them.
            keyMetrics.NombreTransactionsCourantes = lstMouvementTransactions.Sum(t => t.Count);
            // AddMonths clamps to the month's last day, so a run on 31 March compares 1–28
            // February (or 29 in a leap year).
            lstMouvementTransactionsAnterieures = GetMouvementTransactions(du.AddMonths(-1), au.AddMonths(-1));
            keyMetrics.NombreTransactionsAnterieures = lstMouvementTransactionsAnterieures.Sum(t => t.Count);
            // The denominator is ongoing plus obtained quotations; int counts are summed and
            // divided by a decimal, so the ratio is a decimal fraction.
            decimal _soumObtenues = lstMouvementTransactions.FindAll(t => t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsEnCours || t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsObtenues).Sum(t => t.Count);
            // Example: 3 obtained and 1 ongoing give 3 / 4 = 0.75, shown as 75% by the card's
            // percent format. When both are zero the guard skips the division and the property
            // keeps its default 0.
            if(_soumObtenues != 0) keyMetrics.PrcSoumissionsObtenuesCourant = lstMouvementTransactions.FindAll(t => t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsObtenues).Sum(t => t.Count) / _soumObtenues;
            _soumObtenues = lstMouvementTransactionsAnterieures.FindAll(t => t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsEnCours || t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsObtenues).Sum(t => t.Count);
            if (_soumObtenues != 0) keyMetrics.PrcSoumissionsObtenuesAnterieur = lstMouvementTransactionsAnterieures.FindAll(t => t.GetEnumArguments() == MouvementTransactions.Arguments.soumissionsObtenues).Sum(t => t.Count) / _soumObtenues;

            // Both counts come from the one list, which holds clients of both periods, tagged by
            // PeriodeDeCreation.
            keyMetrics.NouveauxClientsCourants = lstNouveauClient.Count(c => c.PeriodeDeCreation == NouveauClient.Periode.courante);
            keyMetrics.NouveauxClientsAnterieurs = lstNouveauClient.Count(c => c.PeriodeDeCreation == NouveauClient.Periode.anterieur);

            // The object data source takes a collection, so the single metrics object is wrapped
            // in a one-element list and the cards read their values from that one row.
            List<KeyMetrics> lstKeyMetrics = new List<KeyMetrics>();
            lstKeyMetrics.Add(keyMetrics);

            // Assigning these lists replaces the type-only data sources set in the designer with
            // the actual rows.
            dsMouvementTransactions.DataSource = lstMouvementTransactions;
            dsTransactionDuJour.DataSource = lstTransactionDuJour;
            dsOccupationFs.DataSource = lstOccupationFS;
            dsNouveauClient.DataSource = lstNouveauClient;
            dsKeyMetrics.DataSource = lstKeyMetrics;
            dsAppelServiceEtRetour.DataSource = lstAppelsEtRetour;
        }


        #region CLASSES
        /// <summary>
        /// One row of the transaction pie: a category and the number of transactions in it over the
        /// queried span.
        /// </summary>
        public class MouvementTransactions
        {
            /// <summary>
            /// The member order must match the category numbers 0 to 4 that the query in
            /// GetMouvementTransactions emits and casts into this enum.
            /// </summary>
            public enum Arguments
            {
                soumissionsEnCours,
                soumissionsObtenues,
                autresBonsDeVente,
                factures,
                annule
            }
            private Arguments arguments;

            public int Count { get; set; }
            /// <summary>
            /// Localized category label; the pie binds it as its argument dimension, so each
            /// category becomes one slice.
            /// </summary>
            public string GetArguments
            {
                get
                {
                    switch (arguments)
                    {
                        case Arguments.autresBonsDeVente: return Langue.IsAnglais() ? "Other purchase agreements" : "Autres bons de vente";
                        case Arguments.factures: return Langue.IsAnglais() ? "Other Invoices & Cash sales" : "Autres Factures & Factures directes";
                        case Arguments.soumissionsEnCours: return Langue.IsAnglais() ? "On going quotations" : "Soumissions en cours";
                        case Arguments.soumissionsObtenues: return Langue.IsAnglais() ? "Quotations obtained (purchase agreements & invoices)" : "Soumissions obtenues (bons de vente & factures)";
                        case Arguments.annule: return Langue.IsAnglais() ? "Canceled transactions" : "Transactions annulées";
                        default: return string.Empty;
                    }
                }
            }


            public MouvementTransactions()
            {

            }

            public void SetArguments(Arguments args)
            {
                arguments = args;
            }
            /// <summary>
            /// Lets the constructor filter rows by category without comparing localized strings.
            /// </summary>
            public Arguments GetEnumArguments()
            {
                return arguments;
            }
        }
        /// <summary>
        /// One row per branch and action group for today's transactions, feeding the sales cards
        /// and the sales-by-branch pivot.
        /// </summary>
        public class TransactionDuJour
        {
            private RENSATIX.Entites.Transaction.DuJour.Groupe groupe;

            public string Succursale { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            /// <summary>
            /// Example: Prix 150 and Cout 100 give a profit of 50.
            /// </summary>
            public decimal GetProfit { get { return Prix - Cout; } }
            public string GroupeToString
            {
                get
                {
                    switch (groupe)
                    {
                        case Entites.Transaction.DuJour.Groupe.nouveau: return Langue.IsAnglais() ? "New purchase agreements and cash sales" : "Nouveaux bons de vente et factures directe";
                        case Entites.Transaction.DuJour.Groupe.modification: return Langue.IsAnglais() ? "Modifications in purchase agreements" : "Modifications dans les bons de vente";
                        case Entites.Transaction.DuJour.Groupe.retourMarchandise: return Langue.IsAnglais() ? "Merchandise returns" : "Retours de marchandise";
                        case Entites.Transaction.DuJour.Groupe.retrograderAnnulerRenverser: return Langue.IsAnglais() ? "Transactions demoted, canceled or reversed" : "Transactions rétrogradées, annulées ou renversées";
                        default: return string.Empty;
                    }
                }
            }
            /// <summary>
            /// Profit relative to cost; with the numbers above, 50 / 100 = 0.5. A zero cost cannot
            /// be divided, so it returns 0 for a zero price, 1 for a positive price and -1 for a
            /// negative one.
            /// </summary>
            public decimal GetMarkup
            {
                get
                {
                    if (Cout != 0) return GetProfit / Cout;
                    else if (Prix == 0) return 0;
                    else if (Prix > 0) return 1;
                    else return -1;
                }
            }
            /// <summary>
            /// Profit relative to price: Prix 200 and Cout 150 give 50 / 200 = 0.25; a zero price
            /// returns 0.
            /// </summary>
            public decimal GetGrossProfit
            {
                get
                {
                    if (Prix != 0) return GetProfit / Prix;
                    else if (Prix == 0) return 0;
                    else if (Prix > 0) return 1;
                    else return -1;
                }
            }
            public void SetGroupe(RENSATIX.Entites.Transaction.DuJour.Groupe groupe)
            {
                this.groupe = groupe;
            }
        }
        /// <summary>
        /// One row per service provider and occurrence date, with the number of assignments that
        /// day; the chart groups Date by week of month and keeps the top 7 providers by Count.
        /// </summary>
        public class OccupationFS
        {
            public int Count { get; set; }
            public string Fournisseur { get; set; }
            public DateTime Date { get; set; }
        }
        /// <summary>
        /// One row per client created in either compared period; the chart counts IdClient per day
        /// of month as a running total, one spline per period.
        /// </summary>
        public class NouveauClient
        {
            public int? IdClient { get; set; }
            public int JourDuMois { get; set; }
            /// <summary>
            /// The order must match the period numbers the query emits: 0 for the current span, 1
            /// for the previous one.
            /// </summary>
            public enum Periode
            {
                courante,
                anterieur
            }
            public Periode PeriodeDeCreation { get; set; }
            /// <summary>
            /// Localized period label used as the chart's series dimension, which splits the counts
            /// into two lines.
            /// </summary>
            public string PeriodeDeCreationToString
            {
                get
                {
                    switch (PeriodeDeCreation)
                    {
                        case Periode.anterieur: return Langue.IsAnglais() ? "Previous period" : "Période précédente";
                        case Periode.courante: return Langue.IsAnglais() ? "Current period" : "Période courante";
                    }

                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Single-row aggregate read by the comparison cards; each current/previous pair is bound
        /// as actual and target values.
        /// </summary>
        public class KeyMetrics
        {
            public int NouveauxClientsCourants { get; set; }
            public int NouveauxClientsAnterieurs { get; set; }

            public int NombreTransactionsCourantes { get; set; }
            public int NombreTransactionsAnterieures { get; set; }

            public decimal PrcSoumissionsObtenuesCourant { get; set; }
            public decimal PrcSoumissionsObtenuesAnterieur { get; set; }
        }
        /// <summary>
        /// One open service call or return; the chart counts IDs per localized status.
        /// </summary>
        public class AppelServiceEtBonDeRetour
        {
            /// <summary>
            /// Service calls keep their stored status (0 and 1), while returns are shifted by 2 in
            /// the query, so a stored 0, 1 or 3 becomes 2, 3 or 5 here. A value outside this enum
            /// reaches GetStatut's default branch and gets an empty label.
            /// </summary>
            public enum Statut
            {
                appelServiceEnCours,
                appelServiceEnAttente,
                requisitionOuvert,
                requisitionEnCours,
                requisitionEnTransit = 5
            }
            private Statut statut { get; set; }

            public int ID { get; set; }
            public string GetStatut
            {
                get
                {
                    switch (statut)
                    {
                        case Statut.appelServiceEnAttente: return Langue.IsAnglais() ? "Pending Service Calls" : "Appels de service en attente";
                        case Statut.appelServiceEnCours: return Langue.IsAnglais() ? "Ongoing Service Calls" : "Appels de service en cours";
                        case Statut.requisitionEnCours: return Langue.IsAnglais() ? "Ongoing Returns" : "Retours en cours";
                        case Statut.requisitionEnTransit: return Langue.IsAnglais() ? "In Transit Returns" : "Retours en transit";
                        case Statut.requisitionOuvert: return Langue.IsAnglais() ? "Open Returns" : "Retours ouvert";
                        default: return string.Empty;
                    }
                }
            }

            public AppelServiceEtBonDeRetour()
            {

            }

            public void SetStatut(Statut statut)
            {
                this.statut = statut;
            }
        }
        #endregion

        #region METHODES
        /// <summary>
        /// Only the English branch changes anything; the French texts are the ones set in the
        /// designer.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                #region Général
                this.Title.Text = "Overview";
                #endregion
                #region Nouveaux Clients Vs Période Précédente
                // The Cards indexes follow the designer's AddRange order, so reordering the cards
                // there changes which label each one gets here.
                cardDashboardItem3.Cards[0].ActualValue.Name = "New Customers";
                cardDashboardItem3.Cards[0].TargetValue.Name = "Previous period";

                chartDashboardItem1.Name = "New Customers vs Previous Period";
                chartDashboardItem1.AxisX.Title = "Days in the month";
                chartDashboardItem1.Panes[0].Series[0].Name = "Number of Customers";

                #endregion
                #region Mouvement des transactions - Tableau
                cardDashboardItem1.Cards[0].ActualValue.Name = "Transactions Total";
                cardDashboardItem1.Cards[0].TargetValue.Name = "Previous Period";
                cardDashboardItem1.Cards[1].ActualValue.Name = "Percentage of quotations obtained";
                cardDashboardItem1.Cards[1].TargetValue.Name = "Previous Period";

                pieDashboardItem1.Name = "Transactions Overview (number of transactions)";
                chartDashboardItem2.Name = "Service Calls & Merchandise Returns";
                chartDashboardItem2.Panes[0].Series[0].Name = "Number";
                #endregion
                #region Transactions du jour
                dashboardItemGroup2.Name = "Transactions of the day";
                // Indexes 0 to 4 are sales, cost of sales, profit, markup and gross profit, in the
                // order they are added to cardDashboardItem2.
                cardDashboardItem2.Cards[0].ActualValue.Name = "Total Sales";
                cardDashboardItem2.Cards[1].ActualValue.Name = "Total Cost of Sales";
                cardDashboardItem2.Cards[2].ActualValue.Name = "Total Profit";
                cardDashboardItem2.Cards[3].ActualValue.Name = "Markup";
                cardDashboardItem2.Cards[4].ActualValue.Name = "Gross Profit";
                pivotDashboardItem1.Name = "Sales by branches";
                #endregion
                #region Occupation des fs

                // The chart caption is not set here; the constructor builds it with the current
                // date range.
                chartOccupationFS.Panes[0].Series[0].Name = "Assignment to schedule";
                #endregion
                #region Achalandage fs
                chartOccupationFS.AxisX.Title = "Weeks of the month";
                listBoxDashboardItem1.Name = "Service Providers";
                #endregion
            }
        }


        /// <summary>
        /// Returns one row per transaction category for the dates from du to au inclusive, compared
        /// on the date part only.
        /// </summary>
        private List<MouvementTransactions> GetMouvementTransactions(DateTime du, DateTime au)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand Command = connexion.MySqlCommande;
                // Only the date part is sent, so the whole end day is included even when au
                // carries a time of day.
                Command.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                Command.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                Command.Parameters.Add("@soum", MySqlDbType.Int16).Value = 1;
                Command.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
                Command.Parameters.Add("@soumABv", MySqlDbType.Int16).Value = 35;
                Command.Parameters.Add("@fact", MySqlDbType.Int16).Value = 3;
                Command.Parameters.Add("@factDirect", MySqlDbType.Int16).Value = 4;
                Command.Parameters.Add("@ann", MySqlDbType.Int16).Value = 5;
                // Each branch of the union is an aggregate with no GROUP BY, so it always returns
                // exactly one row, even with a count of 0; the list therefore always has five
                // rows, whose second column 0 to 4 names the category. Branch 1 counts only rows
                // joined to a follow-up with action @soumABv, with DISTINCT so that several
                // follow-ups on one transaction count it once. Branches 2 and 3 keep only the
                // transactions without such a follow-up, through the left join and the null
                // idsuivi test.
                Command.CommandText = "select count(t.idtransactions), 0 Args from transactions as t where date(t.date_transaction) between @du and @au and t.type_transaction = @soum union all " +
                    "select count(distinct(t.idtransactions)), 1 Args from transactions as t join suivi_transaction as s on s.idtransaction = t.idtransactions and s.action = @soumABv where date(t.date_transaction) between @du and @au and(t.type_transaction = @bv or t.type_transaction = @fact) union all " +
                    "select count(t.idtransactions), 2 Args from transactions as t left join suivi_transaction as s on s.idtransaction = t.idtransactions and s.action = @soumABv where date(t.date_transaction) between @du and @au and t.type_transaction = @bv and s.idsuivi is null union all " +
                    "select count(t.idtransactions), 3 Args from transactions as t left join suivi_transaction as s on s.idtransaction = t.idtransactions and s.action = @soumABv where date(t.date_transaction) between @du and @au and(t.type_transaction = @fact or t.type_transaction = @factDirect) and s.idsuivi is null union all " +
                    "select count(t.idtransactions), 4 Args from transactions as t where date(t.date_transaction) between @du and @au and t.type_transaction = @ann;";
                Command.Connection.Open();
                MySqlDataReader Reader = Command.ExecuteReader();
                List<MouvementTransactions> lst = new List<MouvementTransactions>();
                while (Reader.Read())
                {
                    MouvementTransactions _new = new MouvementTransactions();
                    _new.Count = Reader.GetInt32(0);
                    _new.SetArguments((MouvementTransactions.Arguments)Reader.GetInt16(1));
                    lst.Add(_new);
                }
                // Parameters are cleared after closing, leaving the command with none.
                Command.Connection.Close();
                Command.Parameters.Clear();
                return lst;
            }
        }
        /// <summary>
        /// Returns today's cost and price totals per branch and action group.
        /// </summary>
        private List<TransactionDuJour> GetTransactionDuJour()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand Command = connexion.MySqlCommande;
                Command.Parameters.Add("@du", MySqlDbType.Date).Value = DateTime.Now.Date;
                // The nested IF maps action_posee to a group 0 to 3: 0 on a transaction dated
                // today, and 6, give 0; 1–3 and 9 give 1; 4–5 give 2; 7–8 and 10 give 3; anything
                // else gives 1. For example, 0 on a transaction dated yesterday falls through
                // every test and gives 1. The HAVING clause drops the groups whose cost and price
                // both sum to zero.
                Command.CommandText = "select s.nom, sum(j.cout) Cout, sum(j.prix) Prix, " +
                    "if (j.action_posee = 0 and date(t.date_transaction) = date(@du), 0, if (j.action_posee >= 1 and j.action_posee <= 3, 1, if (j.action_posee >= 4 and j.action_posee <= 5, 2, if (j.action_posee = 6, 0, if (j.action_posee >= 7 and j.action_posee <= 8, 3, " +
                    "if (j.action_posee = 9, 1, if (j.action_posee = 10, 3, 1))))))) GroupeActionPosee from transactions_du_jour as j " +
                    "join transactions as t on t.idtransactions = j.idtransaction join client_s as c on c.idclient = t.idclient " +
                    "join usager as u on u.id = t.idusager_vendeur join succursale as s on s.numero = t.idsuccursale where date(j.date) = @du group by t.idsuccursale, GroupeActionPosee having Cout <> 0 or Prix<> 0;";

                Command.Connection.Open();
                MySqlDataReader Reader = Command.ExecuteReader();
                List<TransactionDuJour> lst = new List<TransactionDuJour>();
                while (Reader.Read())
                {
                    TransactionDuJour _new = new TransactionDuJour();
                    _new.Succursale = Reader.GetString(0);
                    _new.Cout = Reader.GetDecimal(1);
                    _new.Prix = Reader.GetDecimal(2);
                    // The group number from the query is cast straight to the Groupe enum, so the
                    // two must keep matching.
                    _new.SetGroupe((RENSATIX.Entites.Transaction.DuJour.Groupe)Reader.GetInt16(3));
                    lst.Add(_new);
                }
                Command.Connection.Close();
                Command.Parameters.Clear();
                return lst;
            }
        }
        /// <summary>
        /// Returns assignment counts per provider and date from today to one month ahead, leaving
        /// out two installation statuses.
        /// </summary>
        private List<OccupationFS> GetLstOccupationFs()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand Command = connexion.MySqlCommande;
                Command.Parameters.Add("@du", MySqlDbType.Date).Value = DateTime.Now.Date;
                Command.Parameters.Add("@au", MySqlDbType.Date).Value = DateTime.Now.AddMonths(1).Date;
                // The statuses are looked up by Numero in a shared list; if no entry matches, Find
                // returns null and reading Id throws before the query runs.
                Command.Parameters.Add("@ann", MySqlDbType.Int32).Value = RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                Command.Parameters.Add("@rep", MySqlDbType.Int32).Value = RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                // The display name is used when it is set, otherwise the provider's plain name.
                Command.CommandText = "select count(occFs.idfournisseur), ifnull(f.nom_affichage, f.nom), occ.date from installationoccurence as occ " +
                    "join installationoccurence_fs as occFs on occFs.idoccurence = occ.id join fournisseur_s as f on f.idfournisseur = occFs.idfournisseur " +
                    "where date(occ.date) between @du and @au and occ.statut<> @ann and occ.statut<> @rep group by occFs.idfournisseur, occ.date;";

                Command.Connection.Open();
                MySqlDataReader Reader = Command.ExecuteReader();
                List<OccupationFS> lst = new List<OccupationFS>();
                while (Reader.Read())
                {
                    OccupationFS _new = new OccupationFS();
                    _new.Count = Reader.GetInt32(0);
                    _new.Fournisseur = Reader.GetString(1);
                    _new.Date = Reader.GetDateTime(2);
                    lst.Add(_new);
                }
                Command.Connection.Close();
                Command.Parameters.Clear();
                return lst;
            }
        }
        /// <summary>
        /// Recomputes the same two spans as the constructor: month-to-date and the same days one
        /// month earlier.
        /// </summary>
        private List<NouveauClient> GetLstNouveauClient()
        {
            DateTime duCourant = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime auCourant = DateTime.Now;
            DateTime duPrecedent = duCourant.AddMonths(-1);
            DateTime auPrecedent = auCourant.AddMonths(-1);
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand Command = connexion.MySqlCommande;
                Command.Parameters.Add("@du", MySqlDbType.Date).Value = duCourant.Date;
                Command.Parameters.Add("@au", MySqlDbType.Date).Value = auCourant.Date;
                Command.Parameters.Add("@du_prec", MySqlDbType.Date).Value = duPrecedent.Date;
                Command.Parameters.Add("@au_prec", MySqlDbType.Date).Value = auPrecedent.Date;
                // Period 0 marks the current span and 1 the previous one, matching the order of
                // NouveauClient.Periode; day() supplies the day used as the chart's x-axis.
                Command.CommandText = "select c.idclient, day(c.date_creation), 0 Periode from client_s as c where c.date_creation between @du and @au union all " +
                    "select c.idclient, day(c.date_creation), 1 Periode from client_s as c where c.date_creation between @du_prec and @au_prec;";

                Command.Connection.Open();
                MySqlDataReader Reader = Command.ExecuteReader();
                List<NouveauClient> lst = new List<NouveauClient>();


                while (Reader.Read())
                {
                    NouveauClient _new = new NouveauClient();
                    _new.IdClient = Reader.GetInt32(0);
                    _new.JourDuMois = Reader.GetInt16(1);
                    _new.PeriodeDeCreation = (NouveauClient.Periode)Reader.GetInt16(2);
                    lst.Add(_new);
                }
                Command.Connection.Close();
                Command.Parameters.Clear();
                return lst;
            }
        }
        /// <summary>
        /// Returns every service call and every return whose stored status is not 2; there are no
        /// date parameters.
        /// </summary>
        private List<AppelServiceEtBonDeRetour> GetLstAppelsEtRetour()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand Command = connexion.MySqlCommande;
                // Adding 2 to a return's status moves it past the two service-call values, so both
                // tables share one status enum.
                Command.CommandText = "select id, statut from appelservice where statut <> 2 union all " +
                    "select idrequisitions, statut + 2 from requisitions where statut <> 2;";

                Command.Connection.Open();
                MySqlDataReader Reader = Command.ExecuteReader();
                List<AppelServiceEtBonDeRetour> lst = new List<AppelServiceEtBonDeRetour>();
                while (Reader.Read())
                {
                    AppelServiceEtBonDeRetour _new = new AppelServiceEtBonDeRetour();
                    _new.ID = Reader.GetInt32(0);
                    _new.SetStatut((AppelServiceEtBonDeRetour.Statut)Reader.GetInt16(1));
                    lst.Add(_new);
                }
                Command.Connection.Close();
                return lst;
            }
        }
        #endregion
    }
}
