/*
 * Reads cash-discrepancy records from ecart_caisse, either one at a time for lookup and first,
 * previous, next or last navigation, or as a capped list for searching. Each single-record method
 * opens its own Connexion and runs one select. It builds a Comptabilite.Client.EcartCaisse from
 * the first row's eight columns by position and returns null when no row matches. Navigation
 * relies only on numero: first and last take its extremes, and previous and next take the nearest
 * number strictly below or above the one given.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Écart de caisse

        public partial class EcartCaisse
        {
            public EcartCaisse()
            {
            }

            #region Fonctions publiques

            /// <summary>
            /// Looks up one discrepancy by its key; returns null when the id does not exist.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetEcartCaisse(int id)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "select * from ecart_caisse where idecart_caisse = @id;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    // Because the query uses select *, these ordinals follow the table's physical
                    // column order, so adding or reordering table columns shifts every read.
                    // Columns 5 and 6 are smallints turned into booleans, with nonzero meaning
                    // true.
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// Looks up a discrepancy by its number, optionally within one recevable.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetEcartCaisseParNumero(int num, int idRec = 0)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.Int32).Value = num;
                    // An idRec of 0 or below drops the recevable filter, so the number is matched
                    // across all recevables.
                    if (idRec > 0)
                    {
                        cmd.Parameters.Add("@idRec", MySqlConnector.MySqlDbType.Int32).Value = idRec;
                        cmd.CommandText = "select * from ecart_caisse where numero = @num and idrecevable = @idRec;";
                    }
                    else cmd.CommandText = "select * from ecart_caisse where numero = @num;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    // With no order by, if several rows share the number, only the first row the
                    // server returns is used.
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// Returns the lowest-numbered discrepancy, or null when the table is empty.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetPremiereEcartCaisse()
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.CommandText = "select * from ecart_caisse order by numero limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// Returns the highest-numbered discrepancy, or null when the table is empty.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetDerniereEcartCaisse()
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.CommandText = "select * from ecart_caisse order by numero desc limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// The strict less-than skips the current record. For example, with numbers 3, 5 and 8,
            /// passing 5 returns 3, and passing 3 returns null.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetPrecedentEcartCaisse(int ecartEnCours)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@encours", MySqlConnector.MySqlDbType.Int32).Value = ecartEnCours;
                    cmd.CommandText = "select * from ecart_caisse where numero < @encours order by numero desc limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// Mirror of the previous method. With numbers 3, 5 and 8, passing 5 returns 8, and
            /// passing 8 returns null.
            /// </summary>
            public RENSATIX.Comptabilite.Client.EcartCaisse GetSuivantEcartCaisse(int ecartEnCours)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@encours", MySqlConnector.MySqlDbType.Int32).Value = ecartEnCours;
                    cmd.CommandText = "select * from ecart_caisse where numero > @encours order by numero limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.EcartCaisse ecart = null;
                    if (reader.Read()) ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetDateTime(4), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ecart;
                }
            }

            /// <summary>
            /// Returns up to 500 discrepancies, newest number first, with period and recevable
            /// descriptions for display.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.EcartCaisse> GetLstEcartsCaissePourRecherche()
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    // The inner joins leave out any discrepancy whose period or recevable row is
                    // missing, and limit 500 keeps only the highest numbers.
                    cmd.CommandText = "select ec.idecart_caisse, ec.numero, ec.date, per.description, r.description from ecart_caisse as ec join exercice_periode as per on per.idexercice_periode = ec.idperiode join recevable as r on r.idrecevable = ec.idrecevable order by ec.numero desc limit 500;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.EcartCaisse> lstEc = new List<RENSATIX.Comptabilite.Client.EcartCaisse>();
                    while (reader.Read())
                    {
                        // Only the id, number and date come from the row; the other constructor
                        // arguments are the fixed values 0, 0, false, false and 1.
                        RENSATIX.Comptabilite.Client.EcartCaisse ecart = new RENSATIX.Comptabilite.Client.EcartCaisse(reader.GetInt32(0), reader.GetInt32(1), 0, 0, reader.GetDateTime(2), false, false, 1);
                        ecart.Periode = reader.GetString(3);
                        ecart.Recevable = reader.GetString(4);
                        lstEc.Add(ecart);
                    }
                    cmd.Connection.Close();
                    // No parameters were added, so unlike the other methods there is nothing to
                    // clear.
                    return lstEc;
                }
            }

            #endregion
        }

        #endregion
    }
}
