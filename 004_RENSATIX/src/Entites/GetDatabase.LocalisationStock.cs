/*
 * Reads storage locations and per-location stock quantities from the MySQL tables localisation and
 * localisationstock, and turns the rows into RENSATIX.Entites.Localisation and LocalisationStock
 * objects. Each method follows the same sequence: create a Connexion in a using block, take its
 * MySqlCommande, bind any parameters, set the SQL text, open the connection, read with a
 * MySqlDataReader, close the connection and, where parameters were bound, clear them. Single-value
 * lookups return 0, false or null when no row matches, and list readers then return an empty list.
 * Rows are mapped by column ordinal, so the column order of both tables is part of the contract.
 * Several stock queries build their JOIN and WHERE conditions from boolean flags and from a shared
 * application setting.
 */
using MySqlConnector;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Localisation
        public partial class Localisation
        {
            /// <summary>
            /// Returns each localisation with localisation_pos = 1, sorted by nometagere, or an
            /// empty list when none match. The database and address arguments are passed unchanged
            /// to the Connexion constructor.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsPos(string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.CommandText = "select * from localisation where localisation_pos = 1 order by nometagere;";
                    // The connection is opened only after the SQL text is set. It stays open while
                    // the reader is consumed and is closed explicitly before the list is returned.
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLoc = new List<RENSATIX.Entites.Localisation>();
                    while (dr.Read())
                    {
                        // The select * row is read by position. Columns 0 to 5 and 7 to 10 go to
                        // the constructor, and column 3 is cast to the Localisation.Type enum.
                        // Column 6 is passed as null because it can hold NULL, which GetInt32
                        // cannot read. Adding or reordering columns in localisation shifts all of
                        // these ordinals.
                        RENSATIX.Entites.Localisation loc = new RENSATIX.Entites.Localisation(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3), dr.GetString(4), dr.GetBoolean(5), null, dr.GetBoolean(7), dr.GetBoolean(8), dr.GetBoolean(9), dr.GetBoolean(10));
                        // Column 6 is assigned to IdVehicule only when it is not NULL. Otherwise
                        // the object keeps what the constructor set from the null argument.
                        if (!dr.IsDBNull(6)) loc.IdVehicule = dr.GetInt32(6);
                        lstLoc.Add(loc);
                    }
                    cmd.Connection.Close();
                    return lstLoc;
                }
            }
            /// <summary>
            /// Same read as GetLstLocalisationsPos, but filtered on localisation_noninventorie = 1
            /// instead of localisation_pos. The column mapping below must stay identical in both
            /// methods.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsNonInventorie(string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.CommandText = "select * from localisation where localisation_noninventorie = 1 order by nometagere;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLoc = new List<RENSATIX.Entites.Localisation>();
                    while (dr.Read())
                    {
                        // Same ordinal mapping as in GetLstLocalisationsPos. Change both methods
                        // together if the localisation table changes.
                        RENSATIX.Entites.Localisation loc = new RENSATIX.Entites.Localisation(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3), dr.GetString(4), dr.GetBoolean(5), null, dr.GetBoolean(7), dr.GetBoolean(8), dr.GetBoolean(9), dr.GetBoolean(10));
                        if (!dr.IsDBNull(6)) loc.IdVehicule = dr.GetInt32(6);
                        lstLoc.Add(loc);
                    }
                    cmd.Connection.Close();
                    return lstLoc;
                }
            }
            /// <summary>
            /// Tells whether the localisation with id idLocalisation has type
            /// Localisation.Type.enCommande. An unknown id yields no row and therefore false. The
            /// boolean-only Connexion overload is used, so no database or address comes from the
            /// caller.
            /// </summary>
            public bool LocalisationEnCommande(int idLocalisation)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    cmd.CommandText = "select type from localisation where id = @idLoc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    bool enCommande = false;
                    if (dr.Read())
                    {
                        // The type column is read as a 16-bit value and compared with the enum
                        // cast to int. Only the first row returned is examined.
                        if (dr.GetInt16(0) == (int)RENSATIX.Entites.Localisation.Type.enCommande) enCommande = true;
                    }
                    cmd.Connection.Close();
                    // The @idLoc parameter added above is removed from the command after the
                    // connection is closed.
                    cmd.Parameters.Clear();
                    return enCommande;
                }
            }
            /// <summary>
            /// Returns true when a localisation with exactly this nometagere exists in branch
            /// idSucc. The matching ids are selected but never read.
            /// </summary>
            public bool ExistParNom(string nom, int idSucc)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = "select id from localisation where nometagere = @nom and idsuccursale = @idSucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // HasRows answers without calling Read, so the result is true for one matching
                    // row or for several.
                    bool exist = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return exist;
                }
            }
            /// <summary>
            /// Same test as the two-argument overload, but it skips the row whose id is
            /// idLocEnCours, so a localisation is not reported as a duplicate of itself. Example:
            /// localisation 7 named A1 in branch 3 gives false for (A1, 7, 3) but true for (A1, 8,
            /// 3).
            /// </summary>
            public bool ExistParNom(string nom, int idLocEnCours, int idSucc)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocEnCours;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The id <> @idLoc condition is what sets this overload apart. The order of
                    // the Add calls above does not matter, because the parameters are matched by
                    // name.
                    cmd.CommandText = "select id from localisation where nometagere = @nom and idsuccursale = @idSucc and id <> @idLoc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    bool exist = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return exist;
                }
            }
            /// <summary>
            /// Returns the id of the first localisation of type 2 in branch idSucc, or 0 when the
            /// branch has none. The query has no ORDER BY, so when several rows match, the server
            /// decides which one comes first.
            /// </summary>
            public int GetIdLocalisationEnCommande(int idSucc, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = "select id from localisation where type = 2 and idsuccursale = @idsucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    int idLoc = 0;
                    // 0 is the not-found value, so a caller has to treat it as no localisation
                    // rather than as a real id.
                    if (dr.Read()) idLoc = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idLoc;
                }
            }
            /// <summary>
            /// Same lookup as GetIdLocalisationEnCommande, but for type 4. It returns the first
            /// matching id, or 0 when the branch has none.
            /// </summary>
            public int GetIdLocalisationRetour(int idSucc, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = "select id from localisation where type = 4 and idsuccursale = @idSucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    int idLoc = 0;
                    if (dr.Read()) idLoc = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idLoc;
                }
            }
            /// <summary>
            /// Same lookup for type 5, returning the first matching id or 0.
            /// </summary>
            public int GetIdLocalisationEnTransfert(int idSucc, string database = null, string address = null)
            {
                // This connects with the database and address arguments, like the sibling getters.
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.CommandText = "select id from localisation where type = 5 and idsuccursale = @idSucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    int idLoc = 0;
                    if (dr.Read()) idLoc = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idLoc;
                }
            }
            /// <summary>
            /// Maps a localisation id to its idsuccursale, returning 0 for an unknown id. Like the
            /// other lookups that take no database or address, it uses the boolean-only Connexion
            /// overload.
            /// </summary>
            public int GetIdSuccursaleParIdLoc(int idLoc)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                    cmd.CommandText = "select idsuccursale from localisation where id = @idLoc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    int idSucc = 0;
                    if (dr.Read()) idSucc = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idSucc;
                }
            }
            public int GetLocalisationParDefault(int succNumero)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = succNumero;
                    cmd.CommandText = "select id from localisation where type = 3 and idsuccursale = @idSucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    int idLoc = 0;
                    if (dr.Read()) idLoc = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idLoc;
                }
            }
        }
        #endregion

        #region LocalisationStock
        public partial class LocalisationStock
        {
            /// <summary>
            /// Parameterless constructor. The query methods of this nested class are instance
            /// methods, so callers create an instance before using them.
            /// </summary>
            public LocalisationStock()
            {

            }

            /// <summary>
            /// Lists the localisationstock rows of stock idStock whose localisation has the
            /// enCommande type, together with nometagere and idsuccursale from the join. The type
            /// filter is in the ON clause of an inner join, which drops non-matching rows just as a
            /// WHERE clause would.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocStockEnCommandeParIdStck(int idStock, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    // The enum value is bound as a parameter rather than written into the SQL, so
                    // the filter follows whatever value enCommande has.
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)RENSATIX.Entites.Localisation.Type.enCommande;
                    cmd.CommandText = "select ls.*, l.nometagere, l.idsuccursale from localisationstock as ls join localisation as l " +
                                                    "on l.id = ls.idlocalisation and l.type = @type " +
                                                    "where ls.idstock = @idStck;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLockock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                        // Ordinals 0 to 3 are the first four columns of localisationstock. Column
                        // 4 is skipped, and the joined nometagere and idsuccursale are read at 5
                        // and 6. This holds only while localisationstock has exactly five columns.
                        locStock.Id = dr.GetInt32(0);
                        locStock.idLocalisation = dr.GetInt32(1);
                        locStock.idStock = dr.GetInt32(2);
                        locStock.quantite = dr.GetDecimal(3);
                        locStock.nom = dr.GetString(5);
                        locStock.idSuccursale = dr.GetInt32(6);
                        lstLockock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLockock;
                }
            }
            /// <summary>
            /// Lists where stock idStock is held, leaving out localisations of type 2, and by
            /// default keeping only rows with a non-zero quantity. With
            /// ignorerLocalisationBloquerVente, localisations with bloque_vente set are also left
            /// out, and type 4 is left out too when the LocRetourBloque setting is on. With
            /// inclureLocNonInventorie, zero-quantity rows are kept for localisations flagged
            /// localisation_noninventorie.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocStockParIdStckSansEnCommande(int idStock, bool ignorerLocalisationBloquerVente, bool inclureLocNonInventorie = false, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    if (ignorerLocalisationBloquerVente)
                    {
                        // Each appended fragment begins with a space so the pieces join into valid
                        // SQL. The extra join conditions must be appended before the WHERE
                        // fragment, so the order of these appends matters.
                        cmd.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 and l.bloque_vente = 0 ";
                        // LocRetourBloque is read through Singleton at call time, so its value at
                        // that moment decides whether type 4 localisations are excluded.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque) cmd.CommandText += " and l.type <> 4 ";
                        if (!inclureLocNonInventorie) cmd.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                        else cmd.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                    else
                    {
                        // Without ignorerLocalisationBloquerVente, neither the bloque_vente nor
                        // the type 4 condition is applied, whatever the value of LocRetourBloque.
                        cmd.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 ";
                        if (!inclureLocNonInventorie) cmd.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                        else cmd.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                        locStock.Id = dr.GetInt32(0);
                        locStock.idLocalisation = dr.GetInt32(1);
                        locStock.idStock = dr.GetInt32(2);
                        locStock.quantite = dr.GetDecimal(3);
                        locStock.nom = dr.GetString(5);
                        locStock.idSuccursale = dr.GetInt32(6);
                        // Column 7 exists only because this query also selects
                        // l.localisation_noninventorie after nometagere and idsuccursale.
                        locStock.LocalisationNonInventorie = dr.GetBoolean(7);
                        lstLocStock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLocStock;
                }
            }
            /// <summary>
            /// Same query building and mapping as GetLstLocStockParIdStckSansEnCommande. The
            /// difference is that locRetourBloque is passed in as an argument instead of being read
            /// from the Singleton parameters, so this variant does not depend on that shared state.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocStockParIdStckSansEnCommandeMobile(int idStock, bool locRetourBloque, bool ignorerLocalisationBloquerVente, bool inclureLocNonInventorie = false, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    if (ignorerLocalisationBloquerVente)
                    {
                        cmd.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 and l.bloque_vente = 0 ";
                        if (locRetourBloque) cmd.CommandText += " and l.type <> 4 ";
                        if (!inclureLocNonInventorie) cmd.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                        else cmd.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                    else
                    {
                        cmd.CommandText = "select ls.*, l.nometagere, l.idsuccursale, l.localisation_noninventorie from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 ";
                        if (!inclureLocNonInventorie) cmd.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                        else cmd.CommandText += " where ls.idstock = @idStck and (ls.quantite <> 0 or l.localisation_noninventorie = 1);";
                    }
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                        locStock.Id = dr.GetInt32(0);
                        locStock.idLocalisation = dr.GetInt32(1);
                        locStock.idStock = dr.GetInt32(2);
                        locStock.quantite = dr.GetDecimal(3);
                        locStock.nom = dr.GetString(5);
                        locStock.idSuccursale = dr.GetInt32(6);
                        locStock.LocalisationNonInventorie = dr.GetBoolean(7);
                        lstLocStock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLocStock;
                }
            }

            /// <summary>
            /// Lists every localisation holding a non-zero quantity of stock idStock, in any branch
            /// and of any type, including the date stored in column 4.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetListeLocParIdStock(int idStock, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                    // Here the joined columns come as idsuccursale then nometagere, the reverse of
                    // the queries above. That is why the constructor reads ordinal 5 as an int and
                    // ordinal 6 as a string.
                    cmd.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStock and ls.Quantite<>0;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLocalisationStock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), dr.GetInt32(5), dr.GetString(6));
                        // Column 4 is read as a DateTime. GetDateTime throws on NULL, so each
                        // returned row needs a value in that column.
                        locStock.PriseInventaire = dr.GetDateTime(4);
                        lstLocalisationStock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLocalisationStock;
                }
            }
            public List<RENSATIX.Entites.LocalisationStock> GetListeLocPosParIdStockAvecQte(int idStock, int idsuccursale, string database = null, string address = null)
            {
                using (Connexion newconnect = new Connexion(database, address))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                    // The parameter is added under the same test as the condition that uses it,
                    // which keeps the two in step.
                    if (idsuccursale > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsuccursale;
                    cmd.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = @idStock and ls.Quantite<>0 and l.localisation_pos = 1 ";
                    if (idsuccursale > 0) cmd.CommandText += " and l.IdSuccursale = @idSucc;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLocalisationStock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), dr.GetInt32(5), dr.GetString(6));
                        locStock.PriseInventaire = dr.GetDateTime(4);
                        lstLocalisationStock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLocalisationStock;
                }
            }

            /// <summary>
            /// Lists non-zero quantities of stock idStock in the localisations of branch
            /// idSuccursale, leaving out types 2, 5 and 8. The ignorerLocalisationBloquerVente flag
            /// and the LocRetourBloque setting act as in GetLstLocStockParIdStckSansEnCommande. The
            /// branch filter and the type exclusions are join conditions, so rows from other
            /// branches never reach the reader.
            /// </summary>
            public List<RENSATIX.Entites.LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(int idStock, int idSuccursale, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion newconnect = new Connexion(true))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    if (ignorerLocalisationBloquerVente)
                    {
                        cmd.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type <> 2 and l.type <> 5 and l.type <> 8 and l.bloque_vente = 0 ";
                        if (Singleton.GetInstance.Parametre.LocRetourBloque) cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = @idStck and ls.quantite <> 0;";
                    }
                    else cmd.CommandText = "select ls.*, l.nometagere from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type <> 2 and l.type <> 5 and l.type <> 8 where ls.idstock = @idStck and ls.quantite <> 0;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<RENSATIX.Entites.LocalisationStock> lstLocStock = new List<RENSATIX.Entites.LocalisationStock>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.LocalisationStock locStock = new RENSATIX.Entites.LocalisationStock();
                        locStock.Id = dr.GetInt32(0);
                        locStock.idLocalisation = dr.GetInt32(1);
                        locStock.idStock = dr.GetInt32(2);
                        locStock.quantite = dr.GetDecimal(3);
                        // This query selects only nometagere from the join, so ordinal 5 is the
                        // last column and idSuccursale is not assigned on these objects.
                        locStock.nom = dr.GetString(5);
                        lstLocStock.Add(locStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLocStock;
                }
            }
            /// <summary>
            /// Returns the localisationstock row that pairs localisation idLocalisation with stock
            /// idStock, or null when there is none. The port, user and pwd arguments, together with
            /// a literal true, go to a wider Connexion overload.
            /// </summary>
            public RENSATIX.Entites.LocalisationStock GetLocalisationStockParLocalisationetStock(int idLocalisation, int idStock, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                using (Connexion newconnect = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
                    cmd.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                    cmd.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation WHERE l.id = @idLocalisation AND ls.IdStock = @idStock;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    RENSATIX.Entites.LocalisationStock locStock = null;
                    // Only the first row is used. Unlike the list readers, column 4 is not read
                    // here, so PriseInventaire is not set on the returned object.
                    if (dr.Read()) locStock = new RENSATIX.Entites.LocalisationStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), dr.GetInt32(5), dr.GetString(6));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return locStock;
                }
            }
            /// <summary>
            /// Fetches one localisationstock row by its own id. It uses the same column mapping and
            /// connection arguments as GetLocalisationStockParLocalisationetStock and likewise
            /// returns null when nothing matches.
            /// </summary>
            public RENSATIX.Entites.LocalisationStock GetLocalisationStockParId(int idLocStck, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                using (Connexion newconnect = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand cmd = newconnect.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
                    cmd.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere FROM localisationstock as ls join localisation as l on l.id = ls.idlocalisation WHERE ls.Id = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    RENSATIX.Entites.LocalisationStock locStock = null;
                    if (dr.Read()) locStock = new RENSATIX.Entites.LocalisationStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), dr.GetInt32(5), dr.GetString(6));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return locStock;
                }
            }
        }
        #endregion
    }
}
