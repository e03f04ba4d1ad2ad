/*
 * Reads cash registers, register history, payment terminals and customer display images from MySQL
 * for the point of sale. Each method opens its own Connexion from the optional database and
 * address arguments and runs one parameterized query on that connection's MySqlCommande. It maps
 * rows by column position into Caisse, Caisse.SuiviCaisse or TerminalPaiement objects, then closes
 * the connection inside the using block. No state is kept between calls, so the methods can be
 * called in any order. Single lookups return null or an empty string when no row matches, and list
 * readers return an empty list.
 */
using MySqlConnector;
using RENSATIX.PointOfSales;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Holds no fields, so one instance can serve any number of calls.
        /// </summary>
        public class POS
        {
            public POS()
            {

            }

            /// <summary>
            /// Looks up one register by id and returns null when no row matches, using only the
            /// first row if several match. SELECT * is read by position, so the first three columns
            /// of pos_caisse must be an int, a string and a decimal, in that order.
            /// </summary>
            public Caisse GetCaisseParId(int idcaisse, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idcaisse", MySqlDbType.Int32).Value = idcaisse;
                    commande.CommandText = "SELECT * FROM pos_caisse where idcaisse = @idcaisse";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    Caisse caisse = null;
                    if (reader.Read())
                    {
                        caisse = new Caisse(reader.GetInt32(0), reader.GetString(1), reader.GetDecimal(2));
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return caisse;
                }
            }

            /// <summary>
            /// Returns true as soon as one register row matches the name under the column's
            /// comparison rules. Only the presence of a first row is checked, so duplicate names
            /// also give true.
            /// </summary>
            public bool CaisseExisteParNom(string nom, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@nomcaisse", MySqlDbType.String).Value = nom;
                    commande.CommandText = "SELECT idcaisse FROM pos_caisse where nom = @nomcaisse";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    bool ok = false;
                    if (reader.Read())
                    {
                        ok = true;
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return ok;
                }
            }

            /// <summary>
            /// Returns every register with the same positional mapping as GetCaisseParId. An empty
            /// table yields an empty list, never null, and no parameters are added here.
            /// </summary>
            public List<Caisse> GetLstCaisse(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "SELECT * from pos_caisse";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    List<Caisse> lst = new List<Caisse>();
                    while (reader.Read())
                    {
                        Caisse caisse = new Caisse(reader.GetInt32(0), reader.GetString(1), reader.GetDecimal(2));
                        lst.Add(caisse);
                    }
                    commande.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Builds a register's history with optional filters: du and au bound an inclusive day
            /// range, and a positive idsuccursale restricts it to one branch. A null date, or one
            /// whose date part equals DateTime.MinValue, drops that bound, so passing only au
            /// returns all history up to and including that day. Each row also gets display
            /// strings, with the action label chosen by isAnglais.
            /// </summary>
            public List<Caisse.SuiviCaisse> GetHistoriqueCaisse(int idcaisse, System.DateTime? du, System.DateTime? au, int idsuccursale, bool isAnglais, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    // Each optional parameter is added under the same condition that later appends
                    // its SQL clause. This keeps every placeholder in the text supplied with a
                    // value and applies no filter that was not asked for.
                    if (du.HasValue && du.Value.Date != System.DateTime.MinValue) commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Value.Date;
                    if (au.HasValue && au.Value.Date != System.DateTime.MinValue) commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Value.Date;
                    commande.Parameters.Add("@idcaisse", MySqlDbType.Int32).Value = idcaisse;
                    if (idsuccursale > 0) commande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idsuccursale;

                    // The left join keeps entries with no linked transaction, and ifnull turns
                    // their missing reference into an empty string. The inner join on usager drops
                    // any entry whose user row is absent. The two extra columns follow pcs.* and
                    // land at positions 9 and 10 as long as pos_caisse_suivi has nine columns.
                    commande.CommandText = "SELECT pcs.*,ifnull(t.reference,''),concat(u.prenom, ' ', u.nom) " +
                                            "FROM pos_caisse_suivi as pcs left join transactions as t on t.idtransactions = pcs.idtransaction join usager as u on u.id = pcs.idusager " +
                                            "where idcaisse = @idcaisse ";
                    // Both sides are cut to the date, so times are ignored: an entry at 23:59 on
                    // the au day still satisfies the <= date(@au) test.
                    if (du.HasValue && du.Value.Date != System.DateTime.MinValue) commande.CommandText += "and date(pcs.date) >= date(@du) ";
                    if (au.HasValue && au.Value.Date != System.DateTime.MinValue)
                    {
                        commande.CommandText += "and date(pcs.date) <= date(@au) ";
                    }

                    // Zero or a negative id leaves out this clause, so entries from all branches
                    // come back.
                    if (idsuccursale > 0) commande.CommandText += "and pcs.idsuccursale = @idsucc ";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    List<Caisse.SuiviCaisse> lst = new List<Caisse.SuiviCaisse>();
                    while (reader.Read())
                    {
                        // Column 7 may be NULL, so the constructor receives null and the id is set
                        // on the next line only when a value is present. Column 5 is cast to
                        // ActionPosee straight from its stored integer.
                        Caisse.SuiviCaisse suivi = new Caisse.SuiviCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), (Caisse.SuiviCaisse.ActionPosee)reader.GetInt32(5), reader.GetDecimal(6), null, reader.GetDecimal(8));
                        if (!reader.IsDBNull(7)) suivi.IdTransaction = reader.GetInt32(7);
                        suivi.Reference = reader.GetString(9);
                        suivi.NomUsager = reader.GetString(10);
                        suivi.ActionPoseeString = Caisse.SuiviCaisse.ActionPoseeToString(suivi.Action, isAnglais);
                        // ToShortDateString and ToShortTimeString follow the current culture, so
                        // the same entry can format differently on differently configured
                        // machines.
                        suivi.DateString = suivi.Date.ToShortDateString();
                        suivi.HeureString = suivi.Date.ToShortTimeString();
                        lst.Add(suivi);
                    }
                    commande.Connection.Close();

                    return lst;
                }
            }

            /// <summary>
            /// Looks up one terminal by id and returns null if none matches. Every terminal reader
            /// here maps the nine positional columns the same way. Column 2 is a small int cast to
            /// TerminalPaiement.Type, and columns 6 and 7 become null when NULL. Column 8 is a
            /// small int in which any nonzero value becomes true.
            /// </summary>
            public TerminalPaiement GetTerminalParIdTerminal(int idterminal, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idterminal;
                    commande.CommandText = "SELECT * FROM terminal_paiement where idterminal = @id";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    TerminalPaiement terminal = null;
                    if (reader.Read())
                    {
                        terminal = new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), System.Convert.ToBoolean(reader.GetInt16(8)));
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return terminal;
                }
            }

            /// <summary>
            /// Same mapping as GetTerminalParIdTerminal but matched on name. If several terminals
            /// share the name, only the first row returned is used.
            /// </summary>
            public TerminalPaiement GetTerminalParNom(string nom, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    commande.CommandText = "SELECT * FROM terminal_paiement where nom = @nom";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    TerminalPaiement terminal = null;
                    if (reader.Read())
                    {
                        terminal = new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), System.Convert.ToBoolean(reader.GetInt16(8)));
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return terminal;
                }
            }

            /// <summary>
            /// Returns true as soon as one terminal row has this name, whether or not that terminal
            /// is active.
            /// </summary>
            public bool TerminalExisteParNom(string nom, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    commande.CommandText = "SELECT idterminal FROM terminal_paiement where nom = @nom";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    bool ok = false;
                    if (reader.Read())
                    {
                        ok = true;
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return ok;
                }
            }

            /// <summary>
            /// Lists only the active terminals (actif = 1) of one branch; a branch with none gives
            /// an empty list.
            /// </summary>
            public List<TerminalPaiement> GetLstTerminauxParSuccursale(int idsuccursale, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idsuccursale;
                    commande.CommandText = "SELECT * FROM terminal_paiement where idsuccursale = @idsucc and actif = 1;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    List<TerminalPaiement> lst = new List<TerminalPaiement>();
                    while (reader.Read()) lst.Add(new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), System.Convert.ToBoolean(reader.GetInt16(8))));
                    commande.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Lists all terminals, or only those with actif = 1 when seulementActif is true.
            /// </summary>
            public List<TerminalPaiement> GetLstTerminaux(bool seulementActif = false, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "SELECT * FROM terminal_paiement ";
                    // The trailing space in the base text and the leading space here keep the
                    // table name and the where clause apart in the final SQL.
                    if (seulementActif) commande.CommandText += " where actif = 1";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    List<TerminalPaiement> lst = new List<TerminalPaiement>();
                    while (reader.Read()) lst.Add(new TerminalPaiement(reader.GetInt32(0), reader.GetString(1), (TerminalPaiement.Type)reader.GetInt16(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.IsDBNull(6) ? null : reader.GetString(6), reader.IsDBNull(7) ? null : reader.GetString(7), System.Convert.ToBoolean(reader.GetInt16(8))));
                    commande.Connection.Close();
                    return lst;
                }
            }


            /// <summary>
            /// Returns the customer display image from the parametre_pos row with id 1 as a data
            /// URI, with the server doing the base64 encoding through to_base64. If the row is
            /// missing or its image is NULL, an empty string comes back instead of a URI.
            /// </summary>
            public string GetImageInterfaceClientBase64String(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    // The if and ifnull wrappers turn a NULL image or MIME type into an empty
                    // string, so GetString below never meets a NULL.
                    commande.CommandText = "SELECT if(p.image_interface_client is null,'',to_base64(p.image_interface_client)),ifnull(p.mime_type,'') FROM parametre_pos as p where idparametre = @idParam;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    string image = string.Empty;
                    if (reader.Read())
                    {
                        string imageBase64Raw = reader.GetString(0);
                        string mimeType = reader.GetString(1);

                        if (!string.IsNullOrWhiteSpace(imageBase64Raw))
                        {
                            // Example: a MIME type of image/png gives data:image/png;base64,
                            // followed by the encoded bytes. An empty MIME type still produces a
                            // URI, with nothing between data: and the semicolon.
                            image = $"data:{mimeType};base64,{imageBase64Raw}";
                        }
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return image;
                }
            }

            /// <summary>
            /// Same as GetImageInterfaceClientBase64String, but reads the image and MIME type
            /// columns suffixed _produits from the same parameter row.
            /// </summary>
            public string GetImageInterfaceClientProduitsBase64String(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.CommandText = "SELECT if(p.image_interface_client_produits is null,'',to_base64(p.image_interface_client_produits)),ifnull(p.mime_type_produits,'') FROM parametre_pos as p where idparametre = @idParam;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    string image = string.Empty;
                    if (reader.Read())
                    {
                        string imageBase64Raw = reader.GetString(0);
                        string mimeType = reader.GetString(1);

                        if (!string.IsNullOrWhiteSpace(imageBase64Raw))
                        {
                            image = $"data:{mimeType};base64,{imageBase64Raw}";
                        }
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return image;
                }
            }
        }
    }


}
