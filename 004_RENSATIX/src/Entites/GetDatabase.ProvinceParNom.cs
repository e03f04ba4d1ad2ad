/*
 * Looks up provinces in the province_s table, either as whole Province objects (by name within a
 * country, or by ISO code) or as a display name chosen by language. Each method opens a Connexion
 * on the given database and address, runs one parameterized query, reads at most the first row,
 * then closes the connection and clears its parameters. A missing province gives null for the
 * object lookups and an empty string for the name lookups.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Province
        {
            /// <summary>
            /// Retourne un objet des province en fonction de son nom.
            /// </summary>
            /// <param name="nom">Nom de la province recherché.</param>
            /// <param name="idPays">Id du pays de la province recherchée.</param>
            /// <returns>Un objet de type Province en fonction de son nom et de l'id du pays.</returns>
            public RENSATIX.Comptabilite.Province GetProvinceParNom(string nom, int idPays, string database = null, string address = null)
            {
                // The optional database and address are passed to Connexion, so the same lookup
                // can target a database other than the default.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    mySqlCommande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    mySqlCommande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPays;
                    // The name can match either the French or the English name, but only within
                    // the given country. If several rows match, the first one returned is used.
                    mySqlCommande.CommandText = "select * from province_s where idpays = @idPays and (nom_fr = @nom or nom_an = @nom);";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.Province province = null;

                    // The five columns of province_s are passed by position, so this mapping
                    // depends on the table's column order.
                    if (datareader.Read())
                        province = new RENSATIX.Comptabilite.Province(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetString(2), datareader.GetString(3), datareader.GetString(4));

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return province;
                }
            }

            /// <summary>
            /// The ISO code is matched across all countries, unlike the name lookup. Null is
            /// returned when there is no match.
            /// </summary>
            public RENSATIX.Comptabilite.Province GetProvinceParIsoCode(string isocode, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    mySqlCommande.Parameters.Add("@code", MySqlDbType.String).Value = isocode;
                    mySqlCommande.CommandText = "select * from province_s where iso_code = @code";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.Province province = null;

                    if (datareader.Read())
                        province = new RENSATIX.Comptabilite.Province(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetString(2), datareader.GetString(3), datareader.GetString(4));

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return province;
                }
            }

            public string GetNomProvinceParId(int id, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    mySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    mySqlCommande.CommandText = "select nom_fr, nom_an from province_s where idprovince = @id";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    string retour = string.Empty;

                    // Langue.IsAnglais picks nom_an, column 1, or else nom_fr, column 0. An
                    // unknown id leaves the empty string.
                    if (datareader.Read())
                        retour = Langue.IsAnglais() ? datareader.GetString(1) : datareader.GetString(0);

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Same query as GetNomProvinceParId, but the caller supplies the language flag instead
            /// of it being read from Langue.
            /// </summary>
            public string GetNomProvinceParIdMobile(int id, bool isAnglais, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    mySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    mySqlCommande.CommandText = "select nom_fr, nom_an from province_s where idprovince = @id";
                    mySqlCommande.Connection.Open();
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    string retour = string.Empty;

                    if (datareader.Read())
                        retour = isAnglais ? datareader.GetString(1) : datareader.GetString(0);

                    mySqlCommande.Connection.Close();
                    mySqlCommande.Parameters.Clear();
                    return retour;
                }
            }
        }
    }
}
