/*
 * Writes and removes a line's supplier product record in transactions_detail_fournisseur, using
 * IdLigneTransaction, IdProduitFournisseur and CodeProduit defined elsewhere in this partial
 * class. Insert and Delete each have two forms. One opens and closes its own Connexion around one
 * statement. The other runs on a caller's command whose connection is already open and leaves it
 * open. Both forms clear the command's parameters afterward so the command can be reused.
 */
namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            public partial class DetailFournisseur
            {
                #region Methodes

                /// <summary>
                /// Values are sent as they are. Unlike the customer-order insert, 0 and empty
                /// strings are not converted to null.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                        commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = IdProduitFournisseur;
                        commande.Parameters.Add("@codeproduit", MySqlConnector.MySqlDbType.String).Value = CodeProduit;

                        // Positional insert of three values, bound as line id, product id, product
                        // code. That order must match the table's columns.
                        commande.CommandText = "insert into transactions_detail_fournisseur values(@idLigneTransac, @idproduit,@codeproduit);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// The caller must have opened the command's connection; this method neither opens
                /// nor closes it.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = IdProduitFournisseur;
                    commande.Parameters.Add("@codeproduit", MySqlConnector.MySqlDbType.String).Value = CodeProduit;

                    commande.CommandText = "insert into transactions_detail_fournisseur values(@idLigneTransac, @idproduit,@codeproduit);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Deletes every supplier row with this line id.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                        commande.CommandText = "delete from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Version of Delete for a caller-managed command; the connection must be open and
                /// is left open.
                /// </summary>
                public void Delete(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "delete from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                #endregion Methodes
            }
        }
    }
}
