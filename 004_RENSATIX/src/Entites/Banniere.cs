/*
 * Stores one banner row's settings in parametre_banniere through a command the caller supplies,
 * and turns the custom-format enum into a display label. Insert and Update bind the same twelve
 * values under the same parameter names. Neither method opens or closes the connection, so the
 * caller must pass a command whose connection is already open. Each method clears the command's
 * parameters after executing, so the caller can run Insert, Update or another statement on the
 * same command without duplicate parameter names.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public partial class Banniere
        {
            /// <summary>
            /// Stored as its integer value, so norme810 is written as 0 and personnalise as 1;
            /// reordering or inserting members changes what existing rows mean.
            /// </summary>
            public enum Format
            {
                norme810,
                personnalise
            }

            /// <summary>
            /// Its integer value goes to the formatPerso column, with telnotor written as 0, so the
            /// same reordering rule holds.
            /// </summary>
            public enum FormatPersonnaliser
            {
                telnotor
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@format", MySqlDbType.Int16).Value = (int)FormatUtiliser;
                commande.Parameters.Add("@formatPerso", MySqlDbType.Int16).Value = (int)FormatPersonnaliserUtiliser;
                commande.Parameters.Add("@senderID", MySqlDbType.VarChar).Value = SenderID;
                commande.Parameters.Add("@receiverID", MySqlDbType.VarChar).Value = ReceiverID;
                commande.Parameters.Add("@url", MySqlDbType.VarChar).Value = URL;
                commande.Parameters.Add("@repertoire", MySqlDbType.VarChar).Value = Repertoire;
                commande.Parameters.Add("@port", MySqlDbType.Int32).Value = Port;
                commande.Parameters.Add("@username", MySqlDbType.VarChar).Value = Username;
                commande.Parameters.Add("@password", MySqlDbType.VarChar).Value = Password;
                // Convert.ToInt16 turns the flag into 1 for true and 0 for false, which is the
                // form the Int16 column expects.
                commande.Parameters.Add("@inclFD", MySqlDbType.Int16).Value = Convert.ToInt16(InclureFactureDirecte);
                commande.Parameters.Add("@activer", MySqlDbType.Int16).Value = Convert.ToInt16(Activer);
                // The insert names no columns, so the twelve values must stay in the table's
                // column order, with the id first.
                commande.CommandText = "insert into parametre_banniere values(@id,@format,@formatPerso,@senderID,@receiverID,@url,@repertoire,@port,@username,@password,@inclFD,@activer);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Matches on idbanniere and rewrites every other column; if no row has that id,
            /// nothing changes and no error is raised.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@format", MySqlDbType.Int16).Value = (int)FormatUtiliser;
                commande.Parameters.Add("@formatPerso", MySqlDbType.Int16).Value = (int)FormatPersonnaliserUtiliser;
                commande.Parameters.Add("@senderID", MySqlDbType.VarChar).Value = SenderID;
                commande.Parameters.Add("@receiverID", MySqlDbType.VarChar).Value = ReceiverID;
                commande.Parameters.Add("@url", MySqlDbType.VarChar).Value = URL;
                commande.Parameters.Add("@repertoire", MySqlDbType.VarChar).Value = Repertoire;
                commande.Parameters.Add("@port", MySqlDbType.Int32).Value = Port;
                commande.Parameters.Add("@username", MySqlDbType.VarChar).Value = Username;
                commande.Parameters.Add("@password", MySqlDbType.VarChar).Value = Password;
                commande.Parameters.Add("@inclFD", MySqlDbType.Int16).Value = Convert.ToInt16(InclureFactureDirecte);
                commande.Parameters.Add("@activer", MySqlDbType.Int16).Value = Convert.ToInt16(Activer);
                commande.CommandText = "update parametre_banniere set format_utiliser = @format, format_personnaliser_utiliser = @formatPerso, sender_id = @senderID, receiver_id = @receiverID, url = @url, repertoire = @repertoire, port = @port, username = @username, password = @password, inclure_facture_directe = @inclFD, activer = @activer where idbanniere = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public static string FormatPersonnaliserToString(FormatPersonnaliser format)
            {
                // Only telnotor has a label; any other value, including an integer cast that
                // matches no member, yields an empty string.
                switch (format)
                {
                    case FormatPersonnaliser.telnotor:
                        return "Déco Surfaces";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
