/*
 * Loads rows of the localisation table from MySQL and turns them into
 * RENSATIX.Entites.Localisation objects, either one at a time or as lists, and answers two yes/no
 * stock questions about a single location. Every method builds its own Connexion in a using block,
 * puts parameters and SQL on that connection's MySqlCommande, opens the connection, reads with a
 * MySqlDataReader and closes the connection before returning. The entity readers share one
 * positional mapping of columns 0 to 10, with column 6 passed as null and set afterwards only when
 * the database value is present. Methods taking database and address pass them to Connexion; the
 * others construct it with true.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Localisation
        {
            /// <summary>
            /// Returns the first location of the given branch whose type column equals the enum's
            /// integer value, or null when no row matches. Only one row is read even if several
            /// locations of that type exist in the branch, and with no ORDER BY the choice among
            /// them is left to MySQL.
            /// </summary>
            public RENSATIX.Entites.Localisation GetLocalisationParType(RENSATIX.Entites.Localisation.Type type, int idSucc, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The enum is cast to int for the value while the parameter is declared Int16,
                    // so the enum values are expected to fit in a 16-bit integer.
                    conn.MySqlCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    conn.MySqlCommande.CommandText = "select * from localisation where type = @type and idsuccursale = @idSucc;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    RENSATIX.Entites.Localisation localisation = null;
                    // A single Read keeps the first row only; localisation stays null on an empty
                    // result, which callers must handle.
                    if (dr.Read())
                    {
                        // Columns 2 and 4 are read with GetString and columns 5, 7, 8, 9 and 10
                        // with GetBoolean, which throw on DBNull, so these columns must hold
                        // values for every row the query can return. Column 3 is cast straight to
                        // the Type enum, so an integer with no matching member still produces an
                        // enum value rather than an error.
                        localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        // The vehicle id is passed to the constructor as null and overwritten only
                        // here, because GetInt32 would throw on a NULL column 6; rows without a
                        // vehicle keep IdVehicule null.
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                    }
                    // The connection is closed and the parameter collection emptied before
                    // returning, so the command holds no leftover parameters once the method ends.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return localisation;
                }
            }

            /// <summary>
            /// Finds a location by name in either the nometagere or the anglais column, optionally
            /// limited to one branch, and returns the first match or null. Passing an idSuccursale
            /// of 0 or less searches every branch, so a name used in several branches returns
            /// whichever row MySQL yields first.
            /// </summary>
            public RENSATIX.Entites.Localisation GetLocalisationParNomEtSuccursale(string NomLocalisation, int idSuccursale)
            {
                using (Connexion conn = new Connexion(true))
                {
                    // The name is trimmed before binding, so "  A1 " is searched as "A1". Because
                    // the comparison is LIKE and no wildcard is added, it acts as an equality test
                    // unless the caller's string itself contains % or _. A null name throws here
                    // on Trim before any database work.
                    conn.MySqlCommande.Parameters.Add("@NomLocalisation", MySqlDbType.String).Value = NomLocalisation.Trim();
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    conn.MySqlCommande.CommandText = "SELECT * FROM localisation WHERE (nometagere like @NomLocalisation or anglais like @nomlocalisation) ";

                    // The @idSucc parameter is always bound but only referenced when this clause
                    // is appended; for example idSuccursale 0 leaves the query ending after the
                    // name test, with no branch filter.
                    if (idSuccursale > 0)
                        conn.MySqlCommande.CommandText += " and idsuccursale = @idSucc;";

                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    RENSATIX.Entites.Localisation localisation = null;
                    if (dr.Read())
                    {
                        localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return localisation;
                }
            }

            /// <summary>
            /// Returns every location across all branches whose type is not 2, 5, 6, 7 or 8, sorted
            /// by nometagere; the result is an empty list, never null, when nothing matches.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocAvecRetour(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    // Type 8 is in this exclusion list, whereas the branch variant below excludes
                    // only 2, 5, 6 and 7, so a type 8 location is returned there but not here.
                    conn.MySqlCommande.CommandText = "select * from localisation where type <> 2 and type <> 5 and type <> 6 and type <> 7 and type <> 8 order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }

            public List<RENSATIX.Entites.Localisation> GetLstLocAvecRetourParSucc(int idSucc, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    conn.MySqlCommande.CommandText = "select * from localisation where idsuccursale = @succ and type <> 2 and type <> 5 and type <> 6 and type <> 7 order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns one location per distinct nometagere value across all branches, leaving out
            /// type 6, in name order.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsComplete(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    // GROUP BY nometagere collapses rows sharing a name into one, so two branches
                    // each holding a location named "A1" give a single entry, whose other columns
                    // come from whichever row of the group MySQL returns.
                    conn.MySqlCommande.CommandText = "select * from localisation where type <> 6 group by nometagere order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns every row of the localisation table, all branches and all types including 6,
            /// with duplicate names kept, sorted by nometagere.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsCompleteSansGroupe(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.CommandText = "select * from localisation order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns the locations of one branch except type 6, by name; unlike
            /// GetLstLocalisationsComplete there is no grouping, so same-named locations in the
            /// branch are all listed.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsCompleteParSuccursale(int idSucc)
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    conn.MySqlCommande.CommandText = "select * from localisation where idsuccursale = @idSucc and type <> 6 order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns the locations of a branch that currently hold a positive quantity of one
            /// stock item, leaving out types 2, 5, 7 and 8 but keeping type 6.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetListeLocalisationsParIdSuccEtIdStockPlusGrandZero(int idSucc , int idStock, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // Because t1 comes first in SELECT *, columns 0 to 10 of each result row are
                    // still the localisation columns and the localisationstock columns after them
                    // are ignored. A location is listed once per matching localisationstock row,
                    // and a quantity of 0 or below leaves that row out.
                    conn.MySqlCommande.CommandText = "SELECT * FROM localisation AS t1 " +
                        "JOIN localisationstock AS t2 ON t1.id = t2.IdLocalisation " +
                        "WHERE t2.IdStock = @idStock  AND t1.IdSuccursale = @idSucc AND t2.Quantite > 0 and t1.type <> 2 and t1.type <> 5 and t1.type <> 7 and t1.type <> 8 order by nometagere asc;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns the locations of a branch, or of all branches when idSuccursale is 0 or
            /// less, limited to types up to 1 and type 3, with type 4 added when AvecRetour is
            /// true.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsParSuccursale(int idSuccursale, bool AvecRetour, bool ignorerLocalisationBloquerVente = false, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    
                    // The four branches differ only in the branch filter and whether type 4 is
                    // allowed; @idSucc is bound in all of them but used only when idSuccursale >
                    // 0.
                    if(idSuccursale > 0)
                    {
                        if (AvecRetour == false)
                        {
                            conn.MySqlCommande.CommandText = "SELECT * FROM localisation where idsuccursale = @idSucc and (type <= 1 or type = 3) ";
                            // Passing true keeps only rows with bloque_vente = 0; false applies no
                            // filter on that column. Example: idSuccursale 3, AvecRetour true and
                            // the flag true build "... idsuccursale = @idSucc and (type <= 1 or
                            // type = 3 or type = 4)  and bloque_vente = 0  order by nometagere;".
                            if (ignorerLocalisationBloquerVente)
                                conn.MySqlCommande.CommandText += " and bloque_vente = 0 ";

                            conn.MySqlCommande.CommandText += " order by nometagere;";
                        }
                        else
                        {
                            conn.MySqlCommande.CommandText = "SELECT * FROM localisation where idsuccursale = @idSucc and (type <= 1 or type = 3 or type = 4) ";
                            if (ignorerLocalisationBloquerVente)
                                conn.MySqlCommande.CommandText += " and bloque_vente = 0 ";

                            conn.MySqlCommande.CommandText += " order by nometagere;";
                        }
                    }
                    else
                    {
                        if (AvecRetour == false)
                        {
                            conn.MySqlCommande.CommandText = "SELECT * FROM localisation where (type <= 1 or type = 3) ";
                            if (ignorerLocalisationBloquerVente)
                                conn.MySqlCommande.CommandText += " and bloque_vente = 0 ";

                            conn.MySqlCommande.CommandText += " order by nometagere;";
                        }
                        else
                        {
                            conn.MySqlCommande.CommandText = "SELECT * FROM localisation where (type <= 1 or type = 3 or type = 4) ";
                            if (ignorerLocalisationBloquerVente)
                                conn.MySqlCommande.CommandText += " and bloque_vente = 0 ";

                            conn.MySqlCommande.CommandText += " order by nometagere;";
                        }
                    }

                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Lists a branch's locations of type up to 1, plus type 3 when afficherLocDefaut is
            /// true, each with ValeurInventaire set to the value of the stock it holds.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocalisationsPourAffichage(int idSucc, bool afficherLocDefaut =false)
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Column 11 is built per location: each joined stock row contributes the sum
                    // of positive localisationstock quantities for that stock at that location
                    // times a unit cost, and the contributions are summed over GROUP BY l.id. The
                    // cost is p.coutmoyen when the category's mode_reservation is 2 and coutmoyen
                    // is not 0, otherwise s.coutachat. Example: stock A with quantity 5, cost 2.00
                    // and mode 1, and stock B with quantity 3, mode 2, coutmoyen 0 and coutachat
                    // 4.00 give 5 × 2.00 + 3 × 4.00 = 22.00.
                    conn.MySqlCommande.CommandText = "select l.*, " +
                        "IFNULL(SUM(CAST((IFNULL((SELECT SUM(CAST(lst.quantite AS DECIMAL (12 , 4 ))) FROM localisationstock AS lst WHERE lst.idstock = s.id " +
                        "AND lst.quantite > 0 AND lst.idlocalisation = l.id), 0) * " +
                        "IF(c.mode_reservation = 2, " +
                        "IF(p.coutmoyen = 0, CAST(s.coutachat AS DECIMAL (10 , 2 )), " +
                        "CAST(p.coutmoyen AS DECIMAL (10 , 2 ))), " +
                        "CAST(s.CoutAchat AS DECIMAL (10 , 2 )))) AS DECIMAL (10 , 2 ))), 0) " +
                        "from localisation as l left join localisationstock as ls on ls.idlocalisation = l.id left join stock as s on s.id = ls.idstock " +
                        "left join produit as p on p.id = s.idproduit left join categories as c on p.categorieproduit = c.idcategories where " +
                        "l.idsuccursale = @idSucc ";

                    // With afficherLocDefaut false only types up to 1 are kept; true widens the
                    // filter with type 3. The LEFT JOINs keep locations without stock, and the
                    // outer IFNULL turns their NULL total into 0.
                    if (afficherLocDefaut)
                    {
                        conn.MySqlCommande.CommandText += " and (l.type <= 1 or l.type = 3) ";
                    }
                    else
                        conn.MySqlCommande.CommandText += " and l.type <= 1 ";

                    conn.MySqlCommande.CommandText += " group by l.id order by l.nometagere;";

                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        // Column 5 is read here as Int16 and converted, so any non-zero value
                        // becomes true, where the other readers use GetBoolean.
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            Convert.ToBoolean(dr.GetInt16(5)),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        // Column 11 is the computed inventory value, cast to DECIMAL(10,2) in SQL
                        // and never NULL because of the outer IFNULL, so GetDecimal can read it
                        // directly.
                        localisation.ValeurInventaire = dr.GetDecimal(11);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Tells whether a location holds any stock by summing every localisationstock quantity
            /// for it, negatives included.
            /// </summary>
            public bool LocalisationEnStock(int idLoc)
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                    // An aggregate without GROUP BY always returns one row, and IFNULL turns the
                    // NULL sum of a location with no stock rows into 0, so that case yields false.
                    conn.MySqlCommande.CommandText = "select ifnull(sum(quantite),0) from localisationstock where idlocalisation = @idLoc;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    bool stock = false;
                    if (dr.Read())
                    {
                        decimal qte = dr.GetDecimal(0);
                        // Only the total is tested: +5 and -5 cancel to 0 and give false, while a
                        // lone -2 gives true.
                        if (qte != 0) stock = true;
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return stock;
                }
            }

            /// <summary>
            /// Reports whether a location has delivery lines whose ordered quantity differs from
            /// the quantity recorded as delivered, ignoring deliveries whose status maps to
            /// typeentite numero 4 or 7.
            /// </summary>
            public bool LocalisationAvecQteNonExp(int idLoc, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                    // Delivery lines reach the location through localisationstock, and
                    // livraison_traite is left-joined on delivery, transaction line and the
                    // location's branch. Grouping by the single requested location gives at most
                    // one row, which HAVING keeps only when the two sums differ, for example 10
                    // ordered against 6 delivered.
                    conn.MySqlCommande.CommandText = "select l.nometagere, sum(qte_livree) QteALivrer, " +
                        "sum(lt.qte_reelle_livre) QteLivrer from livraisons_localisation as ll " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as l on l.id = ls.idlocalisation left join livraison_traite as lt " +
                        "on lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and " +
                        "lt.idsuccursale = l.idsuccursale join livraisons as liv on liv.idlivraisons = ll.idlivraison " +
                        "join typeentite as ty on ty.id = liv.statut where ty.numero != 4 and ty.numero != 7 and ls.idlocalisation = " +
                        "@idLoc group by ls.idlocalisation having QteALivrer <> QteLivrer; ";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    bool stock = false;
                    // Only the existence of that row matters; its values are not read.
                    if (dr.Read())
                    {
                        stock = true;
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return stock;
                }
            }

            /// <summary>
            /// Returns every location, across all branches and types, that is linked to a vehicle,
            /// sorted by name.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocPourInventaireCamion(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    // Because the query requires idvehicule to be non-null, the IsDBNull test
                    // below passes for these rows and each returned location has IdVehicule set.
                    conn.MySqlCommande.CommandText = "select * from localisation where idvehicule is not null order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }

            /// <summary>
            /// Returns the locations attached to one vehicle id, across all branches and types,
            /// sorted by name; an id with no locations yields an empty list.
            /// </summary>
            public List<RENSATIX.Entites.Localisation> GetLstLocParIdVehicule(int idvehicule, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idvehicule;
                    conn.MySqlCommande.CommandText = "select * from localisation where idvehicule = @idvehicule order by nometagere;";
                    conn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = conn.MySqlCommande.ExecuteReader();
                    List<RENSATIX.Entites.Localisation> lstLocalisations = new List<Entites.Localisation>();
                    while (dr.Read())
                    {
                        RENSATIX.Entites.Localisation localisation = new RENSATIX.Entites.Localisation(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),
                            (RENSATIX.Entites.Localisation.Type)dr.GetInt32(3),
                            dr.GetString(4),
                            dr.GetBoolean(5),
                            null,
                            dr.GetBoolean(7),
                            dr.GetBoolean(8),
                            dr.GetBoolean(9),
                            dr.GetBoolean(10)
                            );
                        if (!dr.IsDBNull(6))
                            localisation.IdVehicule = dr.GetInt32(6);
                        lstLocalisations.Add(localisation);
                    }
                    conn.MySqlCommande.Connection.Close();
                    return lstLocalisations;
                }
            }
        }
    }
}
