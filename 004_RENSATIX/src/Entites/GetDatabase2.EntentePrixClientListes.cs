/*
 * Reads price agreements from entente_prix_client into entity objects, using a command that the
 * caller supplies on its own open connection. The two public methods only set the SQL text, plus a
 * date parameter for the valid list. Both then hand the command to LireEntentes, which maps
 * columns by position and clears the parameters so the same command can run the next query.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class EntentePrixClient
        {
            // Toutes les ententes de prix client, sur la connexion ouverte de l'appelant.
            public List<Entites.EntentePrixClient> GetLstEntentes(MySqlCommand commande)
            {
                commande.CommandText = "select * from entente_prix_client;";
                return LireEntentes(commande);
            }

            // Les ententes encore en vigueur : sans fin, ou valides jusqu'à aujourd'hui au moins.
            public List<Entites.EntentePrixClient> GetLstEntentesValide(MySqlCommand commande)
            {
                // The date is cut to midnight and bound as a date type, so an agreement whose
                // valide_jusquau is today still counts as valid.
                commande.Parameters.Add("@curDate", MySqlDbType.Date).Value = DateTime.Now.Date;
                commande.CommandText = "select * from entente_prix_client where prend_fin_apres_valide_jusquau = 0 or (prend_fin_apres_valide_jusquau = 1 and valide_jusquau >= @curDate);";
                return LireEntentes(commande);
            }

            private List<Entites.EntentePrixClient> LireEntentes(MySqlCommand commande)
            {
                List<Entites.EntentePrixClient> lst = new List<Entites.EntentePrixClient>();
                using (MySqlDataReader dr = commande.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Columns are read by position, so this depends on the table's order: id,
                        // name, date, a nullable end date, then two small-integer flags.
                        Entites.EntentePrixClient entente = new Entites.EntentePrixClient(dr.GetInt32(0));
                        entente.Nom = dr.GetString(1);
                        entente.Date = dr.GetDateTime(2);
                        // A null end date leaves ValideJusquau at its default value.
                        if (!dr.IsDBNull(3)) entente.ValideJusquau = dr.GetDateTime(3);
                        // Any nonzero flag value converts to true.
                        entente.EntenteExpire = Convert.ToBoolean(dr.GetInt16(4));
                        entente.Defaut = Convert.ToBoolean(dr.GetInt16(5));
                        lst.Add(entente);
                    }
                }
                // Clearing after the reader is disposed means the next query on this command
                // starts with no leftover parameters such as @curDate.
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
}
