/*
 * Keeps one lazily created instance holding reference lists and module flags, all loaded once on
 * first access. The instance is never reloaded. On mobile it only creates the two database
 * helpers, so the lists stay null and the flags stay false. Otherwise the lists are loaded through
 * those helpers and through static getters. The flags then come from the client's ModuleRensatix
 * record. Overrides based on the database name and on catalogue queries follow, and since they run
 * after the record's values are copied, they decide the final result.
 */
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Taxe;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Outside code reaches it only through GetInstance, because the constructor is private.
    /// </summary>
    class Singleton
    {
        #region Variables

        /// <summary>
        /// Null until the first GetInstance call, and from then on the only instance.
        /// </summary>
        private static Singleton instance;

        private List<Categories> lstCategories;

        private List<Mesure> lstMesures;

        private List<TypeEntite> lstBatiments;

        List<ModePaiement> lstModesPaiement;

        List<Usager> lstUsagers;

        List<ModalitePaiement> lstModalitesPaiement;

        List<Credit> lstCredits;

        List<GroupTaxes> lstGroupesTaxes;

        /// <summary>
        /// Loaded through GetDatabase.GetTaxe, while lstGroupesTaxes comes from
        /// GroupTaxes.GetLstGroupesTaxes; the two lists come from separate sources and have
        /// different element types.
        /// </summary>
        List<Groupe> lstGroupesTaxes2;

        List<TermePaiement> lstTermesPaiement;

        List<GroupTaxes.Taxe> lstTaxes;

        List<Succursale> lstSuccursales;

        List<UAchat> lstUAchats;

        List<ModeLivraison> lstModeLivraison;

        List<TypeEntite> lstStatutInstallation;

        List<TypeEntite> lstStatutTransfert;

        List<TypeEntite> lstFrequence;

        Succursale succursaleActive;

        Parametre parametre;

        GetDatabase database;

        GetDatabase2 database2;

        /// <summary>
        /// Created only in the non-mobile branch of the constructor, so it stays null when
        /// Util.EstMobile is true.
        /// </summary>
        object lockThread;

        /// <summary>
        /// Every bool below starts false and keeps that value unless the non-mobile branch of the
        /// constructor sets it.
        /// </summary>
        private bool crmActif;

        private bool siegeSocialSolvariaActif;

        private bool inventaireCamionActif;

        private bool moduleDistributeurActif;

        private bool easyPostActif;

        private bool tplActif;

        private bool moduleCatalogueFournisseurActif;

        private bool moduleCatalogueDistribueActif;

        private bool moduleCatalogueInterneActif;

        private bool modulePosActif;

        private bool moduleEcommerceMultiCanauxActif;

        private bool synchroShopifyCentraliserBureauChef;

        private bool clientLitePos;

        private bool estSiegeSocialRegroupement;

        private Comptabilite.Client.ControleRensatix.Regroupement regroupementDuClient;

        private bool synchroProduitRegroupement;

        private bool nonGestionInventaire;

        private bool moduleFabrication;

        #endregion

        #region Methodes


        /// <summary>
        /// Constructeur
        /// </summary>
        private Singleton()
        {
            // The mobile branch creates only the database helpers; every list, the active branch,
            // Parametre and the flags keep their defaults.
            if (Util.EstMobile)
            {
                this.database = new GetDatabase();
                this.database2 = new GetDatabase2();
            }
            else
            {
                // --- On crée les objets -- //
                this.database = new GetDatabase();
                this.database2 = new GetDatabase2();


                // --- On charge les listes connues -- //
                this.lstBatiments = this.database.GetTypeEntite.GetListeType(TypesEntite.Batiment, null, null, true);
                // All four TypeEntite lists use the same GetListeType call and differ only in the
                // TypesEntite value.
                this.lstStatutInstallation = this.database.GetTypeEntite.GetListeType(TypesEntite.StatutInstallation, null, null, true);
                this.lstStatutTransfert = this.database.GetTypeEntite.GetListeType(TypesEntite.StatutTransfert, null, null, true);
                this.lstFrequence = this.database.GetTypeEntite.GetListeType(TypesEntite.FrequenceEF, null, null, true);
                this.lstModesPaiement = ModePaiement.GetListeModePaiement();
                this.lstUsagers = Usager.GetListeUsagers(false);
                this.lstModalitesPaiement = ModalitePaiement.GetListeModalite();
                this.lstGroupesTaxes = GroupTaxes.GetLstGroupesTaxes();
                this.lstTaxes = GroupTaxes.Taxe.GetLstTaxes();
                this.lstUAchats = UAchat.GetListe();
                this.lstModeLivraison = ModeLivraison.GetLstModeLivraison();
                this.parametre = new Parametre(null, null, true);
                // Looked up from Auth.IdSuccursale, so Auth must already hold the branch id when
                // GetInstance is first called.
                this.succursaleActive = this.database.GetSuccursale.GetSuccursaleParId(Auth.IdSuccursale, null, null);
                this.lstCredits = this.database.GetCredit.GetLstCredit(null, null);
                this.lstCategories = this.database.GetCategorie.GetLstCategorie(null, null, true);
                this.lstGroupesTaxes2 = this.database.GetTaxe.GetLstGroupeTaxe(false, null, null);
                this.lstTermesPaiement = this.database.GetTermePaiement.GetLstTermePaiement(null, null);
                this.lstMesures = this.database.GetUniteVente.GetLstUniteVente(null, null, true);
                this.lstSuccursales = this.database.GetSuccursale.GetLstSuccursales(false, null, null);

                // --- On recupere les modules supplementaire activé du client -- //
                ModuleRensatix module = UserSql.GetModuleClient(Util.IdClientRensatix);
                // When the client has no module record, every module-based flag stays false and
                // regroupementDuClient keeps its enum default. The database-name and catalogue
                // checks further down still run.
                if(module != null)
                {
                    // Takes both conditions: with Regroupement 1 and EstBureauChefRegroupement
                    // true, the flag becomes true. A head office in any other Regroupement sets
                    // only estSiegeSocialRegroupement.
                    if (module.Regroupement == 1 && module.EstBureauChefRegroupement == true)
                    {
                        this.siegeSocialSolvariaActif = true;
                    }

                    // Casts the record's integer Regroupement straight to the enum, so the stored
                    // value must match one of its members.
                    this.regroupementDuClient = (Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement;
                    this.estSiegeSocialRegroupement = module.EstBureauChefRegroupement;
                    this.synchroProduitRegroupement = module.SynchronisationProduitRegroupment;
                    this.crmActif = module.Crm;
                    this.inventaireCamionActif = module.InventaireCamion;
                    // TypeClient 4 or 5 turns the distributor module on; the database-name check
                    // below can also turn it on.
                    if (module.TypeClient == 5 || module.TypeClient == 4)
                    {
                        this.moduleDistributeurActif = true;
                    }
                    this.synchroShopifyCentraliserBureauChef = module.SynchroShopifyCentraliserBureauChef;
                    this.moduleCatalogueFournisseurActif = module.AccessCatalogueFournisseur;
                    this.moduleCatalogueDistribueActif = module.FourniCatalogueFournisseur;
                    this.easyPostActif = module.EasyPost;
                    this.moduleEcommerceMultiCanauxActif = module.SynchroShopifyMultiCanaux;
                    this.modulePosActif = module.POS;
                    // The subscription query runs only when the record left the flag false,
                    // because && skips the call when the flag is already true.
                    if(this.moduleCatalogueFournisseurActif == false && CatalalogueProduitFournisseur.CatalogueProduit.AbonnementCatalogueFournisseurActif()) this.moduleCatalogueFournisseurActif = true;
                    // Runs after the subscription check, so TypeClient 6 forces the flag back to
                    // false even when the record or the subscription turned it on.
                    if(module.TypeClient == 6)
                    {
                        this.clientLitePos = true;
                        this.moduleCatalogueFournisseurActif = false;
                    }
                    // These three database names force the distributor and distributed-catalogue
                    // flags on, whatever the record held.
                    if(Util.DatabaseLoggedOn == "rensatix_demo" || Util.DatabaseLoggedOn == "demo_rensatix_distributeur_fr" || Util.DatabaseLoggedOn == "demo_rensatix_distributeur_en")
                    {
                        this.moduleDistributeurActif = true;
                        this.moduleCatalogueDistribueActif = true;
                    }
                    this.nonGestionInventaire = module.NonGestionInventaire;
                    this.moduleFabrication = module.Fabrication;
                    // This override comes after the copy from the record, so it wins for this
                    // database.
                    if (Util.DatabaseLoggedOn == "web_transac")
                    {
                        this.nonGestionInventaire = true;
                    }
                    // Like the override above, it must follow the assignment from the record, or
                    // the record would overwrite it.
                    if (Util.DatabaseLoggedOn == "rensatix_beta")
                    {
                        this.moduleFabrication = true;
                    }
                }


                // Set from the database name alone and outside the module check, so it works even
                // without a module record.
                if(Util.DatabaseLoggedOn == "rensatix_beta" || Util.DatabaseLoggedOn == "web_transac" || Util.DatabaseLoggedOn == "melvabex" || Util.DatabaseLoggedOn == "demo_melvabex" || Util.DatabaseLoggedOn == "rensatix_dev")
                {
                    this.tplActif = true;
                }
                // True as soon as at least one company has an internal catalogue.
                if(CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne().Count > 0) this.moduleCatalogueInterneActif = true;
                // Checks the distributing-company query only when the record and the name
                // overrides left the flag false.
                if (this.moduleCatalogueDistribueActif == false && CatalalogueProduitFournisseur.CatalogueProduit.CompagnieFourniConsultationCatalogueProduit(Util.DatabaseLoggedOn)) this.moduleCatalogueDistribueActif = true;
                this.lockThread = new object();

            }

        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// The first call runs the constructor and all its queries; every later call returns the
        /// same object, so its data reflects the state at that first access.
        /// </summary>
        public static Singleton GetInstance
        {
            get
            {
                if (instance == null)
                    instance = new Singleton();

                return instance;
            }
        }

        /// <summary>
        /// Returns lstCategories; the 2 suffix belongs only to the property name, and no second
        /// category list exists.
        /// </summary>
        public List<Categories> LstCategories2
        {
            get { return this.lstCategories; }
        }

        public List<Mesure> LstMesures
        {
            get { return this.lstMesures; }
        }

        public List<TypeEntite> LstBatiments
        {
            get { return this.lstBatiments; }
        }

        public List<TypeEntite> LstStatutInstallation
        {
            get { return lstStatutInstallation; }
        }

        public List<TypeEntite> LstStatutTransfert
        {
            get { return this.lstStatutTransfert; }
        }

        public List<TypeEntite> LstFrequence
        {
            get { return this.lstFrequence; }
        }


        public List<ModePaiement> LstModesPaiement
        {
            get { return this.lstModesPaiement; }
        }


        public List<Usager> LstUsagers
        {
            get { return this.lstUsagers; }
        }

        
        public List<ModalitePaiement> LstModalitesPaiement
        {
            get { return this.lstModalitesPaiement; }
        }

        public List<Credit> LstCredits
        {
            get { return this.lstCredits; }
        }

        public List<GroupTaxes> LstGroupesTaxes
        {
            get { return this.lstGroupesTaxes; }
        }

        public List<Groupe> LstGroupesTaxes2
        {
            get { return this.lstGroupesTaxes2; }
        }

        public List<TermePaiement> LstTermesPaiement
        {
            get { return this.lstTermesPaiement; }
        }

        public List<GroupTaxes.Taxe> LstTaxes
        {
            get { return this.lstTaxes; }
        }

        public List<Succursale> LstSuccursales
        {
            get { return this.lstSuccursales; }
        }

        public List<ModeLivraison> LstModeLivraison
        {
            get { return this.lstModeLivraison; }
        }

        public Succursale SuccursaleActive
        {
            get { return this.succursaleActive; }
        }

        /// <summary>
        /// The only member with a setter, so callers can swap the cached Parametre without
        /// rebuilding the instance.
        /// </summary>
        public Parametre Parametre
        {
            get { return this.parametre; }

            set { this.parametre = value; }
        }

        public GetDatabase GetDatabase
        {
            get { return database; }
        }

        public GetDatabase2 GetDatabase2
        {
            get { return database2; }
        }

        /// <summary>
        /// Returns null on mobile, so a lock on it needs the non-mobile path.
        /// </summary>
        public object LockThread
        {
            get { return this.lockThread; }
        }

        public List<UAchat> LstUAchats
        {
            get { return this.lstUAchats; }
        }

        public bool GetCrmActif
        {
            get { return this.crmActif; }
        }

        /// <summary>
        /// Needs Regroupement 1 as well as head-office status, unlike EstSiegeSocialRegroupement,
        /// which copies the head-office value alone.
        /// </summary>
        public bool GetSiegeSolvariaActif
        {
            get { return this.siegeSocialSolvariaActif; }
        }

        public bool EstSiegeSocialRegroupement
        {
            get { return this.estSiegeSocialRegroupement; }
        }
        public bool SynchronisationProduitRegroupement
        {
            get { return this.synchroProduitRegroupement; }
        }

        public bool NonGestionInventaire
        {
            get { return this.nonGestionInventaire; }
        }

        public Comptabilite.Client.ControleRensatix.Regroupement RegroupementDuClient
        {
            get { return this.regroupementDuClient; }
        }

        public bool GetInventaireCamionActif
        {
            get { return this.inventaireCamionActif; }
        }

        /// <summary>
        /// True for TypeClient 4 or 5 and for the three forced database names.
        /// </summary>
        public bool GetModuleDistributeurActif
        {
            get { return this.moduleDistributeurActif; }
        }

        /// <summary>
        /// Can come from the record or from an active subscription, but is always false for
        /// TypeClient 6.
        /// </summary>
        public bool GetModuleCatalogueFournisseurActif
        {
            get { return this.moduleCatalogueFournisseurActif; }
        }

        public bool GetModuleCatalogueInterneActif
        {
            get { return this.moduleCatalogueInterneActif; }
        }

        public bool GetModuleCatalogueDistribueActif
        {
            get { return this.moduleCatalogueDistribueActif; }
        }

        public bool GetEasyPostActif
        {
            get { return this.easyPostActif; }
        }
        /// <summary>
        /// Depends only on the database name list checked in the constructor.
        /// </summary>
        public bool GetTplActif
        {
            get { return tplActif; }
        }

        public bool GetModulePosActif
        {
            get { return this.modulePosActif; }
        }

        /// <summary>
        /// True from the record, or forced for the rensatix_beta database.
        /// </summary>
        public bool GetModuleFabricationActif
        {
            get { return this.moduleFabrication; }
        }

        public bool GetModuleMultiCanauxActif
        {
            get { return this.moduleEcommerceMultiCanauxActif; }
        }

        public bool GetSynchroShopifyCentraliserBureauChef
        {
            get { return this.synchroShopifyCentraliserBureauChef; }
        }

        /// <summary>
        /// True only when the record has TypeClient 6.
        /// </summary>
        public bool GetClientLitePOS
        {
            get { return this.clientLitePos; }
        }
        #endregion

    }
}
