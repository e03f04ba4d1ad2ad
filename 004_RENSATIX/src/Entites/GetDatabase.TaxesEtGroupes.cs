/*
 * Reads tax rows from table taxe_s and tax-group rows from taxe_s_groupe with MySqlConnector, and
 * turns each row into a Comptabilite.Taxe or a Comptabilite.Taxe.Groupe. Each method follows the
 * same steps: open a Connexion in a using block, take its MySqlCommand, bind any parameter, set
 * the SQL, open the connection, read, map the columns by position, then close the connection.
 * Single lookups return null when no row matches, list methods return an empty list, and the two
 * existence checks return false. The first, last, previous and next methods move through the rows
 * in the order the database gives for the numero column.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Winforms;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Taxe = RENSATIX.Comptabilite.Taxe;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe dont l'unique responsabilité est d'aller chercher des informations dans une base de données pour renvoyer des objets applicatifs
    /// </summary>
    public partial class GetDatabase
    {

        public partial class Taxe
        {
            /// <summary>
            /// Finds the tax whose numero equals the given value and returns null when none
            /// matches; a null database or address is passed to Connexion unchanged, so the choice
            /// of server and schema is left to it.
            /// </summary>
            public Comptabilite.Taxe GetTaxeParNumero(String numero, String database = null, String adresseip = null)
            {
                using (Connexion connection = new Connexion(database, adresseip, true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    // The value travels as a bound VarChar parameter rather than being pasted into
                    // the SQL, so quotes or other characters in numero are compared literally.
                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = numero;
                    command.CommandText = "select * from taxe_s where numero = @num;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe taxe = null;

                    // Only the first row is read, so if several taxes share a numero the one the
                    // server returns first is used and the rest are ignored.
                    if (reader.Read())
                    {
                        string description = string.Empty;

                        // Description (column 4) and account (column 11) are the only tax columns
                        // checked for NULL and turned into an empty string; a NULL in any other
                        // column makes the typed Get call throw.
                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        // Columns are read by position, so the constructor arguments depend on
                        // taxe_s keeping this exact column order. Columns 9 and 10 are read as
                        // 16-bit integers and converted to bool, so 0 gives false and any other
                        // value, such as 1 or 2, gives true.
                        taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3),
                            description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7),
                            reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);
                    }

                    // The connection is closed before Parameters.Clear, so the @num parameter
                    // bound above does not stay attached to the command object afterwards.
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taxe;
                }
            }

            /// <summary>
            /// Returns the tax with the lowest numero, or null when taxe_s is empty; it always uses
            /// the connection settings chosen by Connexion(true).
            /// </summary>
            public Comptabilite.Taxe GetPremiereTaxe()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.CommandText = "select * from taxe_s order by numero limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe taxe = null;

                    if (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            , reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taxe;
                }
            }

            /// <summary>
            /// Returns the tax with the highest numero by sorting in descending order and keeping
            /// one row; it gives null on an empty table.
            /// </summary>
            public Comptabilite.Taxe GetDerniereTaxe()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.CommandText = "select * from taxe_s order by numero desc limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe taxe = null;

                    if (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        // The same column-by-position mapping as in GetTaxeParNumero, so a change
                        // to the layout of taxe_s has to be made in every method of this class.
                        taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            , reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taxe;
                }
            }

            /// <summary>
            /// Returns the tax just before the given numero: all lower numeros are sorted in
            /// descending order and the first is kept. With numeros A, B and C and a current value
            /// of B, the result is A; with A, it is null. The current value need not exist in the
            /// table.
            /// </summary>
            public Comptabilite.Taxe GetPrecedenteTaxe(string taxeEnCours)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@encours", MySqlDbType.VarChar).Value = taxeEnCours;
                    // The strict less-than sign leaves out the current tax itself, so repeated
                    // calls move one row at a time instead of returning the same tax again.
                    command.CommandText = "select * from taxe_s where numero < @encours order by numero desc limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe taxe = null;

                    if (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            , reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taxe;
                }
            }

            /// <summary>
            /// Returns the tax just after the given numero, the mirror of GetPrecedenteTaxe. With
            /// numeros A, B and C, a current value of B gives C, and C gives null because no numero
            /// is greater.
            /// </summary>
            public Comptabilite.Taxe GetSuivanteTaxe(string taxeEnCours)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@encours", MySqlDbType.VarChar).Value = taxeEnCours;
                    command.CommandText = "select * from taxe_s where numero > @encours order by numero limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe taxe = null;

                    if (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            , reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taxe;
                }
            }

            /// <summary>
            /// Tells whether at least one tax has this numero. It reads only the idtaxe column and
            /// no row data, so the answer is still true when the numero appears on several rows.
            /// </summary>
            public bool ExistParNumero(string num)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                    command.CommandText = "select idtaxe from taxe_s where numero = @num;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    // HasRows is checked without calling Read; the reader only has to know whether
                    // the result set is empty.
                    bool retour = reader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Loads every tax sorted by numero, and returns an empty list when the table has no
            /// rows.
            /// </summary>
            public List<Comptabilite.Taxe> GetLstTaxe()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.CommandText = "select * from taxe_s order by numero;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    List<Comptabilite.Taxe> lstTaxe = new List<Comptabilite.Taxe>();

                    // Each row is mapped the same way as in the single lookups, with the
                    // description and account set to an empty string when NULL.
                    while (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        lstTaxe.Add(new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            ,reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte));
                    }
                    // No parameter was added in this method, so the command is closed without
                    // clearing its parameters.
                    command.Connection.Close();

                    return lstTaxe;
                }
            }

            /// <summary>
            /// Loads every tax together with a display order taken from the group-detail table; a
            /// null database or address is passed to Connexion unchanged.
            /// </summary>
            public List<Comptabilite.Taxe> GetLstTaxeAvecOrdre(String database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address, true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    // The left join keeps taxes that are in no group, and ifnull turns their
                    // missing order into 0. Grouping by tx.idtaxe returns one row per tax even
                    // when the tax appears in several detail rows; the query gives no ordering of
                    // those details, so such a tax takes the order value of one of them.
                    command.CommandText = "select tx.*, ifnull(dtl.ordre, 0) from taxe_s as tx left join taxe_s_groupe_detail as dtl on dtl.idtaxe = tx.idtaxe group by tx.idtaxe order by numero;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    List<Comptabilite.Taxe> lstTaxe = new List<Comptabilite.Taxe>();

                    while (reader.Read())
                    {
                        string description = string.Empty;

                        if (!reader.IsDBNull(4))
                            description = reader.GetString(4);

                        string compte = string.Empty;

                        if (!reader.IsDBNull(11))
                            compte = reader.GetString(11);

                        var taxe = new Comptabilite.Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)
                                            , description, reader.GetDecimal(5), reader.GetInt32(6), reader.GetInt32(7)
                                            , reader.GetInt32(8), Convert.ToBoolean(reader.GetInt16(9)), Convert.ToBoolean(reader.GetInt16(10)), compte);

                        // The order value is the column added after tx.*, at index 12, so this
                        // read expects taxe_s to have exactly twelve columns. For example, a tax
                        // in no group gets Ordre = 0.
                        taxe.Ordre = reader.GetInt32(12);

                        lstTaxe.Add(taxe);
                    }
                    command.Connection.Close();

                    return lstTaxe;
                }
            }

            /// <summary>
            /// Looks up a tax group by its integer key and returns null when no group has that id.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetGroupeParId(int idGroupe, String database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address, true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    // The id is bound as an Int32 parameter, unlike the numero lookups, which bind
                    // VarChar.
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idGroupe;
                    command.CommandText = "select * from taxe_s_groupe where idtaxe_groupe = @id;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        // Column 6 is the only group column allowed to be NULL; it becomes a null
                        // int? ordre instead of a default such as 0.
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        // Group columns are read by position: an integer id, three strings, a
                        // 16-bit value turned into bool (0 is false, anything else true), an
                        // integer, and the optional order.
                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Looks up a tax group by its numero and returns the first matching row, or null when
            /// there is none.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetGroupeParNumero(String numero)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = numero;
                    command.CommandText = "select * from taxe_s_groupe where numero = @num;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        int? ordre = null;

                        if(!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), 
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), 
                            ordre);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Loads tax groups sorted by numero, either all of them or only the active ones. A
            /// null database or address is passed to Connexion unchanged.
            /// </summary>
            public List<Comptabilite.Taxe.Groupe> GetLstGroupeTaxe(bool seulementActif, String database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address, true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    // The SQL is built from a bool only, so just two texts are possible. With
                    // true, it reads select * from taxe_s_groupe where actif = 1 order by numero;
                    // and with false, the where clause is left out.
                    command.CommandText = "select * from taxe_s_groupe" + (seulementActif ? " where actif = 1" : string.Empty) + " order by numero;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    List<Comptabilite.Taxe.Groupe> lstGroupe = new List<Comptabilite.Taxe.Groupe>();

                    while (reader.Read())
                    {
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        lstGroupe.Add(new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre));
                    }

                    // The parameters are cleared here even though none were added, so this call
                    // has no effect on the command.
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return lstGroupe;
                }
            }

            /// <summary>
            /// Returns the group with the lowest numero, or null when taxe_s_groupe is empty.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetPremierGroupe()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.CommandText = "select * from taxe_s_groupe order by numero limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Returns the group with the highest numero, or null when there are no groups.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetDernierGroupe()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.CommandText = "select * from taxe_s_groupe order by numero desc limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Returns the group just before the given numero. For groups G1, G2 and G3, a current
            /// value of G2 gives G1, and G1 gives null.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetPrecedentGroupe(string groupeEnCours)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@encours", MySqlDbType.VarChar).Value = groupeEnCours;
                    command.CommandText = "select * from taxe_s_groupe where numero < @encours order by numero desc limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Returns the group just after the given numero. The strict greater-than sign leaves
            /// out the current group, and the result is null after the last one.
            /// </summary>
            public Comptabilite.Taxe.Groupe GetSuivantGroupe(string groupeEnCours)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@encours", MySqlDbType.VarChar).Value = groupeEnCours;
                    command.CommandText = "select * from taxe_s_groupe where numero > @encours order by numero limit 1;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    Comptabilite.Taxe.Groupe groupe = null;

                    if (reader.Read())
                    {
                        int? ordre = null;

                        if (!reader.IsDBNull(6))
                            ordre = reader.GetInt32(6);

                        groupe = new Comptabilite.Taxe.Groupe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                            reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5),
                            ordre);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return groupe;
                }
            }

            /// <summary>
            /// Tells whether any tax group has this numero, using HasRows on a query that reads
            /// only the key column.
            /// </summary>
            public bool GroupeExistParNumero(string num)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;

                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                    command.CommandText = "select idtaxe_groupe from taxe_s_groupe where numero = @num;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();

                    bool retour = reader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return retour;
                }
            }
        }

        public partial class TermePaiement
        {
            /// <summary>
            /// Does no work; a new instance starts with only the field defaults and initialisers.
            /// </summary>
            public TermePaiement()
            {
                
            }
        }
    
    }
}
