/*
 * Reads and updates rows of the MySQL stock table, and flags rows of
 * produit_sous_option_combinaison, using three connection styles. Some methods open and close
 * their own Connexion inside a using block. Others go through the class's static connexion with
 * Ouvrir, ExecuteReader or ExecuteNonQuery, and Fermer. The rest take a caller's MySqlCommand,
 * never open or close it, and clear its parameters afterwards so the caller can reuse it for the
 * next statement. Lookups signal a missing row with 0, -1, 1 or null depending on the method, and
 * full Stock objects are built from select * by column position.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class Stock
    {
        /// <summary>
        /// Marks every combination row whose idproduit_maitre is this instance's idProduit and
        /// whose idproduit is set with retarder_synchro = 1, on a connection it opens and closes
        /// itself.
        /// </summary>
        public void RetarderVenteEnLignePourToutesLesCombinaison()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idProduitMaitre", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "update produit_sous_option_combinaison set retarder_synchro = 1 where idproduit_maitre = @idProduitMaitre and idproduit is not null;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// The update only touches rows already flagged retarder_synchro = 1, so it changes nothing
        /// for a master product until RetarderVenteEnLignePourToutesLesCombinaison (or other code)
        /// has set that flag.
        /// </summary>
        public void DateEnVigueurEnLignePourToutesLesCombinaison(DateTime date)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idProduitMaitre", MySqlDbType.Int32).Value = idProduit;
                // date.Date drops the time of day, so only the calendar day is stored in the Date
                // parameter.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.CommandText = "update produit_sous_option_combinaison set date_en_vigueur_en_ligne = @date where idproduit_maitre = @idProduitMaitre and idproduit is not null and retarder_synchro = 1;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public static void UpdateEtiquette(MySqlCommand commande, int idStock, string etiquette)
        {
            commande.Parameters.Add("@eti", MySqlDbType.String).Value = etiquette;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;

            commande.CommandText = "update stock set etiquette = @eti where id = @id;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes lotteinture and etiquette in one statement on the caller's open command, so both
        /// change together for the stock row idStock.
        /// </summary>
        public static void UpdateEtiquetteEtLotTeinture(MySqlCommand commande, int idStock, string lotTeinture, string eti)
        {
            commande.Parameters.Add("@lot", MySqlDbType.String).Value = lotTeinture;
            commande.Parameters.Add("@eti", MySqlDbType.String).Value = eti;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
            
            commande.CommandText = "update stock set lotteinture = @lot, etiquette = @eti where id = @id;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets lot, reception date, label and expiry date of one stock row on the caller's open
        /// command, then clears the parameters for reuse.
        /// </summary>
        public static void UpdateLotTeintureEtDateReceptionETEtiquette(MySqlCommand commande, int idStock, string lotTeinture, DateTime dateReception, string eti, DateTime? dateExpiration)
        {
            commande.Parameters.Add("@lot", MySqlDbType.String).Value = lotTeinture;
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateReception;
            commande.Parameters.Add("@eti", MySqlDbType.String).Value = eti;
            // A null dateExpiration leaves the parameter value null, which MySqlConnector sends as
            // SQL NULL, so the expiry date is cleared rather than kept.
            commande.Parameters.Add("@dateExpiration", MySqlDbType.DateTime).Value = dateExpiration;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;

            commande.CommandText = "update stock set lotteinture = @lot, datereception = @date, etiquette = @eti," +
                "date_expiration = @dateExpiration where id = @id;";

            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Uses the shared static connexion and returns the id of the first stock row found for the
        /// product, or 0 when the product has no stock row.
        /// </summary>
        public static int GetStockIdParIdProduit(int idProduit)
        {
            connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.CommandText = "select id from stock where idproduit = @idProduit;";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();

            int id = 0;
            if (dr.Read())
                id = dr.GetInt32(0);
            connexion.Fermer();

            return id;
        }

        /// <summary>
        /// The caller's command must already be open. The reader is disposed before the parameters
        /// are cleared because a connection allows only one open reader, and the next command on it
        /// would fail otherwise. Returns 0 when no row matches.
        /// </summary>
        public static int GetStockIdParIdProduit2(MySqlCommand commande, int idProduit)
        {
            commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
            commande.CommandText = "select id from stock where idproduit = @idProduit;";

            MySqlDataReader dr = commande.ExecuteReader();

            int id = 0;
            if (dr.Read())
                id = dr.GetInt32(0);
            dr.Dispose();
            commande.Parameters.Clear();

            return id;
        }

        /// <summary>
        /// Loads the first stock row of a product into a Stock, or returns null when none exists.
        /// Every field is read by ordinal from select *, so the stock table's column order must
        /// match positions 0 to 24 exactly.
        /// </summary>
        public static Stock GetStockParIdProduit(int idProduit)
        {
            connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.CommandText = "select * from stock where idproduit = @idProduit;";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();

            Stock stock = null;
            if (dr.Read())
            {
                // Only columns 20, 21, 22 and 24 are checked for NULL; a NULL in any other column
                // makes its typed getter throw.
                decimal? pmp = null;
                if (!dr.IsDBNull(20))
                    pmp = dr.GetDecimal(20);

                decimal? prix = null;
                if (!dr.IsDBNull(21))
                    prix = dr.GetDecimal(21);

                DateTime? dateExpi = null;
                if (!dr.IsDBNull(22))
                    dateExpi = dr.GetDateTime(22);

                string prodReference = string.Empty;
                if (!dr.IsDBNull(24))
                    prodReference = dr.GetString(24);

                // Columns 17 to 19 are read as Int16 and turned into bool, so 0 gives false and
                // any other value, such as 1, gives true; column 23 is read directly with
                // GetBoolean.
                stock = new Stock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4),
                    dr.GetString(5), dr.GetString(6), dr.GetDouble(7), dr.GetDecimal(8), dr.GetString(9),
                                dr.GetString(10), dr.GetDouble(11), dr.GetDouble(12), dr.GetInt32(13), dr.GetDouble(14),
                                dr.GetDecimal(15), dr.GetDecimal(16), Convert.ToBoolean(dr.GetInt16(17)), Convert.ToBoolean(dr.GetInt16(18))
                                , Convert.ToBoolean(dr.GetInt16(19)), pmp, prix, dateExpi, dr.GetBoolean(23), prodReference);
            }
            connexion.Fermer();

            return stock;
        }

        /// <summary>
        ///  Retrouve le numero du stock en fonction de l'id
        /// </summary>
        public static int GetNumeroParId(int id)
        {
            // Returns 0 when no stock row has this id, so a caller cannot tell a missing row from
            // a stored Numero of 0.
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.CommandText = "SELECT Numero FROM stock WHERE Id = @id";

            MySqlDataReader dr = connexion.ExecuteReader();
            int numero = 0;

            if (dr.Read())
            {
                numero = dr.GetInt32(0);
            }
            connexion.Fermer();

            return numero;
        }

        /// <summary>
        /// Met à jour la table stock et met le champs boncommande à vide à la place du numero de commande
        /// </summary>
        public static void SupprimerBonCommandeParIdStock(int idStock)
        {
            // Stores an empty string rather than NULL, so code testing for a missing order number
            // has to check for ''.
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            connexion.Commande.CommandText = "update stock set bonCommande = '' where id = @idStock;";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }
        /// <summary>
        /// Same update as SupprimerBonCommandeParIdStock, but on the caller's already open command,
        /// with the parameters cleared afterwards for reuse.
        /// </summary>
        public static void SupprimerBonCommandeParIdStock2(MySqlCommand commande, int idStock)
        {
            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            commande.CommandText = "update stock set bonCommande = '' where id = @idStock;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        public static int GetStockIdParNumero(int numStock)
        {
            // "@numStock = Numero" compares the same way as "Numero = @numStock". Setting
            // CommandText before adding the parameter works because both are in place before the
            // execute.
            connexion.Commande.CommandText = "SELECT Id FROM stock WHERE @numStock = Numero;";
            connexion.Commande.Parameters.Add("@numStock", MySqlDbType.Int32).Value = numStock;
            MySqlDataReader dr = connexion.ExecuteReader();
            // id stays null when no row is read, and that case returns 0; otherwise the found id
            // is returned after closing.
            int? id = null;
            if (dr.Read())
            {
                id = dr.GetInt32(0);
            }
            if (id == null)
            {
                connexion.Fermer();
                return 0;
            }
            else
            {
                int idCombinaisonSousOption = Convert.ToInt32(id);
                connexion.Fermer();
                return idCombinaisonSousOption;
            }
        }

        /// <summary>
        /// When no row has this id the method returns 1, not 0 like the other lookups, so a missing
        /// stock looks the same as a stock whose Numero is 1.
        /// </summary>
        public static int GetStockNumeroParId(int idStock)
        {
            connexion.Commande.CommandText = "SELECT Numero FROM stock WHERE @idStock = Id;";
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32);
            connexion.Commande.Parameters["@idStock"].Value = idStock;
            MySqlDataReader dr = connexion.ExecuteReader();
            int? numero = null;
            if (dr.Read())
            {
                numero = dr.GetInt32(0);
            }
            if (numero == null)
            {
                connexion.Fermer();
                return 1;
            }
            else
            {
                int numeroDuStock = Convert.ToInt32(numero);
                connexion.Fermer();
                return numeroDuStock;
            }
        }

        /// <summary>
        /// Loads one stock row by its id using the same column mapping as GetStockParIdProduit,
        /// closing the shared connexion in both branches and returning null when the id is absent.
        /// </summary>
        public static Stock GetStockIfExist(int idStck)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            connexion.Commande.CommandText = "select * from stock where id = @idStck;";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            if (dr.Read())
            {
                decimal? pmp = null;
                if (!dr.IsDBNull(20))
                    pmp = dr.GetDecimal(20);

                decimal? prix = null;
                if (!dr.IsDBNull(21))
                    prix = dr.GetDecimal(21);

                DateTime? dateExpi = null;
                if (!dr.IsDBNull(22))
                    dateExpi = dr.GetDateTime(22);

                string prodReference = string.Empty;
                if (!dr.IsDBNull(24))
                    prodReference = dr.GetString(24);

                Stock stock = new Stock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4),
                    dr.GetString(5), dr.GetString(6), dr.GetDouble(7), dr.GetDecimal(8), dr.GetString(9),
                                dr.GetString(10), dr.GetDouble(11), dr.GetDouble(12), dr.GetInt32(13), dr.GetDouble(14),
                                dr.GetDecimal(15), dr.GetDecimal(16), Convert.ToBoolean(dr.GetInt16(17)), Convert.ToBoolean(dr.GetInt16(18))
                                , Convert.ToBoolean(dr.GetInt16(19)), pmp, prix, dateExpi, dr.GetBoolean(23), prodReference);

                connexion.Fermer();
                return stock;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        /// <summary>
        /// Same mapping as GetStockIfExist, on the caller's open command. The reader is disposed
        /// and the parameters cleared in both branches so the command is ready for its next
        /// statement.
        /// </summary>
        public static Stock GetStockIfExist2(MySqlCommand commande, int idStck)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            commande.CommandText = "select * from stock where id = @idStck;";

            MySqlDataReader dr = commande.ExecuteReader();
            if (dr.Read())
            {
                decimal? pmp = null;
                if (!dr.IsDBNull(20))
                    pmp = dr.GetDecimal(20);

                decimal? prix = null;
                if (!dr.IsDBNull(21))
                    prix = dr.GetDecimal(21);

                DateTime? dateExpi = null;
                if (!dr.IsDBNull(22))
                    dateExpi = dr.GetDateTime(22);

                string prodReference = string.Empty;
                if (!dr.IsDBNull(24))
                    prodReference = dr.GetString(24);

                Stock stock = new Stock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDateTime(3), dr.GetDateTime(4),
                    dr.GetString(5), dr.GetString(6), dr.GetDouble(7), dr.GetDecimal(8), dr.GetString(9),
                                dr.GetString(10), dr.GetDouble(11), dr.GetDouble(12), dr.GetInt32(13), dr.GetDouble(14),
                                dr.GetDecimal(15), dr.GetDecimal(16), Convert.ToBoolean(dr.GetInt16(17)), Convert.ToBoolean(dr.GetInt16(18))
                                , Convert.ToBoolean(dr.GetInt16(19)), pmp, prix, dateExpi, dr.GetBoolean(23), prodReference);

                dr.Dispose();
                commande.Parameters.Clear();
                return stock;
            }
            else
            {
                dr.Dispose();
                commande.Parameters.Clear();
                return null;
            }
        }

        /// <summary>
        /// Opens its own Connexion, passing database and address through to the constructor, and
        /// looks up the stock id matching both the stock number and the product. Returns -1 when no
        /// row matches both.
        /// </summary>
        public static int GetIdStockParNumeroStockEtIdProduit(int numeroStock, int idProduit, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address, true, 0, null, null))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@numeroStock", MySqlDbType.Int32).Value = numeroStock;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select id from stock where numero = @numeroStock and idproduit = @idProd;";

                commande.Connection.Open();
                MySqlDataReader dr = commande.ExecuteReader();

                if (dr.Read())
                {
                    int idStock = dr.GetInt32(0);
                    // The connection is closed before returning in each branch, and the parameters
                    // are cleared so the command leaves no parameters behind.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return idStock;
                }
                else
                {
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return -1;
                }
            }
        }

        /// <summary>
        /// Variant of GetIdStockParNumeroStockEtIdProduit on the caller's already open command. It
        /// disposes the reader and clears the parameters in both branches, and returns -1 when no
        /// row matches.
        /// </summary>
        public static int GetIdStockParNumeroStockEtIdProduit2(MySqlCommand commande, int numeroStock, int idProduit)
        {
            commande.Parameters.Add("@numeroStock", MySqlDbType.Int32).Value = numeroStock;
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.CommandText = "select id from stock where numero = @numeroStock and idproduit = @idProd;";

            MySqlDataReader dr = commande.ExecuteReader();

            if (dr.Read())
            {
                int idStock = dr.GetInt32(0);
                dr.Dispose();
                commande.Parameters.Clear();
                return idStock;
            }
            else
            {
                dr.Dispose();
                commande.Parameters.Clear();
                return -1;
            }
        }
    }
}
