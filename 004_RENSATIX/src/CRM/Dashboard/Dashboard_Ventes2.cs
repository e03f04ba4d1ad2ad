/*
 * Builds a DevExpress sales dashboard from MySQL invoice lines over a window that runs from
 * January 1 five years back to now. The constructor sets up the dashboard items, sets English
 * captions when that language is active, and loads the rows once. It binds the full list to
 * dsVentes and the subset tied to a contractor project to dsProjets. GetLstVentes also writes the
 * dashboard title, which updateDate can later rewrite without reloading data.
 * ChangeDateGroupByMonthYear and ChangeDateGroupByYear only change how the two bar charts bucket
 * dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using DevExpress.DashboardCommon;
using MySqlConnector;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.CRM.Dashboard
{
    public partial class Dashboard_Ventes2 : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// dsVentes holds every loaded sale. dsProjets, below, holds only the project-linked
        /// subset. The item fields must be non-null before ChargerTraduction runs, because it
        /// dereferences them by fixed index.
        /// </summary>
        private DashboardObjectDataSource dsVentes;
        private ChartDashboardItem chartDashboardItem1;
        private RangeFilterDashboardItem rangeFilterDashboardItem1;
        private GridDashboardItem gridDashboardItem1;
        private DashboardTabPage dashboardTabPage1;
        private TabContainerDashboardItem tabContainerDashboardItem1;
        private CardDashboardItem cardDashboardItem1;
        private ScatterChartDashboardItem scatterChartDashboardItem2;
        private PieDashboardItem pieDashboardItem1;
        private GridDashboardItem gridDashboardItem2;
        private DashboardTabPage dashboardTabPage2;
        private DashboardTabPage dashboardTabPage3;
        private ChartDashboardItem chartDashboardItem4;
        private PieDashboardItem pieDashboardItem2;
        private ListBoxDashboardItem listBoxDashboardItem1;
        private ListBoxDashboardItem listBoxDashboardItem2;
        private ListBoxDashboardItem listBoxDashboardItem3;
        private ListBoxDashboardItem listBoxDashboardItem4;
        private ListBoxDashboardItem listBoxDashboardItem5;
        private ListBoxDashboardItem listBoxDashboardItem6;
        private ListBoxDashboardItem listBoxDashboardItem7;
        private DashboardObjectDataSource dsProjets;
        private GridDashboardItem gridDashboardItem3;
        private ListBoxDashboardItem listBoxDashboardItem8;
        private DashboardTabPage dashboardTabPage4;
        private GridDashboardItem gridDashboardItem4;
        private GridDashboardItem gridDashboardItem5;
        private GridDashboardItem gridDashboardItem6;
        private ListBoxDashboardItem listBoxDashboardItem9;
        private ListBoxDashboardItem listBoxDashboardItem10;
        private ListBoxDashboardItem listBoxDashboardItem11;
        private IContainer components = null;

        public Dashboard_Ventes2()
        {
            // Must come first, since ChargerTraduction and the two DataSource assignments
            // dereference the fields it prepares.
            InitializeComponent();
            ChargerTraduction();
            // Called with the default null database and address, which are passed as-is to
            // Connexion. The call also overwrites Title with the default five-year window.
            List<Vente> lstVentes = GetLstVentes(Langue.IsAnglais());
            // The query turns a missing contractor project into the literal "N/A", so this keeps
            // only project-linked sales. A project whose real name is "N/A" would be dropped as
            // well.
            List<Vente> lstVentesProjet = lstVentes.FindAll(v => v.Projet != "N/A");
            dsVentes.DataSource = lstVentes;
            dsProjets.DataSource = lstVentesProjet;
        }

        /// <summary>
        /// Does nothing unless English is active, so the French captions already on the items stay
        /// as they are. Every lookup uses a fixed position in TabPages, Cards, Columns or Series,
        /// so reordering items in the layout mislabels them or throws an index exception. Card 2
        /// and column 3 of the product grids are not renamed here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                tabContainerDashboardItem1.TabPages[0].Name = "Sales && Performance";
                tabContainerDashboardItem1.TabPages[1].Name = "Sales && Performance ...";
                tabContainerDashboardItem1.TabPages[3].Name = "Sales && Performance ...";
                // Tab position 2 is the filter page, and positions 1 and 3 get the same caption,
                // so the order here follows the tab indices rather than the display wording.
                tabContainerDashboardItem1.TabPages[2].Name = "Filters";
                cardDashboardItem1.Cards[0].Name = "Sales";
                cardDashboardItem1.Cards[1].Name = "Cost of Sales";
                cardDashboardItem1.Cards[3].Name = "Markup";
                cardDashboardItem1.Cards[4].Name = "Gross Profit";
                cardDashboardItem1.Cards[5].Name = "Qty Sold";
                pieDashboardItem1.Name = "By Branches";
                gridDashboardItem1.Name = "By Salesperson";
                gridDashboardItem1.Columns[0].Name = "Salesperson";
                gridDashboardItem1.Columns[1].Name = "Sales";
                gridDashboardItem1.Columns[2].Name = "Markup";
                chartDashboardItem1.Panes[0].Series[0].Name = "Sales";
                chartDashboardItem1.Panes[0].Series[1].Name = "Cost of Sales";
                chartDashboardItem4.Name = "By Categories";
                chartDashboardItem4.Panes[0].Series[0].Name = "Sales";
                scatterChartDashboardItem2.Name = "Projects";
                scatterChartDashboardItem2.AxisY.Title = "Sales";
                scatterChartDashboardItem2.AxisX.Title = "Cost of Sales";
                pieDashboardItem2.Name = "Categories";
                gridDashboardItem2.Name = "Products";
                gridDashboardItem2.Columns[0].Name = "Products";
                gridDashboardItem2.Columns[1].Name = "Cost of Sales";
                gridDashboardItem2.Columns[2].Name = "Sales";
                gridDashboardItem2.Columns[4].Name = "Markup";
                gridDashboardItem2.Columns[5].Name = "Gross Profit";
                gridDashboardItem2.Columns[6].Name = "Quantity Sold";
                gridDashboardItem4.Columns[1].Name = "Cost of Sales";
                gridDashboardItem4.Columns[2].Name = "Sales";
                gridDashboardItem4.Columns[4].Name = "Markup";
                gridDashboardItem4.Columns[5].Name = "Gross Profit";
                gridDashboardItem4.Columns[6].Name = "Quantity Sold";
                gridDashboardItem5.Columns[1].Name = "Cost of Sales";
                gridDashboardItem5.Columns[2].Name = "Sales";
                gridDashboardItem5.Columns[4].Name = "Markup";
                gridDashboardItem5.Columns[5].Name = "Gross Profit";
                gridDashboardItem5.Columns[6].Name = "Quantity Sold";
                gridDashboardItem6.Columns[1].Name = "Cost of Sales";
                gridDashboardItem6.Columns[2].Name = "Sales";
                gridDashboardItem6.Columns[4].Name = "Markup";
                gridDashboardItem6.Columns[5].Name = "Gross Profit";
                gridDashboardItem6.Columns[6].Name = "Quantity Sold";
                listBoxDashboardItem1.Name = "Branches";
                listBoxDashboardItem2.Name = "Salesperson";
                listBoxDashboardItem3.Name = "Projects";
                listBoxDashboardItem4.Name = "Products";
                listBoxDashboardItem5.Name = "Categories";
                listBoxDashboardItem6.Name = "Customers";
                listBoxDashboardItem7.Name = "Suppliers";
            }
        }

        public void ChangeDateGroupByMonthYear()
        {
            // Assumes argument 0 of both charts is a date dimension. The scatter chart and the
            // grids keep their own grouping.
            chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DateTimeGroupInterval.MonthYear;
            chartDashboardItem4.Arguments[0].DateTimeGroupInterval = DateTimeGroupInterval.MonthYear;
        }

        public void ChangeDateGroupByYear()
        {
            chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DateTimeGroupInterval.Year;
            chartDashboardItem4.Arguments[0].DateTimeGroupInterval = DateTimeGroupInterval.Year;
        }

        /// <summary>
        /// Only rewrites the title, in the same format GetLstVentes uses. The loaded rows stay
        /// limited to the window chosen at construction.
        /// </summary>
        public void updateDate(DateTime du, DateTime au)
        {
            Title.Text = Langue.IsAnglais() ? String.Format("Cumulative Sales of - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : String.Format("Ventes cumulées du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());
        }

        /// <summary>
        /// Returns one Vente per invoice line for the rolling window. Regular invoices and
        /// flat-rate invoices come back together through one UNION ALL query, and each column is
        /// read by ordinal. isAnglais only picks the title language, since both French and English
        /// descriptions are always loaded.
        /// </summary>
        public List<Vente> GetLstVentes(bool isAnglais, string database = null, string address = null)
        {
            DateTime du, au = DateTime.Now;
            DateTime date = DateTime.Now;
            // If the current year is Y, du becomes January 1 of Y minus 5, so the window holds
            // five full past years plus the current year to date.
            date = date.AddYears(-5);
            du = new DateTime(date.Year, 1, 1);
            Title.Text = isAnglais ? String.Format("Cumulative Sales of - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : String.Format("Ventes cumulées du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());
            using (var conn = new Connexion(database, address))
            {
                var cmd = conn.MySqlCommande;
                // Both parameters are typed Date and given .Date, and the query compares
                // date(f.date), so the whole current day is included whatever its time.
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                // Both branches keep only invoices recorded in the general ledger whose lines have
                // a cost or a price. Inner joins on user, branch and client drop lines missing any
                // of them. Clients of type 1 show nom alone, others show prenom and nom. The first
                // branch takes invoices whose type is not 2 and returns 0 in column 14. The second
                // branch takes type 2 invoices through detail_forfaitaire. Its quantity is the
                // flat billed price scaled against the line's net amount: qte 2, prix 50, escompte
                // 0.1 and vendant_facture 81 give 162 / 90 = 1.8, with discount forced to 0.
                // Column 14 likewise divides the flat cost by qte times cost plus transport. In
                // MySQL, division by zero yields NULL, which the outer ifnull turns into 0.
                cmd.CommandText =
                    @"select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date, ifnull(dtl.prix, 0), ifnull(dtl.escompte, 0), 
                    ifnull(dtl.qte_vendue, 0), ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), if (cli.type_client = 1, ifnull(cli.nom, ''), 
                    concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ), ifnull(p.descriptionfr, 'N/A'), ifnull(dtl.cout, 0), 
                    ifnull(dtl.provision_transport, 0), ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 0, f.type, 
                    concat(u.prenom, ' ', u.nom), s.nom, ifnull(pro.nom, 'N/A'), ifnull(fourn.nom, 'N/A'),ifnull(p.collection, 'N/A'),ifnull(p.style,'N/A'),ifnull(p.longueur,0),ifnull(p.largeur,0),ifnull(p.epaisseur,0)
                    from transactions_facture as f
                    join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                    join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null)
                    join transactions as t on t.idtransactions = f.idtransaction
                    join usager as u on u.id = t.idusager_vendeur
                    join succursale as s on s.numero = t.idsuccursale
                    left join projet_contracteur as pro on pro.id = t.idprojet_contracteur
                    left join typeentite as ty on ty.id = t.idtype_vente
                    left join produit as p on p.id = dtl.idproduit
                    left join categories as c on c.idcategories = p.categorieproduit
                    left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur
                    join client_s as cli on cli.idclient = ins.idclient
                    left join stock as stck on stck.id = dtl.idstock
                    where f.type <> 2 and date(f.date) between @du and @au
                    union all
                    select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date, ifnull(dtl.prix, 0), 0, 
                    ifnull((dtl.qte_vendue * dtlF.vendant_facture) / (cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) 
                    - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0), ifnull(c.descriptionfr, 'N/A'), 
                    ifnull(c.descriptionan, 'N/A'), if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), 
                    ' ', ifnull(cli.nom, '')) ), ifnull(p.descriptionfr, 'N/A'), ifnull(dtl.cout, 0), 
                    ifnull(dtl.provision_transport, 0), ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 
                    ifnull((ifnull(dtl.qte_vendue, 0) * dtlF.coutant_facture) / cast(ifnull(dtl.qte_vendue, 0) 
                    * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)), 0), f.type, concat(u.prenom, ' ', u.nom), s.nom, 
                    ifnull(pro.nom, 'N/A'), ifnull(fourn.nom, 'N/A'),ifnull(p.collection, 'N/A'),
                    ifnull(p.style,'N/A'),
                    ifnull(p.longueur,0),
                    ifnull(p.largeur,0),
                    ifnull(p.epaisseur,0)
                    from transactions_facture as f
                    join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1
                    join detail_forfaitaire as dtlF on dtlF.facture = f.numero
                    join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null 
                    or dtl.prix is not null)
                    join transactions as t on t.idtransactions = f.idtransaction
                    join usager as u on u.id = t.idusager_vendeur
                    join succursale as s on s.numero = t.idsuccursale
                    left join projet_contracteur as pro on pro.id = t.idprojet_contracteur
                    left join typeentite as ty on ty.id = t.idtype_vente
                    left join produit as p on p.id = dtl.idproduit
                    left join categories as c on c.idcategories = p.categorieproduit
                    left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur
                    join client_s as cli on cli.idclient = ins.idclient
                    left join stock as stck on stck.id = dtl.idstock
                    where f.type = 2 and date(f.date) between @du and @au;";
                // The command comes from the Connexion wrapper with its connection still closed,
                // so it is opened explicitly just before reading.
                cmd.Connection.Open();
                var Reader = cmd.ExecuteReader();
                List<Vente> result = new List<Vente>();
                while (Reader.Read())
                {
                    Vente v = new Vente();
                    // Ordinals must match the select list order in both branches, and UNION ALL
                    // makes the first branch's column order apply to the whole result.
                    v.IdProduit = Reader.GetInt32(0);
                    v.IdCategorie = Reader.GetInt32(1);
                    v.Date = Reader.GetDateTime(2);
                    v.PrixUnitaire = Reader.GetDecimal(3);
                    v.Escompte = Reader.GetDecimal(4);
                    v.Quantite = Reader.GetDecimal(5);
                    v.SetDescriptionFr(Reader.GetString(6));
                    v.SetDescriptionAn(Reader.GetString(7));
                    v.Client = Reader.GetString(8);
                    v.Produit = Reader.GetString(9);
                    v.SetCout(Reader.GetDecimal(10));
                    v.SetProvisionTransport(Reader.GetDecimal(11));
                    v.SetTypeVenteFr(Reader.GetString(12));
                    v.SetTypeVenteAn(Reader.GetString(13));
                    // Column 14 is 0 for regular invoices and, for flat-rate invoices, the cost
                    // ratio computed by the second branch.
                    v.SetQuantiteCoutForfaitaire(Reader.GetDecimal(14));
                    // f.type is read as a 16-bit value and cast to the enum. Type 2 is the value
                    // the query routes through the flat-rate branch.
                    v.TypeFacture = (Facture.TypeDeFacture)Reader.GetInt16(15);
                    v.Vendeur = Reader.GetString(16);
                    v.Succursale = Reader.GetString(17);
                    v.Projet = Reader.GetString(18);
                    v.Fournisseur = Reader.GetString(19);
                    v.Collection = Reader.GetString(20);
                    v.Style = Reader.GetString(21);
                    v.Longueur = Reader.GetDecimal(22);
                    v.Largeur = Reader.GetDecimal(23);
                    v.Epaisseur = Reader.GetDecimal(24);

                    // ifnull in the query only replaces NULL, so empty or blank collection and
                    // style values are normalized here to "N/A". They then group with the missing
                    // ones.
                    if (string.IsNullOrWhiteSpace(v.Collection)) v.Collection = "N/A";
                    if (string.IsNullOrWhiteSpace(v.Style)) v.Style = "N/A";
                    result.Add(v);
                }
                // Parameters are cleared after closing, so the same command object no longer
                // carries @du and @au for any later use.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return result;
            }
        }
    }
}
