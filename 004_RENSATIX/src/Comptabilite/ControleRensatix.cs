/*
 * Defines the records and enums that describe a client's billing controls. FactureAnnuelle,
 * Compagnie, ConnexionNomade and Historique each write one row to a MySQL table through a
 * MySqlCommand that the caller supplies; its connection must already be usable. Each write method
 * adds named parameters, sets CommandText, executes, then clears the parameters so the same
 * command can be reused for the next call. Where enum values are saved, they are saved as their
 * numeric position, so their declaration order matters. Historique and ComparatifInstances also
 * turn stored values into French display text.
 */
using MySqlConnector;
using System;
using System.Data;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {

        public partial class ControleRensatix
        {

            public partial class FactureAnnuelle
            {
                /// <summary>
                /// Insert saves this as its number: standard is 0, shopifyFacturerAuBF is 1 and
                /// passerelleAcombaFacturerAuBF is 2. Reordering or inserting members changes what
                /// existing rows mean.
                /// </summary>
                public enum TypeFacturation
                {
                    standard,
                    shopifyFacturerAuBF,
                    passerelleAcombaFacturerAuBF
                }

                /// <summary>
                /// Reads DateFacture, IdClient, TypeDeFacturation and IdFacture. If ExecuteNonQuery
                /// throws, the Clear call is skipped and the four parameters stay on the command,
                /// so adding them again on the same command repeats the names.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    // Taking .Date drops the time of day, so the row always gets midnight of the
                    // invoice day.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.DateFacture.Date;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                    // The cast gives the enum's position (for example shopifyFacturerAuBF becomes
                    // 1), which fits the Int16 column type.
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.TypeDeFacturation;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;

                    // The values list is positional, so it must match the table's column count and
                    // order. The first column receives null instead of a value from this object.
                    commande.CommandText = "insert into controle_rensatix_facture_annuelle values(null,@date,@idClient,@type,@idFact);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Holds only an id, a name and an IP address, filled by the constructor. It has no
            /// database code.
            /// </summary>
            public class Instance
            {
                public int Id { get; set; }
                public string Nom { get; set; }

                public string IpAddress { get; set; }

                public Instance(int idinstance, string nom, string address)
                {
                    Id = idinstance;
                    Nom = nom;
                    IpAddress = address;
                }

            }

            /// <summary>
            /// Maps a surf_compagnie row. A row is identified by idclient and db together, which is
            /// why every update and delete filters on both.
            /// </summary>
            public class Compagnie
            {
                public int IdClient { get; set; }
                public string BaseDonnee { get; set; }
                public string NomCompagnie { get; set; }

                /// <summary>
                /// Insert ignores these two flags and writes 0. Only Update stores their current
                /// values.
                /// </summary>
                public bool FourniCatalogueProduit { get; set; }
                public bool FourniCatalogueProduitEtSynchro { get; set; }

                /// <summary>
                /// None of the write methods in this class read or write this flag.
                /// </summary>
                public bool SyncVersShopify { get; set; }


                public Compagnie(int idclient, string database, string nomcompagnie, bool fournicatalogue, bool fournicatalogue_synchro, bool syncVersShopify)
                {
                    IdClient = idclient;
                    BaseDonnee = database;
                    NomCompagnie = nomcompagnie;
                    FourniCatalogueProduit = fournicatalogue;
                    FourniCatalogueProduitEtSynchro = fournicatalogue_synchro;
                    SyncVersShopify = syncVersShopify;
                }

                /// <summary>
                /// The three trailing columns are written as the literal 0, whatever the flag
                /// properties hold. A new company that should start with a flag set needs Update
                /// called after Insert.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@database", MySqlDbType.String).Value = BaseDonnee;
                    commande.Parameters.Add("@nom_compagnie", MySqlDbType.String).Value = NomCompagnie;

                    // Positional insert: the table's columns must be exactly the id, the database
                    // name, the company name and three further columns in this order.
                    commande.CommandText = "insert into surf_compagnie values(@idclient,@database,@nom_compagnie,0,0,0);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();

                }

                /// <summary>
                /// The company name and both catalogue flags are rewritten for the row matching
                /// IdClient and BaseDonnee. The affected-row count is discarded, so a key that
                /// matches nothing leaves the table unchanged and raises no error.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@database", MySqlDbType.String).Value = BaseDonnee;
                    commande.Parameters.Add("@nom_compagnie", MySqlDbType.String).Value = NomCompagnie;
                    // Convert.ToInt16 turns true into 1 and false into 0.
                    commande.Parameters.Add("@fournicatalogueproduit", MySqlDbType.Int16).Value = Convert.ToInt16(FourniCatalogueProduit);
                    commande.Parameters.Add("@fournicatalogueproduitsynchro", MySqlDbType.Int16).Value = Convert.ToInt16(FourniCatalogueProduitEtSynchro);

                    commande.CommandText = "update surf_compagnie set nom_compagnie = @nom_compagnie, fourni_catalogue_produit = @fournicatalogueproduit, fourni_catalogue_produit_synchro = @fournicatalogueproduitsynchro where idclient = @idclient and db = @database;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Finds the row by the current BaseDonnee and renames its db to nouveaudb.
                /// BaseDonnee itself is not changed here. Later calls to Update, UpdateBaseDonnee
                /// or Delete on this object filter on the old name unless the caller assigns
                /// nouveaudb to BaseDonnee.
                /// </summary>
                public void UpdateBaseDonnee(MySqlCommand commande, string nouveaudb)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@database", MySqlDbType.String).Value = BaseDonnee;
                    commande.Parameters.Add("@nouveaudb", MySqlDbType.String).Value = nouveaudb;

                    commande.CommandText = "update surf_compagnie set db = @nouveaudb where idclient = @idclient and db = @database;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Removes only the row whose idclient and db both match. With the same id and a
                /// different database, the row stays.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@database", MySqlDbType.String).Value = BaseDonnee;

                    commande.CommandText = "delete from surf_compagnie where idclient = @idclient and db = @database;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }


            }

            /// <summary>
            /// Holds a client's connection count for one month, stored in surf_connexion_nomade.
            /// </summary>
            public class ConnexionNomade
            {
                public int IdClient { get; set; }

                public DateTime DateMensuelle { get; set; }

                public int NbreConnexion { get; set; }

                public ConnexionNomade(int idclient, DateTime date, int nbreconnexion)
                {
                    IdClient = idclient;
                    DateMensuelle = date;
                    NbreConnexion = nbreconnexion;
                }

                /// <summary>
                /// Inserts the client id, date and count positionally, so the table must have
                /// exactly these three columns in this order.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateMensuelle;
                    commande.Parameters.Add("@nbreconnexion", MySqlDbType.Int32).Value = NbreConnexion;


                    commande.CommandText = "insert into surf_connexion_nomade values(@idclient,@date,@nbreconnexion);";
                    commande.ExecuteNonQuery();

                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Matches on idclient and date_mensuelle. The date is sent as a full DateTime, so
                /// its time part must equal the stored value for the count to be replaced.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateMensuelle;
                    commande.Parameters.Add("@nbreconnexion", MySqlDbType.Int32).Value = NbreConnexion;


                    commande.CommandText = "update surf_connexion_nomade set nbreconnexion = @nbreconnexion where idclient = @idclient and date_mensuelle = @date;";
                    commande.ExecuteNonQuery();

                    commande.Parameters.Clear();
                }

            }

            /// <summary>
            /// Holds one measurement for a named instance, with Value and TotalValue side by side,
            /// plus French text for showing the measure.
            /// </summary>
            public class ComparatifInstances
            {

                public enum MesureDePerformance
                {
                    tableCount,
                    size,
                    licencesCount,
                    currentConnections,
                    customerCount
                }

                public string NomInstance { get; set; }

                public MesureDePerformance Mesure { get; set; }

                public int Value { get; set; }

                public int TotalValue { get; set; }

                /// <summary>
                /// Gives the long French heading for Mesure. An int cast to MesureDePerformance
                /// outside the five members yields an empty string.
                /// </summary>
                public string MesureToString
                {
                    get
                    {
                        switch (Mesure)
                        {
                            case MesureDePerformance.currentConnections: return "Connexions actuelles";
                            case MesureDePerformance.customerCount: return "Nombre de clients";
                            case MesureDePerformance.licencesCount: return "Nombre de licences";
                            case MesureDePerformance.size: return "Taille de l'instance";
                            case MesureDePerformance.tableCount: return "Nombre de tables";
                            default: return string.Empty;
                        }
                    }
                }

                /// <summary>
                /// Gives the short unit label that goes with Value. For example, size gives "GB"
                /// and tableCount gives "Tables". Unknown values give an empty string.
                /// </summary>
                public string LibellerToString
                {
                    get
                    {
                        switch (Mesure)
                        {
                            case MesureDePerformance.currentConnections: return "Connexions";
                            case MesureDePerformance.customerCount: return "Clients";
                            case MesureDePerformance.licencesCount: return "Licences";
                            case MesureDePerformance.size: return "GB";
                            case MesureDePerformance.tableCount: return "Tables";
                            default: return string.Empty;
                        }
                    }
                }

                public ComparatifInstances(string nomInstance, MesureDePerformance mesure, int value, int totalValue)
                {
                    NomInstance = nomInstance;
                    Mesure = mesure;
                    Value = value;
                    TotalValue = totalValue;
                }

            }


            /// <summary>
            /// Records one change to a client account: who made it, when, the old and new numeric
            /// values and which feature it concerns. It can save itself and describe itself in
            /// French.
            /// </summary>
            public class Historique
            {
                /// <summary>
                /// Insert saves each action as its position, from 0 for nouveau_client to 21 for
                /// ne_gere_pas_inventaire. New members belong at the end, or older rows will be
                /// read as a different action.
                /// </summary>
                public enum Action
                {
                    nouveau_client,
                    golive,
                    licence_proprietaire,
                    licence_proprietaire_banquer,
                    licence_complete,
                    licence_lite,
                    licence_nomade,
                    crm,
                    inv_camion,
                    partage_catalogue,
                    poste_pos,
                    poste_easypost,
                    synchro_shopify_standard,
                    synchro_shopify_multi_canaux,
                    synchro_shopify_succ_additionnelle,
                    synchro_shopify_centraliser,
                    terminal_pmt,
                    storage,
                    licence_sous_traitant,
                    licence_nomade_ponctuelle,
                    poste_fabrication,
                    ne_gere_pas_inventaire,
                }

                /// <summary>
                /// These properties can only be set through the constructor. Usager is the only
                /// member that can be filled in afterwards.
                /// </summary>
                public int IdHistorique { get; }

                public int IdClient { get; }

                public int IdUsager { get; }

                public DateTime Date { get; }

                public decimal NouvelleValeur { get; }

                public decimal AncienneValeur { get; }

                public Action ActionPoser { get; }


                public Historique(int idHistorique, int idClient, int idUsager, DateTime date, decimal nouvelleValeur, decimal ancienneValeur, Action actionPoser)
                {

                    IdHistorique = idHistorique;
                    IdClient = idClient;
                    IdUsager = idUsager;
                    Date = date;
                    NouvelleValeur = nouvelleValeur;
                    AncienneValeur = ancienneValeur;
                    ActionPoser = actionPoser;
                }

                public string Usager { get; set; }


                /// <summary>
                /// Every Action member has a case here. The default applies only to numbers outside
                /// the enum. On/off actions read NouvelleValeur == 1 as enabled and any other value
                /// as disabled. Count actions print the new value and the difference, with decimals
                /// cut off by the int casts.
                /// </summary>
                public string GetChangement
                {
                    get
                    {

                        switch (ActionPoser)
                        {
                            case Action.crm:
                                return NouvelleValeur == 1 ? "CRM activé" : "CRM désactivé";

                            // For this action both values are tick counts. Adding them to new
                            // DateTime() (1 January year 1) rebuilds the dates, and
                            // ToShortDateString formats them in the current culture.
                            case Action.golive:

                                // If both values are positive the date was moved; if only the new
                                // one is, it was set for the first time; otherwise it was
                                // cancelled and the old date is shown. If both are 0, the
                                // cancelled text shows 1 January of year 1.
                                if (NouvelleValeur > 0 && AncienneValeur > 0)
                                    return "Go live reporté au " + new DateTime().AddTicks((long)NouvelleValeur).ToShortDateString() + " | Ancienne date : " + new DateTime().AddTicks((long)AncienneValeur).ToShortDateString();
                                else if (NouvelleValeur > 0)
                                    return "Go live cédulé le " + new DateTime().AddTicks((long)NouvelleValeur).ToShortDateString();
                                else
                                    return "Go live annulé (" + new DateTime().AddTicks((long)AncienneValeur).ToShortDateString() + ")";

                            case Action.inv_camion:
                                return NouvelleValeur == 1 ? "Inventaire camion activé" : "Inventaire camion désactivé";

                            case Action.licence_complete:
                                // Example: new 5 and old 3 gives "Licence complète augmenté à 5
                                // (+2)". New 2 and old 5 gives "diminué à 2 (-3)", with the minus
                                // sign coming from the negative difference. Equal values take the
                                // diminué branch with (0).
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence complète augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence complète diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));


                            case Action.licence_lite:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence lite augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence lite diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.licence_nomade:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence nomade augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence nomade diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.licence_proprietaire:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence propriétaire augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence propriétaire diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.licence_proprietaire_banquer:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence propriétaire en banque augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence propriétaire en banque diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.nouveau_client:
                                return "Nouveau client";

                            case Action.partage_catalogue:
                                return NouvelleValeur == 1 ? "Partage catalogue activé" : "Partage catalogue désactivé";

                            case Action.poste_easypost:
                                return NouvelleValeur > AncienneValeur ? string.Format("Poste Easypost augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Poste Easypost diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.poste_pos:
                                return NouvelleValeur > AncienneValeur ? string.Format("Poste POS augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Poste POS diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.storage:
                                return NouvelleValeur > AncienneValeur ? string.Format("Storage augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Storage diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.synchro_shopify_centraliser:
                                return NouvelleValeur == 1 ? "Synchro Shopify centralisée activé" : "Synchro Shopify centralisée désactivé";

                            case Action.synchro_shopify_multi_canaux:
                                return NouvelleValeur == 1 ? "Synchro Shopify multi canaux activé" : "Synchro Shopify multi canaux désactivé";

                            case Action.synchro_shopify_standard:
                                return NouvelleValeur == 1 ? "Synchro Shopify standard activé" : "Synchro Shopify standard désactivé";

                            case Action.synchro_shopify_succ_additionnelle:
                                return NouvelleValeur > AncienneValeur ? string.Format("Shopify succursale additionnelle augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Shopify succursale additionnelle diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.terminal_pmt:
                                return NouvelleValeur == 1 ? "Terminal de paiement activé" : "Terminal de paiement désactivé";

                            case Action.licence_sous_traitant:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence sous-traitant augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence sous-traitant diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.licence_nomade_ponctuelle:
                                return NouvelleValeur > AncienneValeur ? string.Format("Licence nomade ponctuelle augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Licence nomade ponctuelle diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.poste_fabrication:
                                return NouvelleValeur > AncienneValeur ? string.Format("Poste fabrication augmenté à {0} (+{1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur)) : string.Format("Poste fabrication diminué à {0} ({1})", (int)NouvelleValeur, (int)(NouvelleValeur - AncienneValeur));

                            case Action.ne_gere_pas_inventaire:
                                return NouvelleValeur == 1 ? "Ne gère pas l'iventaire activé" : "Ne gère pas l'iventaire désactivé";
                            default:
                                return string.Empty;
                        }
                    }
                }

                /// <summary>
                /// IdHistorique is not sent. The insert passes null in the first position instead.
                /// These parameters use the generic DbType, unlike the MySqlDbType used by the
                /// other write methods.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idClient", DbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idUsager", DbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@date", DbType.DateTime).Value = Date;
                    commande.Parameters.Add("@nouvelleV", DbType.Decimal).Value = NouvelleValeur;
                    commande.Parameters.Add("@ancienneValeur", DbType.Decimal).Value = AncienneValeur;
                    // Stores the action's position, for example crm as 7, matching the Action
                    // declaration order.
                    commande.Parameters.Add("@action", DbType.Int16).Value = (int)ActionPoser;

                    // Positional insert: the table must have seven columns in this order.
                    commande.CommandText = "insert into surf_client_historique values(null,@idClient,@idUsager,@date,@nouvelleV,@ancienneValeur,@action);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }


            }

            /// <summary>
            /// A plain holder of a year, a customer count and an average, with no behaviour of its
            /// own.
            /// </summary>
            public class Chart
            {
                public int Year { get; set; }

                public int CustomerCount { get; set; }

                public int Average { get; set; }
            }

            /// <summary>
            /// Members are numbered implicitly from 0 in declaration order, so licenceProprietaire
            /// is 0 and licenceRensatixPOSAdd is 31. Reordering shifts every value after the
            /// change.
            /// </summary>
            public enum ModuleEtLicence
            {
                licenceProprietaire,
                licenceProprietaire20EtPlus,
                accesMobileAnnuel,
                licenceComplete,
                licenceLite,
                licenceNomade,
                storageCloud,
                crm,
                inventaireCamion,
                pos,
                easypost,
                synchroShopify,
                synchroShopifySuccursaleAdditionelle,
                synchroShopifyMultiChannel,
                regroupementSynchroShopify,
                regroupementSynchroShopify10Plus,
                regroupementSynchroShopify26Plus,
                synchroBanniere,
                passerelleAcomba,
                accesCatalogueFournisseur,
                fourniCatalogueFournisseur,
                synchroShopifyCentraliserBF,
                catalogueEnConsultationSeulement,
                partageCatalogueIntercie,
                licenceNomade50EtMoins,
                licenceNomade51EtPlus,
                licenceSousTraitant,
                fraisPaiementMensuel,
                licenceComplete25EtPlus,
                licenceLite25EtPlus,
                licenceRensatixPOS,
                licenceRensatixPOSAdd			
            }

            /// <summary>
            /// The implicit numbering starts at na = 0, so a zero-initialised value of this type
            /// means na.
            /// </summary>
            public enum Regroupement
            {
                na,
                solvaria,
                selnotra,
                solvariaMembreAcheteur,
                areaDesign,
                decosurface
            }

            /// <summary>
            /// proprietaireNonCloud is 0 and regulier is 1, then the numbering jumps to 4, 5 and 6.
            /// Casting 2 or 3 to this type gives a value with no name.
            /// </summary>
            public enum TypeClient
            {
                proprietaireNonCloud,
                regulier,
                distributeurOG = 4,
                distributeur = 5,
                litepos = 6
            }

            /// <summary>
            /// Numbered implicitly from 0 (detaillant) to 3 (soustraitant).
            /// </summary>
            public enum TypeCommerce
            {
                detaillant,
                distributeur,
                detaillantEtDistributeur,
                soustraitant,
            }
        }

    }
}
