/*
 * Loads a client activity, or the lead record tied to it, from MySQL by activity id. Each method
 * opens its own Connexion, binds the id as an Int32 parameter and reads only the first returned
 * row. Columns are mapped by position, so the code depends on the table's column order. When no
 * row matches, the method returns the type's default value.
 */
using System;
using MySqlConnector;
using static RENSATIX.Comptabilite.Client;
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            public Activite GetActiviteParId(int idactivite, string database = null, string address = null, Boolean pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;


                    cmd.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;
                    cmd.CommandText = "select a.* from client_s_activite as a where idactivite = @idActivite ";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Activite R = default;
                    if (reader.Read())
                    {
                        // Columns are not read in constructor order: column 2 comes before column
                        // 1, and column 7 before column 5. Column 6 is left out here because it
                        // may be NULL.
                        R = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1), (Activite.Category)reader.GetInt16(3), (Activite.Status)reader.GetInt16(4), (Activite.TypeActivite)reader.GetInt16(7), reader.GetDateTime(5), reader.GetInt32(8));
                        // When column 6 is NULL, DateDu keeps whatever value the constructor gave
                        // it.
                        if (!reader.IsDBNull(6))
                            R.DateDu = reader.GetDateTime(6);
                        R.Details_note = reader.GetString(9);
                        R.IdNote = reader.GetInt32(10);

                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return R;
                }
            }

            public Activite.Lead GetLeadParIdActivite(int idactivite, string database = null, string address = null)
            {

                // Pooling is always on here, while GetActiviteParId lets the caller choose it.
                using (Connexion conn = new Connexion(database, address, pooling: true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;


                    cmd.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;
                    cmd.CommandText = "select * from client_s_activite_lead where idactivite = @idActivite ";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Activite.Lead R = default;

                    if (reader.Read())
                    {
                        // The message (column 2) starts as an empty string and is replaced below
                        // only when the stored value is not NULL, so a NULL message stays "".
                        R = new Activite.Lead(reader.GetInt32(0), (Activite.Lead.TypeLead)reader.GetInt16(1), "", reader.GetInt32(3), reader.GetDateTime(4), reader.GetInt32(5), (Activite.Lead.Provenance)reader.GetInt16(6));
                        if (!reader.IsDBNull(2))
                            R.message = reader.GetString(2);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return R;
                }
            }
        }
    }
}
