/*
 * Reads inventory data from a MySQL database through a MySqlCommand supplied by the caller:
 * per-branch sales quantities over a date range, rows from the localisation table, and
 * stock-per-location rows from localisationstock joined to localisation. Every query method runs
 * the same cycle on the shared command: add any named parameters, set CommandText, execute a
 * reader, map rows to entity objects by column position, dispose the reader, then clear the
 * parameters. The command is reused, so the caller owns its connection and any transaction, and
 * calls must run one after another so each reader is disposed before the next query. A lookup that
 * finds no row returns null, 0, false, an empty list or an empty string rather than throwing.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.GetDatabase2.Inventaire;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one StructVentes per sold detail line, with no summing. It keeps
            /// transactions whose date falls in the inclusive day range du to au and whose
            /// type_transaction is 2, 3 or 4. The join drops detail lines with a null qte_vendue,
            /// so QteVendue can be read later without a null check.
            /// </summary>
            public List<StructVentes> GetLstQuantiteVendue(MySqlCommand commande, DateTime du, DateTime au)
            {
                // Only the date part is bound, and the SQL compares date(t.date_transaction), so
                // both ends cover whole days. With du at any hour of day 1 and au at any hour of
                // day 3, transactions from all three days are taken.
                commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                commande.CommandText = "select dtl.idproduit, dtl.idstock, t.idsuccursale, dtl.qte_vendue from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.qte_vendue is not null where date(t.date_transaction) between @du and @au and(t.type_transaction = 2 or t.type_transaction = 3 or t.type_transaction = 4);";
                // The open reader keeps the command's connection busy until it is disposed after
                // the loop.
                MySqlDataReader reader = commande.ExecuteReader();

                List<StructVentes> lstVente = new List<StructVentes>();

                while (reader.Read())
                {
                    StructVentes ventes;
                    ventes = new StructVentes();

                    // idproduit and idstock may be NULL. In that case the field keeps the value
                    // the new StructVentes started with, instead of GetInt32 throwing.
                    if (!reader.IsDBNull(0)) ventes.IdProduit = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) ventes.IdStock = reader.GetInt32(1);
                    // idsuccursale is read without a null check, so a transaction with no branch
                    // makes GetInt32 throw.
                    ventes.IdSuccursale = reader.GetInt32(2);
                    ventes.QteVendue = reader.GetDecimal(3);

                    lstVente.Add(ventes);
                }
                // The reader is disposed before the parameters are cleared and the method returns,
                // so the caller can run its next query on the same command and connection.
                reader.Dispose();

                // Clearing removes @du and @au, so a later call that adds them again starts from
                // an empty parameter collection.
                commande.Parameters.Clear();

                return lstVente;
            }
        }

        /// <summary>
        /// Query helpers over the localisation table. Each method that builds an
        /// Entites.Localisation reads SELECT * by position. The table's column order must therefore
        /// stay as the constructors below expect: id, idsuccursale, nom, type, anglais,
        /// non-inventoried flag, vehicle id, bloque_achat, bloque_vente, principal flag,
        /// end-of-route flag.
        /// </summary>
        public class Localisation
        {
            /// <summary>
            ///     Constructeur de la colonne Localisation.
            /// </summary>
            public Localisation()
            { }


            /// <summary>
            ///     Obtient la localisation en commande
            /// </summary>
            public Entites.Localisation GetLocalisationEnCommande(MySqlCommand commande, int idSucc)
            {
                // Looks up the branch's location of type 2. GetIdLocalisationEnCommande and
                // LocalisationEnCommande test for the same value.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                commande.CommandText = "select * from localisation where type = 2 and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Localisation localisation = null;

                // Only the first row is mapped. If a branch has several type-2 locations, the
                // first one the server returns wins. With none, the method returns null.
                if (reader.Read())
                {
                    // Column 6 is passed as null and handled after construction. nom and anglais
                    // are read with GetString, which throws if either column holds NULL.
                    localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                    reader.GetInt32(1), //idsuccursale
                                                                    reader.GetString(2), //nom
                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3), //type
                                                                    reader.GetString(4), //anglais
                                                                    reader.GetBoolean(5), //localisatio_noninventorie
                                                                    null,
                                                                    reader.GetBoolean(7), //bloque_achat
                                                                    reader.GetBoolean(8), //bloque_vente
                                                                    reader.GetBoolean(9), //localisation_principale
                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    // The vehicle id is set only when column 6 holds a value. Locations without a
                    // vehicle keep whatever the constructor set from the null argument.
                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return localisation;
            }


            /// <summary>
            /// Obtient l'id de localisation en retour dans la succursale passée en paramètre
            /// </summary>
            public int GetIdLocalisationRetour(MySqlCommand commande, int idSucc)
            {
                // Returns the id of the branch's type-4 location, with 0 as the not-found value.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select id from localisation where type = 4 and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                int idLocalisation = 0;
                // If several type-4 rows exist, only the first id read is returned.
                if (reader.Read()) idLocalisation = reader.GetInt32(0);
                reader.Dispose();

                commande.Parameters.Clear();

                return idLocalisation;
            }


            /// <summary>
            ///     Retourne une localisation à partir de son Id.
            /// </summary>
            /// <param name="idLoc">Id de la localisation à rechercher.</param>
            /// <returns>Retourne la localisation </returns>
            public Entites.Localisation GetLocalisation(MySqlCommand commande, int idLoc)
            {
                // Fetches one location by primary key and returns null when no row has this id.
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;

                commande.CommandText = "SELECT * FROM localisation WHERE Id = @idLoc;";
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Localisation localisation = null;

                if (reader.Read())
                {
                    // This is the same positional mapping as in GetLocalisationEnCommande. Any
                    // change to the localisation columns must be repeated in every copy of this
                    // constructor call in the class.
                    localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                    reader.GetInt32(1), //idsuccursale
                                                                    reader.GetString(2), //nom
                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3),
                                                                    reader.GetString(4), //anglais
                                                                    reader.GetBoolean(5), //localisatio_noninventorie
                                                                    null,
                                                                    reader.GetBoolean(7), //bloque_achat
                                                                    reader.GetBoolean(8), //bloque_vente
                                                                    reader.GetBoolean(9), //localisation_principale
                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);
                }//end if read
                reader.Dispose();

                commande.Parameters.Clear();

                return localisation;
            }


            /// <summary>
            /// Obtient la localisation dont le type est défini
            /// </summary>
            /// <param name="type">Type de la localisation à obtenir</param>
            /// <returns>Retourn la localisation</returns>
            public Entites.Localisation GetLocalisationParType(MySqlCommand commande, Entites.Localisation.Type type, int idSucc)
            {
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // The enum is sent as its integer value in an Int16 parameter, so the enum's
                // numeric values must match what the type column stores.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                commande.CommandText = "select * from localisation where type = @type and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Localisation localisation = null;

                // Only the first matching row is mapped. The result is null when the branch has no
                // location of this type.
                if (reader.Read())
                {
                    localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                    reader.GetInt32(1), //idsuccursale
                                                                    reader.GetString(2), //nom
                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3), //type
                                                                    reader.GetString(4), //anglais
                                                                    reader.GetBoolean(5), //localisatio_noninventaire
                                                                    null,
                                                                    reader.GetBoolean(7), //bloque_achat
                                                                    reader.GetBoolean(8), //bloque_vente
                                                                    reader.GetBoolean(9), //localisation_principale
                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return localisation;
            }


            /// <summary>
            ///     Retourne une liste de localisations dans la succursale demandée
            /// </summary>
            /// <returns> Retourne les localisations appartenant à la succursale passée en paramètre </returns>
            public List<Entites.Localisation> GetLstLocalisationsParSuccursale(MySqlCommand commande, int idSuccursale, bool AvecRetour, bool ignorerLocalisationBloquerVente = false)
            {
                // An idSuccursale above 0 limits the list to that branch; 0 or a negative id lists
                // the locations of every branch. @idSucc is bound either way, but only the first
                // pair of queries references it.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                // On exclut les types ACommander, Transfert et En Commande
                if (idSuccursale > 0)
                {
                    // Without AvecRetour, only locations with type 1 or lower, or type 3, are
                    // kept. AvecRetour also admits type 4, the type GetIdLocalisationRetour looks
                    // up.
                    if (!AvecRetour)
                    {
                        commande.CommandText = "SELECT * FROM localisation where idsuccursale = @idSucc and (type <= 1 or type = 3) ";
                        // The bloque_vente filter is appended before ORDER BY so the WHERE clause
                        // stays valid. The leading and trailing spaces keep the concatenated
                        // pieces apart.
                        if(ignorerLocalisationBloquerVente)
                            commande.CommandText += " and bloque_vente = 0 ";
               
                        commande.CommandText += " order by nometagere;";
                    }
                    else
                    {
                        commande.CommandText = "SELECT * FROM localisation where idsuccursale = @idSucc and (type <= 1 or type = 3 or type = 4) ";
                        if (ignorerLocalisationBloquerVente)
                            commande.CommandText += " and bloque_vente = 0 ";

                        commande.CommandText += " order by nometagere;";
                    }
                }
                else
                {
                    // These are the same two shapes without the branch filter. For example,
                    // idSuccursale 0, AvecRetour true and ignorerLocalisationBloquerVente false
                    // produce "where (type <= 1 or type = 3 or type = 4) order by nometagere".
                    if (!AvecRetour)
                    {
                        commande.CommandText = "SELECT * FROM localisation where (type <= 1 or type = 3) ";
                        if (ignorerLocalisationBloquerVente)
                            commande.CommandText += " and bloque_vente = 0 ";
               
                        commande.CommandText += " order by nometagere;";
                    }
                    else
                    {
                        commande.CommandText = "SELECT * FROM localisation where (type <= 1 or type = 3 or type = 4) ";
                        if (ignorerLocalisationBloquerVente)
                            commande.CommandText += " and bloque_vente = 0 ";

                        commande.CommandText += " order by nometagere;";
                    }
                }

                // The reader is opened only after one of the four branches above has fully
                // assembled CommandText.
                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.Localisation> localisations = new List<Entites.Localisation>();

                // Rows come back sorted by nometagere. An empty result gives an empty list, not
                // null.
                while (reader.Read())
                {
                    Entites.Localisation localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                                    reader.GetInt32(1), //idsuccursale
                                                                                    reader.GetString(2), //nom
                                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3),
                                                                                    reader.GetString(4), //anglais
                                                                                    reader.GetBoolean(5), //localisatio_noninventorie
                                                                                    null,
                                                                                    reader.GetBoolean(7), //bloque_achat
                                                                                    reader.GetBoolean(8), //bloque_vente
                                                                                    reader.GetBoolean(9), //localisation_principale
                                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);

                    localisations.Add(localisation);
                }//end while
                reader.Dispose();

                commande.Parameters.Clear();

                return localisations;
            }//end


            /// <summary>
            /// Retourve la liste complète des grappes:
            /// </summary>
            public List<Entites.Localisation> GetLstLocalisationsComplete(MySqlCommand commande)
            {
                // GROUP BY nometagere returns one row per distinct name across all branches,
                // leaving out type 6. When several locations share a name, the server decides
                // which one's id and other columns are returned.
                commande.CommandText = "select * from localisation where type <> 6 group by nometagere order by nometagere;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.Localisation> localisations = new List<Entites.Localisation>();

                while (reader.Read())
                {
                    Entites.Localisation localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                                    reader.GetInt32(1), //idsuccursale
                                                                                    reader.GetString(2), //nom
                                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3),
                                                                                    reader.GetString(4), //anglais
                                                                                    reader.GetBoolean(5), //localisatio_noninventorie
                                                                                    null,
                                                                                    reader.GetBoolean(7), //bloque_achat
                                                                                    reader.GetBoolean(8), //bloque_vente
                                                                                    reader.GetBoolean(9), //localisation_principale
                                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);

                    localisations.Add(localisation);
                }//end while
                reader.Dispose();

                // This method added no parameters; clearing still empties anything left on the
                // shared command.
                commande.Parameters.Clear();

                return localisations;
            }//end


            /// <summary>
            /// Retourne la liste des grappes marquées comme non inventoriées.
            /// </summary>
            /// <returns> Retourne une liste de grappes non inventoriées. </returns>
            public List<Entites.Localisation> GetLstLocalisationsNonInventorie(MySqlCommand commande)
            {
                // Filters on localisation_noninventorie, the column mapped to the sixth
                // constructor argument, across all branches.
                commande.CommandText = "select * from localisation where localisation_noninventorie = 1 order by nometagere;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.Localisation> localisations = new List<Entites.Localisation>();

                // The list is empty when no location has the flag set.
                while (reader.Read())
                {
                    Entites.Localisation localisation = new Entites.Localisation(reader.GetInt32(0), //id
                                                                                    reader.GetInt32(1), //idsuccursale
                                                                                    reader.GetString(2), //nom
                                                                                    (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3),
                                                                                    reader.GetString(4), //anglais
                                                                                    reader.GetBoolean(5), //localisatio_noninventorie
                                                                                    null,
                                                                                    reader.GetBoolean(7), //bloque_achat
                                                                                    reader.GetBoolean(8), //bloque_vente
                                                                                    reader.GetBoolean(9), //localisation_principale
                                                                                    reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) localisation.IdVehicule = reader.GetInt32(6);

                    localisations.Add(localisation);
                }//end while
                reader.Dispose();

                commande.Parameters.Clear();

                return localisations;
            }


            public Boolean LocalisationEnCommande(MySqlCommand commande, int idLocalisation)
            {
                // Returns true only when a row with this id exists and its type is 2. A missing id
                // gives false, the same as any other type.
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;

                commande.CommandText = "select type from localisation where id = @idLoc;";
                MySqlDataReader reader = commande.ExecuteReader();
                bool enCommande = false;
                // && short-circuits, so GetInt16 is never called when no row was read.
                if (reader.Read() && reader.GetInt16(0) == 2) enCommande = true;
                reader.Dispose();

                commande.Parameters.Clear();

                return enCommande;
            }


            /// <summary>
            /// Permet de savoire la Succursale appartennant a Id Localisation
            /// </summary>
            /// <returns>Retourne l'id de la succursale(retourne 0 si aucune succursale)</returns>
            /// <param name="idLoc">Id de la localisation dont on veut la succursale</param>
            public int GetIdSuccursaleParIdLoc(MySqlCommand commande, int idLoc)
            {
                // Returns 0 when the location id does not exist, so a result of 0 means not found.
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;

                commande.CommandText = "select idsuccursale from localisation where id = @idLoc;";
                MySqlDataReader reader = commande.ExecuteReader();

                int idSuccursale = 0;
                if (reader.Read()) idSuccursale = reader.GetInt32(0);
                reader.Dispose();

                commande.Parameters.Clear();

                return idSuccursale;
            }


            /// <summary>
            /// Permet de connaître l'id de la localisation en commande pour la succursale selectionner
            /// </summary>
            /// <returns> Retourne l'id de la localisation </returns>
            public int GetIdLocalisationEnCommande(MySqlCommand commande, int idSucc)
            {
                // Returns the id of the branch's first type-2 location, or 0. It picks from the
                // same rows GetLocalisationEnCommande maps.
                commande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idSucc;

                commande.CommandText = "select id from localisation where type = 2 and idsuccursale = @idsucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                int idLocalisation = 0;
                if (reader.Read()) idLocalisation = reader.GetInt32(0);
                reader.Dispose();

                commande.Parameters.Clear();

                return idLocalisation;
            }


            /// <summary>
            /// Permet de savoir l'ID de lorsalisation en transfert.
            /// </summary>
            /// <returns>Retourne l'id de la localisation pour le transfert</returns>
            /// <param name="idSucc">Id de la sucursale dont on recherche l'id de localisation de transfert</param>
            public int GetIdLocalisationEnTransfert(MySqlCommand commande, int idSucc)
            {
                // Returns the branch's type-5 location, or 0 when it has none. Type 5 is also left
                // out of the list built by
                // GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                commande.CommandText = "select id from localisation where type = 5 and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                int idLoc = 0;
                if (reader.Read()) idLoc = reader.GetInt32(0);
                reader.Dispose();

                commande.Parameters.Clear();

                return idLoc;
            }


            /// <summary>
            /// Retourne le nom de la localisation à partir de son id, selon la langue et le type de la localisation
            /// </summary>
            public string GetLocalisationNomParId(MySqlCommand commande, int idLocalisation)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocalisation;

                commande.CommandText = "SELECT * FROM localisation WHERE Id = @id";
                // SELECT * lets the same positional mapping used by the other lookups build the
                // whole location, only to choose which name to return.
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Localisation local = null;

                if (reader.Read())
                {
                    local = new Entites.Localisation(reader.GetInt32(0), //id
                                                reader.GetInt32(1), //idsuccursale
                                                reader.GetString(2), //nom
                                                (RENSATIX.Entites.Localisation.Type)reader.GetInt32(3),
                                                reader.GetString(4), //anglais
                                                reader.GetBoolean(5), //localisatio_noninventaire
                                                null,
                                                reader.GetBoolean(7), //bloque_achat
                                                reader.GetBoolean(8), //bloque_vente
                                                reader.GetBoolean(9), //localisation_principale
                                                reader.GetBoolean(10)); // utilisable comme fin de parcours ou non

                    if (!reader.IsDBNull(6)) local.IdVehicule = reader.GetInt32(6);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                // The negated conjunction reduces to: the type is ACommander, enCommande or
                // enTransfert, or else enfabrication. For those types the name follows the user's
                // language: Anglais when Langue.IsAnglais() is true, otherwise Nom. Any other type
                // always returns Nom, and an id with no row returns an empty string. For example,
                // an enTransfert location shown to an English user yields its Anglais text.
                if (local != null && (!(local.TypeDeLocalisation != Entites.Localisation.Type.ACommander && local.TypeDeLocalisation != Entites.Localisation.Type.enCommande && local.TypeDeLocalisation != Entites.Localisation.Type.enTransfert) || local.TypeDeLocalisation == Entites.Localisation.Type.enfabrication))
                {
                    if (Langue.IsAnglais()) return local.Anglais;
                    else return local.Nom;
                }
                else if (local != null) return local.Nom;
                else return string.Empty;
            }

            public int GetLocalisationParDefault(MySqlCommand commande, int succNumero)
            {
                // succNumero is bound as the branch id. The method returns the first type-3
                // location's id, or 0. GetLstLocalisationsParSuccursale always keeps type 3 as
                // well.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = succNumero;
                commande.CommandText = "select id from localisation where type = 3 and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();

                Int32 idLoc = 0;
                if (reader.Read()) idLoc = reader.GetInt32(0);
                reader.Dispose();

                commande.Parameters.Clear();

                return idLoc;
            }
        }

        public partial class LocalisationStock
        {
            public LocalisationStock() { }

            /// <summary>
            /// Query helpers over localisationstock, which holds rows pairing one location with one
            /// stock item and a quantity, joined to localisation for the location's name and
            /// branch. This method lists every such row for the stock item whose location has type
            /// 2, across all branches. The type test sits in the inner join's condition, so rows in
            /// other location types are dropped.
            /// </summary>
            public List<Entites.LocalisationStock> GetLstLocStockEnCommandeParIdStck(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                // The type is fixed at 2 and bound as a parameter rather than written into the SQL
                // text.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 2; //Localisation en commande

                commande.CommandText = "select ls.*, l.nometagere, l.idsuccursale from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type = @type where ls.idstock = @idStck;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.LocalisationStock> lstStock = new List<Entites.LocalisationStock>();

                while (reader.Read())
                {
                    var locStock = new Entites.LocalisationStock();
                    // ls.* fills columns 0 to 4, and column 4 is never read, so nometagere lands
                    // at 5 and idsuccursale at 6. A new column in localisationstock would shift
                    // these indexes.
                    locStock.Id = reader.GetInt32(0);
                    locStock.idLocalisation = reader.GetInt32(1);
                    locStock.idStock = reader.GetInt32(2);
                    locStock.quantite = reader.GetDecimal(3);
                    locStock.nom = reader.GetString(5);

                    locStock.idSuccursale = reader.GetInt32(6);
                    lstStock.Add(locStock);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return lstStock;
            }


            public Entites.LocalisationStock GetLocalisationStockParId(MySqlCommand commande, int idLocStck)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;

                // Here the select puts idsuccursale at 5 and nometagere at 6, the reverse of
                // GetLstLocStockEnCommandeParIdStck, to match the constructor's argument order.
                commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation WHERE ls.Id = @id;";
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.LocalisationStock locStck = null;

                // The result is null when no row has this id, or when its location row is missing,
                // because the inner join then drops it.
                if (reader.Read())
                    locStck = new Entites.LocalisationStock(reader.GetInt32(0), //id
                                                            reader.GetInt32(1), //idlocalisation
                                                            reader.GetInt32(2), //idstock
                                                            reader.GetDecimal(3), //quantite
                                                            reader.GetInt32(5), //idsuccursale
                                                            reader.GetString(6)); //nom de la grappe

                reader.Dispose();

                commande.Parameters.Clear();

                return locStck;
            }

            public Entites.LocalisationStock GetLocalisationStockParLocalisationetStock(MySqlCommand commande, int idLocalisation, int idStock)
            {
                commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                // Matches one location with one stock item and returns the first match, or null
                // when the item has no row in that location.
                commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation WHERE l.id = @idLocalisation AND ls.IdStock = @idStock;";
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.LocalisationStock locStck = null;

                if (reader.Read())
                {
                    locStck = new Entites.LocalisationStock(reader.GetInt32(0), //id
                                                            reader.GetInt32(1), //idlocalisation
                                                            reader.GetInt32(2), //idstock
                                                            reader.GetDecimal(3), //quantite
                                                            reader.GetInt32(5),
                                                            reader.GetString(6));
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return locStck;
            }
            public List<Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(MySqlCommand commande, int idStock, int idSuccursale, bool ignorerLocalisationBloquerVente, bool locRetourBloque)
            {
                // Lists the stock item's non-zero quantities in one branch, leaving out locations
                // of type 2, 5 and 8. Negative quantities pass the <> 0 test and are returned.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                // ignorerLocalisationBloquerVente adds bloque_vente = 0 to the join.
                // locRetourBloque can drop type 4 only inside this branch, so it has no effect
                // when the first flag is false. For example, true/true excludes types 2, 4, 5, 8
                // and sales-blocked locations, while false/true excludes only 2, 5 and 8.
                if (ignorerLocalisationBloquerVente)
                {
                    commande.CommandText = "select ls.*, l.nometagere, l.localisation_overstock, l.localisation_prioritaire, l.localisation_pos " +
                        "from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type <> 2 and l.type <> 5 and l.type <> 8 and l.bloque_vente = 0 ";

                    if (locRetourBloque) commande.CommandText += " and l.type <> 4 ";

                    // The extra conditions sit in the join's ON clause, ahead of WHERE. With an
                    // inner join this filters the same rows as putting them in WHERE.
                    commande.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                }
                else
                    commande.CommandText = "select ls.*, l.nometagere, l.localisation_overstock, l.localisation_prioritaire, l.localisation_pos " +
                        "from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type <> 2 and l.type <> 5 and l.type <> 8 where ls.idstock = @idStck and ls.quantite <> 0;";

                // Both SQL variants select the same column list, so one mapping loop serves
                // either.
                MySqlDataReader reader = commande.ExecuteReader();

                List<Entites.LocalisationStock> lstStock = new List<Entites.LocalisationStock>();

                while (reader.Read())
                {
                    var locStock = new Entites.LocalisationStock();
                    locStock.Id = reader.GetInt32(0);
                    locStock.idLocalisation = reader.GetInt32(1);
                    locStock.idStock = reader.GetInt32(2);
                    locStock.quantite = reader.GetDecimal(3);
                    // Columns 6 to 8 are the three location flags that follow nometagere.
                    // idSuccursale is not filled here, unlike in
                    // GetLstLocStockEnCommandeParIdStck.
                    locStock.nom = reader.GetString(5);
                    locStock.LocalisationOverStock = reader.GetBoolean(6);
                    locStock.LocalisationPrioritaire = reader.GetBoolean(7);
                    locStock.LocalisationBoutique = reader.GetBoolean(8);
                    lstStock.Add(locStock);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return lstStock;
            }
        }
    }
}
