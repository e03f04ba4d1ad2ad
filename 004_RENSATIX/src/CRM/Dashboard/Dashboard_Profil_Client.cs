/*
 * Builds a customer-profile dashboard over a flat list of Vente rows loaded from MySQL. The date
 * range runs from January 1 three years back to today. The constructor creates and lays out the
 * dashboard items and renames them in English when Langue says so. It then runs one union query
 * whose rows become the object data source that every chart, grid, card and filter list reads. The
 * host passes a client name to UpdateClientDepuis and UpdateCreditLePlusEleve, which retitle the
 * dashboard and write a highest balance, built from GetReleveClient and an aging report, back into
 * that client's rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using static RENSATIX.Comptabilite.Client;
using MySqlConnector;
using System.Linq;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.CRM.Dashboard
{
    /// <summary>
    /// Every item shares dashboardObjectDataSource1, whose DataSource the constructor swaps from
    /// the Vente type to the loaded list; the public Update methods later change that same list in
    /// place.
    /// </summary>
    public class Dashboard_Profil_Client : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// One row of the data source. TypeDeLigne tells which query branch produced it: invoice
        /// detail rows carry prices, quantities and costs, while the other kinds carry zeros there
        /// and fill NbreJourPmt, Montant, Paye, Ventes or Credits instead, so each dashboard item
        /// effectively reads only the kind of row that fills its fields.
        /// </summary>
        public class Vente
        {
            /// <summary>
            /// French and English category texts are stored apart and chosen at read time by
            /// GetDescriptionCategorie.
            /// </summary>
            private String descriptionCategorieFr;

            public void SetDescriptionFr(string descrip)
            {
                this.descriptionCategorieFr = descrip;
            }

            private String descriptionCategorieAn;

            public void SetDescriptionAn(string descrip)
            {
                this.descriptionCategorieAn = descrip;
            }

            public DateTime Date { get; set; }
            public decimal PrixUnitaire { get; set; }
            public decimal Escompte { get; set; }
            public decimal Quantite { get; set; }

            /// <summary>
            /// Picks the English or French text by Langue.IsAnglais() on each read; rows from the
            /// non-detail branches hold 'N/A' in both, so they form a single 'N/A' slice or filter
            /// entry.
            /// </summary>
            public String GetDescriptionCategorie
            {
                get
                {
                    if (Langue.IsAnglais())
                        return descriptionCategorieAn;
                    else
                        return descriptionCategorieFr;
                }
            }

            public string Client { get; set; }

            public decimal GetTotal
            {
                get
                {
                    // The discounted unit price is rounded to cents first, then multiplied by
                    // Quantite and rounded again, both away from zero, with Escompte as a
                    // fraction: price 19.99 and Escompte 0.15 give 19.99 − 2.9985 = 16.9915 →
                    // 16.99, and Quantite 3 gives 50.97. Non-detail rows have zero price and
                    // quantity, so they add 0 to every sum of this value.
                    return Math.Round((Quantite * Math.Round(PrixUnitaire - (PrixUnitaire * Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                }
            }
            public string Produit { get; set; }

            /// <summary>
            /// Unit cost; added to provisionTransport it forms the per-unit cost that GetCoutTotal
            /// multiplies.
            /// </summary>
            private decimal cout;

            public void SetCout(decimal cout)
            {
                this.cout = cout;
            }

            private decimal provisionTransport;

            public void SetProvisionTransport(decimal prov)
            {
                provisionTransport = prov;
            }

            public decimal GetCoutTotal
            {
                get
                {
                    // Forfaitaire rows multiply by quantite_cout_forfaitaire, which the query
                    // scales so the line cost equals its share of coutant_facture: qty 2,
                    // coutant_facture 80, cost 30, provision 10 gives (2 × 80) / (2 × 40) = 2,
                    // then 2 × 40 = 80. Other rows use Quantite: 4 × (2.50 + 0.25) = 11.00. Both
                    // branches round to cents away from zero.
                    if (this.TypeFacture == Facture.TypeDeFacture.forfaitaire)
                        return Math.Round(quantite_cout_forfaitaire * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                    else
                        return Math.Round(Quantite * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                }
            }
            public decimal GetProfit
            {
                get
                {
                    // Difference of two totals already rounded to cents; the product grid's
                    // Majoration and profit-brute percentages are computed from sums of these same
                    // two totals.
                    return GetTotal - GetCoutTotal;
                }
            }

            private string typeVenteFr;

            public void SetTypeVenteFr(string descrip)
            {
                this.typeVenteFr = descrip;
            }

            private string typeVenteAn;

            public void SetTypeVenteAn(string descrip)
            {
                this.typeVenteAn = descrip;
            }

            /// <summary>
            /// Resolves the sale type in the current language at each read, like
            /// GetDescriptionCategorie; the sale-type filter list groups on it.
            /// </summary>
            public string GetTypeVente
            {
                get
                {
                    if (Langue.IsAnglais())
                        return typeVenteAn;
                    else
                        return typeVenteFr;
                }
            }

            /// <summary>
            /// Read from the invoice type column and cast; besides display, it decides which
            /// quantity GetCoutTotal multiplies.
            /// </summary>
            public Facture.TypeDeFacture TypeFacture { get; set; }

            public string Vendeur { get; set; }
            public string Succursale { get; set; }
            public string Projet { get; set; }
            /// <summary>
            /// Client creation date, present on every branch; UpdateClientDepuis reads it to
            /// retitle the dashboard.
            /// </summary>
            public DateTime? ClientDepuis { get; set; }
            /// <summary>
            /// Days from the invoice date to its latest payment in range; only TypeDeLigne
            /// nbreJourPmt rows fill it, and the days card averages it over those rows.
            /// </summary>
            public int? NbreJourPmt { get; set; }
            /// <summary>
            /// Invoice number, set only by the ventes and credits branches, which are the rows the
            /// invoices grid can show.
            /// </summary>
            public string NumeroFacture { get; set; }
            /// <summary>
            /// Montant and Paye stay null on detail rows, where the query selects null for both.
            /// </summary>
            public decimal? Montant { get; set; }
            public decimal? Paye { get; set; }
            /// <summary>
            /// Montant − Paye, or null when either is null: Montant 500 and Paye 120 give 380. A
            /// Paye of 0 is not null and still yields Montant.
            /// </summary>
            public decimal? Solde
            {
                get
                {
                    // Compared with the nullable type, default is null, so this tests for missing
                    // values, not zero.
                    if (Montant == default || Paye == default)
                        return default;
                    else
                        return Montant.Value - Paye.Value;
                }
            }
            /// <summary>
            /// Absolute invoice subtotal on ventes rows and 0 elsewhere; Credits does the same for
            /// credits rows. They are the chart's two series.
            /// </summary>
            public decimal Ventes { get; set; }
            public decimal Credits { get; set; }
            /// <summary>
            /// QteRetourne and QteVenduePos split the signed sold quantity: −3 gives 3 returned and
            /// 0 sold, 5 gives 0 and 5. The product grid keeps only rows where either is positive.
            /// </summary>
            public decimal QteRetourne { get; set; }
            public decimal QteVenduePos { get; set; }
            /// <summary>
            /// IdClient keys GetReleveClient and the write-back of PlusHautCredit, while
            /// NumeroClient is what the aging report receives.
            /// </summary>
            public int IdClient { get; set; }
            public string NumeroClient { get; set; }
            /// <summary>
            /// Set only by UpdateCreditLePlusEleve, on all rows of one client, and 0 before; the
            /// card summarises it with Mode, so the one repeated value is shown.
            /// </summary>
            public decimal PlusHautCredit { get; set; }

            /// <summary>
            /// Values 0 to 3 match the literal TypeLigne column of the five query branches (the
            /// first two both give 0); the NbreJourPmtPaid expression tests TypeDeLigne = 1, so the
            /// member order must stay in step with the query.
            /// </summary>
            public enum TypeLigne
            {
                habitudeAchat, nbreJourPmt, ventes, credits
            }

            /// <summary>
            /// Scaled cost quantity read from column 12; only the forfaitaire query branch computes
            /// it, every other branch selects 0.
            /// </summary>
            private decimal quantite_cout_forfaitaire;
            public void SetQuantiteCoutForfaitaire(decimal qte)
            {
                this.quantite_cout_forfaitaire = qte;
            }

            public Vente()
            {
            }

            public TypeLigne TypeDeLigne { get; set; }
        }

        /// <summary>
        /// Shared by every item; UpdateClientDepuis and UpdateCreditLePlusEleve cast its DataSource
        /// back to List&lt;Vente&gt;, so it must stay that type once the constructor has set it.
        /// </summary>
        private DevExpress.DashboardCommon.DashboardObjectDataSource dashboardObjectDataSource1;
        private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterDashboardItem1;
        /// <summary>
        /// Radio list of client names that ignores master filters, so choosing a client never
        /// narrows its own list.
        /// </summary>
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem1;
        /// <summary>
        /// Its Cards order (days card first, highest credit second) is what ChargerTraduction
        /// indexes.
        /// </summary>
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        /// <summary>
        /// Invoices grid; ChargerTraduction renames its columns by index, so their order in
        /// InitializeComponent matters.
        /// </summary>
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem2;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage1;
        private DevExpress.DashboardCommon.TabContainerDashboardItem tabContainerDashboardItem1;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem3;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem4;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem5;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem6;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem7;
        /// <summary>
        /// Sales and credits chart; the ChangeDateGroupBy methods regroup its first argument, the
        /// Date dimension.
        /// </summary>
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: InitializeComponent creates the items ChargerTraduction renames, and the
        /// loaded list replaces the typeof(Vente) schema set there. The whole query runs
        /// synchronously, so construction waits on the database.
        /// </summary>
        public Dashboard_Profil_Client()
        {
            InitializeComponent();
            ChargerTraduction();
            List<Vente> ventes = GetProfilClient();
            dashboardObjectDataSource1.DataSource = ventes;
        }

        /// <summary>
        /// Only switches names to English; the French names come from InitializeComponent, so
        /// nothing changes otherwise. Card and column indices rely on the AddRange order in
        /// InitializeComponent.
        /// </summary>
        void ChargerTraduction()
        {
            #region Contrôles anglais
            if (Langue.IsAnglais())
            {
                this.Title.Text = "Customer Profile";
                this.dashboardTabPage1.Name = "Profile";
                this.dashboardTabPage2.Name = "Filters";
                this.listBoxDashboardItem1.Name = "Customers";
                this.cardDashboardItem1.Cards[0].Name = "Average (days) to pay the balance";
                this.cardDashboardItem1.Cards[1].Name = "Highest credit";
                this.chartDashboardItem1.Name = "Sales & Credits";
                this.pieDashboardItem1.Name = "Sales by categories";
                this.gridDashboardItem2.Name = "Invoices with balance";
                this.gridDashboardItem1.Name = "Sales by products";
                // Columns[0], the date column, keeps its default caption; indices 1 to 3 are the
                // number, balance and days-due columns.
                this.gridDashboardItem2.Columns[1].Name = "Invoice number";
                this.gridDashboardItem2.Columns[2].Name = "Balance";
                this.gridDashboardItem2.Columns[3].Name = "Invoice due since (days)";
                // Index 3 is the Profit column, which keeps its name.
                this.gridDashboardItem1.Columns[0].Name = "Product";
                this.gridDashboardItem1.Columns[1].Name = "Cost of sales";
                this.gridDashboardItem1.Columns[2].Name = "Sales";
                this.gridDashboardItem1.Columns[4].Name = "Markup";
                this.gridDashboardItem1.Columns[5].Name = "Gross profit";
                this.gridDashboardItem1.Columns[6].Name = "Sold qty";
                this.gridDashboardItem1.Columns[7].Name = "Returned qty";
                this.listBoxDashboardItem2.Name = "Branches";
                this.listBoxDashboardItem3.Name = "Salesperson";
                this.listBoxDashboardItem4.Name = "Projects";
                this.listBoxDashboardItem7.Name = "Sales type";
                this.listBoxDashboardItem5.Name = "Products";
                this.listBoxDashboardItem6.Name = "Categories";
            }
            #endregion
        }

        List<Vente> GetProfilClient()
        {
            DateTime du, au;
            // Run in year Y this gives du = January 1 of Y − 3 and au = today, so up to four
            // calendar years of data.
            DateTime d = DateTime.Now;
            d = d.AddYears(-3);
            du = new DateTime(d.Year, 1, 1);
            au = DateTime.Now;
            using (Connexion laConnexion = new Connexion(true))
            {
                MySqlCommand commande = laConnexion.MySqlCommande;
                // Only the date part is bound, and the query compares date(f.date), so the whole
                // of today is included.
                commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                // Five selects joined by union all: detail lines of invoices whose type is not 2;
                // type-2 invoices through detail_forfaitaire; fully paid invoices with days to pay
                // (TypeLigne 1); positive-total invoices with sale and balance (2); and
                // negative-total invoices with credit (3). The first two keep only inscriptions
                // with inscrit_au_gl = 1. The reader goes by ordinal, so each branch must keep the
                // same 29 columns in order; aliases in later branches do not matter.
                commande.CommandText = "select f.date DateFacture, ifnull(dtl.prix, 0) PrixUnit, ifnull(dtl.escompte, 0) Esc, "
                    + "ifnull(dtl.qte_vendue, 0) QteVendue, ifnull(c.descriptionfr, 'N/A') CatFr, ifnull(c.descriptionan, 'N/A') CatAn, "
                    + "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ) Client, ifnull(p.descriptionfr, 'N/A') Produit, ifnull(dtl.cout, 0) CoutUnit, "
                    + "ifnull(dtl.provision_transport, 0) ProvisionUnit, ifnull(ty.descriptionfr, 'N/A') TypeVenteFr, ifnull(ty.descriptionan, 'N/A') TypeVenteAn, 0 QtePourCoutForfaitaire, "
                    + "f.type TypeFacture, concat(u.prenom, ' ', u.nom) Usager, s.nom Succursale, ifnull(pro.nom, 'N/A') Projet, cli.date_creation ClientDepuis, "
                    + "null NbreJourPmt, null NumFact, null Montant, null Paye, 0 Ventes, 0 Credits, if (dtl.qte_vendue < 0, abs(dtl.qte_vendue), 0) QteRetourne, if (dtl.qte_vendue > 0, abs(dtl.qte_vendue), 0) QteVenduePos, ins.idclient, cli.numero, 0 TypeLigne "
                    + " from transactions_facture as f "
                    + "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 "
                    + "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) "
                    + "join transactions as t on t.idtransactions = f.idtransaction "
                    + "join usager as u on u.id = t.idusager_vendeur "
                    + "join succursale as s on s.numero = t.idsuccursale "
                    + "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur "
                    + "left join typeentite as ty on ty.id = t.idtype_vente "
                    + "left join produit as p on p.id = dtl.idproduit "
                    + "left join categories as c on c.idcategories = p.categorieproduit "
                    + "join client_s as cli on cli.idclient = ins.idclient "
                    + "left join stock as stck on stck.id = dtl.idstock "
                    + "where f.type <> 2 and date(f.date) between @du and @au "
                    + "union all "

                    + "select f.date DateFacture, ifnull(dtl.prix, 0) PrixUnit, ifnull(dtl.escompte, 0) Esc, "
                    + "ifnull((dtl.qte_vendue * dtlF.vendant_facture) / (cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) QteVendue, "
                    + "ifnull(c.descriptionfr, 'N/A') CatFr, ifnull(c.descriptionan, 'N/A') CatAn, "
                    + "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ) Client, ifnull(p.descriptionfr, 'N/A') Produit, ifnull(dtl.cout, 0) CoutUnit, "
                    + "ifnull(dtl.provision_transport, 0) ProvisionUnit, ifnull(ty.descriptionfr, 'N/A') TypeVenteFr, ifnull(ty.descriptionan, 'N/A') TypeVenteAn, "
                    + "ifnull((ifnull(dtl.qte_vendue, 0) * dtlF.coutant_facture) / cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)), 0) QtePourCoutForfaitaire, "
                    + "f.type TypeFacture, concat(u.prenom, ' ', u.nom) Usager, s.nom Succursale, ifnull(pro.nom, 'N/A') Projet, cli.date_creation ClientDepuis, "
                    + "null NbreJourPmt, null NumFact, null Montant, null Paye, 0 Ventes, 0 Credits, if (dtl.qte_vendue < 0, abs(dtl.qte_vendue), 0) QteRetourne, if (dtl.qte_vendue > 0, abs(dtl.qte_vendue), 0) QteVenduePos, ins.idclient, cli.numero, 0 TypeLigne "
                    + "from transactions_facture as f "
                    + "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 "
                    + "join detail_forfaitaire as dtlF on dtlF.facture = f.numero "
                    + "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) "
                    + "join transactions as t on t.idtransactions = f.idtransaction "
                    + "join usager as u on u.id = t.idusager_vendeur "
                    + "join succursale as s on s.numero = t.idsuccursale "
                    + "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur "
                    + "left join typeentite as ty on ty.id = t.idtype_vente "
                    + "left join produit as p on p.id = dtl.idproduit "
                    + "left join categories as c on c.idcategories = p.categorieproduit "
                    + "join client_s as cli on cli.idclient = ins.idclient "
                    + "left join stock as stck on stck.id = dtl.idstock "
                    + "where f.type = 2 and date(f.date) between @du and @au "
                    + " union all "

                    + " select f.date DateFacture, 0 PrixUnit, 0 Esc, 0 QteVendue, 'N/A' CatFr, 'N/A' CatAn, "
                    + "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ) Client, 'N/A' Produit, 0 CoutUnit, 0 ProvisionUnit, "
                    + "ifnull(ty.descriptionfr, 'N/A') TypeVenteFr, ifnull(ty.descriptionan, 'N/A') TypeVenteAn, 0 QtePourCoutForfaitaire, f.type TypeFacture, "
                    + "concat(u.prenom, ' ', u.nom) Usager, s.nom Succursale, ifnull(pro.nom, 'N/A') Projet, cli.date_creation ClientDepuis, "
                    + "datediff(max(pmt.date), f.date) NbreJourPmt, null NumFacture, ctrl.montant Montant, "
                    + "(select ifnull(sum(ifnull(dp.montant, 0) + ifnull(dp.escompte, 0)), 0) from transactions_paiement_detail as dp join transactions_paiement as p on p.idpaiement = dp.idpaiement and date(p.date) between @du and @au and p.annule is null where dp.idinscription_client = ins.idinscription_client) "
                    + "+ (select ifnull(sum(ecd.montant), 0) from ecart_caisse_detail as ecd join ecart_caisse as ece on ece.idecart_caisse = ecd.idecart_caisse and date(ece.date) between @du and @au where ecd.idfacture = f.idtransactions_facture) Paye, 0 Ventes, 0 Credit, 0 QteRetourne, 0 QteVenduePos, ins.idclient, "
                    + "cli.numero, 1 TypeLigne "
                    + "from transactions_facture as f "
                    + "join inscription_client as ins on ins.idfacture = f.idtransactions_facture "
                    + "join transactions as t on t.idtransactions = f.idtransaction "
                    + "join recevable as r on r.idrecevable = ins.idrecevable "
                    + "join devise as d on d.iddevise = r.iddevise "
                    + "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client "
                    + "and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 "
                    + "join client_s as cli on cli.idclient = t.idclient "
                    + "join usager as u on u.id = t.idusager_vendeur "
                    + "join succursale as s on s.numero = t.idsuccursale "
                    + "join transactions_paiement_detail as dtlPmt on dtlPmt.idinscription_client = ins.idinscription_client "
                    + "join transactions_paiement as pmt on pmt.idpaiement = dtlPmt.idpaiement and date(pmt.date) between @du and @au and pmt.annule is null "
                    + "left join ecart_caisse_detail as ec on ec.idfacture = f.idtransactions_facture "
                    + "left join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) between @du and @au "
                    + "left join typeentite as ty on ty.id = t.idtype_vente "
                    + "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur "
                    + "where date(f.date) between @du and @au and f.sous_total + f.taxe1 + f.taxe2 > 0 group by f.idtransactions_facture having Montant - Paye = 0 "

                    + " union all "

                    + " select f.date DateFacture, 0 PrixUnit, 0 Esc, 0 QteVendue, 'N/A' CatFr, 'N/A' CatAn, "
                    + "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ) Client, 'N/A' Produit, 0 CoutUnit, 0 ProvisionUnit, "
                    + "ifnull(ty.descriptionfr, 'N/A') TypeVenteFr, ifnull(ty.descriptionan, 'N/A') TypeVenteAn, 0 QtePourCoutForfaitaire, f.type TypeFacture, "
                    + "concat(u.prenom, ' ', u.nom) Usager, s.nom Succursale, ifnull(pro.nom, 'N/A') Projet, cli.date_creation ClientDepuis, "
                    + "null NbreJourPmt, f.numero NumFacture, ctrl.montant Montant, "
                    + "(select ifnull(sum(ifnull(dp.montant, 0) + ifnull(dp.escompte, 0)), 0) from transactions_paiement_detail as dp join transactions_paiement as p on p.idpaiement = dp.idpaiement and date(p.date) between @du and @au and p.annule is null where dp.idinscription_client = ins.idinscription_client) "
                    + "+ (select ifnull(sum(ecd.montant), 0) from ecart_caisse_detail as ecd join ecart_caisse as ece on ece.idecart_caisse = ecd.idecart_caisse and date(ece.date) between @du and @au where ecd.idfacture = f.idtransactions_facture) Paye, abs(f.sous_total) Ventes, 0 Credits, 0 QteRetourne, 0 QteVenduePos, "
                    + " ins.idclient, cli.numero, 2 TypeLigne "
                    + "from transactions_facture as f "
                    + "join inscription_client as ins on ins.idfacture = f.idtransactions_facture "
                    + "join transactions as t on t.idtransactions = f.idtransaction "
                    + "join recevable as r on r.idrecevable = ins.idrecevable "
                    + "join devise as d on d.iddevise = r.iddevise "
                    + "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client "
                    + "and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 "
                    + "join client_s as cli on cli.idclient = t.idclient "
                    + "join usager as u on u.id = t.idusager_vendeur "
                    + "join succursale as s on s.numero = t.idsuccursale "
                    + "left join transactions_paiement_detail as dtlPmt on dtlPmt.idinscription_client = ins.idinscription_client "
                    + "left join transactions_paiement as pmt on pmt.idpaiement = dtlPmt.idpaiement and date(pmt.date) between @du and @au and pmt.annule <> 1 "
                    + "left join ecart_caisse_detail as ec on ec.idfacture = f.idtransactions_facture "
                    + "left join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) between @du and @au "
                    + "left join typeentite as ty on ty.id = t.idtype_vente "
                    + "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur "
                    + "where date(f.date) between @du and @au and f.sous_total + f.taxe1 + f.taxe2 > 0 group by f.idtransactions_facture "

                    + " union all "

                    + " select f.date DateFacture, 0 PrixUnit, 0 Esc, 0 QteVendue, 'N/A' CatFr, 'N/A' CatAn, "
                    + "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ) Client, 'N/A' Produit, 0 CoutUnit, 0 ProvisionUnit, "
                    + "ifnull(ty.descriptionfr, 'N/A') TypeVenteFr, ifnull(ty.descriptionan, 'N/A') TypeVenteAn, 0 QtePourCoutForfaitaire, f.type TypeFacture, "
                    + "concat(u.prenom, ' ', u.nom) Usager, s.nom Succursale, ifnull(pro.nom, 'N/A') Projet, cli.date_creation ClientDepuis, "
                    + "null NbreJourPmt, f.numero NumFacture, ctrl.montant Montant, "
                    + "(select ifnull(sum(ifnull(dp.montant, 0) + ifnull(dp.escompte, 0)), 0) from transactions_paiement_detail as dp join transactions_paiement as p on p.idpaiement = dp.idpaiement and date(p.date) between @du and @au and p.annule is null where dp.idinscription_client = ins.idinscription_client) "
                    + "+ (select ifnull(sum(ecd.montant), 0) from ecart_caisse_detail as ecd join ecart_caisse as ece on ece.idecart_caisse = ecd.idecart_caisse and date(ece.date) between @du and @au where ecd.idfacture = f.idtransactions_facture) Paye, 0 Ventes, abs(f.sous_total) Credits, 0 QteRetourne, 0 QteVenduePos, "
                    + " ins.idclient, cli.numero, 3 TypeLigne "
                    + "from transactions_facture as f "
                    + "join inscription_client as ins on ins.idfacture = f.idtransactions_facture "
                    + "join transactions as t on t.idtransactions = f.idtransaction "
                    + "join recevable as r on r.idrecevable = ins.idrecevable "
                    + "join devise as d on d.iddevise = r.iddevise "
                    + "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client "
                    + "and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 "
                    + "join client_s as cli on cli.idclient = t.idclient "
                    + "join usager as u on u.id = t.idusager_vendeur "
                    + "join succursale as s on s.numero = t.idsuccursale "
                    + "left join transactions_paiement_detail as dtlPmt on dtlPmt.idinscription_client = ins.idinscription_client "
                    + "left join transactions_paiement as pmt on pmt.idpaiement = dtlPmt.idpaiement and date(pmt.date) between @du and @au and pmt.annule <> 1 "
                    + "left join ecart_caisse_detail as ec on ec.idfacture = f.idtransactions_facture "
                    + "left join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) between @du and @au "
                    + "left join typeentite as ty on ty.id = t.idtype_vente "
                    + "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur "
                    + "where date(f.date) between @du and @au and f.sous_total + f.taxe1 + f.taxe2 < 0 group by f.idtransactions_facture;";

                // The connection is opened explicitly; the using block disposes the Connexion when
                // reading ends.
                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Vente> ventes = new List<Vente>();
                while (lecteur.Read())
                {
                    Vente vente = new Vente();
                    vente.Date = lecteur.GetDateTime(0);
                    vente.PrixUnitaire = lecteur.GetDecimal(1);
                    vente.Escompte = lecteur.GetDecimal(2);
                    // For type-2 rows the query scales the quantity so GetTotal equals
                    // vendant_facture: qty 2, vendant_facture 150, price 50 and no discount give
                    // (2 × 150) / (2 × 50) = 3, and 3 × 50 = 150. A zero divisor makes MySQL
                    // return NULL, which ifnull turns into 0.
                    vente.Quantite = lecteur.GetDecimal(3);
                    vente.SetDescriptionFr(lecteur.GetString(4));
                    vente.SetDescriptionAn(lecteur.GetString(5));
                    vente.Client = lecteur.GetString(6);
                    vente.Produit = lecteur.GetString(7);
                    vente.SetCout(lecteur.GetDecimal(8));
                    vente.SetProvisionTransport(lecteur.GetDecimal(9));
                    vente.SetTypeVenteFr(lecteur.GetString(10));
                    vente.SetTypeVenteAn(lecteur.GetString(11));
                    vente.SetQuantiteCoutForfaitaire(lecteur.GetDecimal(12));
                    // The type column is read as a 16-bit integer and cast straight to the enum,
                    // with no range check.
                    vente.TypeFacture = (Facture.TypeDeFacture)lecteur.GetInt16(13);
                    vente.Vendeur = lecteur.GetString(14);
                    vente.Succursale = lecteur.GetString(15);
                    vente.Projet = lecteur.GetString(16);
                    // Columns 17 to 21 can be NULL, from null literals or a missing creation date,
                    // so they are set only when present and otherwise left null.
                    if (!lecteur.IsDBNull(17)) vente.ClientDepuis = lecteur.GetDateTime(17);
                    if (!lecteur.IsDBNull(18)) vente.NbreJourPmt = lecteur.GetInt32(18);
                    if (!lecteur.IsDBNull(19)) vente.NumeroFacture = lecteur.GetString(19);
                    if (!lecteur.IsDBNull(20)) vente.Montant = lecteur.GetDecimal(20);
                    if (!lecteur.IsDBNull(21)) vente.Paye = lecteur.GetDecimal(21);
                    vente.Ventes = lecteur.GetDecimal(22);
                    vente.Credits = lecteur.GetDecimal(23);
                    vente.QteRetourne = lecteur.GetDecimal(24);
                    vente.QteVenduePos = lecteur.GetDecimal(25);
                    vente.IdClient = lecteur.GetInt32(26);
                    vente.NumeroClient = lecteur.GetString(27);
                    // The literal 0 to 3 from each branch becomes the row kind the dashboard's
                    // filters and calculated fields test.
                    vente.TypeDeLigne = (Vente.TypeLigne)lecteur.GetInt16(28);
                    ventes.Add(vente);
                }
                // Connection closed and parameters cleared once all rows are read.
                commande.Connection.Close();
                commande.Parameters.Clear();
                return ventes;
            }
        }

        /// <summary>
        /// Per-date totals for one client; Solde is positive when charges that date exceed
        /// payments.
        /// </summary>
        public class Releve
        {
            public DateTime Date { get; set; }
            public decimal Montant { get; set; }
            public decimal Paye { get; set; }
            public decimal Solde
            {
                get { return Montant - Paye; }
            }

            public Releve(DateTime date, decimal mtn, decimal paye)
            {
                this.Date = date;
                this.Montant = mtn;
                this.Paye = paye;
            }
        }

        /// <summary>
        /// Returns one row per Date, ordered, with summed charges (the receivable line amount) and
        /// summed payments (payment plus discount, and ecart_caisse amounts) between du and au.
        /// Because the union is grouped by Date, no Date repeats, which UpdateCreditLePlusEleve
        /// needs for its dictionary keys.
        /// </summary>
        List<Releve> GetReleveClient(int idClient, DateTime du, DateTime au)
        {
            using (Connexion laConnexion = new Connexion(true))
            {
                MySqlCommand commande = laConnexion.MySqlCommande;
                commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // Payments keep only lines tied to an inscription and payments with annule null;
                // ecart_caisse lines reach the client through the invoice's transaction.
                commande.CommandText = "select Date, sum(Montant), sum(Paye) from (select ins.date Date, ctrl.montant Montant, 0 Paye "
                    + "from inscription_client as ins "
                    + "join recevable as r on r.idrecevable = ins.idrecevable "
                    + "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 "
                    + "where date(ins.date) between date(@du) and date(@au) and ins.idclient = @idClient "
                    + "union all "
                    + "select pmt.date Date, 0 Montant, dtl.montant + ifnull(dtl.escompte, 0) Paye "
                    + "from transactions_paiement_detail as dtl join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement and date(pmt.date) between date(@du) and date(@au) and pmt.annule is null and pmt.idclient = @idClient "
                    + "where dtl.idinscription_client is not null "
                    + "union all "
                    + "select ec.date Date, 0 Montant, dtl.montant Paye from ecart_caisse as ec join ecart_caisse_detail as dtl on dtl.idecart_caisse = ec.idecart_caisse join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = f.idtransaction and t.idclient = @idClient "
                    + "where date(ec.date) between date(@du) and date(@au)) x group by Date "
                    + "order by Date;";
                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Releve> releves = new List<Releve>();
                while (lecteur.Read())
                    releves.Add(new Releve(lecteur.GetDateTime(0), lecteur.GetDecimal(1), lecteur.GetDecimal(2)));
                commande.Connection.Close();
                commande.Parameters.Clear();
                return releves;
            }
        }

        /// <summary>
        /// Groups the chart's Date argument by month and year.
        /// </summary>
        public void ChangeDateGroupByMonthYear()
        {
            this.chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
        }

        /// <summary>
        /// Groups the chart's Date argument by year alone.
        /// </summary>
        public void ChangeDateGroupByYear()
        {
            this.chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
        }

        /// <summary>
        /// Matches on the display name built by the query, so two clients with the same name
        /// resolve to the first row loaded. With no match or no creation date the title is left as
        /// it was.
        /// </summary>
        public void UpdateClientDepuis(string client)
        {
            List<Vente> ventes = (List<Vente>)dashboardObjectDataSource1.DataSource;
            Vente vente = ventes.Find(v => v.Client == client);
            if (vente != null && vente.ClientDepuis.HasValue)
            {
                if (Langue.IsAnglais())
                    Title.Text = "Customer Profile - Customer since " + vente.ClientDepuis.Value.ToLongDateString();
                else
                    Title.Text = "Profil du client - Client depuis " + vente.ClientDepuis.Value.ToLongDateString();
            }
        }

        /// <summary>
        /// Computes the client's highest running receivable balance over du to au, shifted by the
        /// opening balance from the aging report. It writes the result into PlusHautCredit on all
        /// that client's rows, where the credit card shows it.
        /// </summary>
        public void UpdateCreditLePlusEleve(string client, DateTime du, DateTime au)
        {
            List<Vente> ventes = (List<Vente>)dashboardObjectDataSource1.DataSource;
            Vente vente = ventes.Find(v => v.Client == client);
            if (vente == null)
                return;
            // Keyed by date, each value is the cumulative balance up to and including that date.
            Dictionary<DateTime, decimal> soldes = new Dictionary<DateTime, decimal>();
            List<Releve> releves = GetReleveClient(vente.IdClient, du, au);
            foreach (Releve releve in releves)
            {
                // Each date adds its net movement to the last value: releves of +100, −60 and +200
                // give 100, 40 and 240.
                decimal sdeCum = 0;
                if (soldes.Count > 0)
                    sdeCum = soldes.Last().Value;
                soldes.Add(releve.Date, sdeCum + releve.Solde);
            }
            // No movements gives 0, so the result becomes the opening balance alone.
            decimal max = soldes.Count > 0 ? soldes.Max(s => s.Value) : 0;
            // Aging report as of the day before du, with the client's NumeroClient passed twice,
            // gives the balance carried into the period.
            List<RapportClient> rapport = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetAgeDesComptes(du.Date.AddDays(-1), vente.NumeroClient, vente.NumeroClient, RapportClient.InclusionAgeDesComptes.tous, RapportClient.TriePar.numero, 0, false, 0, null, null);
            // Deposit rows have their amount moved from Montant to Paye before the balances are
            // summed.
            rapport.FindAll(c => c.TypeTransaction == RapportClient.Type.depot).ForEach(c =>
            {
                c.Paye = c.Montant;
                c.Montant = 0;
            });
            decimal credit = rapport.Sum(c => c.Solde);
            // Adding the opening balance to the maximum equals the maximum of opening plus each
            // running balance: opening 50 and peak 240 give 290.
            max += credit;
            // Other clients' rows keep whatever value they had before.
            ventes.FindAll(v => v.IdClient == vente.IdClient).ForEach(v => v.PlusHautCredit = max);
        }

        /// <summary>
        /// Disposes the component container when disposing, then the base dashboard.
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
        /// Builds the items, the layout and four calculated fields. Majoration is (total − cost) /
        /// cost, or 1 when cost sums to 0: 150 and 100 give 50%. Profit brute divides the same gain
        /// by total, or by 1 when total is 0: 50 / 150 ≈ 33%. NbreJourPmtPaid averages days over
        /// TypeDeLigne 1 rows, and factureDuEnJours counts days from Date to now. The invoices grid
        /// hides zero or null Solde, and the product grid keeps rows with sold or returned
        /// quantity. The client, filter-page and range filter lists ignore master filters.
        /// </summary>
        private void InitializeComponent()
        {
            Dimension dimensionClient = new Dimension();
            CalculatedField calcMajoration = new CalculatedField();
            CalculatedField calcProfitBrut = new CalculatedField();
            CalculatedField calcNbreJourPmtPaid = new CalculatedField();
            CalculatedField calcFactureDuEnJours = new CalculatedField();
            Measure measureNbreJourPmt = new Measure();
            Card cardNbreJourPmt = new Card();
            CardCompactLayoutTemplate templateNbreJourPmt = new CardCompactLayoutTemplate();
            Measure measurePlusHautCredit = new Measure();
            Card cardPlusHautCredit = new Card();
            CardCompactLayoutTemplate templatePlusHautCredit = new CardCompactLayoutTemplate();
            Dimension dimensionDateChart = new Dimension();
            Measure measureVentesChart = new Measure();
            Measure measureCreditsChart = new Measure();
            ChartPane chartPane1 = new ChartPane();
            SimpleSeries seriesVentes = new SimpleSeries();
            SimpleSeries seriesCredits = new SimpleSeries();
            Dimension dimensionCategoriePie = new Dimension();
            Measure measureTotalPie = new Measure();
            Dimension dimensionDateFacture = new Dimension();
            GridDimensionColumn columnDateFacture = new GridDimensionColumn();
            Dimension dimensionNumeroFacture = new Dimension();
            GridDimensionColumn columnNumeroFacture = new GridDimensionColumn();
            Measure measureSolde = new Measure();
            GridMeasureColumn columnSolde = new GridMeasureColumn();
            GridColumnTotal totalSolde = new GridColumnTotal();
            Measure measureFactureDu = new Measure();
            GridMeasureColumn columnFactureDu = new GridMeasureColumn();
            Dimension dimensionSolde = new Dimension();
            GridItemFormatRule ruleFactureDu = new GridItemFormatRule();
            FormatConditionBar barFactureDu = new FormatConditionBar();
            Dimension dimensionProduit = new Dimension();
            Measure measureVentes = new Measure();
            GridDimensionColumn columnProduit = new GridDimensionColumn();
            Measure measureCout = new Measure();
            GridMeasureColumn columnCout = new GridMeasureColumn();
            GridMeasureColumn columnVentes = new GridMeasureColumn();
            Measure measureProfit = new Measure();
            GridMeasureColumn columnProfit = new GridMeasureColumn();
            Measure measureMajoration = new Measure();
            GridMeasureColumn columnMajoration = new GridMeasureColumn();
            Measure measureProfitBrut = new Measure();
            GridMeasureColumn columnProfitBrut = new GridMeasureColumn();
            Measure measureQteVendue = new Measure();
            GridMeasureColumn columnQteVendue = new GridMeasureColumn();
            Measure measureQteRetourne = new Measure();
            GridMeasureColumn columnQteRetourne = new GridMeasureColumn();
            Dimension dimensionQteRetourne = new Dimension();
            Dimension dimensionQteVendue = new Dimension();
            GridItemFormatRule ruleVentes = new GridItemFormatRule();
            FormatConditionBar barVentes = new FormatConditionBar();
            GridItemFormatRule ruleBarInactive = new GridItemFormatRule();
            FormatConditionBar barInactive = new FormatConditionBar();
            GridItemFormatRule ruleTop7 = new GridItemFormatRule();
            FormatConditionTopBottom conditionTop7 = new FormatConditionTopBottom();
            IconSettings iconTop7 = new IconSettings();
            GridItemFormatRule ruleTop3 = new GridItemFormatRule();
            FormatConditionTopBottom conditionTop3 = new FormatConditionTopBottom();
            IconSettings iconTop3 = new IconSettings();
            GridItemFormatRule ruleQteRetourne = new GridItemFormatRule();
            FormatConditionBar barQteRetourne = new FormatConditionBar();
            GridItemFormatRule ruleQteVendue = new GridItemFormatRule();
            FormatConditionBar barQteVendue = new FormatConditionBar();
            Dimension dimensionSuccursale = new Dimension();
            Dimension dimensionVendeur = new Dimension();
            Dimension dimensionProjet = new Dimension();
            Dimension dimensionTypeVente = new Dimension();
            Dimension dimensionProduitFiltre = new Dimension();
            Dimension dimensionCategorieFiltre = new Dimension();
            Dimension dimensionDateFiltre = new Dimension();
            Measure measureTotalFiltre = new Measure();
            DateTimePeriod periodYearToDate = new DateTimePeriod();
            FlowDateTimePeriodLimit limitYearToDateEnd = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit limitYearToDateStart = new FlowDateTimePeriodLimit();
            DateTimePeriod periodLastYear = new DateTimePeriod();
            FlowDateTimePeriodLimit limitLastYearEnd = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit limitLastYearStart = new FlowDateTimePeriodLimit();
            DateTimePeriod periodLast2Years = new DateTimePeriod();
            FlowDateTimePeriodLimit limitLast2YearsEnd = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit limitLast2YearsStart = new FlowDateTimePeriodLimit();
            DateTimePeriod periodLast3Years = new DateTimePeriod();
            FlowDateTimePeriodLimit limitLast3YearsEnd = new FlowDateTimePeriodLimit();
            FlowDateTimePeriodLimit limitLast3YearsStart = new FlowDateTimePeriodLimit();
            SimpleSeries seriesFiltre = new SimpleSeries();
            DashboardLayoutGroup layoutRoot = new DashboardLayoutGroup();
            DashboardLayoutTabContainer layoutTabContainer = new DashboardLayoutTabContainer();
            DashboardLayoutTabPage layoutTabPageProfil = new DashboardLayoutTabPage();
            DashboardLayoutItem layoutClients = new DashboardLayoutItem();
            DashboardLayoutGroup layoutProfilDroite = new DashboardLayoutGroup();
            DashboardLayoutGroup layoutProfilHaut = new DashboardLayoutGroup();
            DashboardLayoutGroup layoutCartesGraphique = new DashboardLayoutGroup();
            DashboardLayoutItem layoutCartes = new DashboardLayoutItem();
            DashboardLayoutItem layoutGraphique = new DashboardLayoutItem();
            DashboardLayoutItem layoutPointe = new DashboardLayoutItem();
            DashboardLayoutGroup layoutProfilBas = new DashboardLayoutGroup();
            DashboardLayoutItem layoutFactures = new DashboardLayoutItem();
            DashboardLayoutItem layoutVentesProduits = new DashboardLayoutItem();
            DashboardLayoutTabPage layoutTabPageFiltres = new DashboardLayoutTabPage();
            DashboardLayoutGroup layoutFiltresGauche = new DashboardLayoutGroup();
            DashboardLayoutItem layoutSuccursales = new DashboardLayoutItem();
            DashboardLayoutItem layoutVendeurs = new DashboardLayoutItem();
            DashboardLayoutItem layoutProjets = new DashboardLayoutItem();
            DashboardLayoutItem layoutTypeVente = new DashboardLayoutItem();
            DashboardLayoutGroup layoutFiltresDroite = new DashboardLayoutGroup();
            DashboardLayoutItem layoutProduits = new DashboardLayoutItem();
            DashboardLayoutItem layoutCategories = new DashboardLayoutItem();
            DashboardLayoutItem layoutRangeFilter = new DashboardLayoutItem();
            this.listBoxDashboardItem1 = new ListBoxDashboardItem();
            this.dashboardObjectDataSource1 = new DashboardObjectDataSource();
            this.dashboardTabPage1 = new DashboardTabPage();
            this.cardDashboardItem1 = new CardDashboardItem();
            this.chartDashboardItem1 = new ChartDashboardItem();
            this.pieDashboardItem1 = new PieDashboardItem();
            this.gridDashboardItem2 = new GridDashboardItem();
            this.gridDashboardItem1 = new GridDashboardItem();
            this.listBoxDashboardItem2 = new ListBoxDashboardItem();
            this.dashboardTabPage2 = new DashboardTabPage();
            this.listBoxDashboardItem3 = new ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new ListBoxDashboardItem();
            this.listBoxDashboardItem7 = new ListBoxDashboardItem();
            this.listBoxDashboardItem5 = new ListBoxDashboardItem();
            this.listBoxDashboardItem6 = new ListBoxDashboardItem();
            this.tabContainerDashboardItem1 = new TabContainerDashboardItem();
            this.rangeFilterDashboardItem1 = new RangeFilterDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardObjectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreJourPmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measurePlusHautCredit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentesChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureCreditsChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionCategoriePie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureTotalPie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionNumeroFacture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureSolde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureFactureDu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionSolde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProduit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureCout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureMajoration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfitBrut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureQteVendue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureQteRetourne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionQteRetourne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionQteVendue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionSuccursale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionVendeur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProjet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionTypeVente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProduitFiltre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionCategorieFiltre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateFiltre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measureTotalFiltre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            dimensionClient.DataMember = "Client";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimensionClient, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new Dimension[] { dimensionClient });
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.ListBoxType = ListBoxDashboardItemType.Radio;
            this.listBoxDashboardItem1.Name = "Clients";
            this.listBoxDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.listBoxDashboardItem1.ShowAllValue = false;
            // 
            // dashboardObjectDataSource1
            // 
            calcMajoration.Expression = "Iif(Sum([GetCoutTotal]) = 0, 1, (Sum([GetTotal]) - Sum([GetCoutTotal])) / Sum([GetCoutTotal]))";
            calcMajoration.Name = "majoration";
            calcProfitBrut.Expression = "(Sum([GetTotal]) - Sum([GetCoutTotal])) / Iif(Sum([GetTotal]) = 0, 1, Sum([GetTotal]))";
            calcProfitBrut.Name = "profit brute";
            calcNbreJourPmtPaid.Expression = "Sum([NbreJourPmt]) / Sum(Iif([TypeDeLigne] = 1, 1, 0))";
            calcNbreJourPmtPaid.Name = "NbreJourPmtPaid";
            calcFactureDuEnJours.Expression = "DateDiffDay([Date], Now())";
            calcFactureDuEnJours.Name = "factureDuEnJours";
            this.dashboardObjectDataSource1.CalculatedFields.AddRange(new CalculatedField[] { calcMajoration, calcProfitBrut, calcNbreJourPmtPaid, calcFactureDuEnJours });
            this.dashboardObjectDataSource1.ComponentName = "dashboardObjectDataSource1";
            this.dashboardObjectDataSource1.DataSource = typeof(Vente);
            this.dashboardObjectDataSource1.Name = "Object Data Source 1";
            // 
            // dashboardTabPage1
            // 
            this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
            this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage1.Name = "Profil";
            // 
            // cardDashboardItem1
            // 
            measureNbreJourPmt.DataMember = "NbreJourPmtPaid";
            measureNbreJourPmt.Name = "Moyenne (jours) pour acquitter le solde";
            measureNbreJourPmt.NumericFormat.FormatType = DataItemNumericFormatType.Number;
            measureNbreJourPmt.NumericFormat.IncludeGroupSeparator = true;
            measureNbreJourPmt.NumericFormat.Precision = 0;
            measureNbreJourPmt.NumericFormat.Unit = DataItemNumericUnit.Ones;
            templateNbreJourPmt.BottomSubValue1.DimensionIndex = 0;
            templateNbreJourPmt.BottomSubValue1.ValueType = CardRowDataElementType.AbsoluteVariation;
            templateNbreJourPmt.BottomSubValue1.Visible = true;
            templateNbreJourPmt.BottomSubValue2.DimensionIndex = 0;
            templateNbreJourPmt.BottomSubValue2.ValueType = CardRowDataElementType.PercentVariation;
            templateNbreJourPmt.BottomSubValue2.Visible = true;
            templateNbreJourPmt.BottomValue.DimensionIndex = 0;
            templateNbreJourPmt.BottomValue.ValueType = CardRowDataElementType.ActualValue;
            templateNbreJourPmt.BottomValue.Visible = true;
            templateNbreJourPmt.DeltaIndicator.Visible = true;
            templateNbreJourPmt.MainValue.DimensionIndex = 0;
            templateNbreJourPmt.MainValue.ValueType = CardRowDataElementType.Title;
            templateNbreJourPmt.MainValue.Visible = true;
            templateNbreJourPmt.MinWidth = 125;
            templateNbreJourPmt.Sparkline.Visible = true;
            templateNbreJourPmt.SubValue.DimensionIndex = 0;
            templateNbreJourPmt.SubValue.ValueType = CardRowDataElementType.Subtitle;
            templateNbreJourPmt.SubValue.Visible = true;
            cardNbreJourPmt.LayoutTemplate = templateNbreJourPmt;
            cardNbreJourPmt.AddDataItem("ActualValue", measureNbreJourPmt);
            measurePlusHautCredit.DataMember = "PlusHautCredit";
            measurePlusHautCredit.Name = "Crédit le plus élevé";
            measurePlusHautCredit.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measurePlusHautCredit.NumericFormat.IncludeGroupSeparator = true;
            measurePlusHautCredit.NumericFormat.Unit = DataItemNumericUnit.Ones;
            measurePlusHautCredit.SummaryType = SummaryType.Mode;
            templatePlusHautCredit.BottomSubValue1.DimensionIndex = 0;
            templatePlusHautCredit.BottomSubValue1.ValueType = CardRowDataElementType.AbsoluteVariation;
            templatePlusHautCredit.BottomSubValue1.Visible = true;
            templatePlusHautCredit.BottomSubValue2.DimensionIndex = 0;
            templatePlusHautCredit.BottomSubValue2.ValueType = CardRowDataElementType.PercentVariation;
            templatePlusHautCredit.BottomSubValue2.Visible = true;
            templatePlusHautCredit.BottomValue.DimensionIndex = 0;
            templatePlusHautCredit.BottomValue.ValueType = CardRowDataElementType.ActualValue;
            templatePlusHautCredit.BottomValue.Visible = true;
            templatePlusHautCredit.DeltaIndicator.Visible = true;
            templatePlusHautCredit.MainValue.DimensionIndex = 0;
            templatePlusHautCredit.MainValue.ValueType = CardRowDataElementType.Title;
            templatePlusHautCredit.MainValue.Visible = true;
            templatePlusHautCredit.MinWidth = 125;
            templatePlusHautCredit.Sparkline.Visible = true;
            templatePlusHautCredit.SubValue.DimensionIndex = 0;
            templatePlusHautCredit.SubValue.ValueType = CardRowDataElementType.Subtitle;
            templatePlusHautCredit.SubValue.Visible = true;
            cardPlusHautCredit.LayoutTemplate = templatePlusHautCredit;
            cardPlusHautCredit.AddDataItem("ActualValue", measurePlusHautCredit);
            this.cardDashboardItem1.Cards.AddRange(new Card[] { cardNbreJourPmt, cardPlusHautCredit });
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measureNbreJourPmt, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measurePlusHautCredit, "DataItem1");
            this.cardDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // chartDashboardItem1
            // 
            dimensionDateChart.DataMember = "Date";
            this.chartDashboardItem1.Arguments.AddRange(new Dimension[] { dimensionDateChart });
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measureVentesChart.DataMember = "Ventes";
            measureVentesChart.Name = "Ventes";
            measureVentesChart.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureVentesChart.NumericFormat.IncludeGroupSeparator = true;
            measureVentesChart.NumericFormat.Unit = DataItemNumericUnit.Ones;
            measureCreditsChart.DataMember = "Credits";
            measureCreditsChart.Name = "Crédits";
            measureCreditsChart.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureCreditsChart.NumericFormat.IncludeGroupSeparator = true;
            measureCreditsChart.NumericFormat.Unit = DataItemNumericUnit.Ones;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measureVentesChart, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(measureCreditsChart, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimensionDateChart, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Ventes & Crédits";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            seriesVentes.AddDataItem("Value", measureVentesChart);
            seriesCredits.AddDataItem("Value", measureCreditsChart);
            chartPane1.Series.AddRange(new ChartSeries[] { seriesVentes, seriesCredits });
            this.chartDashboardItem1.Panes.AddRange(new ChartPane[] { chartPane1 });
            this.chartDashboardItem1.ParentContainer = this.dashboardTabPage1;
            // 
            // pieDashboardItem1
            // 
            dimensionCategoriePie.DataMember = "GetDescriptionCategorie";
            this.pieDashboardItem1.Arguments.AddRange(new Dimension[] { dimensionCategoriePie });
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measureTotalPie.DataMember = "GetTotal";
            measureTotalPie.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureTotalPie.NumericFormat.IncludeGroupSeparator = true;
            measureTotalPie.NumericFormat.Unit = DataItemNumericUnit.Ones;
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(measureTotalPie, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(dimensionCategoriePie, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.LabelContentType = PieValueType.ArgumentAndPercent;
            this.pieDashboardItem1.Name = "Ventes par catégories";
            this.pieDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new Measure[] { measureTotalPie });
            // 
            // gridDashboardItem2
            // 
            dimensionDateFacture.DataMember = "Date";
            dimensionDateFacture.DateTimeGroupInterval = DateTimeGroupInterval.DayMonthYear;
            columnDateFacture.WidthType = GridColumnFixedWidthType.Weight;
            columnDateFacture.AddDataItem("Dimension", dimensionDateFacture);
            dimensionNumeroFacture.DataMember = "NumeroFacture";
            columnNumeroFacture.WidthType = GridColumnFixedWidthType.Weight;
            columnNumeroFacture.AddDataItem("Dimension", dimensionNumeroFacture);
            measureSolde.DataMember = "Solde";
            measureSolde.Name = "Solde";
            measureSolde.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureSolde.NumericFormat.IncludeGroupSeparator = true;
            measureSolde.NumericFormat.Unit = DataItemNumericUnit.Ones;
            totalSolde.TotalType = GridColumnTotalType.Auto;
            columnSolde.Totals.AddRange(new GridColumnTotal[] { totalSolde });
            columnSolde.WidthType = GridColumnFixedWidthType.Weight;
            columnSolde.AddDataItem("Measure", measureSolde);
            measureFactureDu.DataMember = "factureDuEnJours";
            measureFactureDu.Name = "Facture dûe depuis (jours)";
            measureFactureDu.NumericFormat.FormatType = DataItemNumericFormatType.Number;
            measureFactureDu.NumericFormat.IncludeGroupSeparator = true;
            measureFactureDu.NumericFormat.Precision = 0;
            measureFactureDu.NumericFormat.Unit = DataItemNumericUnit.Ones;
            columnFactureDu.WidthType = GridColumnFixedWidthType.Weight;
            columnFactureDu.AddDataItem("Measure", measureFactureDu);
            this.gridDashboardItem2.Columns.AddRange(new GridColumnBase[] { columnDateFacture, columnNumeroFacture, columnSolde, columnFactureDu });
            this.gridDashboardItem2.ComponentName = "gridDashboardItem2";
            dimensionSolde.DataMember = "Solde";
            this.gridDashboardItem2.DataItemRepository.Clear();
            this.gridDashboardItem2.DataItemRepository.Add(dimensionSolde, "DataItem3");
            this.gridDashboardItem2.DataItemRepository.Add(dimensionDateFacture, "DataItem1");
            this.gridDashboardItem2.DataItemRepository.Add(measureSolde, "DataItem2");
            this.gridDashboardItem2.DataItemRepository.Add(dimensionNumeroFacture, "DataItem0");
            this.gridDashboardItem2.DataItemRepository.Add(measureFactureDu, "DataItem4");
            this.gridDashboardItem2.DataSource = this.dashboardObjectDataSource1;
            this.gridDashboardItem2.FilterString = "[DataItem3] <> 0.0m And [DataItem3] Is Not Null";
            barFactureDu.NegativeStyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            barFactureDu.StyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            ruleFactureDu.Condition = barFactureDu;
            ruleFactureDu.DataItem = measureFactureDu;
            ruleFactureDu.Name = "FormatRule 1";
            this.gridDashboardItem2.FormatRules.AddRange(new GridItemFormatRule[] { ruleFactureDu });
            this.gridDashboardItem2.HiddenDimensions.AddRange(new Dimension[] { dimensionSolde });
            this.gridDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem2.Name = "Factures avec solde";
            this.gridDashboardItem2.ParentContainer = this.dashboardTabPage1;
            // 
            // gridDashboardItem1
            // 
            dimensionProduit.DataMember = "Produit";
            measureVentes.DataMember = "GetTotal";
            measureVentes.Name = "Ventes";
            measureVentes.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureVentes.NumericFormat.IncludeGroupSeparator = true;
            measureVentes.NumericFormat.Unit = DataItemNumericUnit.Ones;
            dimensionProduit.SortByMeasure = measureVentes;
            dimensionProduit.SortOrder = DimensionSortOrder.Descending;
            columnProduit.WidthType = GridColumnFixedWidthType.Weight;
            columnProduit.AddDataItem("Dimension", dimensionProduit);
            measureCout.DataMember = "GetCoutTotal";
            measureCout.Name = "Coût des ventes";
            measureCout.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureCout.NumericFormat.IncludeGroupSeparator = true;
            measureCout.NumericFormat.Unit = DataItemNumericUnit.Ones;
            columnCout.WidthType = GridColumnFixedWidthType.Weight;
            columnCout.AddDataItem("Measure", measureCout);
            columnVentes.WidthType = GridColumnFixedWidthType.Weight;
            columnVentes.AddDataItem("Measure", measureVentes);
            measureProfit.DataMember = "GetProfit";
            measureProfit.Name = "Profit";
            measureProfit.NumericFormat.FormatType = DataItemNumericFormatType.Currency;
            measureProfit.NumericFormat.IncludeGroupSeparator = true;
            measureProfit.NumericFormat.Unit = DataItemNumericUnit.Ones;
            columnProfit.WidthType = GridColumnFixedWidthType.Weight;
            columnProfit.AddDataItem("Measure", measureProfit);
            measureMajoration.DataMember = "majoration";
            measureMajoration.Name = "Majoration";
            measureMajoration.NumericFormat.FormatType = DataItemNumericFormatType.Percent;
            measureMajoration.NumericFormat.IncludeGroupSeparator = true;
            columnMajoration.WidthType = GridColumnFixedWidthType.Weight;
            columnMajoration.AddDataItem("Measure", measureMajoration);
            measureProfitBrut.DataMember = "profit brute";
            measureProfitBrut.Name = "Profit brut";
            measureProfitBrut.NumericFormat.FormatType = DataItemNumericFormatType.Percent;
            measureProfitBrut.NumericFormat.IncludeGroupSeparator = true;
            columnProfitBrut.WidthType = GridColumnFixedWidthType.Weight;
            columnProfitBrut.AddDataItem("Measure", measureProfitBrut);
            measureQteVendue.DataMember = "QteVenduePos";
            measureQteVendue.Name = "Qté vendue";
            measureQteVendue.NumericFormat.FormatType = DataItemNumericFormatType.Number;
            measureQteVendue.NumericFormat.IncludeGroupSeparator = true;
            measureQteVendue.NumericFormat.Unit = DataItemNumericUnit.Ones;
            columnQteVendue.WidthType = GridColumnFixedWidthType.Weight;
            columnQteVendue.AddDataItem("Measure", measureQteVendue);
            measureQteRetourne.DataMember = "QteRetourne";
            measureQteRetourne.Name = "Qté retournée";
            measureQteRetourne.NumericFormat.FormatType = DataItemNumericFormatType.Number;
            measureQteRetourne.NumericFormat.IncludeGroupSeparator = true;
            measureQteRetourne.NumericFormat.Unit = DataItemNumericUnit.Ones;
            columnQteRetourne.WidthType = GridColumnFixedWidthType.Weight;
            columnQteRetourne.AddDataItem("Measure", measureQteRetourne);
            this.gridDashboardItem1.Columns.AddRange(new GridColumnBase[] { columnProduit, columnCout, columnVentes, columnProfit, columnMajoration, columnProfitBrut, columnQteVendue, columnQteRetourne });
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            dimensionQteRetourne.DataMember = "QteRetourne";
            dimensionQteVendue.DataMember = "QteVenduePos";
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimensionProduit, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measureCout, "DataItem1");
            this.gridDashboardItem1.DataItemRepository.Add(measureVentes, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(measureProfit, "DataItem3");
            this.gridDashboardItem1.DataItemRepository.Add(measureMajoration, "DataItem4");
            this.gridDashboardItem1.DataItemRepository.Add(measureProfitBrut, "DataItem5");
            this.gridDashboardItem1.DataItemRepository.Add(measureQteRetourne, "DataItem7");
            this.gridDashboardItem1.DataItemRepository.Add(measureQteVendue, "DataItem6");
            this.gridDashboardItem1.DataItemRepository.Add(dimensionQteRetourne, "DataItem8");
            this.gridDashboardItem1.DataItemRepository.Add(dimensionQteVendue, "DataItem9");
            this.gridDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            this.gridDashboardItem1.FilterString = "[DataItem9] > 0.0m Or [DataItem8] > 0.0m";
            barVentes.NegativeStyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            barVentes.StyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleGreen;
            ruleVentes.Condition = barVentes;
            ruleVentes.DataItem = measureVentes;
            ruleVentes.Name = "FormatRule 1";
            barInactive.NegativeStyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            barInactive.StyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleGreen;
            ruleBarInactive.Condition = barInactive;
            ruleBarInactive.Enabled = false;
            ruleBarInactive.Name = "FormatRule 2";
            conditionTop7.Rank = new decimal(new int[] { 7, 0, 0, 0 });
            conditionTop7.RankType = DashboardFormatConditionValueType.Number;
            iconTop7.IconType = FormatConditionIconType.IndicatorYellowExclamation;
            conditionTop7.StyleSettings = iconTop7;
            ruleTop7.Condition = conditionTop7;
            ruleTop7.DataItem = measureMajoration;
            ruleTop7.Name = "FormatRule 3";
            conditionTop3.Rank = new decimal(new int[] { 3, 0, 0, 0 });
            conditionTop3.RankType = DashboardFormatConditionValueType.Number;
            iconTop3.IconType = FormatConditionIconType.IndicatorGreenCheck;
            conditionTop3.StyleSettings = iconTop3;
            ruleTop3.Condition = conditionTop3;
            ruleTop3.DataItem = measureMajoration;
            ruleTop3.Name = "FormatRule 4";
            barQteRetourne.NegativeStyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            barQteRetourne.StyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            ruleQteRetourne.Condition = barQteRetourne;
            ruleQteRetourne.DataItem = measureQteRetourne;
            ruleQteRetourne.Name = "FormatRule 5";
            barQteVendue.NegativeStyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleRed;
            barQteVendue.StyleSettings.PredefinedColor = FormatConditionAppearanceType.PaleGreen;
            ruleQteVendue.Condition = barQteVendue;
            ruleQteVendue.DataItem = measureQteVendue;
            ruleQteVendue.Name = "FormatRule 6";
            this.gridDashboardItem1.FormatRules.AddRange(new GridItemFormatRule[] { ruleVentes, ruleBarInactive, ruleTop7, ruleTop3, ruleQteRetourne, ruleQteVendue });
            this.gridDashboardItem1.HiddenDimensions.AddRange(new Dimension[] { dimensionQteRetourne, dimensionQteVendue });
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.Name = "Ventes par produits";
            this.gridDashboardItem1.ParentContainer = this.dashboardTabPage1;
            // 
            // listBoxDashboardItem2
            // 
            this.listBoxDashboardItem2.ComponentName = "listBoxDashboardItem2";
            dimensionSuccursale.DataMember = "Succursale";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimensionSuccursale, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new Dimension[] { dimensionSuccursale });
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Succursales";
            this.listBoxDashboardItem2.ParentContainer = this.dashboardTabPage2;
            // 
            // dashboardTabPage2
            // 
            this.dashboardTabPage2.ComponentName = "dashboardTabPage2";
            this.dashboardTabPage2.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage2.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage2.Name = "Filtres";
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            dimensionVendeur.DataMember = "Vendeur";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimensionVendeur, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new Dimension[] { dimensionVendeur });
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Vendeurs";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardTabPage2;
            // 
            // listBoxDashboardItem4
            // 
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            dimensionProjet.DataMember = "Projet";
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimensionProjet, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new Dimension[] { dimensionProjet });
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Projet";
            this.listBoxDashboardItem4.ParentContainer = this.dashboardTabPage2;
            // 
            // listBoxDashboardItem7
            // 
            this.listBoxDashboardItem7.ComponentName = "listBoxDashboardItem7";
            dimensionTypeVente.DataMember = "GetTypeVente";
            this.listBoxDashboardItem7.DataItemRepository.Clear();
            this.listBoxDashboardItem7.DataItemRepository.Add(dimensionTypeVente, "DataItem0");
            this.listBoxDashboardItem7.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem7.FilterDimensions.AddRange(new Dimension[] { dimensionTypeVente });
            this.listBoxDashboardItem7.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem7.Name = "Type de vente";
            this.listBoxDashboardItem7.ParentContainer = this.dashboardTabPage2;
            // 
            // listBoxDashboardItem5
            // 
            this.listBoxDashboardItem5.ComponentName = "listBoxDashboardItem5";
            dimensionProduitFiltre.DataMember = "Produit";
            this.listBoxDashboardItem5.DataItemRepository.Clear();
            this.listBoxDashboardItem5.DataItemRepository.Add(dimensionProduitFiltre, "DataItem0");
            this.listBoxDashboardItem5.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem5.FilterDimensions.AddRange(new Dimension[] { dimensionProduitFiltre });
            this.listBoxDashboardItem5.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem5.Name = "Produits";
            this.listBoxDashboardItem5.ParentContainer = this.dashboardTabPage2;
            // 
            // listBoxDashboardItem6
            // 
            this.listBoxDashboardItem6.ComponentName = "listBoxDashboardItem6";
            dimensionCategorieFiltre.DataMember = "GetDescriptionCategorie";
            this.listBoxDashboardItem6.DataItemRepository.Clear();
            this.listBoxDashboardItem6.DataItemRepository.Add(dimensionCategorieFiltre, "DataItem0");
            this.listBoxDashboardItem6.DataSource = this.dashboardObjectDataSource1;
            this.listBoxDashboardItem6.FilterDimensions.AddRange(new Dimension[] { dimensionCategorieFiltre });
            this.listBoxDashboardItem6.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem6.Name = "Catégories";
            this.listBoxDashboardItem6.ParentContainer = this.dashboardTabPage2;
            // 
            // tabContainerDashboardItem1
            // 
            this.tabContainerDashboardItem1.ComponentName = "tabContainerDashboardItem1";
            this.tabContainerDashboardItem1.Name = "Tab Container 1";
            this.tabContainerDashboardItem1.TabPages.AddRange(new DashboardTabPage[] { this.dashboardTabPage1, this.dashboardTabPage2 });
            // 
            // rangeFilterDashboardItem1
            // 
            dimensionDateFiltre.DataMember = "Date";
            dimensionDateFiltre.DateTimeGroupInterval = DateTimeGroupInterval.DayMonthYear;
            this.rangeFilterDashboardItem1.Argument = dimensionDateFiltre;
            this.rangeFilterDashboardItem1.ComponentName = "rangeFilterDashboardItem1";
            measureTotalFiltre.DataMember = "GetTotal";
            this.rangeFilterDashboardItem1.DataItemRepository.Clear();
            this.rangeFilterDashboardItem1.DataItemRepository.Add(measureTotalFiltre, "DataItem0");
            this.rangeFilterDashboardItem1.DataItemRepository.Add(dimensionDateFiltre, "DataItem1");
            this.rangeFilterDashboardItem1.DataSource = this.dashboardObjectDataSource1;
            limitYearToDateEnd.Interval = DateTimeInterval.Day;
            limitYearToDateEnd.Offset = 1;
            periodYearToDate.End = limitYearToDateEnd;
            periodYearToDate.Name = "Year-to-date";
            periodYearToDate.Start = limitYearToDateStart;
            periodLastYear.End = limitLastYearEnd;
            periodLastYear.Name = "Last Year";
            limitLastYearStart.Offset = -1;
            periodLastYear.Start = limitLastYearStart;
            periodLast2Years.End = limitLast2YearsEnd;
            periodLast2Years.Name = "Last 2 Years";
            limitLast2YearsStart.Offset = -2;
            periodLast2Years.Start = limitLast2YearsStart;
            periodLast3Years.End = limitLast3YearsEnd;
            periodLast3Years.Name = "Last 3 Years";
            limitLast3YearsStart.Offset = -3;
            periodLast3Years.Start = limitLast3YearsStart;
            this.rangeFilterDashboardItem1.DateTimePeriods.AddRange(new DateTimePeriod[] { periodYearToDate, periodLastYear, periodLast2Years, periodLast3Years });
            this.rangeFilterDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterDashboardItem1.Name = "Range Filter 1";
            seriesFiltre.SeriesType = SimpleSeriesType.Line;
            seriesFiltre.AddDataItem("Value", measureTotalFiltre);
            this.rangeFilterDashboardItem1.Series.AddRange(new SimpleSeries[] { seriesFiltre });
            // 
            // Dashboard_Profil_Client
            // 
            this.DataSources.AddRange(new IDashboardDataSource[] { this.dashboardObjectDataSource1 });
            this.Items.AddRange(new DashboardItem[] { this.rangeFilterDashboardItem1, this.listBoxDashboardItem1, this.pieDashboardItem1, this.gridDashboardItem1, this.cardDashboardItem1, this.gridDashboardItem2, this.tabContainerDashboardItem1, this.listBoxDashboardItem2, this.listBoxDashboardItem3, this.listBoxDashboardItem4, this.listBoxDashboardItem5, this.listBoxDashboardItem6, this.listBoxDashboardItem7, this.chartDashboardItem1 });
            layoutClients.DashboardItem = this.listBoxDashboardItem1;
            layoutClients.Weight = 17.272727272727273D;
            layoutCartes.DashboardItem = this.cardDashboardItem1;
            layoutCartes.Weight = 24.43946188340807D;
            layoutGraphique.DashboardItem = this.chartDashboardItem1;
            layoutGraphique.Weight = 75.56053811659193D;
            layoutCartesGraphique.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutCartes, layoutGraphique });
            layoutCartesGraphique.DashboardItem = null;
            layoutCartesGraphique.Orientation = DashboardLayoutGroupOrientation.Vertical;
            layoutCartesGraphique.Weight = 33.3943833943834D;
            layoutPointe.DashboardItem = this.pieDashboardItem1;
            layoutPointe.Weight = 66.6056166056166D;
            layoutProfilHaut.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutCartesGraphique, layoutPointe });
            layoutProfilHaut.DashboardItem = null;
            layoutProfilHaut.Weight = 50.08422234699607D;
            layoutFactures.DashboardItem = this.gridDashboardItem2;
            layoutFactures.Weight = 33.3943833943834D;
            layoutVentesProduits.DashboardItem = this.gridDashboardItem1;
            layoutVentesProduits.Weight = 66.6056166056166D;
            layoutProfilBas.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutFactures, layoutVentesProduits });
            layoutProfilBas.DashboardItem = null;
            layoutProfilBas.Weight = 49.91577765300393D;
            layoutProfilDroite.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutProfilHaut, layoutProfilBas });
            layoutProfilDroite.DashboardItem = null;
            layoutProfilDroite.Orientation = DashboardLayoutGroupOrientation.Vertical;
            layoutProfilDroite.Weight = 82.72727272727273D;
            layoutTabPageProfil.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutClients, layoutProfilDroite });
            layoutTabPageProfil.DashboardItem = this.dashboardTabPage1;
            layoutTabPageProfil.Weight = 100D;
            layoutSuccursales.DashboardItem = this.listBoxDashboardItem2;
            layoutSuccursales.Weight = 19.3149915777653D;
            layoutVendeurs.DashboardItem = this.listBoxDashboardItem3;
            layoutVendeurs.Weight = 42.167321729365526D;
            layoutProjets.DashboardItem = this.listBoxDashboardItem4;
            layoutProjets.Weight = 19.202695115103875D;
            layoutTypeVente.DashboardItem = this.listBoxDashboardItem7;
            layoutTypeVente.Weight = 19.3149915777653D;
            layoutFiltresGauche.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutSuccursales, layoutVendeurs, layoutProjets, layoutTypeVente });
            layoutFiltresGauche.DashboardItem = null;
            layoutFiltresGauche.Orientation = DashboardLayoutGroupOrientation.Vertical;
            layoutFiltresGauche.Weight = 26.666666666666668D;
            layoutProduits.DashboardItem = this.listBoxDashboardItem5;
            layoutProduits.Weight = 60.53719008264463D;
            layoutCategories.DashboardItem = this.listBoxDashboardItem6;
            layoutCategories.Weight = 39.46280991735537D;
            layoutFiltresDroite.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutProduits, layoutCategories });
            layoutFiltresDroite.DashboardItem = null;
            layoutFiltresDroite.Weight = 73.33333333333333D;
            layoutTabPageFiltres.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutFiltresGauche, layoutFiltresDroite });
            layoutTabPageFiltres.DashboardItem = this.dashboardTabPage2;
            layoutTabPageFiltres.Weight = 100D;
            layoutTabContainer.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutTabPageProfil, layoutTabPageFiltres });
            layoutTabContainer.DashboardItem = this.tabContainerDashboardItem1;
            layoutTabContainer.Weight = 91.45D;
            layoutRangeFilter.DashboardItem = this.rangeFilterDashboardItem1;
            layoutRangeFilter.Weight = 8.55D;
            layoutRoot.ChildNodes.AddRange(new DashboardLayoutNode[] { layoutTabContainer, layoutRangeFilter });
            layoutRoot.DashboardItem = null;
            layoutRoot.Orientation = DashboardLayoutGroupOrientation.Vertical;
            layoutRoot.Weight = 100D;
            this.LayoutRoot = layoutRoot;
            this.Title.Text = "Profil du client";
            ((System.ComponentModel.ISupportInitialize)(dimensionClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardObjectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureNbreJourPmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measurePlusHautCredit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentesChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureCreditsChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionCategoriePie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureTotalPie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionNumeroFacture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureSolde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureFactureDu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionSolde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureVentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProduit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureCout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureMajoration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureProfitBrut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureQteVendue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureQteRetourne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionQteRetourne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionQteVendue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionSuccursale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionVendeur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProjet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionTypeVente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionProduitFiltre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionCategorieFiltre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimensionDateFiltre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measureTotalFiltre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
