/*
 * Sums the transport amounts of one supplier's payments whose invoice date falls in a range,
 * optionally narrowed by branch, by a category code range and by a product number range. Without
 * any narrowing, the query sums the payment rows directly. With a filter, it joins payment details
 * and order lines, groups the joined rows back to one row per payment and sums those in an outer
 * query. This way a payment's transport is counted once, however many of its lines match.
 */
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PayableFournisseur
        {
            public PayableFournisseur()
            {

            }

            /// <summary>
            /// Returns 0 when no payment matches, because the SUM is then NULL and the value is
            /// left at its default. Dates are compared through date(), so the time of day is
            /// ignored and both ends of the range are inclusive.
            /// </summary>
            public decimal GetTransportComptabiliseParFournisseur(int idFourn, DateTime du, DateTime au, int idSucc, string deCat, string aCat, string deProd, string aProd)
            {
                using (Connexion Cnn = new Connexion())
                {
                    MySqlCommand Cmd = Cnn.MySqlCommande;
                    MySqlDataReader Reader;

                    Cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    Cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au;
                    Cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Both bounds are bound as soon as either one is given. A blank bound is bound
                    // as NULL and leaves that end of the range open.
                    if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat))
                    {
                        Cmd.Parameters.Add("@deCat", MySqlDbType.String).Value = string.IsNullOrWhiteSpace(deCat) ? (object)DBNull.Value : deCat;
                        Cmd.Parameters.Add("@aCat", MySqlDbType.String).Value = string.IsNullOrWhiteSpace(aCat) ? (object)DBNull.Value : aCat;
                    }


                    if (!string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                    {
                        Cmd.Parameters.Add("@deProd", MySqlDbType.String).Value = string.IsNullOrWhiteSpace(deProd) ? (object)DBNull.Value : deProd;
                        Cmd.Parameters.Add("@aProd", MySqlDbType.String).Value = string.IsNullOrWhiteSpace(aProd) ? (object)DBNull.Value : aProd;
                    }

                    if (idSucc > 0) Cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // The filtered form opens a derived table, and its closing "group by pf.id) x"
                    // is appended at the end under the same condition. For example, a payment with
                    // transport 50 and three matching detail lines produces three joined rows; the
                    // grouping turns them into one, so the sum is 50 rather than 150.
                    if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat) || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                        Cmd.CommandText += "select sum(Transport) from (SELECT pf.transport Transport FROM fournisseur_s as f join paiement_fournisseur AS pf on pf.no_fournisseur = f.numero and date(pf.Date_Facture) BETWEEN date(@du) AND date(@au) ";
                    else
                        Cmd.CommandText = "SELECT sum(pf.transport) FROM fournisseur_s as f join paiement_fournisseur AS pf on pf.no_fournisseur = f.numero and date(pf.Date_Facture) BETWEEN date(@du) AND date(@au) ";

                    if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat) || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                    {
                        Cmd.CommandText += "join detail_paiement_fournisseurs as dtl on dtl.idpaiementfournisseur = pf.id " +
                                           "join detail_commande as dtlComm on dtlComm.idlignecommande = dtl.idlignecommande ";

                        // The product table is joined for both the category filter and the product
                        // filter, because the category join reads p.categorieproduit.
                        if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat) || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                            Cmd.CommandText += "join produit as p on p.id = dtlComm.idproduit ";

                        // These range conditions become part of the product join's ON clause. A
                        // NULL bound makes its half true, so giving only a lower bound keeps
                        // products with p.numero >= deProd and sets no upper limit.
                        if (!string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                            Cmd.CommandText += "and (@deProd is null or p.numero >= @deProd) and (@aProd is null or p.numero <= @aProd) ";

                        // Category codes are compared as strings, and a blank bound leaves that
                        // end of the range open, just as for products.
                        if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat))
                            Cmd.CommandText += "join categories as cat on cat.idcategories = p.categorieproduit and (@deCat is null or cat.code >= @deCat) and (@aCat is null or cat.code <= @aCat) ";

                        // The branch filter is taken from the order that the line belongs to, not
                        // from the payment itself.
                        if (idSucc > 0) Cmd.CommandText += "join commande as c on c.id = dtlComm.idcommande and c.idsuccursale = @idSucc ";
                    }

                    Cmd.CommandText += "WHERE f.idfournisseur = @idFourn ";

                    if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat) || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                        Cmd.CommandText += "group by pf.id) x";

                    Cmd.Connection.Open();
                    Reader = Cmd.ExecuteReader();
                    decimal transport = 0;

                    if (Reader.Read())
                    {
                        if (!Reader.IsDBNull(0)) transport = Reader.GetDecimal(0);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return transport;
                }
            }
        }
    }
}
