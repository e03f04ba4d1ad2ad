using ClosedXML.Excel;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class ControleRensatix
        {
#if false // déjà déclaré dans Client.InscriptionEcartCaisse.cs
            public string Client { get; set; }
#endif

            //Methodes
            public static string RegroupementToString(Regroupement regroupement)
            {
                // Gives the display label of a buying group; any value without a case, including
                // new enum members, gets an empty string.
                switch (regroupement)
                {
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvariaMembreAcheteur: return "Solvaria affiliés";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.decosurface: return "Groupe Lumina";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria: return "Solvaria";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.na: return "Non Applicable";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.areaDesign: return "Maison Vertigo";
                    default: return string.Empty;
                }
            }
            /// <summary>
            /// Folder name used for syncing updates; the plain solvaria group uses the Rensatix
            /// folder, and na has no case so it gets an empty string like any unlisted group.
            /// </summary>
            public static string GetPathSynchronisationMiseAJour(Regroupement regroupement)
            {
                switch (regroupement)
                {
                    // The folder name has no accent, unlike the display label for the same group,
                    // so the two cannot be swapped.
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvariaMembreAcheteur: return "Solvaria affilies";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.decosurface: return "Groupe Lumina";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria: return "Rensatix";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.areaDesign: return "Maison Vertigo";
                    default: return string.Empty;
                }
            }
            /// <summary>
            /// Only the two Solvaria groups have a head-office company; every other group gets an
            /// empty string, so callers should treat empty as no head office.
            /// </summary>
            public static string GetCompagnieSiegeSocialRegroupement(Regroupement regroupement)
            {
                switch (regroupement)
                {
                    case Regroupement.solvariaMembreAcheteur: return "solvaria_affilier";
                    case Regroupement.solvaria: return "solvaria";
                    default: return string.Empty;
                }
            }
            /// <summary>
            /// Any business type without a case gets an empty string rather than an exception.
            /// </summary>
            public static string TypeCommerceToString(TypeCommerce type)
            {
                switch (type)
                {
                    case RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.detaillant: return "Détaillant";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.detaillantEtDistributeur: return "Détaillant & Distributeur";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.distributeur: return "Distributeur";
                    case RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.soustraitant: return "Sous-traitant";
                    default: return string.Empty;
                }
            }

            /// <summary>
            /// The command must already have an open connection; this method neither opens nor
            /// closes it.
            /// </summary>
            public static void UpdateInstanceParClePartage(MySqlCommand commande, int idinstance, string clepartage)
            {
                commande.Parameters.Add("@idinstance", MySqlDbType.Int32).Value = idinstance;
                commande.Parameters.Add("@clepartage", MySqlDbType.String).Value = clepartage;
                // Every client row with this sharing key gets the instance id, so one call can
                // relink several clients at once; an unmatched key updates nothing and raises no
                // error.
                commande.CommandText = "update pelvinia.surf_client set id_instance = @idinstance where cle_partage = @clepartage;";
                commande.ExecuteNonQuery();
                // Parameters are cleared after each call because the caller passes one shared
                // command; leaving them would make the next Add of the same name fail or bind
                // stale values.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// One chart row ties a price type and a licence to a product; Produit, Categorie,
            /// GLRevenu and Prix are filled by the caller and are not written by Insert or Update.
            /// </summary>
            public class CharteDesPrix
            {
                //Enums
                public enum TypePrix
                {
                    proprietaireNonCloud,
                    regulier,
                    solvariaMarchand,
                    solvariaBureauChef,
                    distributeurOG,
                    distributeur,
                    autresFrais,
                    rensatixPOS
                }

                //Attributs
                public TypePrix TypeDePrix { get; set; }
                public ModuleEtLicence ModuleLicence { get; set; }
                public int IdProduit { get; set; }
                public string Produit;
                public string Categorie;
                public string GLRevenu;
                public decimal Prix;

                //constructeur
                public CharteDesPrix(TypePrix typePrix, ModuleEtLicence moduleLicence, int idProduit)
                {
                    TypeDePrix = typePrix;
                    ModuleLicence = moduleLicence;
                    IdProduit = idProduit;
                }

                //Methodes
                public bool Exist(MySqlCommand commande)
                {
                    // Looks up the chart row by the pair (price type, licence), both stored as the
                    // enum's integer value, so renumbering or reordering either enum points every
                    // existing row at a different price.
                    commande.Parameters.Add("@client", MySqlDbType.Int32).Value = (int)TypeDePrix;
                    commande.Parameters.Add("@module", MySqlDbType.Int32).Value = (int)ModuleLicence;
                    commande.CommandText = "select * from controle_rensatix_charte_prix where type_client = @client and module_licence = @module;";
                    // Only HasRows is read, so any matching row counts as existing; the reader is
                    // disposed before the parameters are cleared because the same command and
                    // connection are reused by the caller.
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool exist = reader.HasRows;

                    reader.Dispose();
                    commande.Parameters.Clear();
                    return exist;
                }
                /// <summary>
                /// Adds a chart row without checking for an existing one; call Exist first and use
                /// Update when it returns true, otherwise the pair can end up with two rows.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@client", MySqlDbType.Int32).Value = (int)TypeDePrix;
                    commande.Parameters.Add("@module", MySqlDbType.Int32).Value = (int)ModuleLicence;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    // The insert gives no column list, so it depends on the table having exactly
                    // these three columns in this order: price type, licence, product id.
                    commande.CommandText = "insert into controle_rensatix_charte_prix values(@client,@module,@idProd);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@client", MySqlDbType.Int32).Value = (int)TypeDePrix;
                    commande.Parameters.Add("@module", MySqlDbType.Int32).Value = (int)ModuleLicence;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.CommandText = "update controle_rensatix_charte_prix set idproduit = @idProd where type_client = @client and module_licence = @module;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Labels for price types; the regulier type is shown as the cloud product, not as
                /// a regular price.
                /// </summary>
                public static string TypeDePrixToString(TypePrix type)
                {
                    switch (type)
                    {
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.distributeur: return "Distributeur";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.distributeurOG: return "Distributeur initial";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.proprietaireNonCloud: return "Propriétaire non cloud";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.solvariaBureauChef: return "Solvaria (bureau chef)";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.solvariaMarchand: return "Solvaria (marchand)";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.regulier: return "Rensatix Cloud";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.autresFrais: return "Autres frais";
                        case RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.rensatixPOS: return "Rensatix POS";
                        default: return string.Empty;
                    }
                }

                /// <summary>
                /// Holds one chart row per fee, resolved once from the full list so callers can
                /// read fees by field instead of searching the chart each time.
                /// </summary>
                public class VirtualMode
                {
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_20_plus_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_19_moins_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_complete_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_lite_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_nomade_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_nomade_50EtMoins;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_nomade_51EtPlus;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_soustraitant;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_rensatix_pos;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_rensatix_pos_lic_add;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_complete_distributeur;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_lite_distributeur;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_complete_distributeurOG;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_lite_distributeurOG;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_20_plus_solvaria_marchand;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_20_plus_solvaria_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_19_moins_solvaria_marchand;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_19_moins_solvaria_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_complete_solvaria_marchand;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_complete_solvaria_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_lite_solvaria_marchand;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_lite_solvaria_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_crm;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_inventaire_camion;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_poste_pos;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_poste_easypost;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_acces_catalogue_regulier;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_acces_catalogue_distributeur;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_fourni_catalogue;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_partage_catalogue_intercie;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_partage_catalogue_consultation;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_standard;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_multi_channel;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_succ_additionel;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_centraliser_bf;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_bureau_chef_10_plus;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_marchand;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_shopify_marchand_26_plus;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_passerelle_acomba_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_synchro_banniere_bureau_chef;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_non_cloud;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_non_cloud_avec_crm;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_proprio_non_cloud_mobile;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_tranche_storage_cloud_supplementaire;
                    public RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix frais_paiement_mensuel;

                    /// <summary>
                    /// Splits the full chart by price type, then picks one row per fee; Find
                    /// returns null when no row matches, so any of these fields can be null when
                    /// the chart is incomplete and callers must check before reading Prix.
                    /// </summary>
                    public VirtualMode(List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> charte_prix)
                    {
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> regulier =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.regulier);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> distributeur =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.distributeur);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> distributeurOG =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.distributeurOG);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> solvariaMarchand =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.solvariaMarchand);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> solvariaBureauChef =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.solvariaBureauChef);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> proprietaireNonCloud =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.proprietaireNonCloud);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> autresFrais =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.autresFrais);
                        List<RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix> rensatixPOS =
                            charte_prix.FindAll(c => c.TypeDePrix == RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.TypePrix.rensatixPOS);

                        // The 19-and-under owner fee uses the plain licenceProprietaire licence,
                        // while the 20-and-over fee has its own licence value.
                        frais_proprio_20_plus_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire20EtPlus);
                        frais_proprio_19_moins_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire);
                        frais_complete_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceComplete);
                        frais_lite_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceLite);
                        frais_nomade_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceNomade);
                        frais_nomade_50EtMoins = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceNomade50EtMoins);
                        frais_nomade_51EtPlus = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceNomade51EtPlus);
                        frais_soustraitant = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.licenceSousTraitant);
                        // POS fees come only from the rensatixPOS price type, not from the
                        // regular list.
                        frais_rensatix_pos = rensatixPOS.Find(c => c.ModuleLicence == ModuleEtLicence.licenceRensatixPOS);
                        frais_rensatix_pos_lic_add = rensatixPOS.Find(c => c.ModuleLicence == ModuleEtLicence.licenceRensatixPOSAdd);
                        frais_complete_distributeur = distributeur.Find(c => c.ModuleLicence == ModuleEtLicence.licenceComplete);
                        frais_lite_distributeur = distributeur.Find(c => c.ModuleLicence == ModuleEtLicence.licenceLite);
                        frais_complete_distributeurOG = distributeurOG.Find(c => c.ModuleLicence == ModuleEtLicence.licenceComplete);
                        frais_lite_distributeurOG = distributeurOG.Find(c => c.ModuleLicence == ModuleEtLicence.licenceLite);
                        frais_proprio_20_plus_solvaria_marchand = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire20EtPlus);
                        frais_proprio_20_plus_solvaria_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire20EtPlus);
                        frais_proprio_19_moins_solvaria_marchand = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire);
                        frais_proprio_19_moins_solvaria_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire);
                        frais_complete_solvaria_marchand = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.licenceComplete);
                        frais_complete_solvaria_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.licenceComplete);
                        frais_lite_solvaria_marchand = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.licenceLite);
                        frais_lite_solvaria_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.licenceLite);
                        frais_crm = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.crm);
                        frais_inventaire_camion = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.inventaireCamion);
                        frais_poste_pos = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.pos);
                        frais_poste_easypost = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.easypost);
                        frais_acces_catalogue_regulier = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.accesCatalogueFournisseur);
                        // The same catalogue-access licence gives a different fee depending on
                        // whether it is taken from the regular list or the distributor list.
                        frais_acces_catalogue_distributeur = distributeur.Find(c => c.ModuleLicence == ModuleEtLicence.accesCatalogueFournisseur);
                        // fourniCatalogueFournisseur maps to two fees: in the distributor list it
                        // is the catalogue supply fee, in the regular list it is the inter-company
                        // catalogue sharing fee.
                        frais_fourni_catalogue = distributeur.Find(c => c.ModuleLicence == ModuleEtLicence.fourniCatalogueFournisseur);
                        frais_partage_catalogue_intercie = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.fourniCatalogueFournisseur);
                        frais_partage_catalogue_consultation = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.catalogueEnConsultationSeulement);
                        frais_shopify_standard = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.synchroShopify);
                        frais_shopify_multi_channel = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.synchroShopifyMultiChannel);
                        frais_shopify_succ_additionel = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.synchroShopifySuccursaleAdditionelle);
                        frais_shopify_centraliser_bf = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.synchroShopifyCentraliserBF);
                        // Shopify group fees come only from the head-office and merchant price
                        // types; the tier variants differ by group (10 and up for head office, 26
                        // and up for merchants).
                        frais_shopify_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.regroupementSynchroShopify);
                        frais_shopify_bureau_chef_10_plus = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.regroupementSynchroShopify10Plus);
                        frais_shopify_marchand = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.regroupementSynchroShopify);
                        frais_shopify_marchand_26_plus = solvariaMarchand.Find(c => c.ModuleLicence == ModuleEtLicence.regroupementSynchroShopify26Plus);
                        frais_passerelle_acomba_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.passerelleAcomba);
                        frais_synchro_banniere_bureau_chef = solvariaBureauChef.Find(c => c.ModuleLicence == ModuleEtLicence.synchroBanniere);
                        // The non-cloud owner fees reuse the licenceProprietaire and crm licences,
                        // which also appear under other price types with other fees.
                        frais_proprio_non_cloud = proprietaireNonCloud.Find(c => c.ModuleLicence == ModuleEtLicence.licenceProprietaire);
                        frais_proprio_non_cloud_avec_crm = proprietaireNonCloud.Find(c => c.ModuleLicence == ModuleEtLicence.crm);
                        frais_proprio_non_cloud_mobile = proprietaireNonCloud.Find(c => c.ModuleLicence == ModuleEtLicence.accesMobileAnnuel);
                        frais_tranche_storage_cloud_supplementaire = regulier.Find(c => c.ModuleLicence == ModuleEtLicence.storageCloud);
                        // The monthly payment fee is the only entry taken from the other-fees
                        // price type.
                        frais_paiement_mensuel = autresFrais.Find(c => c.ModuleLicence == ModuleEtLicence.fraisPaiementMensuel);
                    }
                }
            }
            public partial class FactureAnnuelle
            {
                public string NumeroFacture;

                //Attributs
                public int IdControle { get; }
                public DateTime DateFacture { get; set; }
                public int IdClient { get; set; }
                public TypeFacturation TypeDeFacturation { get; set; }
                public int IdFacture { get; set; }

                //Cosntructeur
                public FactureAnnuelle(int idCtrl)
                {
                    // The control id is set only here; it has no setter, so it stays fixed for the
                    // life of the invoice object.
                    this.IdControle = idCtrl;
                }
            }
        }
    }
}
