/*
 * Loads transaction detail lines from MySQL into Transaction.Detail objects, with each method
 * filtering by a different key: a group, a transaction set, a transaction, or the retenue lines of
 * a transaction. Every method runs the same cycle on a MySqlCommand supplied by the caller: it
 * binds parameters, sets CommandText, reads the rows, copies columns by ordinal into a new Detail,
 * disposes the reader and clears the parameters so the same command can run the next query. Most
 * columns are copied only when they are not NULL, so unset properties keep whatever value the
 * Detail constructor gives them. Three methods read transactions_detail with select *, so their
 * ordinals depend on that table's physical column order, while the display and retenue methods use
 * explicit select lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns every transactions_detail row whose idgroupe matches, in whatever order
            /// MySQL returns them because the query has no ORDER BY; an unknown id yields an empty
            /// list, not null.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParIdGroupe(MySqlCommand commande, int idTransactionGroupe)
            {
                const string SQL = "select * from transactions_detail where idgroupe = @id;";
                // The parameter is bound before CommandText is set; this order is harmless because
                // the two are independent until ExecuteReader runs.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransactionGroupe;

                commande.CommandText = SQL;

                // The reader uses the connection already attached to the command; that connection
                // must be open, and no other reader can be open on it until this one is disposed.
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                while (reader.Read())
                {
                    // Column 2 (ligne) may be NULL and stays null here, while the display method
                    // turns a NULL ligne into 0.
                    int? ligne = null;
                    if (!reader.IsDBNull(2))
                    {
                        ligne = reader.GetInt32(2);
                    }

                    // Ordinals 0, 1 and 8 are read without a NULL check, so those columns must
                    // never be NULL in transactions_detail or GetInt32 throws.
                    Transaction.Detail detail = new Transaction.Detail(reader.GetInt32(0), reader.GetInt32(1), ligne, reader.GetInt32(8));

                    if (!reader.IsDBNull(3)) { detail.IdProduit = reader.GetInt32(3); }
                    if (!reader.IsDBNull(4)) { detail.IdStock = reader.GetInt32(4); }
                    if (!reader.IsDBNull(5)) { detail.IdFournisseur = reader.GetInt32(5); }
                    if (!reader.IsDBNull(6)) { detail.IdUniteMesure = reader.GetInt32(6); }
                    if (!reader.IsDBNull(7)) { detail.IdGroupe = reader.GetInt32(7); }
                    if (!reader.IsDBNull(9)) { detail.QteVendue = reader.GetDecimal(9); }
                    if (!reader.IsDBNull(10)) { detail.QteExpedie = reader.GetDecimal(10); }
                    if (!reader.IsDBNull(11)) { detail.Cout = reader.GetDecimal(11); }
                    if (!reader.IsDBNull(12)) { detail.Prix = reader.GetDecimal(12); }
                    if (!reader.IsDBNull(13)) { detail.Escompte = reader.GetDecimal(13); }
                    if (!reader.IsDBNull(14)) { detail.Description = reader.GetString(14); }
                    if (!reader.IsDBNull(15)) { detail.Piece = reader.GetString(15); }
                    if (!reader.IsDBNull(16)) { detail.Note = reader.GetString(16); }
                    if (!reader.IsDBNull(17)) { detail.ProvisionTransport = reader.GetDecimal(17); }
                    // Column 19 has no IsDBNull guard, so it must be non-NULL; any nonzero
                    // smallint becomes true. Ordinal 18 is never read by this mapping.
                    detail.CoutGeler = Convert.ToBoolean(reader.GetInt16(19));
                    if (!reader.IsDBNull(20)) { detail.Budget = reader.GetDecimal(20); }
                    if (!reader.IsDBNull(21)) { detail.IdTransactionEnsemble = reader.GetInt32(21); }
                    if (!reader.IsDBNull(22)) { detail.PrixRegulier = reader.GetDecimal(22); }
                    if (!reader.IsDBNull(23)) { detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)reader.GetInt16(23); }
                    if (!reader.IsDBNull(24)) { detail.DateExpedition = reader.GetDateTime(24); }
                    // Columns 26 and 27 are also read unguarded and must be non-NULL, while column
                    // 25 is skipped like column 18.
                    detail.RetenueContractuelle = Convert.ToBoolean(reader.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(reader.GetInt16(27));
                    if (!reader.IsDBNull(28)) { detail.SurchargeAchat = reader.GetDecimal(28); }

                    lstDetail.Add(detail);
                }

                // Dispose and Clear run only after every row maps without throwing; an exception
                // in the loop leaves the reader open and the parameter still bound on the shared
                // command.
                reader.Dispose();
                // Clearing lets the caller reuse the same command for the next method, which would
                // otherwise find this method's parameter still attached.
                commande.Parameters.Clear();

                return lstDetail;
            }

            /// <summary>
            /// Builds display-ready lines for one transaction set; idTransac is never used in the
            /// SQL and is only passed into each Detail's constructor, while idTransacEnsemble does
            /// the filtering.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParTransacEnsemblePourAffichage(MySqlCommand commande, int idTransac, int idTransacEnsemble)
            {
                // Column 2 picks stck.numero when it is above 1 and otherwise falls back to
                // p.numero; with no stock row, stck.numero is NULL, the comparison is not true,
                // and the product number is used. Columns 10 and 11 treat a NULL escompte as 0:
                // prix 10.00 and escompte 0.15 give 10 - 1.500 = 8.500, and qte 3 gives 3 × 8.50 =
                // 25.50. The ORDER BY places rows whose group has an ordre first, sorted
                // ascending, then rows with no ordre, and sorts by ligne the same way, with NULL
                // lines last.
                const string SQL = "SELECT dtl.idtransactions_detail, dtl.ligne Ligne, " +
                    "IF(stck.numero > 1, stck.numero, p.numero), dtl.description, " +
                    "dtl.qte_vendue, dtl.qte_expedie, (SELECT SUM(p.quantite) FROM transactions_priorite AS p WHERE p.idtransactions_detail = dtl.idtransactions_detail), " +
                    "um.codefr, " +
                    "dtl.prix, " +
                    "dtl.escompte * 100, " +
                    "dtl.prix - CAST(dtl.prix * IFNULL(dtl.escompte, 0) AS DECIMAL (10 , 3 )), " +
                    "CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 )), " +
                    "IFNULL(p.marquepriveefr, ''), " +
                    "IFNULL(p.marquepriveean, ''), " +
                    "dtl.idproduit, " +
                    "dtl.idstock, " +
                    "dtl.cout, " +
                    "dtl.note, " +
                    "dtl.piece, " +
                    "dtl.provision_transport, " +
                    "dtl.idunite_mesure, " +
                    "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, " +
                    "dtl.idgroupe, " +
                    "dtl.idfournisseur, " +
                    "dtl.idfacture, " +
                    "(SELECT COUNT(m.idlignetransaction) FROM mesure_detail AS m WHERE m.idlignetransaction = dtl.idtransactions_detail), " +
                    "3 Type, " +
                    "dtl.idtransactions_ensemble " +
                    "FROM transactions_detail AS dtl " +
                    "LEFT JOIN produit AS p ON p.id = dtl.idproduit " +
                    "LEFT JOIN stock AS stck ON stck.id = dtl.idstock " +
                    "LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure " +
                    "WHERE dtl.idtransactions_ensemble = @idTransactionEnsemble " +
                    " ORDER BY ISNULL(Ordre) , Ordre , ISNULL(Ligne) , Ligne , Type;";

                commande.Parameters.Add("@idTransactionEnsemble", MySqlDbType.Int32).Value = idTransacEnsemble;

                commande.CommandText = SQL;

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                while (reader.Read())
                {
                    // Unlike the select * methods, a NULL ligne becomes 0 here rather than null.
                    int ligne = 0;
                    if (!reader.IsDBNull(1))
                    {
                        ligne = reader.GetInt32(1);
                    }
                    // Despite its local name, ordinal 24 in this select list is dtl.idfacture, and
                    // it is passed as the constructor's third argument.
                    int? idTransacEns = null;
                    if (!reader.IsDBNull(24))
                    {
                        idTransacEns = reader.GetInt32(24);
                    }

                    Transaction.Detail detail = new Transaction.Detail(reader.GetInt32(0), idTransac, idTransacEns, ligne);

                    // Holds the stock or product number chosen by the IF expression in the query.
                    if (!reader.IsDBNull(2)) { detail.ProduitStock = reader.GetString(2); }
                    if (!reader.IsDBNull(3)) { detail.Description = reader.GetString(3); }
                    if (!reader.IsDBNull(4)) { detail.QteVendue = reader.GetDecimal(4); }
                    if (!reader.IsDBNull(5)) { detail.QteExpedie = reader.GetDecimal(5); }
                    // Column 6 sums quantities from transactions_priorite for this line; with no
                    // priority rows SUM returns NULL, so QteReserve keeps its default.
                    if (!reader.IsDBNull(6)) { detail.QteReserve = reader.GetDecimal(6); }
                    if (!reader.IsDBNull(7)) { detail.UM = reader.GetString(7); }
                    if (!reader.IsDBNull(8)) { detail.Prix = reader.GetDecimal(8); }
                    // Column 9 is escompte multiplied by 100, so a stored 0.15 arrives here as 15,
                    // unlike the raw fraction that the other methods load into the same property.
                    if (!reader.IsDBNull(9)) { detail.Escompte = reader.GetDecimal(9); }
                    // Unit price after discount, rounded by the DECIMAL(10,3) cast on the discount
                    // amount before the subtraction.
                    if (!reader.IsDBNull(10)) { detail.PrixVente = reader.GetDecimal(10); }
                    // The discounted price is cast to two decimals before it is multiplied by
                    // qte_vendue, then the product is cast again to DECIMAL(10,2).
                    if (!reader.IsDBNull(11)) { detail.Total = reader.GetDecimal(11); }
                    if (!reader.IsDBNull(12)) { detail.MarquePriveeFr = reader.GetString(12); }
                    if (!reader.IsDBNull(13)) { detail.MarquePriveeAn = reader.GetString(13); }
                    if (!reader.IsDBNull(14)) { detail.IdProduit = reader.GetInt32(14); }
                    if (!reader.IsDBNull(15)) { detail.IdStock = reader.GetInt32(15); }
                    if (!reader.IsDBNull(16)) { detail.Cout = reader.GetDecimal(16); }
                    if (!reader.IsDBNull(17)) { detail.Note = reader.GetString(17); }
                    if (!reader.IsDBNull(18)) { detail.Piece = reader.GetString(18); }
                    if (!reader.IsDBNull(19)) { detail.ProvisionTransport = reader.GetDecimal(19); }
                    if (!reader.IsDBNull(20)) { detail.IdUniteMesure = reader.GetInt32(20); }
                    // Ordre comes from the line's group in transactions_groupe; lines without a
                    // group, or whose group has no row, leave it unset.
                    if (!reader.IsDBNull(21)) { detail.Ordre = reader.GetInt32(21); }
                    if (!reader.IsDBNull(22)) { detail.IdGroupe = reader.GetInt32(22); }
                    if (!reader.IsDBNull(23)) { detail.IdFournisseur = reader.GetInt32(23); }
                    // COUNT never returns NULL, so this guard always passes; the line is marked as
                    // measured when at least one mesure_detail row references it.
                    if (!reader.IsDBNull(25)) { detail.Mesurer = Convert.ToBoolean(reader.GetInt16(25)); }
                    // Column 26 is the literal 3 in the SQL, so every line loaded here gets the
                    // TypeDeLigne value numbered 3.
                    detail.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(26);
                    if (!reader.IsDBNull(27)) { detail.IdTransactionEnsemble = reader.GetInt32(27); }

                    lstDetail.Add(detail);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDetail;
            }
            /// <summary>
            /// Same mapping as GetLstDetailParIdGroupe but filtered by idtransaction, with the
            /// supplier product id added from a left join.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailParTransac(MySqlCommand commande, int idTransac)
            {
                // The left join repeats a detail line once for each matching
                // transactions_detail_fournisseur row, so the list can hold several Detail objects
                // with the same id; a line with no match still appears once, with column 29 NULL.
                const string SQL = "select td.*, tdf.idproduit_fournisseur from transactions_detail td left join transactions_detail_fournisseur tdf on tdf.idlignetransaction = td.idtransactions_detail where td.idtransaction = @idTransac;";
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                commande.CommandText = SQL;

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                while (reader.Read())
                {
                    int? ligne = null;
                    if (!reader.IsDBNull(2))
                    {
                        ligne = reader.GetInt32(2);
                    }

                    Transaction.Detail detail = new Transaction.Detail(reader.GetInt32(0), reader.GetInt32(1), ligne, reader.GetInt32(8));
                    
                    if (!reader.IsDBNull(3)) { detail.IdProduit = reader.GetInt32(3); }
                    if (!reader.IsDBNull(4)) { detail.IdStock = reader.GetInt32(4); }
                    if (!reader.IsDBNull(5)) { detail.IdFournisseur = reader.GetInt32(5); }
                    if (!reader.IsDBNull(6)) { detail.IdUniteMesure = reader.GetInt32(6); }
                    if (!reader.IsDBNull(7)) { detail.IdGroupe = reader.GetInt32(7); }
                    if (!reader.IsDBNull(9)) { detail.QteVendue = reader.GetDecimal(9); }
                    if (!reader.IsDBNull(10)) { detail.QteExpedie = reader.GetDecimal(10); }
                    if (!reader.IsDBNull(11)) { detail.Cout = reader.GetDecimal(11); }
                    if (!reader.IsDBNull(12)) { detail.Prix = reader.GetDecimal(12); }
                    if (!reader.IsDBNull(13)) { detail.Escompte = reader.GetDecimal(13); }
                    if (!reader.IsDBNull(14)) { detail.Description = reader.GetString(14); }
                    if (!reader.IsDBNull(15)) { detail.Piece = reader.GetString(15); }
                    if (!reader.IsDBNull(16)) { detail.Note = reader.GetString(16); }
                    if (!reader.IsDBNull(17)) { detail.ProvisionTransport = reader.GetDecimal(17); }
                    detail.CoutGeler = Convert.ToBoolean(reader.GetInt16(19));
                    if (!reader.IsDBNull(20)) { detail.Budget = reader.GetDecimal(20); }
                    if (!reader.IsDBNull(21)) { detail.IdTransactionEnsemble = reader.GetInt32(21); }
                    if (!reader.IsDBNull(22)) { detail.PrixRegulier = reader.GetDecimal(22); }
                    if (!reader.IsDBNull(23)) { detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)reader.GetInt16(23); }
                    if (!reader.IsDBNull(24)) { detail.DateExpedition = reader.GetDateTime(24); }
                    detail.RetenueContractuelle = Convert.ToBoolean(reader.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(reader.GetInt16(27));
                    if (!reader.IsDBNull(28)) { detail.SurchargeAchat = reader.GetDecimal(28); }
                    // Ordinal 29 is valid only because td.* supplies exactly ordinals 0 to 28;
                    // adding or removing a column in transactions_detail would shift this index
                    // and the ones in the next method.
                    if (!reader.IsDBNull(29)) { detail.IdProduitFournisseur = reader.GetInt32(29); }
                        
                    lstDetail.Add(detail);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDetail;
            }
            
            /// <summary>
            /// Loads a transaction's lines together with the linked client order detail, the
            /// product's unit code and the discounted unit price.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailEtCommandeClientParTransac(MySqlCommand commande, int idTransac)
            {
                // The unit is taken from the product's unitemesureproduit, not from the line's own
                // idunite_mesure as in the display query. As with the supplier join, a line linked
                // to several transactions_detail_commande_client rows is returned once per link.
                const string SQL = "select dtl.*,tdcc.iddetail_commande,um.codeFr,um.CodeAn,dtl.prix - CAST(dtl.prix * IFNULL(dtl.escompte, 0) AS DECIMAL (10 , 3 )) from transactions_detail as dtl left join transactions_detail_commande_client as tdcc on dtl.idtransactions_detail = tdcc.idlignetransaction left join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = p.unitemesureproduit where dtl.idtransaction = @idTransac;";
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                commande.CommandText = SQL;

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                while (reader.Read())
                {
                    int? ligne = null;
                    if (!reader.IsDBNull(2))
                    {
                        ligne = reader.GetInt32(2);
                    }

                    Transaction.Detail detail = new Transaction.Detail(reader.GetInt32(0), reader.GetInt32(1), ligne, reader.GetInt32(8));

                    if (!reader.IsDBNull(3)) { detail.IdProduit = reader.GetInt32(3); }
                    if (!reader.IsDBNull(4)) { detail.IdStock = reader.GetInt32(4); }
                    if (!reader.IsDBNull(5)) { detail.IdFournisseur = reader.GetInt32(5); }
                    if (!reader.IsDBNull(6)) { detail.IdUniteMesure = reader.GetInt32(6); }
                    if (!reader.IsDBNull(7)) { detail.IdGroupe = reader.GetInt32(7); }
                    if (!reader.IsDBNull(9)) { detail.QteVendue = reader.GetDecimal(9); }
                    if (!reader.IsDBNull(10)) { detail.QteExpedie = reader.GetDecimal(10); }
                    if (!reader.IsDBNull(11)) { detail.Cout = reader.GetDecimal(11); }
                    if (!reader.IsDBNull(12)) { detail.Prix = reader.GetDecimal(12); }
                    if (!reader.IsDBNull(13)) { detail.Escompte = reader.GetDecimal(13); }
                    if (!reader.IsDBNull(14)) { detail.Description = reader.GetString(14); }
                    if (!reader.IsDBNull(15)) { detail.Piece = reader.GetString(15); }
                    if (!reader.IsDBNull(16)) { detail.Note = reader.GetString(16); }
                    if (!reader.IsDBNull(17)) { detail.ProvisionTransport = reader.GetDecimal(17); }
                    detail.CoutGeler = Convert.ToBoolean(reader.GetInt16(19));
                    if (!reader.IsDBNull(20)) { detail.Budget = reader.GetDecimal(20); }
                    if (!reader.IsDBNull(21)) { detail.IdTransactionEnsemble = reader.GetInt32(21); }
                    if (!reader.IsDBNull(22)) { detail.PrixRegulier = reader.GetDecimal(22); }
                    if (!reader.IsDBNull(23)) { detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)reader.GetInt16(23); }
                    if (!reader.IsDBNull(24)) { detail.DateExpedition = reader.GetDateTime(24); }
                    detail.RetenueContractuelle = Convert.ToBoolean(reader.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(reader.GetInt16(27));
                    if (!reader.IsDBNull(28)) { detail.SurchargeAchat = reader.GetDecimal(28); }
                    // Ordinals 29 to 32 follow the 29 columns of dtl.* in the order the select
                    // list adds them.
                    if (!reader.IsDBNull(29)) { detail.IdDetailCommandeClient = reader.GetInt32(29); }
                    if (!reader.IsDBNull(30)) { detail.UM = reader.GetString(30); }
                    // Falls back to the code in column 31 when column 30 is NULL, empty or only
                    // whitespace; if both are NULL, UM keeps its default value.
                    if ((string.IsNullOrWhiteSpace(detail.UM)) && (!reader.IsDBNull(31))) { detail.UM = reader.GetString(31); }
                    // Same formula as column 10 of the display query: prix 20.00 with escompte
                    // 0.10 gives 20 - 2.000 = 18.000.
                    if (!reader.IsDBNull(32)) { detail.PrixVente = reader.GetDecimal(32); }

                    lstDetail.Add(detail);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDetail;
            }

            // Ajout du 29 octobre 2015
            // Pour certains clients, il y a des frais pour des opérations qui interviennent après la vente.
            // Par exemple, le camion arrive a l'entrepot sans planche et il faut aller acheter des planche et les livrer. 
            // Dans ce cas on appelle certaines choses des retenues.
            public List<Transaction.Detail> GetRetenuesParTransaction(MySqlCommand commande, int idTransac)
            {
                // UNION ALL keeps duplicate rows, and the forfaitaire branch negates cout and
                // prix, so an entry with cout 40 and prix 50 arrives as -40 and -50. The single
                // @idTransac parameter is bound in both branches.
                const string SQL = "select description, cout, prix from transactions_detail where retenue_contractuelle = 1 and idtransaction = @idTransac union all " +
                                    "select tf.description, tf.cout * -1, tf.prix * -1 from transactions_facture as f " +
                                    "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and tf.type = @type where f.idtransaction = @idTransac;";
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // Restricts the forfaitaire branch to rows whose type is 2.
                commande.Parameters.Add("@type", DbType.Int32).Value = 2;

                commande.CommandText = SQL;

                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                while (reader.Read())
                {
                    // Each result is built with id 0, and it does not map back to one particular
                    // database row, since the rows can come from either table.
                    Transaction.Detail detail = new Transaction.Detail(0, idTransac, null, 0);
                    if (!reader.IsDBNull(0)) { detail.Description = reader.GetString(0); }
                    // Cout and prix are read as decimals in both branches, so any NULL stays at
                    // the constructor default instead of becoming 0.
                    if (!reader.IsDBNull(1)) { detail.Cout = reader.GetDecimal(1); }
                    if (!reader.IsDBNull(2)) { detail.Prix = reader.GetDecimal(2); }
                    lstDetail.Add(detail);
                }

                reader.Dispose();
                // Both @idTransac and @type are removed here, which leaves the shared command
                // empty for the next call.
                commande.Parameters.Clear();

                return lstDetail;
            }
        }
    }
}
