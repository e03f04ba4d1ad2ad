/*
 * Builds an inventory dashboard from a single database query and shows current stock value and
 * stock turnover for the current fiscal period next to the same period one year earlier. The
 * constructor first lays out the dashboard items, then swaps in English captions when needed, then
 * loads flat rows and binds them to the one object data source that every item reads. Each row
 * carries a value in only one of its six money columns. The dashboard's calculated fields sum
 * those columns to get average inventory and turnover under whatever filters the user picks. The
 * nested Inventaire class holds one row and returns French or English product and category text on
 * each read.
 */
using DevExpress.DashboardCommon;
using DevExpress.XtraEditors;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.CRM.Dashboard
{
    /// <summary>
    /// Dashboard with two tabs. The first tab shows cards, a gauge, a pie, a bar chart and a
    /// product grid. The second tab holds three list-box filters.
    /// </summary>
    public class Dashboard_Inventaire : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// The single data source shared by every item. InitializeComponent binds it to the
        /// Inventaire type and defines the calculated fields Moyenne, InvTurns, MoyenneYtd and
        /// InvTurnsYtd on it. The constructor then replaces its DataSource with the loaded list.
        /// </summary>
        private DevExpress.DashboardCommon.DashboardObjectDataSource objectInventaire;
        /// <summary>
        /// Holds both tab pages, in the order the layout tree repeats.
        /// </summary>
        private TabContainerDashboardItem tabContainerDashboardItem1;
        /// <summary>
        /// Parent of the cards, gauge, pie, chart and grid. It is flagged as a master filter.
        /// </summary>
        private DashboardTabPage dashboardTabPage1;
        /// <summary>
        /// Parent of the three list boxes. It is also flagged as a master filter, so selections
        /// there filter the items on the first tab.
        /// </summary>
        private DashboardTabPage dashboardTabPage2;
        private CardDashboardItem cardDashboardItem1;
        /// <summary>
        /// Holds two cards. Cards[0] shows the sum of ValeurActuel and Cards[1] shows InvTurns;
        /// ChargerTraduction renames them by these indexes.
        /// </summary>
        private CardDashboardItem cardDashboardItem2;
        /// <summary>
        /// Bar chart of ValeurActuel per Localisation. Its filter drops rows whose location is
        /// 'N/A', so only the current-stock rows, which carry a real shelf name, reach it.
        /// </summary>
        private ChartDashboardItem chartDashboardItem1;
        /// <summary>
        /// Pie of ValeurActuel per Categorie, with labels showing both the value and its
        /// percentage.
        /// </summary>
        private PieDashboardItem pieDashboardItem1;
        /// <summary>
        /// Product grid, sorted by current value descending. Its six columns must stay in the order
        /// ChargerTraduction indexes. It has a bar rule on current value and two icon rules, ranked
        /// 7 and 3, on the turnover column.
        /// </summary>
        private GridDashboardItem gridDashboardItem1;
        /// <summary>
        /// Half-circle gauge that plots InvTurns as the actual value against InvTurnsYtd as the
        /// target.
        /// </summary>
        private GaugeDashboardItem gaugeDashboardItem1;
        /// <summary>
        /// Filters by Succursale. It ignores master filters so its list stays complete while other
        /// selections are active.
        /// </summary>
        private ListBoxDashboardItem listBoxDashboardItem1;
        /// <summary>
        /// Filters by Categorie. It ignores master filters in the same way.
        /// </summary>
        private ListBoxDashboardItem listBoxDashboardItem2;
        /// <summary>
        /// Filters by Produit. It ignores master filters in the same way.
        /// </summary>
        private ListBoxDashboardItem listBoxDashboardItem3;

        //Variables globales
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs the database query synchronously while the dashboard is being built, so a query
        /// failure surfaces from the constructor itself.
        /// </summary>
        public Dashboard_Inventaire()
        {
            // Must come first: it creates every item that the next two calls touch.
            InitializeComponent();
            // Runs before the load, and GetLstInventaire then overwrites Title.Text again. The
            // dated title therefore wins over the plain "Inventory" set here.
            ChargerTraduction();

            List<Inventaire> lst = GetLstInventaire();
            // Replaces the design-time type binding with real rows. The calculated fields are then
            // evaluated against this list.
            objectInventaire.DataSource = lst;
        }

        /// <summary>
        /// Changes captions only when the language is English. French captions come from
        /// InitializeComponent, so nothing runs otherwise. The indexes used below rely on the
        /// AddRange order in InitializeComponent; reordering cards, gauges or grid columns there
        /// would put these labels on the wrong elements.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Title.Text = "Inventory";

                dashboardTabPage1.Name = "Current inventory && Stock turnover ratio";
                dashboardTabPage2.Name = "Filters";

                // Index 0 is the current-value card and index 1 is the turnover card.
                cardDashboardItem2.Cards[0].Name = "Inventory value as of today";
                cardDashboardItem2.Cards[1].Name = "Inventory turnover (ratio)";
                // The only gauge, which compares InvTurns with InvTurnsYtd.
                gaugeDashboardItem1.Gauges[0].Name = "Inventory turnover (ratio) vs Last year";

                pieDashboardItem1.Name = "Inventory value by category as of today";
                chartDashboardItem1.Name = "Inventory value by location as of today";
                // The single series of the single pane, which carries the ValeurActuel measure.
                chartDashboardItem1.Panes[0].Series[0].Name = "Inventory value";

                gridDashboardItem1.Name = "Products - Inventory value & Stock turnover";
                // Columns follow the grid's AddRange order: product, current value, turnover,
                // turnover delta, average value, sales cost.
                gridDashboardItem1.Columns[0].Name = "Product";
                gridDashboardItem1.Columns[1].Name = "Inventory value as of today";
                gridDashboardItem1.Columns[2].Name = "Inventory turnover (ratio)";
                gridDashboardItem1.Columns[3].Name = "Inventory turnover vs Last year";
                gridDashboardItem1.Columns[4].Name = "Average inventory value";
                gridDashboardItem1.Columns[5].Name = "Cost of goods sold";

                listBoxDashboardItem1.Name = "Branches";
                listBoxDashboardItem2.Name = "Categories";
                listBoxDashboardItem3.Name = "Products";
            }
        }
        /// <summary>
        /// Rewrites only the title from the two dates formatted as long dates in the current
        /// culture. It does not reload rows, so the data still covers the period chosen by
        /// GetLstInventaire.
        /// </summary>
        public void updateDate(DateTime du, DateTime au)
        {
            Title.Text = Langue.IsAnglais() ? String.Format("Inventory from - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : String.Format("Inventaire du {0} au {1}", du.ToLongDateString(), au.ToLongDateString()); ;
        }

        /// <summary>
        /// Returns one row per current stock location line, per opening evaluation line, and per
        /// invoice line, for two windows. The current window runs from the start of the fiscal
        /// period that contains today up to now. The comparison window is the same two points moved
        /// back one year. It also sets the dashboard title as a side effect. An empty result gives
        /// zero sums, and the calculated fields then yield a turnover of 0 instead of dividing by
        /// zero.
        /// </summary>
        public List<Inventaire> GetLstInventaire()
        {
            // Only the Debut of the returned period is used; the period's own end is not read.
            var exercice = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            var du = exercice.Debut;
            var au = DateTime.Now;
            // AddYears(-1) keeps month and day, except that a 29 February becomes 28 February.
            var duYtd = du.AddYears(-1);
            var auYtd = au.AddYears(-1);
            // Side effect: this title replaces whatever the constructor or ChargerTraduction set.
            Title.Text = Langue.IsAnglais() ? String.Format("Inventory from - {0} to {1}", du.ToLongDateString(), DateTime.Now.ToLongDateString()) : String.Format("Inventaire du {0} au {1}", du.ToLongDateString(), DateTime.Now.ToLongDateString());

            // The using block disposes the connection object when the method returns or throws.
            using (Connexion c = new Connexion(true))
            {
                // Uses the command owned by the connection object. Parameters are cleared before
                // returning so they are not left on that command.
                MySqlCommand q = c.MySqlCommande;

                // .Date drops the time of day, because the query compares these values against
                // date(...) of stored timestamps. There is no parameter for the window's end: the
                // current branches use curdate() and open-ended >= @du instead.
                q.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                q.Parameters.Add("@duYtd", MySqlDbType.Date).Value = duYtd.Date;
                q.Parameters.Add("@auYtd", MySqlDbType.Date).Value = auYtd.Date;

                // Eight branches are joined by union all. Each returns the same 13 columns in the
                // same order, because the reader maps them by position. Every branch fills one
                // value column and writes 0 in the others. Current value is quantity times cost,
                // using the product's average cost when the category's mode_reservation is 2 and
                // that cost is non-zero, and the stock purchase cost otherwise. Categories with
                // mode_reservation 3 are left out. Opening values come only from evaluations dated
                // exactly @du or @duYtd. Sales include only invoices with inscrit_au_gl = 1. Type
                // 2 invoices take their amount from detail_forfaitaire, and all other types use
                // quantity times (cost + transport provision).
                q.CommandText = "/*INV ACTUEL*/" +
                                   "select curdate(), " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "loc.nometagere, " +
                                   "s.nom," +
                                   "cast(ls.quantite * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2))) as decimal(10, 2)) ValeurActuel," +
                                   "0 ValeurDebut, " +
                                   "0 Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "stock as stck " +
                                   "join produit as p " +
                                   "on p.id = stck.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "join localisationstock as ls " +
                                   "on ls.idstock = stck.id and ls.quantite > 0 " +
                                   "join localisation as loc " +
                                   "on loc.id = ls.idlocalisation " +
                                   "join succursale as s " +
                                   "on s.numero = loc.idsuccursale " +
                                   "union all " +
                                   "/*INV DEBUT*/" +
                                   "select ev.date, " +
                                   "ev.prod_descripfr, " +
                                   "ev.prod_descripan, " +
                                   "ev.cat_descripfr, " +
                                   "ev.cat_descripan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDebut, " +
                                   "0 Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "eval_detaille as ev " +
                                   "join succursale as s " +
                                   "on s.numero = ev.idsuccursale " +
                                   "where " +
                                   "date(ev.date) = @du " +
                                   "union all " +
                                   "/*VENTES*/" +
                                   "select f.date, " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "0 ValeurDebut, " +
                                   "ifnull(cast(dtl.qte_vendue * (dtl.cout + dtl.provision_transport) as decimal(10, 2)), 0) Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "transactions_facture as f " +
                                   "join inscription_client as ins " +
                                   "on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                                   "join transactions_detail as dtl " +
                                   "on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) " +
                                   "join transactions as t " +
                                   "on t.idtransactions = f.idtransaction " +
                                   "join succursale as s " +
                                   "on s.numero = t.idsuccursale " +
                                   "join produit as p " +
                                   "on p.id = dtl.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "where " +
                                   "f.type <> 2 and " +
                                   "date(f.date) >= @du " +
                                   "union all " +
                                   "/*VENTES FORFAITAIRE*/" +
                                   "select f.date, " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "0 ValeurDebut, " +
                                   "dtlF.coutant_facture Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "transactions_facture as f " +
                                   "join inscription_client as ins " +
                                   "on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                                   "join detail_forfaitaire as dtlF " +
                                   "on dtlF.facture = f.numero " +
                                   "join transactions_detail as dtl " +
                                   "on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) " +
                                   "join transactions as t " +
                                   "on t.idtransactions = f.idtransaction " +
                                   "join succursale as s " +
                                   "on s.numero = t.idsuccursale " +
                                   "join produit as p " +
                                   "on p.id = dtl.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "where f.type = 2 and " +
                                   "date(f.date) >= @du " +
                                   "union all " +
                                   "/*INV DEBUT YTD*/" +
                                   "select ev.date, ev.prod_descripfr, ev.prod_descripan, ev.cat_descripfr, ev.cat_descripan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDebutYtd, 0 ValeurDeFinYtd, 0 VentesYtd from eval_detaille as ev join succursale as s on s.numero = ev.idsuccursale where date(ev.date) = @duYtd " +
                                   "union all " +
                                   "/*INV FIN YTD*/" +
                                   "select ev.date, ev.prod_descripfr, ev.prod_descripan, ev.cat_descripfr, ev.cat_descripan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDeFinYtd, 0 VentesYtd from eval_detaille as ev join succursale as s on s.numero = ev.idsuccursale where date(ev.date) = @auYtd " +
                                   "union all " +
                                   "/*VENTES YTD*/" +
                                   "select f.date, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, 0 ValeurDeFinYtd, ifnull(cast(dtl.qte_vendue * (dtl.cout + dtl.provision_transport) as decimal(10, 2)), 0) VentesYtd from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) join transactions as t on t.idtransactions = f.idtransaction join succursale as s on s.numero = t.idsuccursale join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where f.type <> 2 and date(f.date) between @duYtd and @auYtd " +
                                   "union all " +
                                   "/*VENTES FORFAITAIRE YTD*/" +
                                   "select f.date, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, 0 ValeurDeFinYtd, dtlF.coutant_facture VentesYtd from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join detail_forfaitaire as dtlF on dtlF.facture = f.numero join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) join transactions as t on t.idtransactions = f.idtransaction join succursale as s on s.numero = t.idsuccursale join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where f.type = 2 and date(f.date) between @duYtd and @auYtd;";

                // The connection is opened here, on the command's own connection, and closed after
                // the loop.
                q.Connection.Open();
                MySqlDataReader r = q.ExecuteReader();
                List<Inventaire> lst = new List<Inventaire>();
                // Each row becomes one Inventaire. Example: if the rows sum to ValeurDebut 10,000,
                // ValeurActuel 14,000 and Ventes 36,000, the calculated field Moyenne is (10,000 +
                // 14,000) / 2 = 12,000 and InvTurns is 36,000 / 12,000 = 3.
                while (r.Read())
                {
                    // Columns 1 to 4 are the French and English product and category descriptions.
                    // A NULL in any of them makes GetString throw and stops the load.
                    Inventaire i = new Inventaire(r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4));
                    // Column 0 is curdate() for current-stock rows, and the evaluation or invoice
                    // date for the other branches.
                    i.Date = r.GetDateTime(0);
                    // Column 5 is the shelf name for current-stock rows and the literal 'N/A' for
                    // every other branch; the chart filter depends on that literal.
                    i.Localisation = r.GetString(5);
                    i.Succursale = r.GetString(6);
                    // Columns 7 to 12 follow the SQL alias order. The value from alias
                    // ValeurDeFinYtd lands in ValeurFinYtd because the mapping is positional, not
                    // by name.
                    i.ValeurActuel = r.GetDecimal(7);
                    i.ValeurDebut = r.GetDecimal(8);
                    i.Ventes = r.GetDecimal(9);
                    i.ValeurDebutYtd = r.GetDecimal(10);
                    i.ValeurFinYtd = r.GetDecimal(11);
                    i.VentesYtd = r.GetDecimal(12);
                    lst.Add(i);
                }
                q.Connection.Close();
                // Removes the three parameters from the connection's command before the connection
                // object is disposed.
                q.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Builds the same rows, window and title as GetLstInventaire. The difference is that the
        /// four sales branches value lines at selling price instead of cost. A regular line is
        /// quantity times (price minus price times discount), with a NULL discount treated as 0 and
        /// the unit price rounded to 2 decimals first. Example: price 20.00, discount 0.15 and
        /// quantity 3 give 17.00 × 3 = 51.00. Type 2 lines use vendant_facture.
        /// </summary>
        public List<Inventaire> GetLstInventaireArchive()
        {
            var exercice = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            var du = exercice.Debut;
            var au = DateTime.Now;
            var duYtd = du.AddYears(-1);
            var auYtd = au.AddYears(-1);
            // Same title side effect as in GetLstInventaire.
            Title.Text = Langue.IsAnglais() ? String.Format("Inventory from - {0} to {1}", du.ToLongDateString(), DateTime.Now.ToLongDateString()) : String.Format("Inventaire du {0} au {1}", du.ToLongDateString(), DateTime.Now.ToLongDateString());

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand q = c.MySqlCommande;

                // Same three date parameters; the window's end again relies on curdate() and
                // open-ended ranges.
                q.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                q.Parameters.Add("@duYtd", MySqlDbType.Date).Value = duYtd.Date;
                q.Parameters.Add("@auYtd", MySqlDbType.Date).Value = auYtd.Date;

                // The current-stock and evaluation branches match GetLstInventaire exactly. Only
                // the Ventes and VentesYtd expressions differ, so a change to the shared branches
                // has to be made in both queries.
                q.CommandText = "/*INV ACTUEL*/" +
                                   "select curdate(), " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "loc.nometagere, " +
                                   "s.nom," +
                                   "cast(ls.quantite * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2))) as decimal(10, 2)) ValeurActuel," +
                                   "0 ValeurDebut, " +
                                   "0 Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "stock as stck " +
                                   "join produit as p " +
                                   "on p.id = stck.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "join localisationstock as ls " +
                                   "on ls.idstock = stck.id and ls.quantite > 0 " +
                                   "join localisation as loc " +
                                   "on loc.id = ls.idlocalisation " +
                                   "join succursale as s " +
                                   "on s.numero = loc.idsuccursale " +
                                   "union all " +
                                   "/*INV DEBUT*/ " +
                                   "select ev.date, " +
                                   "ev.prod_descripfr, " +
                                   "ev.prod_descripan, " +
                                   "ev.cat_descripfr, " +
                                   "ev.cat_descripan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDebut, " +
                                   "0 Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "eval_detaille as ev " +
                                   "join succursale as s " +
                                   "on s.numero = ev.idsuccursale " +
                                   "where " +
                                   "date(ev.date) = @du " +
                                   "union all " +
                                   "/*VENTES*/ " +
                                   "select f.date, " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "0 ValeurDebut, " +
                                   "ifnull(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)), 0) Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "transactions_facture as f " +
                                   "join inscription_client as ins " +
                                   "on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                                   "join transactions_detail as dtl " +
                                   "on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) " +
                                   "join transactions as t " +
                                   "on t.idtransactions = f.idtransaction " +
                                   "join succursale as s " +
                                   "on s.numero = t.idsuccursale " +
                                   "join produit as p " +
                                   "on p.id = dtl.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "where " +
                                   "f.type <> 2 and " +
                                   "date(f.date) >= @du " +
                                   "union all " +
                                   "/*VENTES FORFAITAIRE*/ " +
                                   "select f.date, " +
                                   "p.descriptionfr, " +
                                   "p.descriptionan, " +
                                   "c.descriptionfr, " +
                                   "c.descriptionan, " +
                                   "'N/A', " +
                                   "s.nom, " +
                                   "0 ValeurActuel, " +
                                   "0 ValeurDebut, " +
                                   "dtlF.vendant_facture Ventes, " +
                                   "0 ValeurDebutYtd, " +
                                   "0 ValeurDeFinYtd, " +
                                   "0 VentesYtd " +
                                   "from " +
                                   "transactions_facture as f " +
                                   "join inscription_client as ins " +
                                   "on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                                   "join detail_forfaitaire as dtlF " +
                                   "on dtlF.facture = f.numero " +
                                   "join transactions_detail as dtl " +
                                   "on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) " +
                                   "join transactions as t " +
                                   "on t.idtransactions = f.idtransaction " +
                                   "join succursale as s " +
                                   "on s.numero = t.idsuccursale " +
                                   "join produit as p " +
                                   "on p.id = dtl.idproduit " +
                                   "join categories as c " +
                                   "on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                                   "where f.type = 2 and " +
                                   "date(f.date) >= @du " +
                                   "union all " +
                                   "/*INV DEBUT YTD*/ " +
                                   "select ev.date, ev.prod_descripfr, ev.prod_descripan, ev.cat_descripfr, ev.cat_descripan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDebutYtd, 0 ValeurDeFinYtd, 0 VentesYtd from eval_detaille as ev join succursale as s on s.numero = ev.idsuccursale where date(ev.date) = @duYtd " +
                                   "union all " +
                                   "/*INV FIN YTD*/ " +
                                   "select ev.date, ev.prod_descripfr, ev.prod_descripan, ev.cat_descripfr, ev.cat_descripan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, cast(ev.quantite * ev.cout as decimal(10, 2)) ValeurDeFinYtd, 0 VentesYtd from eval_detaille as ev join succursale as s on s.numero = ev.idsuccursale where date(ev.date) = @auYtd " +
                                   "union all " +
                                   "/*VENTES YTD*/ " +
                                   "select f.date, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, 0 ValeurDeFinYtd, ifnull(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)), 0) VentesYtd from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) join transactions as t on t.idtransactions = f.idtransaction join succursale as s on s.numero = t.idsuccursale join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where f.type <> 2 and date(f.date) between @duYtd and @auYtd " +
                                   "union all " +
                                   "/*VENTES FORFAITAIRE YTD*/" +
                                   "select f.date, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, 'N/A', s.nom, 0 ValeurActuel, 0 ValeurDebut, 0 Ventes, 0 ValeurDebutYtd, 0 ValeurDeFinYtd, dtlF.vendant_facture VentesYtd from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join detail_forfaitaire as dtlF on dtlF.facture = f.numero join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) join transactions as t on t.idtransactions = f.idtransaction join succursale as s on s.numero = t.idsuccursale join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where f.type = 2 and date(f.date) between @duYtd and @auYtd;";

                q.Connection.Open();
                MySqlDataReader r = q.ExecuteReader();
                List<Inventaire> lst = new List<Inventaire>();
                // Same positional mapping as GetLstInventaire, so the column order of both queries
                // must stay aligned with these indexes.
                while (r.Read())
                {
                    Inventaire i = new Inventaire(r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4));
                    i.Date = r.GetDateTime(0);
                    i.Localisation = r.GetString(5);
                    i.Succursale = r.GetString(6);
                    i.ValeurActuel = r.GetDecimal(7);
                    i.ValeurDebut = r.GetDecimal(8);
                    i.Ventes = r.GetDecimal(9);
                    i.ValeurDebutYtd = r.GetDecimal(10);
                    i.ValeurFinYtd = r.GetDecimal(11);
                    i.VentesYtd = r.GetDecimal(12);
                    lst.Add(i);
                }
                q.Connection.Close();
                // Removes the three parameters from the connection's command, as in
                // GetLstInventaire.
                q.Parameters.Clear();
                return lst;
            }
        }

        /// <summary>
        /// Releases the component container when it exists, then lets the base dashboard release
        /// its own items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds every item, measure and layout node. Each DataMember string must match an
        /// Inventaire property or calculated field name exactly (ValeurActuel, Ventes, Categorie,
        /// Localisation, Produit, Succursale, InvTurns, InvTurnsYtd, Moyenne), or the item shows no
        /// data. The calculated fields aggregate first and divide second, so turnover is recomputed
        /// for each grid product, each card, and each filter selection. Moyenne is (Sum ValeurDebut
        /// + Sum ValeurActuel) / 2 and InvTurns is Sum Ventes divided by Moyenne, or 0 when Moyenne
        /// is 0; the YTD pair does the same with the YTD columns.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate1 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate2 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.CalculatedField calculatedField1 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField2 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField3 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.CalculatedField calculatedField4 = new DevExpress.DashboardCommon.CalculatedField();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Gauge gauge1 = new DevExpress.DashboardCommon.Gauge();
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn1 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn1 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridColumnTotal gridColumnTotal1 = new DevExpress.DashboardCommon.GridColumnTotal();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn2 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDeltaColumn gridDeltaColumn1 = new DevExpress.DashboardCommon.GridDeltaColumn();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn3 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridColumnTotal gridColumnTotal2 = new DevExpress.DashboardCommon.GridColumnTotal();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn4 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridColumnTotal gridColumnTotal3 = new DevExpress.DashboardCommon.GridColumnTotal();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule1 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar1 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule2 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom1 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings1 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule3 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionTopBottom formatConditionTopBottom2 = new DevExpress.DashboardCommon.FormatConditionTopBottom();
            DevExpress.DashboardCommon.IconSettings iconSettings2 = new DevExpress.DashboardCommon.IconSettings();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutTabContainer dashboardLayoutTabContainer1 = new DevExpress.DashboardCommon.DashboardLayoutTabContainer();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage1 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage2 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem2 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.objectInventaire = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardTabPage1 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.gaugeDashboardItem1 = new DevExpress.DashboardCommon.GaugeDashboardItem();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.gridDashboardItem1 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.dashboardTabPage2 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.listBoxDashboardItem2 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.tabContainerDashboardItem1 = new DevExpress.DashboardCommon.TabContainerDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectInventaire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // measure1
            // 
            measure1.DataMember = "ValeurActuel";
            measure1.Name = "Valeur d\'inventaire en date d\'aujourd\'hui";
            measure1.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure1.NumericFormat.IncludeGroupSeparator = true;
            measure1.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate1.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate1.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate1.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate1.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate1.BottomValue.Visible = true;
            cardCompactLayoutTemplate1.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate1.MainValue.Visible = true;
            cardCompactLayoutTemplate1.MinWidth = 125;
            cardCompactLayoutTemplate1.Sparkline.Visible = true;
            cardCompactLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate1.SubValue.Visible = true;
            card1.LayoutTemplate = cardCompactLayoutTemplate1;
            card1.AddDataItem("ActualValue", measure1);
            measure2.DataMember = "InvTurns";
            measure2.Name = "Rotation des stocks (ratio)";
            measure2.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure2.NumericFormat.IncludeGroupSeparator = true;
            measure2.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate2.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate2.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate2.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate2.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate2.BottomValue.Visible = true;
            cardCompactLayoutTemplate2.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate2.MainValue.Visible = true;
            cardCompactLayoutTemplate2.MinWidth = 125;
            cardCompactLayoutTemplate2.Sparkline.Visible = true;
            cardCompactLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate2.SubValue.Visible = true;
            card2.LayoutTemplate = cardCompactLayoutTemplate2;
            card2.AddDataItem("ActualValue", measure2);
            this.cardDashboardItem2.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2});
            this.cardDashboardItem2.ComponentName = "cardDashboardItem2";
            this.cardDashboardItem2.DataItemRepository.Clear();
            this.cardDashboardItem2.DataItemRepository.Add(measure1, "DataItem0");
            this.cardDashboardItem2.DataItemRepository.Add(measure2, "DataItem1");
            this.cardDashboardItem2.DataSource = this.objectInventaire;
            this.cardDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem2.Name = "Cards 1";
            this.cardDashboardItem2.ParentContainer = this.dashboardTabPage1;
            this.cardDashboardItem2.ShowCaption = false;
            // 
            // calculatedField1
            // 
            calculatedField1.Expression = "(Sum([ValeurDebut]) + Sum([ValeurActuel])) / 2";
            calculatedField1.Name = "Moyenne";
            // 
            // calculatedField2
            // 
            calculatedField2.Expression = "Iif([Moyenne] = 0, 0, Sum([Ventes]) / [Moyenne])";
            calculatedField2.Name = "InvTurns";
            // 
            // calculatedField3
            // 
            calculatedField3.Expression = "(Sum([ValeurDebutYtd]) + Sum([ValeurFinYtd])) / 2";
            calculatedField3.Name = "MoyenneYtd";
            // 
            // calculatedField4
            // 
            calculatedField4.Expression = "Iif([MoyenneYtd] = 0, 0, Sum([VentesYtd]) / [MoyenneYtd])";
            calculatedField4.Name = "InvTurnsYtd";
            this.objectInventaire.CalculatedFields.AddRange(new DevExpress.DashboardCommon.CalculatedField[] {
            calculatedField1,
            calculatedField2,
            calculatedField3,
            calculatedField4});
            this.objectInventaire.ComponentName = "objectInventaire";
            this.objectInventaire.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Inventaire.Inventaire);
            this.objectInventaire.Name = "Inventaire";
            // 
            // dashboardTabPage1
            // 
            this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
            this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage1.Name = "Inventaire actuel && Ratio de rotation des stocks";
            this.dashboardTabPage1.ShowCaption = true;
            // 
            // gaugeDashboardItem1
            // 
            this.gaugeDashboardItem1.ComponentName = "gaugeDashboardItem1";
            // 
            // measure3
            // 
            measure3.DataMember = "InvTurns";
            measure3.Name = "Rotation des stocks (ratio)";
            measure3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            measure4.DataMember = "InvTurnsYtd";
            measure4.Name = "Dernière année";
            this.gaugeDashboardItem1.DataItemRepository.Clear();
            this.gaugeDashboardItem1.DataItemRepository.Add(measure3, "DataItem0");
            this.gaugeDashboardItem1.DataItemRepository.Add(measure4, "DataItem1");
            this.gaugeDashboardItem1.DataSource = this.objectInventaire;
            gauge1.AddDataItem("ActualValue", measure3);
            gauge1.AddDataItem("TargetValue", measure4);
            this.gaugeDashboardItem1.Gauges.AddRange(new DevExpress.DashboardCommon.Gauge[] {
            gauge1});
            this.gaugeDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gaugeDashboardItem1.Name = "Gauges 1";
            this.gaugeDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.gaugeDashboardItem1.ShowCaption = false;
            this.gaugeDashboardItem1.ViewType = DevExpress.DashboardCommon.GaugeViewType.CircularHalf;
            // 
            // dimension1
            // 
            dimension1.DataMember = "Categorie";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            // 
            // measure5
            // 
            measure5.DataMember = "ValeurActuel";
            measure5.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure5.NumericFormat.IncludeGroupSeparator = true;
            measure5.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(dimension1, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(measure5, "DataItem1");
            this.pieDashboardItem1.DataSource = this.objectInventaire;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = DevExpress.DashboardCommon.PieValueType.ValueAndPercent;
            this.pieDashboardItem1.Name = "Valeur d\'inventaire par catégorie en date d\'aujourd\'hui";
            this.pieDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure5});
            // 
            // dimension2
            // 
            dimension2.DataMember = "Localisation";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            // 
            // measure6
            // 
            measure6.DataMember = "ValeurActuel";
            measure6.Name = "Valeur d\'inventaire";
            measure6.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure6.NumericFormat.IncludeGroupSeparator = true;
            measure6.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(dimension2, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(measure6, "DataItem1");
            this.chartDashboardItem1.DataSource = this.objectInventaire;
            this.chartDashboardItem1.FilterString = "[DataItem0] <> \'N/A\'";
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Legend.Visible = false;
            this.chartDashboardItem1.Name = "Valeur d\'inventaire par localisation en date d\'aujourd\'hui";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.AddDataItem("Value", measure6);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem1.Rotated = true;
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // dimension3
            // 
            dimension3.DataMember = "Produit";
            // 
            // measure7
            // 
            measure7.DataMember = "ValeurActuel";
            measure7.Name = "Valeur d\'inventaire en date d\'aujourd\'hui";
            measure7.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure7.NumericFormat.IncludeGroupSeparator = true;
            measure7.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension3.SortByMeasure = measure7;
            dimension3.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn1.AddDataItem("Dimension", dimension3);
            gridColumnTotal1.TotalType = DevExpress.DashboardCommon.GridColumnTotalType.Sum;
            gridMeasureColumn1.Totals.AddRange(new DevExpress.DashboardCommon.GridColumnTotal[] {
            gridColumnTotal1});
            gridMeasureColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn1.AddDataItem("Measure", measure7);
            measure8.DataMember = "InvTurns";
            measure8.Name = "Rotation des stocks (ratio)";
            measure8.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure8.NumericFormat.IncludeGroupSeparator = true;
            measure8.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn2.AddDataItem("Measure", measure8);
            measure9.DataMember = "InvTurns";
            measure9.Name = "Rotation des stocks";
            measure10.DataMember = "InvTurnsYtd";
            measure10.Name = "Dernière année";
            gridDeltaColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDeltaColumn1.AddDataItem("ActualValue", measure9);
            gridDeltaColumn1.AddDataItem("TargetValue", measure10);
            measure11.DataMember = "Moyenne";
            measure11.Name = "Moyenne de la valeur d\'inventaire";
            measure11.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure11.NumericFormat.IncludeGroupSeparator = true;
            measure11.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridColumnTotal2.TotalType = DevExpress.DashboardCommon.GridColumnTotalType.Sum;
            gridMeasureColumn3.Totals.AddRange(new DevExpress.DashboardCommon.GridColumnTotal[] {
            gridColumnTotal2});
            gridMeasureColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn3.AddDataItem("Measure", measure11);
            measure12.DataMember = "Ventes";
            measure12.Name = "Coût des marchandises vendues";
            measure12.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure12.NumericFormat.IncludeGroupSeparator = true;
            measure12.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridColumnTotal3.TotalType = DevExpress.DashboardCommon.GridColumnTotalType.Sum;
            gridMeasureColumn4.Totals.AddRange(new DevExpress.DashboardCommon.GridColumnTotal[] {
            gridColumnTotal3});
            gridMeasureColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn4.AddDataItem("Measure", measure12);
            this.gridDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn1,
            gridMeasureColumn1,
            gridMeasureColumn2,
            gridDeltaColumn1,
            gridMeasureColumn3,
            gridMeasureColumn4});
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimension3, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measure7, "DataItem1");
            this.gridDashboardItem1.DataItemRepository.Add(measure11, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(measure12, "DataItem3");
            this.gridDashboardItem1.DataItemRepository.Add(measure9, "DataItem5");
            this.gridDashboardItem1.DataItemRepository.Add(measure10, "DataItem6");
            this.gridDashboardItem1.DataItemRepository.Add(measure8, "DataItem4");
            this.gridDashboardItem1.DataSource = this.objectInventaire;
            formatConditionBar1.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar1.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule1.Condition = formatConditionBar1;
            gridItemFormatRule1.DataItem = measure7;
            gridItemFormatRule1.Name = "FormatRule 1";
            formatConditionTopBottom1.Rank = new decimal(new int[] {
            7,
            0,
            0,
            0});
            formatConditionTopBottom1.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings1.IconType = DevExpress.DashboardCommon.FormatConditionIconType.DirectionalGreenTriangle;
            formatConditionTopBottom1.StyleSettings = iconSettings1;
            gridItemFormatRule2.Condition = formatConditionTopBottom1;
            gridItemFormatRule2.DataItem = measure8;
            gridItemFormatRule2.Name = "FormatRule 2";
            formatConditionTopBottom2.Rank = new decimal(new int[] {
            3,
            0,
            0,
            0});
            formatConditionTopBottom2.RankType = DevExpress.DashboardCommon.DashboardFormatConditionValueType.Number;
            iconSettings2.IconType = DevExpress.DashboardCommon.FormatConditionIconType.DirectionalRedTriangle;
            formatConditionTopBottom2.StyleSettings = iconSettings2;
            gridItemFormatRule3.Condition = formatConditionTopBottom2;
            gridItemFormatRule3.DataItem = measure8;
            gridItemFormatRule3.Name = "FormatRule 3";
            this.gridDashboardItem1.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule1,
            gridItemFormatRule2,
            gridItemFormatRule3});
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.Name = "Produits - Valeur d\'inventaire & Rotation des stocks";
            this.gridDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.gridDashboardItem1.ShowCaption = true;
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            // 
            // dimension4
            // 
            dimension4.DataMember = "Succursale";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimension4, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.objectInventaire;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.Name = "Succursales";
            this.listBoxDashboardItem1.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem1.ShowCaption = true;
            // 
            // dashboardTabPage2
            // 
            this.dashboardTabPage2.ComponentName = "dashboardTabPage2";
            this.dashboardTabPage2.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage2.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage2.Name = "Filtres";
            this.dashboardTabPage2.ShowCaption = true;
            // 
            // listBoxDashboardItem2
            // 
            this.listBoxDashboardItem2.ComponentName = "listBoxDashboardItem2";
            // 
            // dimension5
            // 
            dimension5.DataMember = "Categorie";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimension5, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.objectInventaire;
            this.listBoxDashboardItem2.EnableSearch = true;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Catégories";
            this.listBoxDashboardItem2.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem2.ShowCaption = true;
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            // 
            // dimension6
            // 
            dimension6.DataMember = "Produit";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension6, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.objectInventaire;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Produits";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // tabContainerDashboardItem1
            // 
            this.tabContainerDashboardItem1.ComponentName = "tabContainerDashboardItem1";
            this.tabContainerDashboardItem1.Name = "Tab Container 1";
            this.tabContainerDashboardItem1.ShowCaption = true;
            this.tabContainerDashboardItem1.TabPages.AddRange(new DevExpress.DashboardCommon.DashboardTabPage[] {
            this.dashboardTabPage1,
            this.dashboardTabPage2});
            // 
            // Dashboard_Inventaire
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.objectInventaire});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.tabContainerDashboardItem1,
            this.cardDashboardItem2,
            this.chartDashboardItem1,
            this.pieDashboardItem1,
            this.gridDashboardItem1,
            this.gaugeDashboardItem1,
            this.listBoxDashboardItem1,
            this.listBoxDashboardItem2,
            this.listBoxDashboardItem3});

            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem2;
            dashboardLayoutItem1.Weight = 35.917312661498705D;
            dashboardLayoutItem2.DashboardItem = this.gaugeDashboardItem1;
            dashboardLayoutItem2.Weight = 64.08268733850129D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup3.Weight = 32.40165631469979D;
            dashboardLayoutItem3.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem3.Weight = 67.59834368530021D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup3,
            dashboardLayoutItem3});
            dashboardLayoutGroup2.DashboardItem = null;
            dashboardLayoutGroup2.Weight = 50.064683053040106D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem4.Weight = 32.40165631469979D;
            dashboardLayoutItem5.DashboardItem = this.gridDashboardItem1;
            dashboardLayoutItem5.Weight = 67.59834368530021D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem4,
            dashboardLayoutItem5});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Weight = 49.935316946959894D;
            dashboardLayoutTabPage1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutGroup4});
            dashboardLayoutTabPage1.DashboardItem = this.dashboardTabPage1;
            dashboardLayoutTabPage1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutTabPage1.Weight = 100D;
            dashboardLayoutItem6.DashboardItem = this.listBoxDashboardItem1;
            dashboardLayoutItem6.Weight = 23.803363518758086D;
            dashboardLayoutItem7.DashboardItem = this.listBoxDashboardItem2;
            dashboardLayoutItem7.Weight = 76.19663648124191D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem6,
            dashboardLayoutItem7});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup5.Weight = 37.99171842650104D;
            dashboardLayoutItem8.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem8.Weight = 62.00828157349896D;
            dashboardLayoutTabPage2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup5,
            dashboardLayoutItem8});
            dashboardLayoutTabPage2.DashboardItem = this.dashboardTabPage2;
            dashboardLayoutTabPage2.Weight = 100D;
            dashboardLayoutTabContainer1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabPage1,
            dashboardLayoutTabPage2});
            dashboardLayoutTabContainer1.DashboardItem = this.tabContainerDashboardItem1;
            dashboardLayoutTabContainer1.Weight = 100D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabContainer1});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup1.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Inventaire";
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectInventaire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        /// <summary>
        /// One flattened query row. Several value columns exist so the dashboard can sum each one
        /// on its own, while any single row fills just one of them.
        /// </summary>
        public class Inventaire
        {
            /// <summary>
            /// Both languages are kept so that Produit and Categorie can choose the text at each
            /// read.
            /// </summary>
            string produitFr;
            string produitAn;
            string categorieFr;
            string categorieAn;
            public int IdProduit { get; set; }
            public DateTime Date { get; set; }
            /// <summary>
            /// A shelf name for current-stock rows and 'N/A' for every other row.
            /// </summary>
            public string Localisation { get; set; }
            /// <summary>
            /// Branch name. It feeds the Succursale filter list, and every query branch fills it.
            /// </summary>
            public string Succursale { get; set; }
            /// <summary>
            /// Current stock value. It is non-zero only on rows from the current-stock branch.
            /// </summary>
            public decimal ValeurActuel { get; set; }
            /// <summary>
            /// Opening evaluation value at the period start. It is non-zero only on
            /// opening-evaluation rows.
            /// </summary>
            public decimal ValeurDebut { get; set; }
            /// <summary>
            /// Sales amount from the period start onward: cost in GetLstInventaire, selling price
            /// in GetLstInventaireArchive.
            /// </summary>
            public decimal Ventes { get; set; }
            /// <summary>
            /// Evaluation value on the date one year before the period start.
            /// </summary>
            public decimal ValeurDebutYtd { get; set; }
            /// <summary>
            /// Evaluation value on the date one year before today.
            /// </summary>
            public decimal ValeurFinYtd { get; set; }
            /// <summary>
            /// Sales amount between those two dates, both ends included.
            /// </summary>
            public decimal VentesYtd { get; set; }
            /// <summary>
            /// Calls Langue.IsAnglais on every read, so the dashboard shows product text in the
            /// current language without reloading rows.
            /// </summary>
            public string Produit
            {
                get { return Langue.IsAnglais() ? produitAn : produitFr; }
            }
            /// <summary>
            /// Chooses the category text the same way. The pie and the category filter group rows
            /// by this value.
            /// </summary>
            public string Categorie
            {
                get { return Langue.IsAnglais() ? categorieAn : categorieFr; }
            }
            /// <summary>
            /// Receives both language versions straight from query columns 1 to 4.
            /// </summary>
            public Inventaire(string prodFr, string prodAn, string catFr, string catAn)
            {
                produitFr = prodFr;
                produitAn = prodAn;
                categorieFr = catFr;
                categorieAn = catAn;
            }
        }
    }
}
