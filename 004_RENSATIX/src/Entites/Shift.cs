/*
 * Reads shift notes, shift pauses, and punch locations with their geolocation points from MySQL.
 * Most methods open their own Connexion from the optional database and address, run one
 * parameterized query, map columns by position and close the connection before returning. One
 * GetPauseById overload instead runs on a command the caller supplies, so it can join a larger
 * sequence of queries on a connection that is already open. Single lookups return null when
 * nothing matches, and list readers return an empty list. The using static directive lets Pause be
 * named without its enclosing type.
 */
using MySqlConnector;
using static RENSATIX.Entites.Shift;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Shift
        {
            /// <summary>
            /// Returns the note of one shift. The result is null both when no shift has this id and
            /// when its note is NULL, so the two cases look the same to the caller.
            /// </summary>
            public string GetNotebyIdShift(int shiftId, string database = null, string address = null)
            {
                // Declared before the using block so the value outlives the block's disposal and
                // can be returned afterwards.
                string note = null;

                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "SELECT note FROM shift WHERE id_shift = @shift_id";
                    commande.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    if (reader.Read())
                    {
                        note = reader.IsDBNull(0) ? null : reader.GetString(0);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                return note;
            }

            /// <summary>
            /// Lists every pause of a shift; the join on shift leaves out pauses whose shift row is
            /// missing. The query has no ORDER BY, so the list keeps whatever order the server
            /// returns, and a NULL end_time becomes a null End.
            /// </summary>
            public List<RENSATIX.Entites.Shift.Pause> GetPauseById(int shiftId, string database = null, string address = null)
            {
                List<RENSATIX.Entites.Shift.Pause> pauses = new List<RENSATIX.Entites.Shift.Pause>();

                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "SELECT sp.idpause, sp.id_shift, sp.start_time,  sp.end_time  FROM shift_pause sp JOIN shift s ON sp.id_shift = s.id_shift WHERE sp.id_shift = @shift_id";
                    commande.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();

                    while (reader.Read())
                    {
                        int idpause = reader.GetInt32(0);
                        int IdShift = reader.GetInt32(1);
                        DateTime Start = reader.GetDateTime(2);
                        DateTime? End = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                        RENSATIX.Entites.Shift.Pause pause = new Pause(idpause, IdShift, Start, End);
                        pauses.Add(pause);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                return pauses;
            }
            public List<RENSATIX.Entites.Shift.Pause> GetPauseById(MySqlCommand commande, int shiftId)
            {
                commande.Parameters.Clear();
                commande.CommandText = "SELECT sp.idpause, sp.id_shift, sp.start_time,  sp.end_time  FROM shift_pause sp JOIN shift s ON sp.id_shift = s.id_shift WHERE sp.id_shift = @shift_id";
                commande.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;

                List<RENSATIX.Entites.Shift.Pause> pauses = new List<RENSATIX.Entites.Shift.Pause>();

                // Disposing the reader at the end of this block frees the connection for the
                // caller's next command, since MySqlConnector allows one open reader per
                // connection.
                using (MySqlDataReader reader = commande.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        pauses.Add(new RENSATIX.Entites.Shift.Pause(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                        ));
                    }
                }
                commande.Parameters.Clear();

                return pauses;
            }
            /// <summary>
            /// Returns the pause with the latest start_time for the shift, or null if the shift has
            /// none. Unlike GetPauseById, this query does not join shift, so it also finds pauses
            /// whose shift row is missing.
            /// </summary>
            public Pause GetDernierePause(int shiftId, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.CommandText = " SELECT sp.idpause, sp.id_shift, sp.start_time, sp.end_time FROM shift_pause sp WHERE sp.id_shift = @shift_id ORDER BY sp.start_time DESC LIMIT 1";
                    commande.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();

                    Pause derniere = null;

                    if (reader.Read())
                    {
                        derniere = new Pause(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                        );
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return derniere;
                }
            }
            /// <summary>
            /// Looks up one punch location by id, reading column 0 as the id and column 1 as the
            /// name. Returns null if no row matches.
            /// </summary>
            public EmplacementPunch GetEmplacementPunchParId(int idemplacementpunch, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idemplacement", MySqlDbType.Int32).Value = idemplacementpunch;
                    commande.CommandText = "SELECT * from emplacement_punch where idemplacement_punch = @idemplacement;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    EmplacementPunch emplacement = null;
                    if (reader.Read())
                    {
                        emplacement = new EmplacementPunch(reader.GetInt32(0), reader.GetString(1));
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return emplacement;
                }
            }
            /// <summary>
            /// Lists the geolocation points of one punch location, each built from two int columns
            /// followed by two decimal columns. A location with no points gives an empty list.
            /// </summary>
            public List<EmplacementPunch.Geolocalisation> GetLstGeolocalisationParIdEmplacementPunch(int idemplacementpunch, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idemplacementpunch;
                    commande.CommandText = "select * from emplacement_punch_geolocalisation where idemplacement_punch = @id;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    List<EmplacementPunch.Geolocalisation> lst = new List<EmplacementPunch.Geolocalisation>();
                    while (reader.Read())
                    {
                        lst.Add(new EmplacementPunch.Geolocalisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetDecimal(3)));
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Lists all punch locations sorted by name, using the same two-column mapping as
            /// GetEmplacementPunchParId.
            /// </summary>
            public List<EmplacementPunch> GetLstEmplacementPunch(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.CommandText = "SELECT * from emplacement_punch order by nom;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    List<EmplacementPunch> lst = new List<EmplacementPunch>();
                    while (reader.Read())
                    {
                        EmplacementPunch emplacement = new EmplacementPunch(reader.GetInt32(0), reader.GetString(1));
                        lst.Add(emplacement);
                    }
                    commande.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Lists every punch location and marks those linked to the given user.
            /// </summary>
            public List<EmplacementPunch> GetLstEmplacementPunchPourUsager(int idusager, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                    // The user test sits in the ON clause rather than WHERE, so unlinked locations
                    // still come back with the flag at 0 instead of being filtered out. If the
                    // link table held the same location and user twice, that location would appear
                    // twice.
                    commande.CommandText = "SELECT ep.*,if(epu.idemplacement_punch is null,0,1) from emplacement_punch as ep left join emplacement_punch_usager as epu on ep.idemplacement_punch = epu.idemplacement_punch and epu.idusager = @idusager order by ep.nom;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    List<EmplacementPunch> lst = new List<EmplacementPunch>();
                    while (reader.Read())
                    {
                        EmplacementPunch emplacement = new EmplacementPunch(reader.GetInt32(0), reader.GetString(1));
                        // The flag sits at index 2 only while emplacement_punch has two columns,
                        // the same layout the other location readers assume. Selectionner and
                        // SelectionnerOriginale both start from the stored link, so they hold the
                        // same value until one is changed.
                        emplacement.Selectionner = emplacement.SelectionnerOriginale = reader.GetBoolean(2);
                        lst.Add(emplacement);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
