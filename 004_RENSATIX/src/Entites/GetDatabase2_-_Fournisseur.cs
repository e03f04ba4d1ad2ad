/*
 * Reads supplier orders, their detail lines, matching stock rows and distributor records from
 * MySQL, and turns each row into an entity by column position. Every method uses a MySqlCommand
 * supplied by the caller. It adds its parameters, sets CommandText, runs a reader, disposes the
 * reader and clears the parameters, so the same command can serve the next call. Single-row
 * lookups return null when nothing matches, and the aggregate lookups return 0 when the SQL result
 * is NULL. The caller must open the command's connection before calling any of these methods.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.CommandeFournisseur;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Get API Database
    /// </summary>
    public partial class GetDatabase2
    {
        #region CLASS COMMANDES

        public partial class Commande
        {
            /// <summary>
            /// Get Commande Par Id
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public Entites.CommandeFournisseur GetCommandeParId(MySqlCommand commande, int idCommande)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;

                // SELECT * means the columns are read by position below, so indexes 0 to 18 depend
                // on the column order of the commande table; adding or reordering columns shifts
                // every index.
                commande.CommandText = "SELECT * FROM commande WHERE Id=@idCommande";

                // MySqlConnector allows only one open reader per connection, so this reader has to
                // be disposed before the command runs another query.
                MySqlDataReader reader = commande.ExecuteReader();

                Entites.CommandeFournisseur commandeentite = null;

                // Only the first row is read; a lookup by Id is expected to match at most one
                // order.
                if (reader.Read())
                {
                    // Column 16 may be NULL, so it is read into a nullable decimal before the
                    // constructor call instead of calling GetDecimal directly.
                    decimal? surchageTotale = null;
                    if (!reader.IsDBNull(16))
                        surchageTotale = reader.GetDecimal(16);

                    // Column 13 is a smallint flag, where 0 gives false and any other value gives
                    // true. Columns 14 and 17 are cast straight to the EnvoyerPar and
                    // ModeDExpedition enums, and the final constructor argument is passed as null.
                    commandeentite = new Entites.CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3),
                        reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11),
                        reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (Entites.CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surchageTotale, (Entites.CommandeFournisseur.ModeDExpedition)reader.GetInt16(17), null);

                    // Column 18 is optional and is set after construction only when it is not
                    // NULL; otherwise CommentaireExpedition keeps whatever value the constructor
                    // gave it.
                    if (!reader.IsDBNull(18))
                        commandeentite.CommentaireExpedition = reader.GetString(18);

                }
                // The reader is disposed before the parameters are cleared. Clearing them lets a
                // later call add "@idCommande" again on the same command without a duplicate
                // parameter name.
                reader.Dispose();
                commande.Parameters.Clear();

                // Null when no order has this Id.
                return commandeentite;
            }

            /// <summary>
            /// Finds the order that owns the detail line whose sequence_bv equals the given
            /// transaction line id. It then builds the result with the same positional mapping as
            /// GetCommandeParId.
            /// </summary>
            public Entites.CommandeFournisseur GetCommandeParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;

                // Selecting only c.* keeps the columns in the commande layout, so indexes 0 to 18
                // line up exactly as in GetCommandeParId. If lines of several orders share this
                // sequence_bv, only the first joined row is used, and there is no ORDER BY to fix
                // which one that is.
                commande.CommandText = "SELECT c.* FROM detail_commande as dtl join commande as c on c.id = dtl.idcommande WHERE dtl.sequence_bv = @idLigneTransac";

                MySqlDataReader reader = commande.ExecuteReader();

                Entites.CommandeFournisseur commandeentite = null;

                if (reader.Read())
                {
                    decimal? surchageTotale = null;
                    if (!reader.IsDBNull(16))
                        surchageTotale = reader.GetDecimal(16);

                    commandeentite = new Entites.CommandeFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDateTime(3),
                        reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetInt32(8), reader.GetString(9), reader.GetInt32(10), reader.GetInt32(11),
                        reader.GetInt32(12), Convert.ToBoolean(reader.GetInt16(13)), (Entites.CommandeFournisseur.EnvoyerPar)reader.GetInt16(14), reader.GetInt32(15), surchageTotale, (Entites.CommandeFournisseur.ModeDExpedition)reader.GetInt16(17), null);

                    if (!reader.IsDBNull(18))
                        commandeentite.CommentaireExpedition = reader.GetString(18);

                }

                reader.Dispose();
                commande.Parameters.Clear();

                return commandeentite;
            }

            /// <summary>
            /// Get Lst Detail Par Commande
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public List<DetailCommande> GetLstDetailParCommande(MySqlCommand commande, int idCommande)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;

                // Returns every line of the order; the list is empty, not null, when the order has
                // no lines.
                commande.CommandText = "SELECT * FROM detail_commande WHERE idcommande=@idComm;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<DetailCommande> lstCommande = new List<DetailCommande>();

                // Each row becomes a new DetailCommande, so the returned list holds one entry per
                // line in the order the reader returns them.
                while (reader.Read())
                {
                    DetailCommande detailCommande = new DetailCommande();

                    // Columns 0 to 19 are read without NULL checks, and MySqlConnector's typed
                    // getters throw on a NULL value, so these columns must always hold data.
                    detailCommande.idLigneCommande = reader.GetInt32(0);
                    detailCommande.idCommande = reader.GetInt32(1);
                    detailCommande.idSuccursale = reader.GetInt32(2);
                    detailCommande.idStock = reader.GetInt32(3);
                    detailCommande.idProduit = reader.GetInt32(4);
                    detailCommande.qteCommande = reader.GetDecimal(5);
                    detailCommande.qteRecu = reader.GetDecimal(6);
                    detailCommande.cout = reader.GetDouble(7);
                    detailCommande.etiquette = reader.GetString(8);
                    detailCommande.fraisTransport = reader.GetDouble(9);
                    detailCommande.dateReception = reader.GetDateTime(10);
                    detailCommande.dateLivraisonPrevue = reader.GetDateTime(11);
                    detailCommande.idUMesure = reader.GetInt32(12);
                    detailCommande.SequenceBv = reader.GetInt32(13);
                    // Columns 14 and 17 are smallint flags converted to bool, where 0 gives false
                    // and any other value gives true. Column 16 is cast to the DetailCommande.Type
                    // enum.
                    detailCommande.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                    detailCommande.ACommander = reader.GetDecimal(15);
                    detailCommande.TypeDeCommande = (DetailCommande.Type)reader.GetInt16(16);
                    detailCommande.Service = Convert.ToBoolean(reader.GetInt16(17));
                    detailCommande.PrixDetail = reader.GetDouble(18);
                    detailCommande.ModeLivraison = reader.GetInt32(19);

                    // Columns 20, 21, 22 and 24 are nullable and are assigned only when present,
                    // so those properties keep their defaults for NULL values.
                    if (!reader.IsDBNull(20))
                        detailCommande.SurchargeAchat = reader.GetDecimal(20);

                    if (!reader.IsDBNull(21))
                        detailCommande.CoutDeviseEtrangere = reader.GetDecimal(21);

                    //Conversion en mesure
                    if (!reader.IsDBNull(22))
                        detailCommande.QuantiteMC = reader.GetDecimal(22);

                    // Column 23 is cast to Produit.TypeConversion without a NULL check, unlike its
                    // neighbours.
                    detailCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)reader.GetInt16(23);

                    //Id externe du fournisseur
                    if (!reader.IsDBNull(24))
                        detailCommande.IdExterneFournisseur = reader.GetInt32(24);

                    // The description column is found by name through GetOrdinal instead of by
                    // position, so this read does not depend on where the column sits in the
                    // table.
                    if (reader.IsDBNull(reader.GetOrdinal("description")) == false)
                        detailCommande.Description = reader.GetString(reader.GetOrdinal("description"));

                    //Si la langue prise est l'anglais
                    if (Langue.IsAnglais())
                    {
                        detailCommande.QteCommandeMobile = "Quantity ordered: " + Methodes.DecimalToString(detailCommande.qteCommande);

                        detailCommande.QteRecuMobile = "Quantity received: " + Methodes.DecimalToString(detailCommande.qteRecu);
                    }
                    else
                    {
                        // The French ordered-quantity label has no colon, unlike the
                        // received-quantity label below it.
                        detailCommande.QteCommandeMobile = "Quantité commandée " + Methodes.DecimalToString(detailCommande.qteCommande);

                        detailCommande.QteRecuMobile = "Quantité reçue: " + Methodes.DecimalToString(detailCommande.qteRecu);
                    }

                    // Lines are added only after every field and mobile label has been set.
                    lstCommande.Add(detailCommande);
                }
                // The reader is disposed after the loop has consumed all rows, then the parameters
                // are cleared for the next use of the command.
                reader.Dispose();
                commande.Parameters.Clear();

                return lstCommande;
            }

            /// <summary>
            /// Get DetailCommande Par Id
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idLigneCommande"></param>
            /// <returns></returns>
            public DetailCommande GetDetailCommandeParId(MySqlCommand commande, int idLigneCommande)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;

                // Uses the same positional mapping as GetLstDetailParCommande, but does not fill
                // QteCommandeMobile or QteRecuMobile, so those stay unset on the returned line.
                commande.CommandText = "SELECT * FROM detail_commande WHERE Idlignecommande=@id";

                MySqlDataReader reader = commande.ExecuteReader();

                DetailCommande detailCommande = null;

                // The result stays null when no line has this Idlignecommande.
                if (reader.Read())
                {
                    detailCommande = new DetailCommande();

                    detailCommande.idLigneCommande = reader.GetInt32(0);
                    detailCommande.idCommande = reader.GetInt32(1);
                    detailCommande.idSuccursale = reader.GetInt32(2);
                    detailCommande.idStock = reader.GetInt32(3);
                    detailCommande.idProduit = reader.GetInt32(4);
                    detailCommande.qteCommande = reader.GetDecimal(5);
                    detailCommande.qteRecu = reader.GetDecimal(6);
                    detailCommande.cout = reader.GetDouble(7);
                    detailCommande.etiquette = reader.GetString(8);
                    detailCommande.fraisTransport = reader.GetDouble(9);
                    detailCommande.dateReception = reader.GetDateTime(10);
                    detailCommande.dateLivraisonPrevue = reader.GetDateTime(11);
                    detailCommande.idUMesure = reader.GetInt32(12);
                    detailCommande.SequenceBv = reader.GetInt32(13);
                    detailCommande.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                    detailCommande.ACommander = reader.GetDecimal(15);
                    detailCommande.TypeDeCommande = (DetailCommande.Type)reader.GetInt16(16);
                    detailCommande.Service = Convert.ToBoolean(reader.GetInt16(17));
                    detailCommande.PrixDetail = reader.GetDouble(18);
                    detailCommande.ModeLivraison = reader.GetInt32(19);

                    if (!reader.IsDBNull(20))
                        detailCommande.SurchargeAchat = reader.GetDecimal(20);

                    if (!reader.IsDBNull(21))
                        detailCommande.CoutDeviseEtrangere = reader.GetDecimal(21);

                    //Conversion en mesure
                    if (!reader.IsDBNull(22))
                        detailCommande.QuantiteMC = reader.GetDecimal(22);

                    // This cast has no NULL guard, as in the list method.
                    detailCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)reader.GetInt16(23);

                    //Id externe du fournisseur
                    if (!reader.IsDBNull(24))
                        detailCommande.IdExterneFournisseur = reader.GetInt32(24);

                    // The description is again located by name rather than by index.
                    if (reader.IsDBNull(reader.GetOrdinal("description")) == false)
                        detailCommande.Description = reader.GetString(reader.GetOrdinal("description"));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                // Null when the line does not exist.
                return detailCommande;
            }

            /// <summary>
            /// Get Stock Existant Sur La Commande
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idCommande"></param>
            /// <param name="idLigneCommande"></param>
            /// <param name="idProduit"></param>
            /// <param name="cout"></param>
            /// <returns></returns>
            public Entites.Stock GetStockExistantSurLaCommande(MySqlCommand commande, int idCommande, int idLigneCommande, int idProduit, double cout)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                // Four parameters are added; all of them are cleared together at the end, so none
                // carry over to the next call.
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;

                // Looks for another line of the same order, with the same product and the exact
                // same cost, that already points to a stock row (idstock > 0). The current line is
                // excluded, and the highest idstock comes first. An exact match on a double cost
                // means a tiny rounding difference prevents a match.
                commande.CommandText = "select stck.* from detail_commande as dtl join stock as stck on stck.id = dtl.idstock where dtl.idcommande = @idComm and dtl.IdLigneCommande != @idLigneComm and dtl.idproduit = @idProd and dtl.idstock > 0 and dtl.Cout = @cout order by dtl.idstock desc;";

                MySqlDataReader reader = commande.ExecuteReader();

                Entites.Stock stockEntite = null;

                // Only the top row, the one with the highest idstock, is turned into a Stock.
                if (reader.Read())
                {
                    // Stock columns 20, 21, 22 and 24 are nullable. They get a null default, or an
                    // empty string for the description, when the database value is NULL.
                    decimal? surchargeAchat = null;
                    decimal? surchargeVente = null;
                    DateTime? dateLivraisonPrevue = null;
                    string description = string.Empty;

                    if (!reader.IsDBNull(20))
                        surchargeAchat = reader.GetDecimal(20);
                    if (!reader.IsDBNull(21))
                        surchargeVente = reader.GetDecimal(21);
                    if (!reader.IsDBNull(22))
                        dateLivraisonPrevue = reader.GetDateTime(22);
                    if (!reader.IsDBNull(24))
                        description = reader.GetString(24);

                    // Columns 17 to 19 are smallint flags converted through Convert.ToBoolean,
                    // while column 23 is read directly with GetBoolean. All other columns are read
                    // positionally without NULL checks.
                    stockEntite = new Entites.Stock(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetDateTime(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetDecimal(8), reader.GetString(9), reader.GetString(10), reader.GetDouble(11), reader.GetDouble(12), reader.GetInt32(13), reader.GetDouble(14), reader.GetDecimal(15), reader.GetDecimal(16), Convert.ToBoolean(reader.GetInt16(17)), Convert.ToBoolean(reader.GetInt16(18)), Convert.ToBoolean(reader.GetInt16(19)), surchargeAchat, surchargeVente, dateLivraisonPrevue, reader.GetBoolean(23), description);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                // Null when no other matching line of the order has stock yet.
                return stockEntite;
            }

            /// <summary>
            /// Get Cout Moyen Pour Commande Par Id Ligne Transaction
            /// </summary>
            /// <param name="idLigneTransaction"></param>
            /// <returns></returns>
            public decimal GetCoutMoyenPourCommandeParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = idLigneTransaction;

                // This is a quantity-weighted average cost. For example, lines with cost 10 and
                // quantity 2 plus cost 4 and quantity 1 give (20 + 4) / 3 = 8. NULLIF turns a zero
                // total quantity into NULL, so the division yields NULL instead of an error. The
                // result is also NULL when no line matches.
                commande.CommandText = "SELECT SUM(Cout * QteCommande) / NULLIF(SUM(QteCommande), 0) AS CoutMoyen FROM detail_commande WHERE sequence_bv = @idLigneTransaction;";  // Protection contre la division par 0

                MySqlDataReader reader = commande.ExecuteReader();
                decimal coutMoyen;

                //If the SUM is NULL, return 0

                coutMoyen = 0;
                // An aggregate always returns one row, so the NULL check is what decides the
                // result. No matching lines and a zero total quantity both leave coutMoyen at 0.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        coutMoyen = reader.GetDecimal(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return coutMoyen;
            }

            /// <summary>
            /// Get Qte Commande Par Sequence Bv
            /// </summary>
            /// <param name="idLigneTransaction"></param>
            /// <returns></returns>
            public decimal GetQteCommandeParSequenceBv(MySqlCommand commande, int idLigneTransaction)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = idLigneTransaction;

                // Adds up the ordered quantity of every detail line sharing this sequence_bv,
                // across all orders.
                commande.CommandText = "SELECT SUM(QteCommande) AS QteCommande FROM detail_commande WHERE sequence_bv = @idLigneTransaction;";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qteCommande;

                qteCommande = 0;
                // SUM over no rows is NULL, which leaves qteCommande at 0.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        qteCommande = reader.GetDecimal(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return qteCommande;
            }

            /// <summary>
            /// Get Qte Commande Par Id Produit et Id Transaction
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idProduit"></param>
            /// <param name="idtransaction"></param>
            /// <returns></returns>
            public decimal GetQteCommandeParIdProduitEtTransaction(MySqlCommand commande, int idProduit, int idtransaction)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;

                // The transaction is linked through transactions.reference =
                // commande.ReferenceRensatix. The parameter is the transaction's id, not its
                // reference, and the sum covers every line of that product on any order carrying
                // that reference.
                commande.CommandText = "SELECT SUM(QteCommande) AS QteCommande from detail_commande as dc join commande as c on c.id = dc.idcommande join transactions as t on t.reference = c.ReferenceRensatix where t.idtransactions = @idTransaction AND dc.idproduit = @idProduit;";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal qteCommande;

                qteCommande = 0;
                // Returns 0 when no order line matches the product and the transaction.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        qteCommande = reader.GetDecimal(0);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return qteCommande;
            }

            /// <summary>
            /// Get Cout Moyen Pour Commande Par Id Produit Et Id Transaction
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idProduit"></param>
            /// <param name="referenceTransac"></param>
            /// <returns></returns>
            public decimal GetCoutMoyenPourCommandeParIdProduitEtTransaction(MySqlCommand commande, int idProduit, int referenceTransac)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@refTransac", MySqlDbType.Int32).Value = referenceTransac;

                // Unlike GetQteCommandeParIdProduitEtTransaction, this query takes the reference
                // value directly and matches it against c.referencerensatix, without joining the
                // transactions table. It uses the same weighted average and NULLIF guard as
                // GetCoutMoyenPourCommandeParIdLigneTransaction.
                commande.CommandText = "SELECT SUM(Cout * QteCommande) / NULLIF(SUM(QteCommande), 0) AS CoutMoyen FROM detail_commande as dc join commande as c on c.id = dc.idcommande WHERE dc.idproduit = @idProduit AND c.referencerensatix = @refTransac;";  // Protection contre la division par 0

                MySqlDataReader reader = commande.ExecuteReader();
                decimal coutMoyen = 0;

                // The && short-circuits, so IsDBNull is checked only after a row has been read. A
                // NULL average, meaning no lines or a zero total quantity, leaves the result at 0.
                if (reader.Read() && !reader.IsDBNull(0))
                    coutMoyen = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return coutMoyen;
            }

            /// <summary>
            /// Get CommandeDistributeur 
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idCommande"></param>
            /// <returns></returns>
            public CommandeDistributeur GetCommandeDistributeurParId(MySqlCommand commande, int idCommande)
            {
                //On creer la commande pour voir si elle existe
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;

                // commande_distributeur is looked up by idcommande; only its first two columns are
                // used.
                commande.CommandText = "SELECT * FROM commande_distributeur WHERE idcommande=@idCommande";

                MySqlDataReader reader = commande.ExecuteReader();

                CommandeDistributeur commandeDistributeur = null;

                if (reader.Read())
                {
                    // Column 0 is read as an int and column 1 as a string, both without NULL
                    // checks; when there is no row the method returns null.
                    commandeDistributeur = new CommandeDistributeur(reader.GetInt32(0), reader.GetString(1));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return commandeDistributeur;
            }
        }

        #endregion
    }
}
