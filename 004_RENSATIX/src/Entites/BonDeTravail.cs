/*
 * Stores work-order rows in livraisons_bon_de_travail for a delivery: it inserts them, changes
 * their quantities and deletes them. The overloads with no command argument each open a
 * Connexion(true), run one statement and close it. The overloads that take a MySqlCommand reuse
 * the caller's command and never open or close its connection, so that connection must already be
 * open. After an insert, the generated key is copied into IdBonDeTravail, and UpdateQte and Delete
 * use that key in their where clause, so an object must be inserted or loaded with its id first.
 */
using RENSATIX.Comptabilite;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class BonDeTravail
        {
            /// <summary>
            /// Writes the Quantite property as the row's quantity. InsertQteALivrer runs the same
            /// statement with QteALivrer instead.
            /// </summary>
            public void Insert()
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = IdLivraison;
                    cmd.Parameters.Add("@idDtlIns", MySqlConnector.MySqlDbType.Int32).Value = IdDetailInstallation;
                    cmd.Parameters.Add("@idDtlCtrl", MySqlConnector.MySqlDbType.Int32).Value = IdDetailControle;
                    cmd.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;

                    // The values are positional: null lets the database assign the key, and the
                    // last three columns are left null. Any change to the table's column order or
                    // count breaks this statement.
                    cmd.CommandText = "insert into livraisons_bon_de_travail values(null, @idLiv, @idDtlIns, @idDtlCtrl, @qte, null, null, null);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // LastInsertedId comes from the command's last execution, which is the insert
                    // above. Convert.ToInt32 throws an OverflowException if the key exceeds the
                    // int range.
                    IdBonDeTravail = Convert.ToInt32(cmd.LastInsertedId);
                }
            }

            public void InsertQteALivrer()
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = IdLivraison;
                    cmd.Parameters.Add("@idDtlIns", MySqlConnector.MySqlDbType.Int32).Value = IdDetailInstallation;
                    cmd.Parameters.Add("@idDtlCtrl", MySqlConnector.MySqlDbType.Int32).Value = IdDetailControle;
                    cmd.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = QteALivrer;

                    cmd.CommandText = "insert into livraisons_bon_de_travail values(null, @idLiv, @idDtlIns, @idDtlCtrl, @qte, null, null, null);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    IdBonDeTravail = Convert.ToInt32(cmd.LastInsertedId);
                }
            }

            /// <summary>
            /// Runs on the caller's command without opening its connection, so several writes can
            /// share one connection. Parameters are cleared at the end so the same command can take
            /// the next statement. If ExecuteNonQuery throws, Clear is skipped and the parameters
            /// stay on the command.
            /// </summary>
            public void InsertQteALivrer2(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = IdLivraison;
                commande.Parameters.Add("@idDtlIns", MySqlConnector.MySqlDbType.Int32).Value = IdDetailInstallation;
                commande.Parameters.Add("@idDtlCtrl", MySqlConnector.MySqlDbType.Int32).Value = IdDetailControle;
                commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = QteALivrer;

                commande.CommandText = "insert into livraisons_bon_de_travail values(null, @idLiv, @idDtlIns, @idDtlCtrl, @qte, null, null, null);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                IdBonDeTravail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Writes the new quantity and the previous quantity together, keyed by IdBonDeTravail.
            /// No other column is touched.
            /// </summary>
            public void UpdateQte(decimal qte, decimal qtePrec)
            {
                using(var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdBonDeTravail;
                    cmd.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = qte;
                    cmd.Parameters.Add("@prec", MySqlConnector.MySqlDbType.Decimal).Value = qtePrec;

                    cmd.CommandText = "update livraisons_bon_de_travail set quantite = @qte, quantite_precedente = @prec where idlivraisons_bon_de_travail = @id;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }

            public void Delete()
            {
                using(var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdBonDeTravail;

                    cmd.CommandText = "delete from livraisons_bon_de_travail where idlivraisons_bon_de_travail = @id;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// This is the same delete as the parameterless overload, but it runs on the caller's
            /// open command, so it can join the caller's other statements on that connection.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdBonDeTravail;
                commande.CommandText = "delete from livraisons_bon_de_travail where idlivraisons_bon_de_travail = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public enum TypeLigne { entete, detail }
        }
    }
}
