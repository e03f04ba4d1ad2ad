using System;
using System.Collections.Generic;
using Interfaces;
using MySqlConnector;

namespace RENSATIX.CRM.Dashboard {
    partial class Dashboard_achats_service {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        public Dashboard_achats_service() {
            InitializeComponent();

            //Ces deux lignes sont très importantes pour pouvoir charger mes valeurs dans le datasouce.
            ChargerTraduction();

            List<Achats> leEnregistrement = GetLstAchats();
            dsAchats.DataSource = leEnregistrement;

        }
        public List<Achats> GetLstAchats() {


           
            DateTime dateDebut, dateFin;

            DateTime dateActuelle = DateTime.Now;

            //Je vais chercher les 5 dernières années. Parfois les années n'ont pas de données, alors les filtres ajoutent des filtres supplémentaires pour ne pas que le logiciel arrête de s'exécuter
            dateActuelle = dateActuelle.AddYears(-5);

            dateDebut = new DateTime(dateActuelle.Year, 1, 1);
            dateFin = DateTime.Now;

            //Changer le nom du dashboard
            if (Langue.IsAnglais()) {
                this.Title.Text = string.Format("Cumulative Purchases of - {0} to {1}", dateDebut.ToLongDateString(), dateFin.ToLongDateString());
            } else {
                this.Title.Text = string.Format("Achats cumulées du {0} au {1}", dateDebut.ToLongDateString(), dateFin.ToLongDateString());

            }

            using (Connexion connexion = new Connexion(true)) {// pour aller chercher les donnés du

                MySqlCommand cmd = connexion.MySqlCommande;

                // le Credit: pour les factures de fournisseurs
                // le Debit: pour les factures de clients

                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = dateDebut.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = dateFin.Date;
                cmd.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;

                //Liste des achats de services
                cmd.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = 1;

                cmd.CommandText = "select pf.date, ifnull(f.nom_affichage, f.nom) Fournisseur, " +
                    "ifnull(cat.descriptionfr, 'N/A'), " +
                    "ifnull(cat.descriptionan, 'N/A'), " +
                    "ifnull(dtlIns.description, 'N/A'), " +
                    "dtl.montant_paye, 0, " +
                    "cast(dtlIns.quantite * dtl.montant_paye / (cast(dtlIns.quantite * dtlIns.cout as decimal(10, 2))) as decimal(10, 2)), " +
                    "s.nom " +
                    "from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f " +
                    "on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn " +
                    "join fournisseur_s_facture_detail as dtl " +
                    "on dtl.idfacture = pf.idfacture " +

                    "join transactions_installation_detaille as dtlIns " +
                    "on dtlIns.idtransactions_installation_detaille = dtl.idinstallation_detaille " +
                    "join transactions_detail as dtlTransac " +
                    "on dtlTransac.idtransactions_detail = dtlIns.idlignetransaction " +
                    "join transactions as t " +
                    "on t.idtransactions = dtlTransac.idtransaction " +
                    "join succursale as s " +
                    "on s.numero = t.idsuccursale " +

                    "left join produit as p " +
                    "on p.id = dtlIns.idproduit " +
                    "left join categories as cat " +
                    "on cat.idcategories = p.categorieproduit " +

                    "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 " +

                    "union all " +
                    "select pf.date, ifnull(f.nom_affichage, f.nom) Fournisseur, " +
                    "ifnull(cat.descriptionfr, 'N/A'), " +
                    "ifnull(cat.descriptionan, 'N/A'), " +
                    "ifnull(dtlTransac.description, 'N/A'), " +
                    "dtl.montant_paye, 0, " +
                    "ifnull(cast(ifnull(dtlTransac.qte_vendue, 0) * dtl.montant_paye / (cast(ifnull(dtlTransac.qte_vendue, 0) * ifnull(dtlTransac.cout, 0) as decimal(10, 2))) as decimal(10, 2)), 0), " +
                    "s.nom " +
                    "from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f " +
                    "on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn " +
                    "join fournisseur_s_facture_detail as dtl " +
                    "on dtl.idfacture = pf.idfacture " +

                    "join transactions_detail as dtlTransac " +
                    "on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                    "join transactions as t " +
                    "on t.idtransactions = dtlTransac.idtransaction " +
                    "join succursale as s " +
                    "on s.numero = t.idsuccursale " +

                    "left join produit as p " +
                    "on p.id = dtlTransac.idproduit " +
                    "left join categories as cat " +
                    "on cat.idcategories = p.categorieproduit " +

                    "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 " +

                //Ligne sans aucun détail
                    "union all " +
                    "select pf.date, f.nom, 'N/A', 'N/A', 'N/A', 0, pf.sous_total, 0, 'N/A' from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f " +
                    "on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn " +
                    "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 and pf.type = @credit;";

                cmd.Connection.Open();

                MySqlDataReader rd = cmd.ExecuteReader();

                List<Achats> retour = new List<Achats>();

                while (rd.Read()) {

                    Achats unSuivi = new Achats();
                    unSuivi.Date = rd.GetDateTime(0);
                    unSuivi.Fournisseur = rd.GetString(1);
                    unSuivi.SetDescriptionCategorieFr(rd.GetString(2));
                    unSuivi.SetDescriptionCategorieAn(rd.GetString(3));

                    unSuivi.DescriptionProduit = rd.GetString(4);
                    unSuivi.TotalAchats = rd.GetDecimal(5);
                    unSuivi.Credit = rd.GetDecimal(6);

                    if (!rd.IsDBNull(7))
                        unSuivi.Quantite = rd.GetDecimal(7);

                    unSuivi.Succursale = rd.GetString(8);


                    retour.Add(unSuivi);
                }

                cmd.Connection.Close();

                cmd.Parameters.Clear();




                return retour;


            }

        }

        private void ChargerTraduction() {

            if (Langue.IsAnglais()) {

                dashboardTabPage1.Name = "Purchases";

                dashboardTabPage2.Name = "Filters";

                cardDashboardItem1.Cards[0].Name = "Purchases";

                cardDashboardItem1.Cards[1].Name = "Credits";

                cardDashboardItem1.Cards[2].Name = "Quantity purchased";

                chartDashboardItem2.Name = "Purchases by service provider";

                chartDashboardItem2.Panes[0].Series[0].Name = "Purchases";

                pieDashboardItem1.Name = "Purchases by branches";

                chartDashboardItem3.Name = "Purchases by category";

                chartDashboardItem3.Panes[0].Series[0].Name = "Purchases";

                gridDashboardItem1.Name = "Purchases by product";

                gridDashboardItem1.Columns[0].Name = "Product";

                gridDashboardItem1.Columns[1].Name = "Purchases";

                gridDashboardItem1.Columns[2].Name = "Credits";

                gridDashboardItem1.Columns[3].Name = "Qty purchased";

                chartDashboardItem1.Panes[0].Series[0].Name = "Purchases";

                chartDashboardItem1.Panes[0].Series[1].Name = "Credits";

                listBoxDashboardItem1.Name = "Branches";

                listBoxDashboardItem2.Name = "Categories";

                listBoxDashboardItem3.Name = "Suppliers";

                listBoxDashboardItem4.Name = "Products";

            }
        }

        public void ChangeDateGroupByMonthYear() {

            chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            chartDashboardItem2.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            chartDashboardItem3.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;

        }

        public void ChangeDateGroupByYear() {

            chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
            chartDashboardItem2.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
            chartDashboardItem3.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate1 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate2 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate3 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod1 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit1 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit2 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod2 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit3 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit4 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod3 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit5 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit6 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod4 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit7 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit flowDateTimePeriodLimit8 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane3 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn1 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn1 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn2 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn3 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule1 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar1 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimension9 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension10 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension11 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension12 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutTabContainer dashboardLayoutTabContainer1 = new DevExpress.DashboardCommon.DashboardLayoutTabContainer();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage1 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage2 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup6 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem11 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem12 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dsAchats = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.tabContainerDashboardItem1 = new DevExpress.DashboardCommon.TabContainerDashboardItem();
            this.dashboardTabPage1 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.dashboardTabPage2 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.rangeFilterDashboardItem1 = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem3 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.gridDashboardItem1 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem2 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAchats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // measure1
            // 
            measure1.DataMember = "TotalAchats";
            measure1.Name = "Achats";
            measure1.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure1.NumericFormat.IncludeGroupSeparator = true;
            measure1.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            // 
            // cardCompactLayoutTemplate1
            // 
            cardCompactLayoutTemplate1.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Delta;
            cardCompactLayoutTemplate1.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate1.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentOfTarget;
            cardCompactLayoutTemplate1.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate1.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Target;
            cardCompactLayoutTemplate1.BottomValue.Visible = true;
            cardCompactLayoutTemplate1.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate1.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Actual;
            cardCompactLayoutTemplate1.MainValue.Visible = true;
            cardCompactLayoutTemplate1.MinWidth = 125;
            cardCompactLayoutTemplate1.Sparkline.Visible = true;
            cardCompactLayoutTemplate1.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate1.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Description;
            cardCompactLayoutTemplate1.SubValue.Visible = true;
            card1.LayoutTemplate = cardCompactLayoutTemplate1;
            card1.AddDataItem("ActualValue", measure1);
            // 
            // measure2
            // 
            measure2.DataMember = "Credit";
            measure2.Name = "Crédits";
            measure2.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure2.NumericFormat.IncludeGroupSeparator = true;
            measure2.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            // 
            // cardCompactLayoutTemplate2
            // 
            cardCompactLayoutTemplate2.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Delta;
            cardCompactLayoutTemplate2.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate2.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentOfTarget;
            cardCompactLayoutTemplate2.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate2.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Target;
            cardCompactLayoutTemplate2.BottomValue.Visible = true;
            cardCompactLayoutTemplate2.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate2.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Actual;
            cardCompactLayoutTemplate2.MainValue.Visible = true;
            cardCompactLayoutTemplate2.MinWidth = 125;
            cardCompactLayoutTemplate2.Sparkline.Visible = true;
            cardCompactLayoutTemplate2.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate2.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Description;
            cardCompactLayoutTemplate2.SubValue.Visible = true;
            card2.LayoutTemplate = cardCompactLayoutTemplate2;
            card2.AddDataItem("ActualValue", measure2);
            // 
            // measure3
            // 
            measure3.DataMember = "Quantite";
            measure3.Name = "Qté achetée";
            measure3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            // 
            // cardCompactLayoutTemplate3
            // 
            cardCompactLayoutTemplate3.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Delta;
            cardCompactLayoutTemplate3.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate3.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentOfTarget;
            cardCompactLayoutTemplate3.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Target;
            cardCompactLayoutTemplate3.BottomValue.Visible = true;
            cardCompactLayoutTemplate3.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Actual;
            cardCompactLayoutTemplate3.MainValue.Visible = true;
            cardCompactLayoutTemplate3.MinWidth = 125;
            cardCompactLayoutTemplate3.Sparkline.Visible = true;
            cardCompactLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Description;
            cardCompactLayoutTemplate3.SubValue.Visible = true;
            card3.LayoutTemplate = cardCompactLayoutTemplate3;
            card3.AddDataItem("ActualValue", measure3);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measure1, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measure2, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure3, "DataItem2");
            this.cardDashboardItem1.DataSource = this.dsAchats;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // dsAchats
            // 

            this.dsAchats.ComponentName = "dsAchats";
            this.dsAchats.DataSource = typeof(Dashboard_achats_service.Achats);
            this.dsAchats.Name = "Achats";
            // 
            // dimension1
            // 
            dimension1.DataMember = "Succursale";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            // 
            // measure4
            // 
            measure4.DataMember = "TotalAchats";
            measure4.Name = "Achats";
            measure4.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure4.NumericFormat.IncludeGroupSeparator = true;
            measure4.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(measure4, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(dimension1, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dsAchats;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.Name = "Achats par succursales";
            this.pieDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure4});
            // 
            // dimension2
            // 
            dimension2.DataMember = "Date";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            // 
            // measure5
            // 
            measure5.DataMember = "TotalAchats";
            measure5.Name = "Achats";
            measure5.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure5.NumericFormat.IncludeGroupSeparator = true;
            measure5.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            // 
            // measure6
            // 
            measure6.DataMember = "Credit";
            measure6.Name = "Crédits";
            measure6.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure6.NumericFormat.IncludeGroupSeparator = true;
            measure6.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(measure5, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(measure6, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimension2, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dsAchats;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Chart 1";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.AddDataItem("Value", measure5);
            simpleSeries2.AddDataItem("Value", measure6);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1,
            simpleSeries2});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem1.ShowCaption = false;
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
            // dashboardTabPage1
            // 
            this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
            this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage1.Name = "Achats";
            this.dashboardTabPage1.ShowCaption = true;
            // 
            // dashboardTabPage2
            // 
            this.dashboardTabPage2.ComponentName = "dashboardTabPage2";
            this.dashboardTabPage2.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage2.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage2.Name = "Filtres";
            this.dashboardTabPage2.ShowCaption = true;
            // 
            // dimension3
            // 
            dimension3.DataMember = "Date";
            dimension3.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.DayMonthYear;
            this.rangeFilterDashboardItem1.Argument = dimension3;
            this.rangeFilterDashboardItem1.ComponentName = "rangeFilterDashboardItem1";
            // 
            // measure7
            // 
            measure7.DataMember = "TotalAchats";
            measure7.Name = "Achats";
            this.rangeFilterDashboardItem1.DataItemRepository.Clear();
            this.rangeFilterDashboardItem1.DataItemRepository.Add(measure7, "DataItem0");
            this.rangeFilterDashboardItem1.DataItemRepository.Add(dimension3, "DataItem1");
            this.rangeFilterDashboardItem1.DataSource = this.dsAchats;
            flowDateTimePeriodLimit1.Interval = DevExpress.DashboardCommon.DateTimeInterval.Day;
            flowDateTimePeriodLimit1.Offset = 1;
            dateTimePeriod1.End = flowDateTimePeriodLimit1;
            dateTimePeriod1.Name = "Year-to-date";
            dateTimePeriod1.Start = flowDateTimePeriodLimit2;
            flowDateTimePeriodLimit3.Offset = 1;
            dateTimePeriod2.End = flowDateTimePeriodLimit3;
            dateTimePeriod2.Name = "Last 3 years";
            flowDateTimePeriodLimit4.Offset = -2;
            dateTimePeriod2.Start = flowDateTimePeriodLimit4;
            flowDateTimePeriodLimit5.Offset = 1;
            dateTimePeriod3.End = flowDateTimePeriodLimit5;
            dateTimePeriod3.Name = "Last 5 years";
            flowDateTimePeriodLimit6.Offset = -4;
            dateTimePeriod3.Start = flowDateTimePeriodLimit6;
            flowDateTimePeriodLimit7.Offset = 1;
            dateTimePeriod4.End = flowDateTimePeriodLimit7;
            dateTimePeriod4.Name = "Everything";
            flowDateTimePeriodLimit8.Offset = -5;
            dateTimePeriod4.Start = flowDateTimePeriodLimit8;
            this.rangeFilterDashboardItem1.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
            dateTimePeriod1,
            dateTimePeriod2,
            dateTimePeriod3,
            dateTimePeriod4});
            this.rangeFilterDashboardItem1.DefaultDateTimePeriodName = "Everything";
            this.rangeFilterDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterDashboardItem1.Name = "Range Filter 1";
            this.rangeFilterDashboardItem1.ParentContainer = this.dashboardTabPage1;
            simpleSeries3.AddDataItem("Value", measure7);
            simpleSeries3.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            this.rangeFilterDashboardItem1.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
            simpleSeries3});
            this.rangeFilterDashboardItem1.ShowCaption = false;
            // 
            // dimension4
            // 
            dimension4.DataMember = "Date";
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            // 
            // measure8
            // 
            measure8.DataMember = "TotalAchats";
            measure8.Name = "Achats";
            measure8.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure8.NumericFormat.IncludeGroupSeparator = true;
            measure8.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            // 
            // dimension5
            // 
            dimension5.DataMember = "Fournisseur";
            dimension5.TopNOptions.Count = 7;
            dimension5.TopNOptions.Enabled = true;
            dimension5.TopNOptions.Measure = measure8;
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(measure8, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(dimension5, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension4, "DataItem2");
            this.chartDashboardItem2.DataSource = this.dsAchats;
            this.chartDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem2.Name = "Achats par fournisseurs";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries4.AddDataItem("Value", measure8);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries4});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem2.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // dimension6
            // 
            dimension6.DataMember = "Date";
            this.chartDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.chartDashboardItem3.AxisX.TitleVisible = false;
            this.chartDashboardItem3.ComponentName = "chartDashboardItem3";
            // 
            // dimension7
            // 
            dimension7.DataMember = "GetDescriptionCategorie";
            // 
            // measure9
            // 
            measure9.DataMember = "TotalAchats";
            measure9.Name = "Achats";
            measure9.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure9.NumericFormat.IncludeGroupSeparator = true;
            measure9.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem3.DataItemRepository.Clear();
            this.chartDashboardItem3.DataItemRepository.Add(dimension6, "DataItem1");
            this.chartDashboardItem3.DataItemRepository.Add(dimension7, "DataItem2");
            this.chartDashboardItem3.DataItemRepository.Add(measure9, "DataItem0");
            this.chartDashboardItem3.DataSource = this.dsAchats;
            this.chartDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem3.Name = "Achats par catégories";
            chartPane3.Name = "Pane 1";
            chartPane3.PrimaryAxisY.AlwaysShowZeroLevel = true;
            chartPane3.PrimaryAxisY.ShowGridLines = true;
            chartPane3.PrimaryAxisY.TitleVisible = true;
            chartPane3.SecondaryAxisY.AlwaysShowZeroLevel = true;
            chartPane3.SecondaryAxisY.ShowGridLines = false;
            chartPane3.SecondaryAxisY.TitleVisible = true;
            simpleSeries5.AddDataItem("Value", measure9);
            simpleSeries5.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            chartPane3.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries5});
            this.chartDashboardItem3.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane3});
            this.chartDashboardItem3.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem3.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.chartDashboardItem3.ShowCaption = true;
            // 
            // dimension8
            // 
            dimension8.DataMember = "DescriptionProduit";
            dimension8.Name = "Produit";
            gridDimensionColumn1.AddDataItem("Dimension", dimension8);
            gridDimensionColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            // 
            // measure10
            // 
            measure10.DataMember = "TotalAchats";
            measure10.Name = "Achats";
            measure10.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure10.NumericFormat.IncludeGroupSeparator = true;
            measure10.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn1.AddDataItem("Measure", measure10);
            gridMeasureColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            // 
            // measure11
            // 
            measure11.DataMember = "Credit";
            measure11.Name = "Crédits";
            measure11.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure11.NumericFormat.IncludeGroupSeparator = true;
            measure11.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn2.AddDataItem("Measure", measure11);
            gridMeasureColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            // 
            // measure12
            // 
            measure12.DataMember = "Quantite";
            measure12.Name = "Qté achetée";
            measure12.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure12.NumericFormat.IncludeGroupSeparator = true;
            measure12.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn3.AddDataItem("Measure", measure12);
            gridMeasureColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            this.gridDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn1,
            gridMeasureColumn1,
            gridMeasureColumn2,
            gridMeasureColumn3});
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimension8, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measure10, "DataItem1");
            this.gridDashboardItem1.DataItemRepository.Add(measure11, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(measure12, "DataItem3");
            this.gridDashboardItem1.DataSource = this.dsAchats;
            formatConditionBar1.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar1.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule1.Condition = formatConditionBar1;
            gridItemFormatRule1.DataItem = measure10;
            gridItemFormatRule1.Name = "FormatRule 1";
            this.gridDashboardItem1.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule1});
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem1.Name = "Achats par produits";
            this.gridDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.gridDashboardItem1.ShowCaption = true;
            // 
            // dimension9
            // 
            dimension9.DataMember = "Succursale";
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimension9, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dsAchats;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension9});
            this.listBoxDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem1.Name = "Succursales";
            this.listBoxDashboardItem1.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem1.ShowCaption = true;
            // 
            // dimension10
            // 
            dimension10.DataMember = "GetDescriptionCategorie";
            this.listBoxDashboardItem2.ComponentName = "listBoxDashboardItem2";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimension10, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.dsAchats;
            this.listBoxDashboardItem2.EnableSearch = true;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension10});
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Catégories";
            this.listBoxDashboardItem2.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem2.ShowCaption = true;
            // 
            // dimension11
            // 
            dimension11.DataMember = "Fournisseur";
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension11, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.dsAchats;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension11});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Fournisseurs";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // dimension12
            // 
            dimension12.DataMember = "DescriptionProduit";
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimension12, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.dsAchats;
            this.listBoxDashboardItem4.EnableSearch = true;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension12});
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Produits";
            this.listBoxDashboardItem4.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem4.ShowCaption = true;
            // 
            // Dashboard_achats_service
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.dsAchats});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.cardDashboardItem1,
            this.pieDashboardItem1,
            this.chartDashboardItem1,
            this.tabContainerDashboardItem1,
            this.rangeFilterDashboardItem1,
            this.chartDashboardItem2,
            this.chartDashboardItem3,
            this.gridDashboardItem1,
            this.listBoxDashboardItem1,
            this.listBoxDashboardItem2,
            this.listBoxDashboardItem3,
            this.listBoxDashboardItem4});
            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem1.Weight = 20.707070707070706D;
            dashboardLayoutItem2.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem2.Weight = 23.888888888888889D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem3.Weight = 55.404040404040403D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutItem3});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Weight = 27.407786885245899D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem4.Weight = 44.797979797979799D;
            dashboardLayoutItem5.DashboardItem = this.chartDashboardItem3;
            dashboardLayoutItem5.Weight = 50.854353132628155D;
            dashboardLayoutItem6.DashboardItem = this.gridDashboardItem1;
            dashboardLayoutItem6.Weight = 49.145646867371845D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem5,
            dashboardLayoutItem6});
            dashboardLayoutGroup2.DashboardItem = null;
            dashboardLayoutGroup2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup2.Weight = 55.202020202020201D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem4,
            dashboardLayoutGroup2});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 62.961065573770494D;
            dashboardLayoutItem7.DashboardItem = this.rangeFilterDashboardItem1;
            dashboardLayoutItem7.Weight = 9.6311475409836067D;
            dashboardLayoutTabPage1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup1,
            dashboardLayoutGroup3,
            dashboardLayoutItem7});
            dashboardLayoutTabPage1.DashboardItem = this.dashboardTabPage1;
            dashboardLayoutTabPage1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutTabPage1.Weight = 100D;
            dashboardLayoutItem11.DashboardItem = this.listBoxDashboardItem1;
            dashboardLayoutItem11.Weight = 50.05122950819672D;
            dashboardLayoutItem12.DashboardItem = this.listBoxDashboardItem2;
            dashboardLayoutItem12.Weight = 49.948770491803278D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem11,
            dashboardLayoutItem12});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup5.Weight = 20.656565656565656D;
            dashboardLayoutItem9.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem9.Weight = 50.35009548058561D;
            dashboardLayoutItem10.DashboardItem = this.listBoxDashboardItem4;
            dashboardLayoutItem10.Weight = 49.649904519414385D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem9,
            dashboardLayoutItem10});
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 79.34343434343434D;
            dashboardLayoutTabPage2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup5,
            dashboardLayoutGroup6});
            dashboardLayoutTabPage2.DashboardItem = this.dashboardTabPage2;
            dashboardLayoutTabPage2.Weight = 100D;
            dashboardLayoutTabContainer1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabPage1,
            dashboardLayoutTabPage2});
            dashboardLayoutTabContainer1.DashboardItem = this.tabContainerDashboardItem1;
            dashboardLayoutTabContainer1.Weight = 100D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabContainer1});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup4.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup4;
            this.Title.Text = "Dashboard";
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAchats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.DashboardCommon.DashboardObjectDataSource dsAchats;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.TabContainerDashboardItem tabContainerDashboardItem1;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage2;
        private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem3;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem1;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem1;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem3;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem4;
    }
}
