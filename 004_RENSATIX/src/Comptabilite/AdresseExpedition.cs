/*
 * Persists a client's shipping addresses and the geographic points attached to each address to
 * MySQL. An AdresseExpedition instance carries one row of client_s_adresse_expedition: Insert
 * writes it and copies the generated key back into IdAdresse, and Update and Delete then target
 * that key. GeolocalisationAdresseClient rows reference an address through IdAdresse, so an
 * address needs its key before points can be tied to it. Methods without a command argument each
 * open and close their own connection. Overloads taking a MySqlCommand never open one, so the
 * caller must supply a command whose connection is already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        /// <summary>
        /// Holds one shipping address of a client. IdClient is fixed at construction and is never
        /// sent by Update, so this class cannot move an address to another client.
        /// </summary>
        public class AdresseExpedition
        {
            /// <summary>
            /// Key of the row. Any placeholder can be passed to the constructor before Insert,
            /// because Insert sends null for the key column and then overwrites this property with
            /// the id MySQL generated.
            /// </summary>
            public int IdAdresse { get; set; }
            public int IdClient { get; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public string CodePostal { get; set; }
            public int IdPays { get; set; }
            public string Province;
            public int IdProvince { get; set; }
            /// <summary>
            /// Stored as a small integer through Convert.ToInt16: true becomes 1 and false becomes
            /// 0 in the defaut_dans_bondevente column.
            /// </summary>
            public bool DefautDansBV { get; set; }
            public AdresseExpedition(int idAdr, int idClient)
            {
                IdAdresse = idAdr;
                IdClient = idClient;
            }

            /// <summary>
            /// Adds a new row with a leading null in the VALUES list so the database assigns the
            /// key. No column list is given, so the eight values must stay in the table's column
            /// order.
            /// </summary>
            public void Insert()
            {
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commandeMysql.Parameters.Add("@adr", MySqlConnector.MySqlDbType.String).Value = Adresse;
                    commandeMysql.Parameters.Add("@ville", MySqlConnector.MySqlDbType.String).Value = Ville;
                    commandeMysql.Parameters.Add("@codePostal", MySqlConnector.MySqlDbType.String).Value = CodePostal;
                    commandeMysql.Parameters.Add("@idPays", MySqlConnector.MySqlDbType.Int32).Value = IdPays;
                    commandeMysql.Parameters.Add("@idProv", MySqlConnector.MySqlDbType.Int32).Value = IdProvince;
                    commandeMysql.Parameters.Add("@defaut", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DefautDansBV);
                    commandeMysql.CommandText = "insert into client_s_adresse_expedition values(null,@idClient,@adr,@ville,@codePostal,@idPays,@idProv,@defaut);";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    // LastInsertedId is read before the connection closes. For example, if the
                    // next key is 57, IdAdresse becomes 57 whatever was passed to the constructor.
                    IdAdresse = Convert.ToInt32(commandeMysql.LastInsertedId);
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Overwrites every editable column of the row whose key is IdAdresse. IdClient is not
            /// part of the statement. If no row has that key, nothing changes and no error is
            /// raised.
            /// </summary>
            public void Update()
            {
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idAdr", MySqlConnector.MySqlDbType.Int32).Value = IdAdresse;
                    commandeMysql.Parameters.Add("@adr", MySqlConnector.MySqlDbType.String).Value = Adresse;
                    commandeMysql.Parameters.Add("@ville", MySqlConnector.MySqlDbType.String).Value = Ville;
                    commandeMysql.Parameters.Add("@codePostal", MySqlConnector.MySqlDbType.String).Value = CodePostal;
                    commandeMysql.Parameters.Add("@idPays", MySqlConnector.MySqlDbType.Int32).Value = IdPays;
                    commandeMysql.Parameters.Add("@idProv", MySqlConnector.MySqlDbType.Int32).Value = IdProvince;
                    commandeMysql.Parameters.Add("@defaut", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DefautDansBV);
                    commandeMysql.CommandText = "update client_s_adresse_expedition set adresse = @adr, ville = @ville, code_postal = @codePostal, idpays = @idPays, idprovince = @idProv, defaut_dans_bondevente = @defaut where idadresse = @idAdr;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs the same update as the parameterless Update, but on the caller's command, so
            /// the caller opens the connection and owns any transaction. The parameters are cleared
            /// afterwards so the command can carry the next statement; if ExecuteNonQuery throws,
            /// the clear is skipped.
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idAdr", MySqlConnector.MySqlDbType.Int32).Value = IdAdresse;
                commande.Parameters.Add("@adr", MySqlConnector.MySqlDbType.String).Value = Adresse;
                commande.Parameters.Add("@ville", MySqlConnector.MySqlDbType.String).Value = Ville;
                commande.Parameters.Add("@codePostal", MySqlConnector.MySqlDbType.String).Value = CodePostal;
                commande.Parameters.Add("@idPays", MySqlConnector.MySqlDbType.Int32).Value = IdPays;
                commande.Parameters.Add("@idProv", MySqlConnector.MySqlDbType.Int32).Value = IdProvince;
                commande.Parameters.Add("@defaut", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DefautDansBV);
                commande.CommandText = "update client_s_adresse_expedition set adresse = @adr, ville = @ville, code_postal = @codePostal, idpays = @idPays, idprovince = @idProv, defaut_dans_bondevente = @defaut where idadresse = @idAdr;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes only the address row keyed by IdAdresse and does not itself touch the
            /// geolocation table; points are removed through DeleteGeolocalisationParIdAdresse.
            /// </summary>
            public void Delete()
            {
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdAdresse;
                    commandeMysql.CommandText = "delete from client_s_adresse_expedition where idadresse = @id;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }
            /// <summary>
            /// One longitude and latitude point tied to an address by IdAdresse. Points are read
            /// back per address as a list.
            /// </summary>
            public class GeolocalisationAdresseClient
            {
                public int IdGeolocalisation { get; set; }
                public int IdAdresse { get; set; }
                public decimal Longitude { get; set; }
                public decimal Latitude { get; set; }

                public GeolocalisationAdresseClient(int idGeolocalisation, int idAdresse, decimal longitude, decimal latitude)
                {
                    IdGeolocalisation = idGeolocalisation;
                    IdAdresse = idAdresse;
                    Longitude = longitude;
                    Latitude = latitude;
                }
                /// <summary>
                /// Inserts the point with an explicit column list that omits the key column, then
                /// stores the generated key in IdGeolocalisation while the connection is still
                /// open.
                /// </summary>
                public void Insert()
                {
                    using (Connexion maConnexion = new Connexion())
                    {
                        MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                        commandeMysql.Parameters.Add("@idadresse", MySqlConnector.MySqlDbType.Int32).Value = IdAdresse;
                        commandeMysql.Parameters.Add("@long", MySqlConnector.MySqlDbType.Decimal).Value = Longitude;
                        commandeMysql.Parameters.Add("@lat", MySqlConnector.MySqlDbType.Decimal).Value = Latitude;

                        commandeMysql.CommandText = "INSERT INTO client_s_adresse_expedition_geolocalisation (idadresse, longitude, latitude) VALUES (@idadresse, @long, @lat);";
                        commandeMysql.Connection.Open();
                        commandeMysql.ExecuteNonQuery();
                        IdGeolocalisation = Convert.ToInt32(commandeMysql.LastInsertedId);
                        commandeMysql.Connection.Close();
                        commandeMysql.Parameters.Clear();
                    }
                
                }
                /// <summary>
                /// Caller-command variant of Insert, so the connection must already be open.
                /// LastInsertedId is read after Parameters.Clear; clearing the parameters leaves
                /// the id from the statement just executed in place.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idadresse", MySqlConnector.MySqlDbType.Int32).Value = IdAdresse;
                    commande.Parameters.Add("@long", MySqlConnector.MySqlDbType.Decimal).Value = Longitude;
                    commande.Parameters.Add("@lat", MySqlConnector.MySqlDbType.Decimal).Value = Latitude;
                    commande.CommandText = "INSERT INTO client_s_adresse_expedition_geolocalisation (idadresse, longitude, latitude) VALUES (@idadresse, @long, @lat);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdGeolocalisation = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Deletes every point whose idadresse matches, however many there are. An address
                /// with no points makes this a no-op.
                /// </summary>
                public static void DeleteGeolocalisationParIdAdresse(int idadresse)
                {
                    using (Connexion maConnexion = new Connexion())
                    {
                        MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                        commandeMysql.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idadresse;
                        commandeMysql.CommandText = "delete from client_s_adresse_expedition_geolocalisation where idadresse = @id;";
                        commandeMysql.Connection.Open();
                        commandeMysql.ExecuteNonQuery();
                        commandeMysql.Connection.Close();
                        commandeMysql.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same deletion on the caller's open command, so it runs inside whatever
                /// transaction the caller holds on that connection.
                /// </summary>
                public static void DeleteGeolocalisationParIdAdresse(MySqlConnector.MySqlCommand commande, int idadresse)
                {
                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idadresse;
                    commande.CommandText = "delete from client_s_adresse_expedition_geolocalisation where idadresse = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Returns the points of one address in ascending id_geolocalisation order. An
                /// address with no points yields an empty list, not null.
                /// </summary>
                public static List<GeolocalisationAdresseClient> GetLstGeolocalisationParIdAdresse(int idadresse)
                {
                    using (Connexion maConnexion = new Connexion())
                    {
                        MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                        commandeMysql.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idadresse;
                        commandeMysql.CommandText = "select id_geolocalisation, idadresse, longitude, latitude from client_s_adresse_expedition_geolocalisation where idadresse = @id order by id_geolocalisation;";
                        commandeMysql.Connection.Open();
                        MySqlConnector.MySqlDataReader lecteur = commandeMysql.ExecuteReader();
                        List<GeolocalisationAdresseClient> lst = new List<GeolocalisationAdresseClient>();
                        while (lecteur.Read())
                        {
                            // Ordinals 0 to 3 follow the SELECT column order, so the column list
                            // and these getters must change together. A NULL in any of the four
                            // columns would make its typed getter throw.
                            GeolocalisationAdresseClient geolocalisation = new GeolocalisationAdresseClient(
                                lecteur.GetInt32(0),
                                lecteur.GetInt32(1),
                                lecteur.GetDecimal(2),
                                lecteur.GetDecimal(3)
                                );
                            lst.Add(geolocalisation);
                        }
                        // The connection closes only after the loop has consumed every row, so the
                        // returned list is complete.
                        commandeMysql.Connection.Close();
                        commandeMysql.Parameters.Clear();
                        return lst;
                    }
                }
            }

        }
    }
}
