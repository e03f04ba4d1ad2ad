/*
 * Reads rows of the MySQL table transactions_detail and turns each one into a Transaction.Detail.
 * The first three methods use the same steps. They open a Connexion, bind one integer parameter,
 * run a "select *" filtered by transaction, by transaction set, or by transaction with no invoice,
 * and copy columns by position into the object. The fourth method runs a joined query that
 * computes display values such as net price, line total, reserved quantity and measure count, and
 * fills a different set of properties. Each call builds its own list from its own reader, and a
 * query with no matching rows returns an empty list.
 */
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Retourne la liste des lignes de détails pour une transaction spécifiée.
            /// </summary>
            /// <param name="idTransac">Identificateur de la transaction.</param>
            /// <returns>List(Of transaction.detail)</returns>
            public List<Transaction.Detail> GetLstDetailParTransac(int idTransac, string database = null, string address = null)
            {
                // Only this method passes the optional database and address arguments on to
                // Connexion, so it can read a database other than the one the parameterless
                // methods reach through Connexion(true).
                using (Connexion cn = new Connexion(database, address))
                {
                    var cmd = cn.MySqlCommande;
                    // The id is bound as a typed Int32 parameter and is not concatenated into the
                    // SQL text, so the filter value never changes the statement itself.
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select * from transactions_detail where idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    // The loop below reads every column by ordinal because the query is "select
                    // *". Adding, removing or reordering columns in transactions_detail shifts
                    // every index used here and in the two methods that follow.
                    var rd = cmd.ExecuteReader();
                    var lstDtl = new List<Transaction.Detail>();
                    while (rd.Read())
                    {
                        // Column 2 is nullable, so the project id starts as null and gets a value
                        // only when the column holds one.
                        int? idProjet = null;
                        if (!rd.IsDBNull(2))
                            idProjet = rd.GetInt32(2);
                        // Columns 0, 1 and 8 go to the constructor without IsDBNull checks, so a
                        // row must have non-null values there or the Get call fails for that row.
                        // Columns 18 and 25 are never read by this mapping.
                        var ligneTransac = new Transaction.Detail(rd.GetInt32(0), rd.GetInt32(1), idProjet, rd.GetInt32(8));
                        if (!rd.IsDBNull(3))
                            ligneTransac.IdProduit = rd.GetInt32(3);
                        if (!rd.IsDBNull(4))
                            ligneTransac.IdStock = rd.GetInt32(4);
                        if (!rd.IsDBNull(5))
                            ligneTransac.IdFournisseur = rd.GetInt32(5);
                        if (!rd.IsDBNull(6))
                            ligneTransac.IdUniteMesure = rd.GetInt32(6);
                        if (!rd.IsDBNull(7))
                            ligneTransac.IdGroupe = rd.GetInt32(7);
                        // Each optional column is copied only when it is not NULL. Otherwise the
                        // property keeps whatever default Transaction.Detail gives it, so NULL and
                        // that default look the same to callers.
                        if (!rd.IsDBNull(9))
                            ligneTransac.QteVendue = rd.GetDecimal(9);
                        if (!rd.IsDBNull(10))
                            ligneTransac.QteExpedie = rd.GetDecimal(10);
                        if (!rd.IsDBNull(11))
                            ligneTransac.Cout = rd.GetDecimal(11);
                        if (!rd.IsDBNull(12))
                            ligneTransac.Prix = rd.GetDecimal(12);
                        if (!rd.IsDBNull(13))
                            ligneTransac.Escompte = rd.GetDecimal(13);
                        if (!rd.IsDBNull(14))
                            ligneTransac.Description = rd.GetString(14);
                        if (!rd.IsDBNull(15))
                            ligneTransac.Piece = rd.GetString(15);
                        if (!rd.IsDBNull(16))
                            ligneTransac.Note = rd.GetString(16);
                        if (!rd.IsDBNull(17))
                            ligneTransac.ProvisionTransport = rd.GetDecimal(17);
                        // Columns 19, 26 and 27 are read as Int16 with no null check and become
                        // booleans through Convert.ToBoolean: 0 gives false and any other value,
                        // for example 1 or -1, gives true.
                        ligneTransac.CoutGeler = System.Convert.ToBoolean(rd.GetInt16(19));
                        if (!rd.IsDBNull(20))
                            ligneTransac.Budget = rd.GetDecimal(20);
                        if (!rd.IsDBNull(21)) ligneTransac.IdTransactionEnsemble = rd.GetInt32(21);
                        if (!rd.IsDBNull(22)) ligneTransac.PrixRegulier = rd.GetDecimal(22);
                        // The stored Int16 is cast straight to StatutCommande. A C# enum cast
                        // accepts any number, even one with no named member, so an unexpected
                        // status value comes through as an unnamed enum value.
                        if (!rd.IsDBNull(23)) ligneTransac.StatutDeLaCommande = (Transaction.Detail.StatutCommande)rd.GetInt16(23);
                        if (!rd.IsDBNull(24)) ligneTransac.DateExpedition = rd.GetDateTime(24);
                        ligneTransac.RetenueContractuelle = System.Convert.ToBoolean(rd.GetInt16(26));
                        ligneTransac.EstUneDepense = System.Convert.ToBoolean(rd.GetInt16(27));
                        if (!rd.IsDBNull(28)) ligneTransac.SurchargeAchat = rd.GetDecimal(28);
                        lstDtl.Add(ligneTransac);
                    }
                    // The connection is closed once every row has been copied, so the returned
                    // list does not depend on the reader or the connection.
                    cmd.Connection.Close();
                    // This removes the parameter added above from the command object exposed by
                    // the connection, so it no longer carries it afterwards.
                    cmd.Parameters.Clear();
                    return lstDtl;
                }
            }
            /// <summary>
            /// Retourne la liste des lignes de détails pour un ensemble de transactions spécifié.
            /// </summary>
            /// <param name="idTransactionEnsemble">Identificateur de l'ensemble de transactions.</param>
            /// <returns>List(Of transaction.detail)</returns>
            public List<Transaction.Detail> GetLstDetailParTransactionEnsemble(int idTransactionEnsemble)
            {
                // The filter is on the transaction-set column instead of the transaction id. The
                // rows are mapped column for column exactly as in GetLstDetailParTransac, so a
                // change to that mapping must be repeated here.
                using (Connexion cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idTransacEnsemble", MySqlConnector.MySqlDbType.Int32).Value = idTransactionEnsemble;
                    // A set can span several transactions, so this list may mix lines from
                    // different transactions. Nothing in the query orders the rows.
                    cmd.CommandText = "select * from transactions_detail where idtransactions_ensemble = @idTransacEnsemble;";
                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();
                    var lstDtl = new List<Transaction.Detail>();
                    while (rd.Read())
                    {
                        int? idProjet = null;
                        if (!rd.IsDBNull(2))
                            idProjet = rd.GetInt32(2);
                        var ligneTransac = new Transaction.Detail(rd.GetInt32(0), rd.GetInt32(1), idProjet, rd.GetInt32(8));
                        if (!rd.IsDBNull(3))
                            ligneTransac.IdProduit = rd.GetInt32(3);
                        if (!rd.IsDBNull(4))
                            ligneTransac.IdStock = rd.GetInt32(4);
                        if (!rd.IsDBNull(5))
                            ligneTransac.IdFournisseur = rd.GetInt32(5);
                        if (!rd.IsDBNull(6))
                            ligneTransac.IdUniteMesure = rd.GetInt32(6);
                        if (!rd.IsDBNull(7))
                            ligneTransac.IdGroupe = rd.GetInt32(7);
                        if (!rd.IsDBNull(9))
                            ligneTransac.QteVendue = rd.GetDecimal(9);
                        if (!rd.IsDBNull(10))
                            ligneTransac.QteExpedie = rd.GetDecimal(10);
                        if (!rd.IsDBNull(11))
                            ligneTransac.Cout = rd.GetDecimal(11);
                        if (!rd.IsDBNull(12))
                            ligneTransac.Prix = rd.GetDecimal(12);
                        if (!rd.IsDBNull(13))
                            ligneTransac.Escompte = rd.GetDecimal(13);
                        if (!rd.IsDBNull(14))
                            ligneTransac.Description = rd.GetString(14);
                        if (!rd.IsDBNull(15))
                            ligneTransac.Piece = rd.GetString(15);
                        if (!rd.IsDBNull(16))
                            ligneTransac.Note = rd.GetString(16);
                        if (!rd.IsDBNull(17))
                            ligneTransac.ProvisionTransport = rd.GetDecimal(17);
                        ligneTransac.CoutGeler = System.Convert.ToBoolean(rd.GetInt16(19));
                        if (!rd.IsDBNull(20))
                            ligneTransac.Budget = rd.GetDecimal(20);
                        if (!rd.IsDBNull(21)) ligneTransac.IdTransactionEnsemble = rd.GetInt32(21);
                        if (!rd.IsDBNull(22)) ligneTransac.PrixRegulier = rd.GetDecimal(22);
                        if (!rd.IsDBNull(23)) ligneTransac.StatutDeLaCommande = (Transaction.Detail.StatutCommande)rd.GetInt16(23);
                        if (!rd.IsDBNull(24)) ligneTransac.DateExpedition = rd.GetDateTime(24);
                        ligneTransac.RetenueContractuelle = System.Convert.ToBoolean(rd.GetInt16(26));
                        ligneTransac.EstUneDepense = System.Convert.ToBoolean(rd.GetInt16(27));
                        if (!rd.IsDBNull(28)) ligneTransac.SurchargeAchat = rd.GetDecimal(28);
                        lstDtl.Add(ligneTransac);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtl;
                }
            }

            /// <summary>
            /// Retourne la liste des lignes de détails non facturées pour une transaction spécifiée.
            /// </summary>
            /// <param name="idTransac">Identificateur de la transaction.</param>
            /// <returns>List(Of transaction.detail)</returns>
            public List<Transaction.Detail> GetLstDetailParTransacNonFacture(int idTransac)
            {
                // This method uses the same mapping as GetLstDetailParTransac. It keeps only the
                // lines that no invoice has claimed yet.
                using (Connexion cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // A line counts as not invoiced when idfacture is either NULL or 0, so both
                    // ways of storing "no invoice" are matched. A line with idfacture 5, for
                    // example, is left out.
                    cmd.CommandText = "select * from transactions_detail where idtransaction = @idTransac and (idfacture is null or idfacture = 0);";
                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();
                    var lstDtl = new List<Transaction.Detail>();
                    while (rd.Read())
                    {
                        int? idProjet = null;
                        if (!rd.IsDBNull(2))
                            idProjet = rd.GetInt32(2);
                        var ligneTransac = new Transaction.Detail(rd.GetInt32(0), rd.GetInt32(1), idProjet, rd.GetInt32(8));
                        if (!rd.IsDBNull(3))
                            ligneTransac.IdProduit = rd.GetInt32(3);
                        if (!rd.IsDBNull(4))
                            ligneTransac.IdStock = rd.GetInt32(4);
                        if (!rd.IsDBNull(5))
                            ligneTransac.IdFournisseur = rd.GetInt32(5);
                        if (!rd.IsDBNull(6))
                            ligneTransac.IdUniteMesure = rd.GetInt32(6);
                        if (!rd.IsDBNull(7))
                            ligneTransac.IdGroupe = rd.GetInt32(7);
                        if (!rd.IsDBNull(9))
                            ligneTransac.QteVendue = rd.GetDecimal(9);
                        if (!rd.IsDBNull(10))
                            ligneTransac.QteExpedie = rd.GetDecimal(10);
                        if (!rd.IsDBNull(11))
                            ligneTransac.Cout = rd.GetDecimal(11);
                        if (!rd.IsDBNull(12))
                            ligneTransac.Prix = rd.GetDecimal(12);
                        if (!rd.IsDBNull(13))
                            ligneTransac.Escompte = rd.GetDecimal(13);
                        if (!rd.IsDBNull(14))
                            ligneTransac.Description = rd.GetString(14);
                        if (!rd.IsDBNull(15))
                            ligneTransac.Piece = rd.GetString(15);
                        if (!rd.IsDBNull(16))
                            ligneTransac.Note = rd.GetString(16);
                        if (!rd.IsDBNull(17))
                            ligneTransac.ProvisionTransport = rd.GetDecimal(17);
                        // The same non-null precondition on columns 19, 26 and 27 applies here. A
                        // NULL in any of them stops the read at that row.
                        ligneTransac.CoutGeler = System.Convert.ToBoolean(rd.GetInt16(19));
                        if (!rd.IsDBNull(20))
                            ligneTransac.Budget = rd.GetDecimal(20);
                        if (!rd.IsDBNull(21)) ligneTransac.IdTransactionEnsemble = rd.GetInt32(21);
                        if (!rd.IsDBNull(22)) ligneTransac.PrixRegulier = rd.GetDecimal(22);
                        if (!rd.IsDBNull(23)) ligneTransac.StatutDeLaCommande = (Transaction.Detail.StatutCommande)rd.GetInt16(23);
                        if (!rd.IsDBNull(24)) ligneTransac.DateExpedition = rd.GetDateTime(24);
                        ligneTransac.RetenueContractuelle = System.Convert.ToBoolean(rd.GetInt16(26));
                        ligneTransac.EstUneDepense = System.Convert.ToBoolean(rd.GetInt16(27));
                        if (!rd.IsDBNull(28)) ligneTransac.SurchargeAchat = rd.GetDecimal(28);
                        lstDtl.Add(ligneTransac);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtl;
                }
            }

            /// <summary>
            /// Retourne la liste des lignes de détails pour une transaction spécifiée dans le but d'afficher dans le grid de l'outil de conception.
            /// </summary>
            /// <param name="idTransac">Identificateur de la transaction.</param>
            /// <returns>Retourne la liste des lignes de détails pour une transaction spécifiée.</returns>
            public List<Transaction.Detail> GetLstDetailParTransacPourAffichageOutilConception(int idTransac)
            {
                using (Connexion cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // The value 2 is used only inside the "projet" subquery. A detail line that
                    // has a transactions_conception_soumission entry of that line type for this
                    // transaction is removed by the final "projet.IdProjet is null" condition.
                    cmd.Parameters.Add("@type_ligne", MySqlConnector.MySqlDbType.Int32).Value = 2;
                    // The three derived subqueries are each limited to @idTransac before grouping,
                    // so they aggregate only this transaction's lines. Price example: prix 10.00,
                    // escompte 0.15 and qte_vendue 3 give column 9 = 15, column 10 = 10.00 - 1.500
                    // = 8.500, and column 11 = 3 × 8.50 = 25.50. The ordering uses isnull(Ordre)
                    // and isnull(Ligne) to put rows with no group order, or no line number, after
                    // the numbered ones.
                    cmd.CommandText = @"select dtl.idtransactions_detail, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), dtl.description, dtl.qte_vendue, dtl.qte_expedie, priorite.qte_reserve, um.codefr, dtl.prix, 
dtl.escompte * 100, dtl.prix - cast(dtl.prix * ifnull(dtl.escompte, 0) as decimal(10, 3)), cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)), 
ifnull(p.marquepriveefr, ''), ifnull(p.marquepriveean, ''), dtl.idproduit, dtl.idstock, dtl.cout, dtl.note, dtl.piece, dtl.provision_transport, dtl.idunite_mesure, grTransac.ordre Ordre, 
dtl.idgroupe, dtl.idfournisseur, dtl.idfacture, ifnull(mesure.nbre_mesure, 0), 3 Type, ifnull(p.CategorieProduit,0), projet.IdProjet 
from transactions_detail as dtl 
left join produit as p on p.id = dtl.idproduit 
left join stock as stck on stck.id = dtl.idstock 
left join unite_vente as um on um.id = dtl.idunite_mesure 
left join transactions_groupe as grTransac on grTransac.idgroupe_transaction = dtl.idgroupe 
left join (select tp.idtransactions_detail, sum(tp.quantite) qte_reserve from transactions_priorite as tp join transactions_detail as dtl_priorite on dtl_priorite.idtransactions_detail = tp.idtransactions_detail where dtl_priorite.idtransaction = @idTransac group by tp.idtransactions_detail) as priorite on priorite.idtransactions_detail = dtl.idtransactions_detail 
left join (select m.idlignetransaction, count(m.idlignetransaction) nbre_mesure from mesure_detail as m join transactions_detail as dtl_mesure on dtl_mesure.idtransactions_detail = m.idlignetransaction where dtl_mesure.idtransaction = @idTransac group by m.idlignetransaction) as mesure on mesure.idlignetransaction = dtl.idtransactions_detail 
left join (select id_ligne_transaction, min(idprojet) IdProjet from transactions_conception_soumission where idtransaction = @idTransac and type_ligne = @type_ligne group by id_ligne_transaction) as projet on projet.id_ligne_transaction = dtl.idtransactions_detail 
where dtl.idtransaction = @idTransac and dtl.est_une_depense = 0 and projet.IdProjet is null 
order by isnull(Ordre), Ordre, isnull(Ligne), Ligne, Type;";
                    cmd.Connection.Open();
                    var rd = cmd.ExecuteReader();
                    var lstDtl = new List<Transaction.Detail>();
                    while (rd.Read())
                    {
                        // When ligne is NULL the line number defaults to 0. Such rows still sort
                        // after numbered lines in the same group, because the query orders by
                        // isnull(Ligne) first.
                        var noLigne = 0;
                        if (!rd.IsDBNull(1))
                            noLigne = rd.GetInt32(1);
                        int? idProjet = null;
                        if (!rd.IsDBNull(24))
                            idProjet = rd.GetInt32(24);
                        // The transaction id comes from the argument, not from the row, because
                        // the select list has no idtransaction column.
                        var ligneTransac = new Transaction.Detail(rd.GetInt32(0), idTransac, idProjet, noLigne);
                        // Column 2 holds the stock number when the line has a stock with a number
                        // greater than 1, and the product number otherwise. A missing stock makes
                        // the comparison NULL, which also falls back to the product number. When
                        // both are missing, ProduitStock is left unset.
                        if (!rd.IsDBNull(2))
                            ligneTransac.ProduitStock = rd.GetString(2);
                        if (!rd.IsDBNull(3))
                            ligneTransac.Description = rd.GetString(3);
                        if (!rd.IsDBNull(4))
                            ligneTransac.QteVendue = rd.GetDecimal(4);
                        if (!rd.IsDBNull(5))
                            ligneTransac.QteExpedie = rd.GetDecimal(5);
                        // Reserved quantity is the sum of transactions_priorite quantities for
                        // this line. It stays unset when the line has no priority rows, because
                        // the left join then yields NULL.
                        if (!rd.IsDBNull(6))
                            ligneTransac.QteReserve = rd.GetDecimal(6);
                        if (!rd.IsDBNull(7))
                            ligneTransac.UM = rd.GetString(7);
                        if (!rd.IsDBNull(8))
                            ligneTransac.Prix = rd.GetDecimal(8);
                        // This value was multiplied by 100 in SQL, so it is a percentage here. A
                        // stored 0.15 arrives as 15, unlike the fraction that the select * methods
                        // load into the same property.
                        if (!rd.IsDBNull(9))
                            ligneTransac.Escompte = rd.GetDecimal(9);
                        // The net unit price rounds the discount amount to three decimals. A NULL
                        // discount is treated as 0, so the net price then equals the price.
                        if (!rd.IsDBNull(10))
                            ligneTransac.PrixVente = rd.GetDecimal(10);
                        // The total multiplies quantity by a net price rounded to two decimals,
                        // not by the three-decimal value in column 10. The two can therefore
                        // differ in the last cent.
                        if (!rd.IsDBNull(11))
                            ligneTransac.Total = rd.GetDecimal(11);
                        // The query turns NULL private-label texts into empty strings. Lines with
                        // no product therefore get "" rather than an unset value.
                        if (!rd.IsDBNull(12))
                            ligneTransac.MarquePriveeFr = rd.GetString(12);
                        if (!rd.IsDBNull(13))
                            ligneTransac.MarquePriveeAn = rd.GetString(13);
                        if (!rd.IsDBNull(14))
                            ligneTransac.IdProduit = rd.GetInt32(14);
                        if (!rd.IsDBNull(15))
                            ligneTransac.IdStock = rd.GetInt32(15);
                        if (!rd.IsDBNull(16))
                            ligneTransac.Cout = rd.GetDecimal(16);
                        if (!rd.IsDBNull(17))
                            ligneTransac.Note = rd.GetString(17);
                        if (!rd.IsDBNull(18))
                            ligneTransac.Piece = rd.GetString(18);
                        if (!rd.IsDBNull(19))
                            ligneTransac.ProvisionTransport = rd.GetDecimal(19);
                        if (!rd.IsDBNull(20))
                            ligneTransac.IdUniteMesure = rd.GetInt32(20);
                        if (!rd.IsDBNull(21))
                            ligneTransac.Ordre = rd.GetInt32(21);
                        if (!rd.IsDBNull(22))
                            ligneTransac.IdGroupe = rd.GetInt32(22);
                        if (!rd.IsDBNull(23))
                            ligneTransac.IdFournisseur = rd.GetInt32(23);
                        // The measure count is wrapped in ifnull(…, 0), so it is never NULL.
                        // Mesurer is true as soon as one or more mesure_detail rows reference this
                        // line.
                        if (!rd.IsDBNull(25))
                            ligneTransac.Mesurer = System.Convert.ToBoolean(rd.GetInt16(25));
                        // Column 26 is the constant 3 in the query, so every row gets the
                        // TypeDeLigne value numbered 3. It also serves as the last sort key.
                        ligneTransac.TypeLigne = (Transaction.Detail.TypeDeLigne)rd.GetInt16(26);
                        // Category is made 0 in SQL when there is no product or no category.
                        // IdCategorie is therefore always set, and 0 means none.
                        if (!rd.IsDBNull(27))
                            ligneTransac.IdCategorie = rd.GetInt16(27);
                        lstDtl.Add(ligneTransac);
                    }
                    // As in the other methods, the connection is closed and the two parameters are
                    // cleared before the finished list is returned.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtl;
                }
            }
        }

    }
}
