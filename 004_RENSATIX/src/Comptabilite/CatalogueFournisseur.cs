/*
 * Stores a client's supplier-catalogue activation key and the catalogue categories marked
 * unavailable for that client. CatalogueFournisseur maps one row of client_s_catalogue_fournisseur
 * keyed by IdClient. CategorieIndisponible maps one row of a link table keyed by the pair of
 * client and category ids. Methods that open their own connection accept optional database and
 * address values, which are handed unchanged to Connexion and are null when omitted.
 */
using System;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class CatalogueFournisseur
        {
            public int IdClient { get; set; }
            public string CleActivation { get; set; }
            public bool CleActive { get; set; }

            public CatalogueFournisseur(int idclient, string cleactivation, bool cleactive)
            {
                IdClient = idclient; CleActivation = cleactivation; CleActive = cleactive;
            }

            /// <summary>
            /// Adds the client's row. No column list is given, so the values must follow the
            /// table's column order. Nothing is read back after the insert.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commandeMysql.Parameters.Add("@cleactivation", MySqlConnector.MySqlDbType.String).Value = CleActivation;
                    commandeMysql.Parameters.Add("@cleactive", MySqlConnector.MySqlDbType.Int16).Value = CleActive;
                    commandeMysql.CommandText = "insert into client_s_catalogue_fournisseur values(@idClient,@cleactivation,@cleactive);";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only cle_activation for the row matching IdClient. CleActive is not sent, so
            /// the stored activity flag keeps its previous value.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commandeMysql.Parameters.Add("@cleactivation", MySqlConnector.MySqlDbType.String).Value = CleActivation;
                    commandeMysql.CommandText = "update client_s_catalogue_fournisseur set cle_activation = @cleactivation where idclient = @idClient;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            public partial class CategorieIndisponible
            {
                /// <summary>
                /// Together with IdCategorie, identifies one row of the unavailable-category table.
                /// </summary>
                public int IdClient;
                public int IdCategorie;

                public CategorieIndisponible(int idclient, int idcat)
                {
                    IdClient = idclient; IdCategorie = idcat;
                }
                /// <summary>
                /// Runs on the caller's command, whose connection must already be open, and has no
                /// own-connection variant. Parameters are cleared after execution so the command
                /// can carry the next statement.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = IdCategorie;
                    commande.CommandText = "insert into client_s_catalogue_fournisseur_categorie_indisponible values(@idClient, @idCat);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Deletes the row for this instance's pair on a fresh connection. If the pair is
                /// not stored, nothing is removed.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion maConnexion = new Connexion(database,address))
                    {
                        MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                        commandeMysql.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                        commandeMysql.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = IdCategorie;
                        commandeMysql.CommandText = "delete from client_s_catalogue_fournisseur_categorie_indisponible where idclient = @idClient and idcategorie = @idCat";
                        commandeMysql.Connection.Open();
                        commandeMysql.ExecuteNonQuery();
                        commandeMysql.Connection.Close();
                        commandeMysql.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Takes the ids directly, so a row can be removed on the caller's command without
                /// building an instance. Both ids must match, so the same client's other categories
                /// stay.
                /// </summary>
                public static void Delete(MySqlConnector.MySqlCommand commande, int idclient, int idcategorie)
                {
                    commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idclient;
                    commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idcategorie;
                    commande.CommandText = "delete from client_s_catalogue_fournisseur_categorie_indisponible where idclient = @idClient and idcategorie = @idCat;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

            }
        }
    }
}
