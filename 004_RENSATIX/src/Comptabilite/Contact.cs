/*
 * Holds one contact of a client and reads or writes its row in the client_s_contact table through
 * the MySqlCommand that a Connexion exposes. Insert sets blank optional fields to NULL, inserts
 * the row and copies the generated key back into IdContact. Exist looks for a row with the same
 * client, name and type and ignores the other fields.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
   
        public partial class Contact
        {
            

            public int IdContact { get; set; }
            public int IdClient { get; set; }
            public string Nom { get; set; }
            public string Telephone { get; set; }
            public string Poste { get; set; }
            public string Courriel { get; set; }
            /// <summary>
            /// Stored as its integer value in the type column, so reordering the TypeContact
            /// members would change what existing rows mean.
            /// </summary>
            public Parametre.TypeContact TypeDeContact { get; set; }
          

            /// <summary>
            /// Insert overwrites IdContact with the key the server generates.
            /// </summary>
            public Contact(int idContact, int idClient, string nom, string tel, string poste, string courriel, Parametre.TypeContact type)
            {
                IdContact = idContact;
                IdClient = idClient;
                Nom = nom;
                Telephone = tel;
                Poste = poste;
                Courriel = courriel;
                TypeDeContact = type;
            }

            public void Insert(string database = null, string address = null)
            {
                // This changes the object itself: a Telephone of "  " becomes null here and is
                // stored as NULL. Nom gets no such treatment.
                if (string.IsNullOrWhiteSpace(Telephone))
                    Telephone = null;
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;
                if (string.IsNullOrWhiteSpace(Courriel))
                    Courriel = null;
                using (Connexion connexion = new Connexion(database, address,  true))
                {             
                    MySqlCommand commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                    commande.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
                    commande.Parameters.Add("@poste", MySqlDbType.VarChar).Value = Poste;
                    commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeContact;
                    // The values are positional and match no column names, so their order must
                    // follow the table's column order. The leading null leaves the key for the
                    // server to generate.
                    commande.CommandText = "insert into client_s_contact values(null, @idClient, @nom, @tel, @poste, @courriel, @type);";
                           commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // LastInsertedId stays readable on the command after the connection is closed.
                    // Convert.ToInt32 throws OverflowException if the key exceeds int.MaxValue.
                    IdContact = Convert.ToInt32(commande.LastInsertedId);

                }
            }

            /// <summary>
            /// True when the client already has a contact with the same name and type.
            /// </summary>
            public bool Exist()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeContact;
                    // Telephone, Poste and Courriel play no part in the match, so a contact that
                    // differs only in those fields still counts as existing.
                    commande.CommandText = "select idclient_contact from client_s_contact where idclient = @idClient and nom = @nom and type = @type;";
                    commande.Connection.Open();
                    // HasRows is true for one or more matching rows and false for none.
                    bool exist = commande.ExecuteReader().HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return exist;
                }
            }

        }
    }

}
