namespace RENSATIX.CRM.Dashboard {
    using System;
    using System.Collections.Generic;
    
    
    public class Dashboard_Achats_marchandise : DevExpress.DashboardCommon.Dashboard {
        private DevExpress.DashboardCommon.DashboardObjectDataSource dsAchats;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem1;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage1;
        private DevExpress.DashboardCommon.TabContainerDashboardItem tabContainerDashboardItem1;
        private DevExpress.DashboardCommon.DashboardTabPage dashboardTabPage2;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem3;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem4;
        private DevExpress.DashboardCommon.RangeFilterDashboardItem rangeFilterDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem5;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem1;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem2;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem3;
        private DevExpress.DashboardCommon.ListBoxDashboardItem listBoxDashboardItem4;
        private DevExpress.DashboardCommon.GridDashboardItem gridDashboardItem2;
        
        /// <summary>
        /// Gerekli Tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Class Achats
        public class Achats
        {

            private string descriptionCategorieFr;

            private string descriptionCategorieAn;

            private string descriptionProduitFr;

            private string descriptionProduitAn;
            public DateTime Date
            {
                get;set;
            }
            public string Fournisseur
            {
                get; set;
            }
            public decimal TotalAchats
            {
                get; set;
            }
            public decimal Quantite
            {
                get; set;
            }
            public decimal Credit
            {
                get; set;
            }
            public string Succursale
            {
                get; set;
            }
            public decimal TotalProvisionTransport
            {
                get; set;
            }
            public decimal TotalFraisTransport
            {
                get; set;
            }

            public string GetDescriptionCategorie
            {
                get
                {
                    if (Langue.IsAnglais())
                        return descriptionCategorieAn;
                    return descriptionCategorieFr;
                }
            }

            public string GetDescriptionProduit
            {
                get
                {
                    if (Langue.IsAnglais())
                        return descriptionProduitAn;
                    return descriptionProduitFr;
                }
            }

            public string GetDescriptionCategorieMobile
            {
                get; set;
            }

            public string GetDescriptionProduitMobile
            {
                get; set;
            }

            public Achats()
            {

            }

            public void SetDescriptionCategorieFr(string descrip)
            {
                descriptionCategorieFr = descrip;
            }

            public void SetDescriptionCategorieAn(string descrip)
            {
                descriptionCategorieAn = descrip;
            }

            public void SetDescriptionProduitFr(string descrip)
            {
                descriptionProduitFr = descrip;
            }

            public void SetDescriptionProduitAn(string descrip)
            {
                descriptionProduitAn = descrip;
            }
            
            public void SetDescriptionProduitEtCategorieMobile(bool isAnglais)
            {
                if (isAnglais)
                    GetDescriptionCategorieMobile = this.descriptionCategorieAn;
                else
                    GetDescriptionCategorieMobile = this.descriptionCategorieFr;

                if (isAnglais)
                    GetDescriptionProduitMobile = this.descriptionProduitAn;
                else
                    GetDescriptionProduitMobile = this.descriptionProduitFr;
            }
        }
        #endregion

        public Dashboard_Achats_marchandise()
        {
            InitializeComponent();
            ChargerTraduction();

            var lstAchats = GetLstAchatsV2(Langue.IsAnglais());

            dsAchats.DataSource = lstAchats;
        }

        public List<Achats> GetLstAchatsV1()
        {
            DateTime du, au;
            DateTime pDateF = DateTime.Now;
            pDateF = pDateF.AddYears(-5);
            du = new DateTime(pDateF.Year, 1, 1);
            au = DateTime.Now;
            Title.Text = Langue.IsAnglais() ? string.Format("Cumulative Purchases of - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : string.Format("Achats cumulés du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());

            using (Connexion GL_Connexion = new Connexion(true))
            {
                MySqlConnector.MySqlCommand MaCommande = GL_Connexion.MySqlCommande;

                MaCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du.Date;
                MaCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au.Date;
                MaCommande.Parameters.Add("@credit", MySqlConnector.MySqlDbType.Int16).Value = 1;
                MaCommande.Parameters.Add("@typeFourn", MySqlConnector.MySqlDbType.Int16).Value = 0;

                MaCommande.CommandText = 
                    "select pf.date, f.nom Fournisseur, cat.descriptionfr, cat.descriptionan, p.descriptionfr, p.descriptionan, " +
                    "if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2))), " +
                    "0, rec.quantite, s.nom, " +
                    "cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2)), ifnull(ifnull(pf.transport, 0) / (select count(dtl2.idfacture_detail) from fournisseur_s_facture_detail as dtl2 where dtl2.idfacture = pf.idfacture), 0) " +
                    "from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur " +
                    "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture " +
                    "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc " +
                    "join reception as r on r.idreception = rec.idreception " +
                    "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne " +
                    "join commande as c on c.id = dtlComm.idcommande " +
                    "join succursale as s on s.numero = c.idsuccursale " +
                    "join produit as p on p.id = dtlComm.idproduit " +
                    "join categories as cat on cat.idcategories = p.categorieproduit " +
                    "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 " +
                    "union all " +
                    "select pf.date, f.nom, 'N/A', 'N/A', 'N/A', 'N/A', 0, pf.sous_total, 0, 'N/A', 0, ifnull(pf.transport, 0) from fournisseur_s_facture as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn where date(pf.date) between @du and @au and pf.inscrit_gl = 1  " +
                    "and pf.type = @credit;";


                MaCommande.Connection.Open();
                MySqlConnector.MySqlDataReader MyReader = MaCommande.ExecuteReader();
                List<Achats> lstAchats = new List<Achats>();
                while (MyReader.Read())
                {
                    Achats req = new Achats();
                    req.Date = MyReader.GetDateTime(0);
                    req.Fournisseur = MyReader.GetString(1);
                    req.SetDescriptionCategorieFr(MyReader.GetString(2));
                    req.SetDescriptionCategorieAn(MyReader.GetString(3));
                    req.SetDescriptionProduitFr(MyReader.GetString(4));
                    req.SetDescriptionProduitAn(MyReader.GetString(5));
                    req.TotalAchats = MyReader.GetDecimal(6);
                    req.Credit = MyReader.GetDecimal(7);
                    req.Quantite = MyReader.GetDecimal(8);
                    req.Succursale = MyReader.GetString(9);
                    req.TotalProvisionTransport = MyReader.GetDecimal(10);
                    req.TotalFraisTransport = MyReader.GetDecimal(11);

                    lstAchats.Add(req);
                }
                MaCommande.Connection.Close();

                MaCommande.Parameters.Clear();

                return lstAchats;
            }

        }

        public List<Achats> GetLstAchatsV2(bool isAnglais, string database = null, string address = null)
        {
            DateTime du, au;
            DateTime pDateF = DateTime.Now;
            pDateF = pDateF.AddYears(-5);
            du = new DateTime(pDateF.Year, 1, 1);
            au = DateTime.Now;
            Title.Text = isAnglais ? string.Format("Cumulative Purchases of - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : string.Format("Achats cumulés du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());

            using (Connexion GL_Connexion = new Connexion(database, address))
            {
                MySqlConnector.MySqlCommand MaCommande = GL_Connexion.MySqlCommande;

                MaCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du.Date;
                MaCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au.Date;
                MaCommande.Parameters.Add("@credit", MySqlConnector.MySqlDbType.Int16).Value = 1;
                MaCommande.Parameters.Add("@typeFourn", MySqlConnector.MySqlDbType.Int16).Value = 0;

                MaCommande.CommandText = 
                    "select pf.date, f.nom Fournisseur, cat.descriptionfr, cat.descriptionan, p.descriptionfr, p.descriptionan, if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2))), 0, rec.quantite, s.nom, cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2)), 0 from fournisseur_s_facture as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rec.idreception join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.idcommande join succursale as s on s.numero = c.idsuccursale join produit as p on p.id = dtlComm.idproduit join categories as cat on cat.idcategories = p.categorieproduit where date(pf.date) between @du and @au and pf.inscrit_gl = 1 " +
                    "union all " + 
                    "select pf.date, f.nom Fournisseur, cat.descriptionfr, cat.descriptionan, p.descriptionfr, p.descriptionan, 0, 0, 0, s.nom, 0, ifnull(gl.montant / (select count(dtl2.idfacture_detail) from fournisseur_s_facture_detail as dtl2 where dtl2.idfacture = pf.idfacture), gl.montant) from fournisseur_s_facture as pf join payable as pay on pay.idpayable = pf.idpayable join fournisseur_s_facture_gl as gl on gl.idfacture = pf.idfacture and gl.idcompte = pay.idcompte_transport join fournisseur_s as f on f.idfournisseur = pf.idfournisseur left join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture left join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc left join reception as r on r.idreception = rec.idreception left join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne left join commande as c on c.id = dtlComm.idcommande left join produit as p on p.id = dtlComm.idproduit left join categories as cat on cat.idcategories = p.categorieproduit left join succursale as s on s.numero = c.idsuccursale where date(pf.date) between date(@du) and date(@au) and pf.inscrit_gl = 1 " +
                    "union all " + 
                    "select pf.date, f.nom, 'N/A', 'N/A', 'N/A', 'N/A', 0, pf.sous_total, 0, 'N/A', 0, 0 from fournisseur_s_facture as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn where date(pf.date) between @du and @au and pf.inscrit_gl = 1  " +
                    "and pf.type = @credit;";


                MaCommande.Connection.Open();
                MySqlConnector.MySqlDataReader MyReader = MaCommande.ExecuteReader();
                List<Achats> lstAchats = new List<Achats>();
                while (MyReader.Read())
                {
                    Achats req = new Achats();
                    req.Date = MyReader.GetDateTime(0);
                    req.Fournisseur = MyReader.GetString(1);

                    if (!MyReader.IsDBNull(2))
                        req.SetDescriptionCategorieFr(MyReader.GetString(2));

                    if (!MyReader.IsDBNull(3))
                        req.SetDescriptionCategorieAn(MyReader.GetString(3));

                    if (!MyReader.IsDBNull(4))
                        req.SetDescriptionProduitFr(MyReader.GetString(4));

                    if (!MyReader.IsDBNull(5))
                        req.SetDescriptionProduitAn(MyReader.GetString(5));

                    if (!MyReader.IsDBNull(6))
                        req.TotalAchats = MyReader.GetDecimal(6);
                    
                    req.Credit = MyReader.GetDecimal(7);
                    req.Quantite = MyReader.GetDecimal(8);
                    
                    if (!MyReader.IsDBNull(9))
                        req.Succursale = MyReader.GetString(9);
                    
                    req.TotalProvisionTransport = MyReader.GetDecimal(10);
                    req.TotalFraisTransport = MyReader.GetDecimal(11);

                    req.SetDescriptionProduitEtCategorieMobile(isAnglais);

                    lstAchats.Add(req);
                }
                MaCommande.Connection.Close();

                MaCommande.Parameters.Clear();

                return lstAchats;
            }

        }

        public static List<Achats> GetLstAchatsV2Mobile(bool isAnglais, string database = null, string address = null)
        {
            DateTime du, au;
            DateTime pDateF = DateTime.Now;
            pDateF = pDateF.AddYears(-5);
            du = new DateTime(pDateF.Year, 1, 1);
            au = DateTime.Now;

            using (Connexion GL_Connexion = new Connexion(database, address))
            {
                MySqlConnector.MySqlCommand MaCommande = GL_Connexion.MySqlCommande;

                MaCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du.Date;
                MaCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au.Date;
                MaCommande.Parameters.Add("@credit", MySqlConnector.MySqlDbType.Int16).Value = 1;
                MaCommande.Parameters.Add("@typeFourn", MySqlConnector.MySqlDbType.Int16).Value = 0;

                MaCommande.CommandText = "select pf.date, f.nom Fournisseur, cat.descriptionfr, cat.descriptionan, p.descriptionfr, p.descriptionan, if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2))), 0, rec.quantite, s.nom, cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2)), 0 from fournisseur_s_facture as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rec.idreception join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join commande as c on c.id = dtlComm.idcommande join succursale as s on s.numero = c.idsuccursale join produit as p on p.id = dtlComm.idproduit join categories as cat on cat.idcategories = p.categorieproduit where date(pf.date) between @du and @au and pf.inscrit_gl = 1 union all select pf.date, f.nom Fournisseur, cat.descriptionfr, cat.descriptionan, p.descriptionfr, p.descriptionan, 0, 0, 0, s.nom, 0, ifnull(gl.montant / (select count(dtl2.idfacture_detail) from fournisseur_s_facture_detail as dtl2 where dtl2.idfacture = pf.idfacture), gl.montant) from fournisseur_s_facture as pf join payable as pay on pay.idpayable = pf.idpayable join fournisseur_s_facture_gl as gl on gl.idfacture = pf.idfacture and gl.idcompte = pay.idcompte_transport join fournisseur_s as f on f.idfournisseur = pf.idfournisseur left join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture left join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc left join reception as r on r.idreception = rec.idreception left join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne left join commande as c on c.id = dtlComm.idcommande left join produit as p on p.id = dtlComm.idproduit left join categories as cat on cat.idcategories = p.categorieproduit left join succursale as s on s.numero = c.idsuccursale where date(pf.date) between date(@du) and date(@au) and pf.inscrit_gl = 1 union all select pf.date, f.nom, 'N/A', 'N/A', 'N/A', 'N/A', 0, pf.sous_total, 0, 'N/A', 0, 0 from fournisseur_s_facture as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur and f.type_fournisseur = @typeFourn where date(pf.date) between @du and @au and pf.inscrit_gl = 1  and pf.type = @credit;";

                MaCommande.Connection.Open();
                MySqlConnector.MySqlDataReader MyReader = MaCommande.ExecuteReader();
                List<Achats> lstAchats = new List<Achats>();
                while (MyReader.Read())
                {
                    Achats req = new Achats();
                    req.Date = MyReader.GetDateTime(0);
                    req.Fournisseur = MyReader.GetString(1);

                    if (!MyReader.IsDBNull(2))
                        req.SetDescriptionCategorieFr(MyReader.GetString(2));

                    if (!MyReader.IsDBNull(3))
                        req.SetDescriptionCategorieAn(MyReader.GetString(3));

                    if (!MyReader.IsDBNull(4))
                        req.SetDescriptionProduitFr(MyReader.GetString(4));

                    if (!MyReader.IsDBNull(5))
                        req.SetDescriptionProduitAn(MyReader.GetString(5));

                    if (!MyReader.IsDBNull(6))
                        req.TotalAchats = MyReader.GetDecimal(6);

                    req.Credit = MyReader.GetDecimal(7);
                    req.Quantite = MyReader.GetDecimal(8);

                    if (!MyReader.IsDBNull(9))
                        req.Succursale = MyReader.GetString(9);

                    req.TotalProvisionTransport = MyReader.GetDecimal(10);
                    req.TotalFraisTransport = MyReader.GetDecimal(11);

                    req.SetDescriptionProduitEtCategorieMobile(isAnglais);

                    lstAchats.Add(req);
                }
                MaCommande.Connection.Close();

                MaCommande.Parameters.Clear();

                return lstAchats;
            }

        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                dashboardTabPage1.Name = "Purchases";
                dashboardTabPage2.Name = "Filters";
                cardDashboardItem1.Cards[0].Name = "Purchases";
                cardDashboardItem1.Cards[1].Name = "Credits";
                cardDashboardItem1.Cards[2].Name = "Quantity purchased";
                cardDashboardItem1.Cards[3].Name = "Amount provisioned";
                cardDashboardItem1.Cards[4].Name = "Transport costs";
                cardDashboardItem1.Cards[5].Name = "Amount provisioned vs Transport costs";
                chartDashboardItem4.Name = "Quantity purchased";
                chartDashboardItem4.Panes[0].Series[0].Name = "Quantity";
                chartDashboardItem1.Panes[0].Series[0].Name = "Purchases";
                chartDashboardItem1.Panes[0].Series[1].Name = "Credits";
                chartDashboardItem5.Name = "Purchases by supplier";
                chartDashboardItem5.Panes[0].Series[0].Name = "Purchases";
                chartDashboardItem3.Name = "Provision of transport vs transport costs";
                chartDashboardItem3.Panes[0].Series[0].Name = "Amount provisioned";
                chartDashboardItem3.Panes[0].Series[1].Name = "Transport costs";
                pieDashboardItem1.Name = "Purchases by branches";
                gridDashboardItem1.Name = "Purchases by product";
                gridDashboardItem1.Columns[0].Name = "Product";
                gridDashboardItem1.Columns[1].Name = "Qty purchased";
                gridDashboardItem1.Columns[2].Name = "Purchases";
                gridDashboardItem1.Columns[3].Name = "Amount provisioned";
                gridDashboardItem1.Columns[4].Name = "Transport costs";
                gridDashboardItem2.Name = "Purchases by category";
                gridDashboardItem2.Columns[0].Name = "Category";
                gridDashboardItem2.Columns[1].Name = "Qty purchased";
                gridDashboardItem2.Columns[2].Name = "Purchases";
                gridDashboardItem2.Columns[3].Name = "Amount provisioned";
                gridDashboardItem2.Columns[4].Name = "Transport costs";
                listBoxDashboardItem1.Name = "Branches";
                listBoxDashboardItem2.Name = "Categories";
                listBoxDashboardItem3.Name = "Suppliers";
                listBoxDashboardItem4.Name = "Products";

            }

        }

        public void ChangeDateGroupByMonthYear()
        {
            this.chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            this.chartDashboardItem3.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            this.chartDashboardItem4.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            this.chartDashboardItem5.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
        }

        public void ChangeDateGroupByYear()
        {
            this.chartDashboardItem1.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
            this.chartDashboardItem3.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
            this.chartDashboardItem4.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
            this.chartDashboardItem5.Arguments[0].DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Year;
        }

        public void updateDate(DateTime du, DateTime au)
        {
            Title.Text = Langue.IsAnglais() ? string.Format("Cumulative Purchases of - {0} to {1}", du.ToLongDateString(), au.ToLongDateString()) : string.Format("Achats cumulées du {0} au {1}", du.ToLongDateString(), au.ToLongDateString());
        }

        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        /// <summary>
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        /// içeriğini kod düzenleyici ile değiştirmeyin.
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
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card4 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate4 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card5 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate5 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Measure actualValue6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure targetValue6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card6 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.CardCompactLayoutTemplate cardCompactLayoutTemplate6 = new DevExpress.DashboardCommon.CardCompactLayoutTemplate();
            DevExpress.DashboardCommon.Dimension argument1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension argument2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane pane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries series1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension argument3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure value4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane pane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries series2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries series3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension argument4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension seriesDimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane pane3 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries series4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension argument5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure value7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane pane4 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries series5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries series6 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn1 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn1 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn2 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn3 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn4 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule1 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar1 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridDimensionColumn gridDimensionColumn2 = new DevExpress.DashboardCommon.GridDimensionColumn();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn5 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn6 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn7 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.Measure measure13 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.GridMeasureColumn gridMeasureColumn8 = new DevExpress.DashboardCommon.GridMeasureColumn();
            DevExpress.DashboardCommon.GridItemFormatRule gridItemFormatRule2 = new DevExpress.DashboardCommon.GridItemFormatRule();
            DevExpress.DashboardCommon.FormatConditionBar formatConditionBar2 = new DevExpress.DashboardCommon.FormatConditionBar();
            DevExpress.DashboardCommon.Measure measure14 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension argument6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure value8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod1 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit end1 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit start1 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod2 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit end2 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit start2 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod3 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit end3 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit start3 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.DateTimePeriod dateTimePeriod4 = new DevExpress.DashboardCommon.DateTimePeriod();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit end4 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.FlowDateTimePeriodLimit start4 = new DevExpress.DashboardCommon.FlowDateTimePeriodLimit();
            DevExpress.DashboardCommon.SimpleSeries series7 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutTabContainer dashboardLayoutTabContainer1 = new DevExpress.DashboardCommon.DashboardLayoutTabContainer();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage1 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutTabPage dashboardLayoutTabPage2 = new DevExpress.DashboardCommon.DashboardLayoutTabPage();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup5 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem11 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup6 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem12 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem13 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dsAchats = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            this.dashboardTabPage1 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.chartDashboardItem4 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem5 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.chartDashboardItem3 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.gridDashboardItem1 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.gridDashboardItem2 = new DevExpress.DashboardCommon.GridDashboardItem();
            this.rangeFilterDashboardItem1 = new DevExpress.DashboardCommon.RangeFilterDashboardItem();
            this.listBoxDashboardItem1 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.dashboardTabPage2 = new DevExpress.DashboardCommon.DashboardTabPage();
            this.listBoxDashboardItem2 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem3 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.listBoxDashboardItem4 = new DevExpress.DashboardCommon.ListBoxDashboardItem();
            this.tabContainerDashboardItem1 = new DevExpress.DashboardCommon.TabContainerDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(actualValue6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(targetValue6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAchats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(seriesDimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(argument6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(value8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // cardDashboardItem1
            // 
            measure1.DataMember = "TotalAchats";
            measure1.Name = "Achats";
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
            measure2.DataMember = "Credit";
            measure2.Name = "Crédits";
            measure2.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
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
            measure3.DataMember = "Quantite";
            measure3.Name = "Qté achetée";
            measure3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure3.NumericFormat.IncludeGroupSeparator = true;
            measure3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate3.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate3.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate3.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate3.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate3.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate3.BottomValue.Visible = true;
            cardCompactLayoutTemplate3.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate3.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate3.MainValue.Visible = true;
            cardCompactLayoutTemplate3.MinWidth = 125;
            cardCompactLayoutTemplate3.Sparkline.Visible = true;
            cardCompactLayoutTemplate3.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate3.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate3.SubValue.Visible = true;
            card3.LayoutTemplate = cardCompactLayoutTemplate3;
            card3.AddDataItem("ActualValue", measure3);
            measure4.DataMember = "TotalProvisionTransport";
            measure4.Name = "Montant provisionné";
            measure4.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure4.NumericFormat.IncludeGroupSeparator = true;
            measure4.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate4.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate4.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate4.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate4.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate4.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate4.BottomValue.Visible = true;
            cardCompactLayoutTemplate4.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate4.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate4.MainValue.Visible = true;
            cardCompactLayoutTemplate4.MinWidth = 125;
            cardCompactLayoutTemplate4.Sparkline.Visible = true;
            cardCompactLayoutTemplate4.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate4.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate4.SubValue.Visible = true;
            card4.LayoutTemplate = cardCompactLayoutTemplate4;
            card4.AddDataItem("ActualValue", measure4);
            measure5.DataMember = "TotalFraisTransport";
            measure5.Name = "Frais de transport";
            measure5.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure5.NumericFormat.IncludeGroupSeparator = true;
            measure5.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate5.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate5.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate5.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate5.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate5.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate5.BottomValue.Visible = true;
            cardCompactLayoutTemplate5.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate5.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate5.MainValue.Visible = true;
            cardCompactLayoutTemplate5.MinWidth = 125;
            cardCompactLayoutTemplate5.Sparkline.Visible = true;
            cardCompactLayoutTemplate5.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate5.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate5.SubValue.Visible = true;
            card5.LayoutTemplate = cardCompactLayoutTemplate5;
            card5.AddDataItem("ActualValue", measure5);
            actualValue6.DataMember = "TotalProvisionTransport";
            actualValue6.Name = "Montant provisionné";
            targetValue6.DataMember = "TotalFraisTransport";
            targetValue6.Name = "Frais de transport";
            card6.AbsoluteVariationNumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            card6.AbsoluteVariationNumericFormat.IncludeGroupSeparator = true;
            card6.AbsoluteVariationNumericFormat.Precision = 2;
            card6.AbsoluteVariationNumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            cardCompactLayoutTemplate6.BottomSubValue1.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomSubValue1.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.AbsoluteVariation;
            cardCompactLayoutTemplate6.BottomSubValue1.Visible = true;
            cardCompactLayoutTemplate6.BottomSubValue2.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomSubValue2.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.PercentVariation;
            cardCompactLayoutTemplate6.BottomSubValue2.Visible = true;
            cardCompactLayoutTemplate6.BottomValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.BottomValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.ActualValue;
            cardCompactLayoutTemplate6.BottomValue.Visible = true;
            cardCompactLayoutTemplate6.DeltaIndicator.Visible = true;
            cardCompactLayoutTemplate6.MainValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.MainValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Title;
            cardCompactLayoutTemplate6.MainValue.Visible = true;
            cardCompactLayoutTemplate6.MinWidth = 125;
            cardCompactLayoutTemplate6.Sparkline.Visible = true;
            cardCompactLayoutTemplate6.SubValue.DimensionIndex = 0;
            cardCompactLayoutTemplate6.SubValue.ValueType = DevExpress.DashboardCommon.CardRowDataElementType.Subtitle;
            cardCompactLayoutTemplate6.SubValue.Visible = true;
            card6.LayoutTemplate = cardCompactLayoutTemplate6;
            card6.AddDataItem("ActualValue", actualValue6);
            card6.AddDataItem("TargetValue", targetValue6);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3,
            card4,
            card5,
            card6});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(measure1, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(measure3, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(measure4, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(measure5, "DataItem3");
            this.cardDashboardItem1.DataItemRepository.Add(actualValue6, "DataItem4");
            this.cardDashboardItem1.DataItemRepository.Add(targetValue6, "DataItem5");
            this.cardDashboardItem1.DataItemRepository.Add(measure2, "DataItem6");
            this.cardDashboardItem1.DataSource = this.dsAchats;
            this.cardDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.cardDashboardItem1.Name = "Cards 1";
            this.cardDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.cardDashboardItem1.ShowCaption = false;
            // 
            // dsAchats
            // 
            this.dsAchats.ComponentName = "dsAchats";
            this.dsAchats.DataSource = typeof(RENSATIX.CRM.Dashboard.Dashboard_Achats_marchandise.Achats);
            this.dsAchats.Name = "Achats";
            // 
            // dashboardTabPage1
            // 
            this.dashboardTabPage1.ComponentName = "dashboardTabPage1";
            this.dashboardTabPage1.InteractivityOptions.IgnoreMasterFilters = false;
            this.dashboardTabPage1.InteractivityOptions.IsMasterFilter = true;
            this.dashboardTabPage1.Name = "Achats";
            this.dashboardTabPage1.ShowCaption = true;
            // 
            // pieDashboardItem1
            // 
            argument1.DataMember = "Succursale";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            argument1});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            value1.DataMember = "TotalAchats";
            value1.Name = "Achats";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(argument1, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(value1, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dsAchats;
            this.pieDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.pieDashboardItem1.Name = "Achats par succursale";
            this.pieDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.ShowPieCaptions = false;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            value1});
            // 
            // chartDashboardItem4
            // 
            argument2.DataMember = "Date";
            this.chartDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            argument2});
            this.chartDashboardItem4.AxisX.TitleVisible = false;
            this.chartDashboardItem4.ComponentName = "chartDashboardItem4";
            value2.DataMember = "Quantite";
            value2.Name = "Quantité";
            value2.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            value2.NumericFormat.IncludeGroupSeparator = true;
            value2.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem4.DataItemRepository.Clear();
            this.chartDashboardItem4.DataItemRepository.Add(argument2, "DataItem0");
            this.chartDashboardItem4.DataItemRepository.Add(value2, "DataItem1");
            this.chartDashboardItem4.DataSource = this.dsAchats;
            this.chartDashboardItem4.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem4.Name = "Quantité achetée";
            pane1.Name = "Pane 1";
            pane1.PrimaryAxisY.AlwaysShowZeroLevel = true;
            pane1.PrimaryAxisY.ShowGridLines = true;
            pane1.PrimaryAxisY.TitleVisible = true;
            pane1.SecondaryAxisY.AlwaysShowZeroLevel = true;
            pane1.SecondaryAxisY.ShowGridLines = false;
            pane1.SecondaryAxisY.TitleVisible = true;
            series1.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            series1.AddDataItem("Value", value2);
            pane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            series1});
            this.chartDashboardItem4.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            pane1});
            this.chartDashboardItem4.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem4.ShowCaption = true;
            // 
            // chartDashboardItem1
            // 
            argument3.DataMember = "Date";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            argument3});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ColoringOptions.UseGlobalColors = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            value3.DataMember = "TotalAchats";
            value3.Name = "Achats";
            value3.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            value3.NumericFormat.IncludeGroupSeparator = true;
            value3.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            value4.DataMember = "Credit";
            value4.Name = "Crédits";
            value4.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            value4.NumericFormat.IncludeGroupSeparator = true;
            value4.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(argument3, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(value3, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(value4, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dsAchats;
            this.chartDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem1.Name = "Chart 1";
            pane2.Name = "Pane 1";
            pane2.PrimaryAxisY.AlwaysShowZeroLevel = true;
            pane2.PrimaryAxisY.ShowGridLines = true;
            pane2.PrimaryAxisY.TitleVisible = true;
            pane2.SecondaryAxisY.AlwaysShowZeroLevel = true;
            pane2.SecondaryAxisY.ShowGridLines = false;
            pane2.SecondaryAxisY.TitleVisible = true;
            series2.AddDataItem("Value", value3);
            series3.AddDataItem("Value", value4);
            pane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            series2,
            series3});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            pane2});
            this.chartDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem1.ShowCaption = false;
            // 
            // chartDashboardItem5
            // 
            argument4.DataMember = "Date";
            this.chartDashboardItem5.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            argument4});
            this.chartDashboardItem5.AxisX.TitleVisible = false;
            this.chartDashboardItem5.ColoringOptions.UseGlobalColors = false;
            this.chartDashboardItem5.ComponentName = "chartDashboardItem5";
            seriesDimension1.DataMember = "Fournisseur";
            seriesDimension1.TopNOptions.Count = 7;
            seriesDimension1.TopNOptions.Enabled = true;
            value5.DataMember = "TotalAchats";
            value5.Name = "Achats";
            seriesDimension1.TopNOptions.Measure = value5;
            this.chartDashboardItem5.DataItemRepository.Clear();
            this.chartDashboardItem5.DataItemRepository.Add(seriesDimension1, "DataItem0");
            this.chartDashboardItem5.DataItemRepository.Add(argument4, "DataItem1");
            this.chartDashboardItem5.DataItemRepository.Add(value5, "DataItem2");
            this.chartDashboardItem5.DataSource = this.dsAchats;
            this.chartDashboardItem5.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem5.Name = "Achats par fournisseurs";
            pane3.Name = "Pane 1";
            pane3.PrimaryAxisY.AlwaysShowZeroLevel = true;
            pane3.PrimaryAxisY.ShowGridLines = true;
            pane3.PrimaryAxisY.TitleVisible = true;
            pane3.SecondaryAxisY.AlwaysShowZeroLevel = true;
            pane3.SecondaryAxisY.ShowGridLines = false;
            pane3.SecondaryAxisY.TitleVisible = true;
            series4.AddDataItem("Value", value5);
            pane3.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            series4});
            this.chartDashboardItem5.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            pane3});
            this.chartDashboardItem5.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem5.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            seriesDimension1});
            this.chartDashboardItem5.ShowCaption = true;
            // 
            // chartDashboardItem3
            // 
            argument5.DataMember = "Date";
            this.chartDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            argument5});
            this.chartDashboardItem3.AxisX.TitleVisible = false;
            this.chartDashboardItem3.ComponentName = "chartDashboardItem3";
            value6.DataMember = "TotalProvisionTransport";
            value6.Name = "Mtn provisionné";
            value6.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            value6.NumericFormat.IncludeGroupSeparator = true;
            value6.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            value7.DataMember = "TotalFraisTransport";
            value7.Name = "Frais de transport";
            value7.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            value7.NumericFormat.IncludeGroupSeparator = true;
            value7.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            this.chartDashboardItem3.DataItemRepository.Clear();
            this.chartDashboardItem3.DataItemRepository.Add(argument5, "DataItem0");
            this.chartDashboardItem3.DataItemRepository.Add(value6, "DataItem1");
            this.chartDashboardItem3.DataItemRepository.Add(value7, "DataItem2");
            this.chartDashboardItem3.DataSource = this.dsAchats;
            this.chartDashboardItem3.InteractivityOptions.IgnoreMasterFilters = false;
            this.chartDashboardItem3.Name = "Provision de transport vs Frais de transport";
            pane4.Name = "Pane 1";
            pane4.PrimaryAxisY.AlwaysShowZeroLevel = true;
            pane4.PrimaryAxisY.ShowGridLines = true;
            pane4.PrimaryAxisY.TitleVisible = true;
            pane4.SecondaryAxisY.AlwaysShowZeroLevel = true;
            pane4.SecondaryAxisY.ShowGridLines = false;
            pane4.SecondaryAxisY.TitleVisible = true;
            series5.AddDataItem("Value", value6);
            series6.AddDataItem("Value", value7);
            pane4.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            series5,
            series6});
            this.chartDashboardItem3.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            pane4});
            this.chartDashboardItem3.ParentContainer = this.dashboardTabPage1;
            this.chartDashboardItem3.ShowCaption = true;
            // 
            // gridDashboardItem1
            // 
            dimension1.DataMember = "GetDescriptionProduit";
            dimension1.Name = "Produit";
            measure6.DataMember = "Quantite";
            measure6.Name = "Qté achetée";
            measure6.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure6.NumericFormat.IncludeGroupSeparator = true;
            measure6.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension1.SortByMeasure = measure6;
            dimension1.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn1.AddDataItem("Dimension", dimension1);
            gridMeasureColumn1.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn1.AddDataItem("Measure", measure6);
            measure7.DataMember = "TotalAchats";
            measure7.Name = "Achats";
            measure7.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure7.NumericFormat.IncludeGroupSeparator = true;
            measure7.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn2.AddDataItem("Measure", measure7);
            measure8.DataMember = "TotalProvisionTransport";
            measure8.Name = "Mtn provisionné";
            measure8.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure8.NumericFormat.IncludeGroupSeparator = true;
            measure8.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn3.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn3.AddDataItem("Measure", measure8);
            measure9.DataMember = "TotalFraisTransport";
            measure9.Name = "Frais de transport";
            measure9.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure9.NumericFormat.IncludeGroupSeparator = true;
            measure9.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn4.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn4.AddDataItem("Measure", measure9);
            this.gridDashboardItem1.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn1,
            gridMeasureColumn1,
            gridMeasureColumn2,
            gridMeasureColumn3,
            gridMeasureColumn4});
            this.gridDashboardItem1.ComponentName = "gridDashboardItem1";
            this.gridDashboardItem1.DataItemRepository.Clear();
            this.gridDashboardItem1.DataItemRepository.Add(dimension1, "DataItem0");
            this.gridDashboardItem1.DataItemRepository.Add(measure6, "DataItem1");
            this.gridDashboardItem1.DataItemRepository.Add(measure7, "DataItem2");
            this.gridDashboardItem1.DataItemRepository.Add(measure8, "DataItem3");
            this.gridDashboardItem1.DataItemRepository.Add(measure9, "DataItem4");
            this.gridDashboardItem1.DataSource = this.dsAchats;
            formatConditionBar1.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar1.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule1.Condition = formatConditionBar1;
            gridItemFormatRule1.DataItem = measure6;
            gridItemFormatRule1.Name = "FormatRule 1";
            this.gridDashboardItem1.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule1});
            this.gridDashboardItem1.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem1.Name = "Achats par produit";
            this.gridDashboardItem1.ParentContainer = this.dashboardTabPage1;
            this.gridDashboardItem1.ShowCaption = true;
            // 
            // gridDashboardItem2
            // 
            dimension2.DataMember = "GetDescriptionCategorie";
            dimension2.Name = "Catégorie";
            measure10.DataMember = "Quantite";
            measure10.Name = "Qté achetée";
            measure10.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure10.NumericFormat.IncludeGroupSeparator = true;
            measure10.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            dimension2.SortByMeasure = measure10;
            dimension2.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            gridDimensionColumn2.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridDimensionColumn2.AddDataItem("Dimension", dimension2);
            gridMeasureColumn5.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn5.AddDataItem("Measure", measure10);
            measure11.DataMember = "TotalAchats";
            measure11.Name = "Achats";
            measure11.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure11.NumericFormat.IncludeGroupSeparator = true;
            measure11.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn6.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn6.AddDataItem("Measure", measure11);
            measure12.DataMember = "TotalProvisionTransport";
            measure12.Name = "Mtn provisionné";
            measure12.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure12.NumericFormat.IncludeGroupSeparator = true;
            measure12.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn7.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn7.AddDataItem("Measure", measure12);
            measure13.DataMember = "TotalFraisTransport";
            measure13.Name = "Frais de transport";
            measure13.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Currency;
            measure13.NumericFormat.IncludeGroupSeparator = true;
            measure13.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridMeasureColumn8.WidthType = DevExpress.DashboardCommon.GridColumnFixedWidthType.Weight;
            gridMeasureColumn8.AddDataItem("Measure", measure13);
            this.gridDashboardItem2.Columns.AddRange(new DevExpress.DashboardCommon.GridColumnBase[] {
            gridDimensionColumn2,
            gridMeasureColumn5,
            gridMeasureColumn6,
            gridMeasureColumn7,
            gridMeasureColumn8});
            this.gridDashboardItem2.ComponentName = "gridDashboardItem2";
            this.gridDashboardItem2.DataItemRepository.Clear();
            this.gridDashboardItem2.DataItemRepository.Add(measure13, "DataItem4");
            this.gridDashboardItem2.DataItemRepository.Add(measure12, "DataItem3");
            this.gridDashboardItem2.DataItemRepository.Add(measure11, "DataItem2");
            this.gridDashboardItem2.DataItemRepository.Add(measure10, "DataItem1");
            this.gridDashboardItem2.DataItemRepository.Add(dimension2, "DataItem0");
            this.gridDashboardItem2.DataSource = this.dsAchats;
            formatConditionBar2.NegativeStyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleRed;
            formatConditionBar2.StyleSettings.PredefinedColor = DevExpress.DashboardCommon.FormatConditionAppearanceType.PaleGreen;
            gridItemFormatRule2.Condition = formatConditionBar2;
            measure14.DataMember = "Quantite";
            measure14.Name = "Qté achetée";
            measure14.NumericFormat.FormatType = DevExpress.DashboardCommon.DataItemNumericFormatType.Number;
            measure14.NumericFormat.IncludeGroupSeparator = true;
            measure14.NumericFormat.Unit = DevExpress.DashboardCommon.DataItemNumericUnit.Ones;
            gridItemFormatRule2.DataItem = measure14;
            gridItemFormatRule2.Name = "FormatRule 1";
            this.gridDashboardItem2.FormatRules.AddRange(new DevExpress.DashboardCommon.GridItemFormatRule[] {
            gridItemFormatRule2});
            this.gridDashboardItem2.InteractivityOptions.IgnoreMasterFilters = false;
            this.gridDashboardItem2.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.gridDashboardItem2.Name = "Achats par catégorie";
            this.gridDashboardItem2.ParentContainer = this.dashboardTabPage1;
            this.gridDashboardItem2.ShowCaption = true;
            // 
            // rangeFilterDashboardItem1
            // 
            argument6.DataMember = "Date";
            argument6.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.None;
            this.rangeFilterDashboardItem1.Argument = argument6;
            this.rangeFilterDashboardItem1.ComponentName = "rangeFilterDashboardItem1";
            value8.DataMember = "TotalAchats";
            this.rangeFilterDashboardItem1.DataItemRepository.Clear();
            this.rangeFilterDashboardItem1.DataItemRepository.Add(value8, "DataItem0");
            this.rangeFilterDashboardItem1.DataItemRepository.Add(argument6, "DataItem1");
            this.rangeFilterDashboardItem1.DataSource = this.dsAchats;
            end1.Interval = DevExpress.DashboardCommon.DateTimeInterval.Day;
            end1.Offset = 1;
            dateTimePeriod1.End = end1;
            dateTimePeriod1.Name = "Year-to-date";
            dateTimePeriod1.Start = start1;
            end2.Offset = 1;
            dateTimePeriod2.End = end2;
            dateTimePeriod2.Name = "Last 3 Years";
            start2.Offset = -2;
            dateTimePeriod2.Start = start2;
            end3.Offset = 1;
            dateTimePeriod3.End = end3;
            dateTimePeriod3.Name = "Last 5 Years";
            start3.Offset = -4;
            dateTimePeriod3.Start = start3;
            end4.Offset = 1;
            dateTimePeriod4.End = end4;
            dateTimePeriod4.Name = "Everything";
            start4.Offset = -5;
            dateTimePeriod4.Start = start4;
            this.rangeFilterDashboardItem1.DateTimePeriods.AddRange(new DevExpress.DashboardCommon.DateTimePeriod[] {
            dateTimePeriod1,
            dateTimePeriod2,
            dateTimePeriod3,
            dateTimePeriod4});
            this.rangeFilterDashboardItem1.DefaultDateTimePeriodName = "Everything";
            this.rangeFilterDashboardItem1.InteractivityOptions.IgnoreMasterFilters = true;
            this.rangeFilterDashboardItem1.Name = "Range Filter 1";
            this.rangeFilterDashboardItem1.ParentContainer = this.dashboardTabPage1;
            series7.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            series7.AddDataItem("Value", value8);
            this.rangeFilterDashboardItem1.Series.AddRange(new DevExpress.DashboardCommon.SimpleSeries[] {
            series7});
            this.rangeFilterDashboardItem1.ShowCaption = false;
            // 
            // listBoxDashboardItem1
            // 
            this.listBoxDashboardItem1.ComponentName = "listBoxDashboardItem1";
            dimension3.DataMember = "Succursale";
            this.listBoxDashboardItem1.DataItemRepository.Clear();
            this.listBoxDashboardItem1.DataItemRepository.Add(dimension3, "DataItem0");
            this.listBoxDashboardItem1.DataSource = this.dsAchats;
            this.listBoxDashboardItem1.EnableSearch = true;
            this.listBoxDashboardItem1.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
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
            dimension4.DataMember = "GetDescriptionCategorie";
            this.listBoxDashboardItem2.DataItemRepository.Clear();
            this.listBoxDashboardItem2.DataItemRepository.Add(dimension4, "DataItem0");
            this.listBoxDashboardItem2.DataSource = this.dsAchats;
            this.listBoxDashboardItem2.EnableSearch = true;
            this.listBoxDashboardItem2.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.listBoxDashboardItem2.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem2.Name = "Catégories";
            this.listBoxDashboardItem2.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem2.ShowCaption = true;
            // 
            // listBoxDashboardItem3
            // 
            this.listBoxDashboardItem3.ComponentName = "listBoxDashboardItem3";
            dimension5.DataMember = "Fournisseur";
            this.listBoxDashboardItem3.DataItemRepository.Clear();
            this.listBoxDashboardItem3.DataItemRepository.Add(dimension5, "DataItem0");
            this.listBoxDashboardItem3.DataSource = this.dsAchats;
            this.listBoxDashboardItem3.EnableSearch = true;
            this.listBoxDashboardItem3.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.listBoxDashboardItem3.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem3.Name = "Fournisseurs";
            this.listBoxDashboardItem3.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem3.ShowCaption = true;
            // 
            // listBoxDashboardItem4
            // 
            this.listBoxDashboardItem4.ComponentName = "listBoxDashboardItem4";
            dimension6.DataMember = "GetDescriptionProduit";
            this.listBoxDashboardItem4.DataItemRepository.Clear();
            this.listBoxDashboardItem4.DataItemRepository.Add(dimension6, "DataItem0");
            this.listBoxDashboardItem4.DataSource = this.dsAchats;
            this.listBoxDashboardItem4.EnableSearch = true;
            this.listBoxDashboardItem4.FilterDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.listBoxDashboardItem4.InteractivityOptions.IgnoreMasterFilters = true;
            this.listBoxDashboardItem4.Name = "Produits";
            this.listBoxDashboardItem4.ParentContainer = this.dashboardTabPage2;
            this.listBoxDashboardItem4.ShowCaption = true;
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
            // Achats_Marchandise
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.IDashboardDataSource[] {
            this.dsAchats});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.chartDashboardItem1,
            this.cardDashboardItem1,
            this.pieDashboardItem1,
            this.gridDashboardItem1,
            this.tabContainerDashboardItem1,
            this.chartDashboardItem3,
            this.chartDashboardItem4,
            this.rangeFilterDashboardItem1,
            this.chartDashboardItem5,
            this.listBoxDashboardItem1,
            this.listBoxDashboardItem2,
            this.listBoxDashboardItem3,
            this.listBoxDashboardItem4,
            this.gridDashboardItem2});
            dashboardLayoutItem1.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem1.Weight = 15.404929577464788D;
            dashboardLayoutItem2.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem2.Weight = 17.429577464788732D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem4;
            dashboardLayoutItem3.Weight = 21.654929577464788D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem4.Weight = 45.510563380281692D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutItem3,
            dashboardLayoutItem4});
            dashboardLayoutGroup1.DashboardItem = null;
            dashboardLayoutGroup1.Weight = 26.243567753001717D;
            dashboardLayoutItem5.DashboardItem = this.chartDashboardItem5;
            dashboardLayoutItem5.Weight = 55.28169014084507D;
            dashboardLayoutItem6.DashboardItem = this.chartDashboardItem3;
            dashboardLayoutItem6.Weight = 44.71830985915493D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem5,
            dashboardLayoutItem6});
            dashboardLayoutGroup3.DashboardItem = null;
            dashboardLayoutGroup3.Weight = 48.484848484848484D;
            dashboardLayoutItem7.DashboardItem = this.gridDashboardItem1;
            dashboardLayoutItem7.Weight = 54.48943661971831D;
            dashboardLayoutItem8.DashboardItem = this.gridDashboardItem2;
            dashboardLayoutItem8.Weight = 45.510563380281692D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem7,
            dashboardLayoutItem8});
            dashboardLayoutGroup4.DashboardItem = null;
            dashboardLayoutGroup4.Weight = 51.515151515151516D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup3,
            dashboardLayoutGroup4});
            dashboardLayoutGroup2.DashboardItem = null;
            dashboardLayoutGroup2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup2.Weight = 62.264150943396224D;
            dashboardLayoutItem9.DashboardItem = this.rangeFilterDashboardItem1;
            dashboardLayoutItem9.Weight = 11.492281303602057D;
            dashboardLayoutTabPage1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup1,
            dashboardLayoutGroup2,
            dashboardLayoutItem9});
            dashboardLayoutTabPage1.DashboardItem = this.dashboardTabPage1;
            dashboardLayoutTabPage1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutTabPage1.Weight = 100;
            dashboardLayoutItem10.DashboardItem = this.listBoxDashboardItem1;
            dashboardLayoutItem10.Weight = 50.08576329331046D;
            dashboardLayoutItem11.DashboardItem = this.listBoxDashboardItem2;
            dashboardLayoutItem11.Weight = 49.914236706689536D;
            dashboardLayoutGroup5.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem10,
            dashboardLayoutItem11});
            dashboardLayoutGroup5.DashboardItem = null;
            dashboardLayoutGroup5.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup5.Weight = 23.679577464788732D;
            dashboardLayoutItem12.DashboardItem = this.listBoxDashboardItem3;
            dashboardLayoutItem12.Weight = 51.557093425605536D;
            dashboardLayoutItem13.DashboardItem = this.listBoxDashboardItem4;
            dashboardLayoutItem13.Weight = 48.442906574394464D;
            dashboardLayoutGroup6.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem12,
            dashboardLayoutItem13});
            dashboardLayoutGroup6.DashboardItem = null;
            dashboardLayoutGroup6.Weight = 76.320422535211264D;
            dashboardLayoutTabPage2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup5,
            dashboardLayoutGroup6});
            dashboardLayoutTabPage2.DashboardItem = this.dashboardTabPage2;
            dashboardLayoutTabPage2.Weight = 100;
            dashboardLayoutTabContainer1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabPage1,
            dashboardLayoutTabPage2});
            dashboardLayoutTabContainer1.DashboardItem = this.tabContainerDashboardItem1;
            dashboardLayoutTabContainer1.Weight = 100D;
            dashboardLayoutGroup.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutTabContainer1});
            dashboardLayoutGroup.DashboardItem = null;
            dashboardLayoutGroup.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup.Weight = 100D;
            this.LayoutRoot = dashboardLayoutGroup;
            this.Title.Text = "Dashboard";
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(actualValue6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(targetValue6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAchats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(seriesDimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(argument6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(value8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeFilterDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardTabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContainerDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
