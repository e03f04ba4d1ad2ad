/*
 * Stores the named group headings of a transaction in transactions_groupe. Each write has a
 * version that opens its own Connexion and a version that runs on a caller-supplied MySqlCommand
 * whose connection the caller has already opened. Insert sets IdGroupe from the generated key, and
 * the update methods select the row by IdGroupe, so they need an inserted or loaded group.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public class Groupe
        {
            public int IdGroupe { get; set; }
            public int IdTransaction { get; set; }
            public int Ordre { get; set; }
            public string Nom { get; set; }

            /// <summary>
            /// Leaves IdTransaction and Ordre at 0, so inserting from this object writes 0 for
            /// both.
            /// </summary>
            public Groupe(int idGrTransac, string nom)
            {
                IdGroupe = idGrTransac;
                Nom = nom;
            }

            public Groupe(int idGrTransac, int idTransac, int ordre, string nom)
            {
                IdGroupe = idGrTransac;
                IdTransaction = idTransac;
                Ordre = ordre;
                Nom = nom;
            }

            public void Insert(string database = null, string address = null)
            {
                using (Connexion dtb = new Connexion(database, address))
                {
                    MySqlCommand query = dtb.MySqlCommande;
                    query.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    query.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    query.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    // The statement names no columns; the values rely on the table's column order,
                    // with null letting the key be generated.
                    query.CommandText = "insert into transactions_groupe values(null, @idTransac, @ordre, @nom);";
                    query.Connection.Open();
                    query.ExecuteNonQuery();
                    query.Connection.Close();
                    query.Parameters.Clear();
                    // The generated key is a long, and this explicit cast narrows it to int.
                    IdGroupe = (int)query.LastInsertedId;
                }
            }

            /// <summary>
            /// Runs on the caller's command and does not open or close its connection; the
            /// parameters are cleared so the command can be reused.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.CommandText = "insert into transactions_groupe values(null, @idTransac, @ordre, @nom);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdGroupe = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Writes only the database row; the object's Nom property keeps its old value.
            /// </summary>
            public void UpdateNom(string nom, string database = null, string address = null)
            {
                using (Connexion dtb = new Connexion(database, address))
                {
                    MySqlCommand query = dtb.MySqlCommande;
                    query.Parameters.Add("@idGroupeTransac", MySqlDbType.Int32).Value = IdGroupe;
                    query.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                    query.CommandText = "update transactions_groupe set nom = @nom where idgroupe_transaction = @idGroupeTransac;";
                    query.Connection.Open();
                    query.ExecuteNonQuery();
                    query.Connection.Close();
                    query.Parameters.Clear();
                }
            }

            /// <summary>
            /// Like UpdateNom, this changes only the stored order; the Ordre property is not
            /// updated.
            /// </summary>
            public void UpdateOrdre(int ordre, string database = null, string address = null)
            {
                using (Connexion dtb = new Connexion(database, address))
                {
                    MySqlCommand query = dtb.MySqlCommande;
                    query.Parameters.Add("@idGroupeTransac", MySqlDbType.Int32).Value = IdGroupe;
                    query.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                    query.CommandText = "update transactions_groupe set ordre = @ordre where idgroupe_transaction = @idGroupeTransac;";
                    query.Connection.Open();
                    query.ExecuteNonQuery();
                    query.Connection.Close();
                    query.Parameters.Clear();
                }
            }

            /// <summary>
            /// Shared-command version of UpdateOrdre; the caller's connection must already be open.
            /// </summary>
            public void UpdateOrdre(MySqlCommand commande, int ordre)
            {
                commande.Parameters.Add("@idGroupeTransac", MySqlDbType.Int32).Value = IdGroupe;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                commande.CommandText = "update transactions_groupe set ordre = @ordre where idgroupe_transaction = @idGroupeTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

    }
}
