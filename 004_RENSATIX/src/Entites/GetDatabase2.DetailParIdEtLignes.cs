/*
 * Reads and maintains rows of the transactions_detail table for the Facturation part of
 * GetDatabase2, turning result columns into Transaction.Detail objects or into single counts and
 * totals. Every method works on a MySqlCommand supplied by the caller. Each one adds its own named
 * parameters, sets CommandText, runs the query, disposes the reader and clears Parameters before
 * returning, so the same command can be passed to the next call. The caller owns the command and
 * its connection, and none of these methods opens or closes the connection.
 * ResequencerNumeroDeLigne is the only method that writes, and it buffers the ids it reads before
 * running its updates on the same command.
 */
using Microsoft.VisualBasic.PowerPacks.Vs;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows.Forms;


namespace RENSATIX.Entites

{
    public partial class GetDatabase2

    {
        public partial class Facturation
        {
            //Récupère les lignes de détail d'une transaction pour un produit.
            public List<Transaction.Detail> GetLstDetailParIdProduitEtTransac(MySqlCommand commande, int idTransac, int idProduit)
            {
                // Columns are read by position from select td.*, so the mapping below depends on
                // the physical column order of transactions_detail. Adding, removing or reordering
                // table columns shifts every index. The same index-to-property mapping is repeated
                // in GetDetailParId, so a change to one should be mirrored in the other. Returns
                // an empty list when no row matches both ids.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = @"select td.* from transactions_detail td where td.idtransaction = @idTransac and td.idproduit = @idProduit;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<Transaction.Detail> lstLignes = new List<Transaction.Detail>();
                while (dataReader.Read())
                {
                    // Column 2 may be NULL, so it is passed to the constructor as int?.
                    // GetDetailPourAffichage fills the same slot from dtl.idfacture, and
                    // GetRetenueParFacture fills it with the invoice id.
                    int? iNoPlanifier = null;
                    if (!dataReader.IsDBNull(2))
                    {
                        iNoPlanifier = dataReader.GetInt32(2);
                    }
                    // Columns 0, 1 and 8 are read without a null check and go straight into the
                    // constructor, so a NULL in any of them makes GetInt32 throw. In
                    // GetDetailPourAffichage the matching slots receive the detail id, the
                    // transaction id and the line number.
                    Transaction.Detail detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(1), iNoPlanifier, dataReader.GetInt32(8));
                    // Each optional column is copied only when it is not NULL; otherwise the
                    // property keeps whatever default Transaction.Detail gives it.
                    if (!dataReader.IsDBNull(3))
                    {
                        detail.IdProduit = dataReader.GetInt32(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        detail.IdStock = dataReader.GetInt32(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        detail.IdFournisseur = dataReader.GetInt32(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        detail.IdUniteMesure = dataReader.GetInt32(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        detail.IdGroupe = dataReader.GetInt32(7);
                    }
                    if (!dataReader.IsDBNull(9))
                    {
                        detail.QteVendue = dataReader.GetDecimal(9);
                    }
                    if (!dataReader.IsDBNull(10))
                    {
                        detail.QteExpedie = dataReader.GetDecimal(10);
                    }
                    if (!dataReader.IsDBNull(11))
                    {
                        detail.Cout = dataReader.GetDecimal(11);
                    }
                    if (!dataReader.IsDBNull(12))
                    {
                        detail.Prix = dataReader.GetDecimal(12);
                    }
                    if (!dataReader.IsDBNull(13))
                    {
                        detail.Escompte = dataReader.GetDecimal(13);
                    }
                    if (!dataReader.IsDBNull(14))
                    {
                        detail.Description = dataReader.GetString(14);
                    }
                    if (!dataReader.IsDBNull(15))
                    {
                        detail.Piece = dataReader.GetString(15);
                    }
                    if (!dataReader.IsDBNull(16))
                    {
                        detail.Note = dataReader.GetString(16);
                    }
                    if (!dataReader.IsDBNull(17))
                    {
                        detail.ProvisionTransport = dataReader.GetDecimal(17);
                    }
                    // Columns 19, 26 and 27 are read with no IsDBNull check and converted from a
                    // small integer to bool, where any nonzero value becomes true and 0 becomes
                    // false. A NULL in these columns throws instead of giving false.
                    detail.CoutGeler = Convert.ToBoolean(dataReader.GetInt16(19));
                    if (!dataReader.IsDBNull(20))
                    {
                        detail.Budget = dataReader.GetDecimal(20);
                    }
                    if (!dataReader.IsDBNull(21))
                    {
                        detail.IdTransactionEnsemble = dataReader.GetInt32(21);
                    }
                    if (!dataReader.IsDBNull(22))
                    {
                        detail.PrixRegulier = dataReader.GetDecimal(22);
                    }
                    if (!dataReader.IsDBNull(23))
                    {
                        // The stored short is cast straight to the StatutCommande enum, so a value
                        // with no matching member is kept as an unnamed enum value rather than
                        // rejected.
                        detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)dataReader.GetInt16(23);
                    }
                    if (!dataReader.IsDBNull(24))
                    {
                        detail.DateExpedition = dataReader.GetDateTime(24);
                    }
                    detail.RetenueContractuelle = Convert.ToBoolean(dataReader.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(dataReader.GetInt16(27));
                    if (!dataReader.IsDBNull(28))
                    {
                        detail.SurchargeAchat = dataReader.GetDecimal(28);
                    }
                    lstLignes.Add(detail);
                }
                // The reader is disposed before the parameters are cleared so the connection is
                // free for the next command, since a connection cannot run another query while a
                // reader is open on it.
                dataReader.Dispose();
                commande.Parameters.Clear();
                return lstLignes;
            }

            //Récupère une ligne de détail d'une transaction.
            public Transaction.Detail GetDetailParId(MySqlCommand commande, int idLigneTransac)
            {
                // Looks up one row by its key idtransactions_detail and returns null when the row
                // does not exist. The column mapping matches GetLstDetailParIdProduitEtTransac,
                // with column 18 also read into CommentaireProfitabilite here.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = @"select * from transactions_detail where idtransactions_detail = @idLigneTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.Detail detail = null;
                // Only the first row is read, and since the filter is on the key, at most one row
                // is expected.
                if (dataReader.Read())
                {
                    int? iNoPlanifier = null;
                    if (!dataReader.IsDBNull(2))
                    {
                        iNoPlanifier = dataReader.GetInt32(2);
                    }
                    detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(1), iNoPlanifier, dataReader.GetInt32(8));
                    if (!dataReader.IsDBNull(3))
                    {
                        detail.IdProduit = dataReader.GetInt32(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        detail.IdStock = dataReader.GetInt32(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        detail.IdFournisseur = dataReader.GetInt32(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        detail.IdUniteMesure = dataReader.GetInt32(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        detail.IdGroupe = dataReader.GetInt32(7);
                    }
                    if (!dataReader.IsDBNull(9))
                    {
                        detail.QteVendue = dataReader.GetDecimal(9);
                    }
                    if (!dataReader.IsDBNull(10))
                    {
                        detail.QteExpedie = dataReader.GetDecimal(10);
                    }
                    if (!dataReader.IsDBNull(11))
                    {
                        detail.Cout = dataReader.GetDecimal(11);
                    }
                    if (!dataReader.IsDBNull(12))
                    {
                        detail.Prix = dataReader.GetDecimal(12);
                    }
                    if (!dataReader.IsDBNull(13))
                    {
                        detail.Escompte = dataReader.GetDecimal(13);
                    }
                    if (!dataReader.IsDBNull(14))
                    {
                        detail.Description = dataReader.GetString(14);
                    }
                    if (!dataReader.IsDBNull(15))
                    {
                        detail.Piece = dataReader.GetString(15);
                    }
                    if (!dataReader.IsDBNull(16))
                    {
                        detail.Note = dataReader.GetString(16);
                    }
                    if (!dataReader.IsDBNull(17))
                    {
                        detail.ProvisionTransport = dataReader.GetDecimal(17);
                    }
                    if (!dataReader.IsDBNull(18))
                    {
                        detail.CommentaireProfitabilite = dataReader.GetString(18);
                    }
                    detail.CoutGeler = Convert.ToBoolean(dataReader.GetInt16(19));
                    if (!dataReader.IsDBNull(20))
                    {
                        detail.Budget = dataReader.GetDecimal(20);
                    }
                    if (!dataReader.IsDBNull(21))
                    {
                        detail.IdTransactionEnsemble = dataReader.GetInt32(21);
                    }
                    if (!dataReader.IsDBNull(22))
                    {
                        detail.PrixRegulier = dataReader.GetDecimal(22);
                    }
                    if (!dataReader.IsDBNull(23))
                    {
                        detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)dataReader.GetInt16(23);
                    }
                    if (!dataReader.IsDBNull(24))
                    {
                        detail.DateExpedition = dataReader.GetDateTime(24);
                    }
                    detail.RetenueContractuelle = Convert.ToBoolean(dataReader.GetInt16(26));
                    detail.EstUneDepense = Convert.ToBoolean(dataReader.GetInt16(27));
                    if (!dataReader.IsDBNull(28))
                    {
                        detail.SurchargeAchat = dataReader.GetDecimal(28);
                    }
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }



            //Récupère la retenue contractuelle d'une facture.
            public Transaction.Detail GetRetenueParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // The @type parameter filters transactions_forfaitaire to rows whose type column
                // equals 2. It is bound separately from @idFact even though its value never
                // changes.
                commande.Parameters.Add("@type", DbType.Int32).Value = 2;
                // The union combines detail lines flagged retenue_contractuelle = 1 with the
                // invoice's flat-rate rows, whose cost and price are negated and whose quantity is
                // forced to -1. Both halves must return the same four columns in the same order,
                // because the reader below reads them by index.
                commande.CommandText = @"select description, cout, prix, qte_vendue from transactions_detail where retenue_contractuelle = 1 and idfacture = @idFact 
                                         union all 
                                         select description, cout * -1, prix * -1, -1 from transactions_forfaitaire where idtransactions_facture = @idFact and type = @type;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.Detail detail = null;
                // Only the first row of the union is used. The query has no ORDER BY, so when
                // several rows match, the query does not fix which one is returned. Returns null
                // when the invoice has neither kind of row.
                if (dataReader.Read())
                {
                    // The detail is built with zero ids and a zero line number, with the invoice
                    // id in the third slot, so it does not point to any stored detail row.
                    detail = new Transaction.Detail(0, 0, idFacture, 0);
                    if (!dataReader.IsDBNull(0))
                    {
                        detail.Description = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(1))
                    {
                        // For a flat-rate row with cout 50 and prix 80, the resulting object gets
                        // Cout -50, Prix -80 and QteVendue -1.
                        detail.Cout = dataReader.GetDecimal(1);
                    }
                    if (!dataReader.IsDBNull(2))
                    {
                        detail.Prix = dataReader.GetDecimal(2);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        detail.QteVendue = dataReader.GetDecimal(3);
                    }
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }



            //Récupère une ligne de détail d'un bon de commande ou une soumission afin de l'afficher.
            public Transaction.Detail GetDetailPourAffichage(MySqlCommand commande, int idLigneTransaction)
            {
                // Builds a display row from one detail line joined to produit, stock and
                // unite_vente. Subqueries add the reserved quantity, the group order, a
                // measurement count and project links. The left joins keep the line even when it
                // has no product, stock or unit, in which case those columns come back NULL.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                // These five fixed values are used only inside the
                // transactions_conception_soumission subqueries, to pick rows by type_ligne and
                // type_categorie. @type_ligne and @produits both hold 2, and @forfaitaire and
                // @installation both hold 1.
                commande.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = 2; //@type_ligne
                commande.Parameters.Add("@materiau", MySqlDbType.Int32).Value = 0; //@materiau
                commande.Parameters.Add("@produits", MySqlDbType.Int32).Value = 2;//@produit
                commande.Parameters.Add("@forfaitaire", MySqlDbType.Int32).Value = 1; //@forfaitaire
                commande.Parameters.Add("@installation", MySqlDbType.Int32).Value = 1;//@installation 
                // Column 2 shows the stock number when it is greater than 1 and the product number
                // otherwise. Column 10 is the price minus the discount amount rounded to 3
                // decimals. Column 11 is quantity times the discounted price rounded to 2
                // decimals, then rounded again to 2. For example, with prix 10.00, escompte 0.15
                // and qte_vendue 4, column 9 gives 15, column 10 gives 8.500 and column 11 gives
                // 34.00. A NULL escompte counts as 0 in both calculations.
                commande.CommandText = @"select dtl.idtransactions_detail, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), dtl.description, dtl.qte_vendue, dtl.qte_expedie, 
                                             (select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 
                                             um.codefr, dtl.prix, dtl.escompte * 100, dtl.prix - cast(dtl.prix * ifnull(dtl.escompte, 0) as decimal(10, 3)), 
                                             cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),                                              
                                             ifnull(p.marquepriveefr, ''), ifnull(p.marquepriveean, ''), dtl.idproduit, dtl.idstock, dtl.cout, dtl.note, dtl.piece, dtl.provision_transport, 
                                             dtl.idunite_mesure, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, 
                                             dtl.idgroupe, dtl.idfournisseur, dtl.idfacture, (select count(m.idlignetransaction) from mesure_detail as m where m.idlignetransaction = dtl.idtransactions_detail), 
                                             dtl.idtransaction, 3 Type, dtl.idtransactions_ensemble, 
                                             (select idprojet from transactions_conception_soumission where id_ligne_transaction = @idLigneTransac  and type_ligne = @type_ligne and type_categorie = @materiau limit 1), 
                                             (select idprojet from transactions_conception_soumission where id_ligne_transaction = @idLigneTransac  and(type_ligne = @produits || type_ligne = @forfaitaire) and type_categorie = @installation limit 1),
                                             (select idlignetransaction from transactions_installation_detaille where idlignetransaction = @idLigneTransac limit 1),ifnull(stck.numero,0),ifnull(stck.contenant_total,0), dtl.prix_regulier,dtl.statut_commande,dtl.date_expedition,
                                              dtl.shopify_id
                                             from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock
                                             left join unite_vente as um on um.id = dtl.idunite_mesure
                                             where dtl.idtransactions_detail = @idLigneTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.Detail detail = null;
                if (dataReader.Read())
                {
                    // The line number defaults to 0 when dtl.ligne is NULL, so the constructor
                    // always receives a value.
                    int iLigne = 0;
                    if (!dataReader.IsDBNull(1))
                    {
                        iLigne = dataReader.GetInt32(1);
                    }
                    int? iNoPlanifier = null;
                    if (!dataReader.IsDBNull(24))
                    {
                        iNoPlanifier = dataReader.GetInt32(24);
                    }
                    // The constructor takes column 0 (detail id), column 26 (dtl.idtransaction),
                    // column 24 (dtl.idfacture, nullable) and the line number. The column indices
                    // in this method therefore differ from the select * readers above.
                    detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(26), iNoPlanifier, iLigne);
                    if (!dataReader.IsDBNull(2))
                    {
                        detail.ProduitStock = dataReader.GetString(2);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        detail.Description = dataReader.GetString(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        detail.QteVendue = dataReader.GetDecimal(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        detail.QteExpedie = dataReader.GetDecimal(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        // Column 6 is the sum of transactions_priorite quantities for the line. It
                        // is NULL when the line has no priority rows, which leaves QteReserve
                        // unset rather than set to 0.
                        detail.QteReserve = dataReader.GetDecimal(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        detail.UM = dataReader.GetString(7);
                    }
                    if (!dataReader.IsDBNull(8))
                    {
                        detail.Prix = dataReader.GetDecimal(8);
                    }
                    // Here Escompte receives the stored fraction multiplied by 100 in the query,
                    // so 0.15 in the table arrives as 15. The other readers in this file copy the
                    // raw stored value.
                    if (!dataReader.IsDBNull(9))
                    {
                        detail.Escompte = dataReader.GetDecimal(9); // % de rabais entre 0 et 100.
                    }
                    if (!dataReader.IsDBNull(10))
                    {
                        detail.PrixVente = dataReader.GetDecimal(10);
                    }
                    if (!dataReader.IsDBNull(11))
                    {
                        detail.Total = dataReader.GetDecimal(11);
                    }
                    if (!dataReader.IsDBNull(12))
                    {
                        detail.MarquePriveeFr = dataReader.GetString(12);
                    }
                    if (!dataReader.IsDBNull(13))
                    {
                        detail.MarquePriveeAn = dataReader.GetString(13);
                    }
                    if (!dataReader.IsDBNull(14))
                    {
                        detail.IdProduit = dataReader.GetInt32(14);
                    }
                    if (!dataReader.IsDBNull(15))
                    {
                        detail.IdStock = dataReader.GetInt32(15);
                    }
                    if (!dataReader.IsDBNull(16))
                    {
                        detail.Cout = dataReader.GetDecimal(16);
                    }
                    if (!dataReader.IsDBNull(17))
                    {
                        detail.Note = dataReader.GetString(17);
                    }
                    if (!dataReader.IsDBNull(18))
                    {
                        detail.Piece = dataReader.GetString(18);
                    }
                    if (!dataReader.IsDBNull(19))
                    {
                        detail.ProvisionTransport = dataReader.GetDecimal(19);
                    }
                    if (!dataReader.IsDBNull(20))
                    {
                        detail.IdUniteMesure = dataReader.GetInt32(20);
                    }
                    if (!dataReader.IsDBNull(21))
                    {
                        // Ordre comes from the group's ordre in transactions_groupe. It is NULL
                        // when the line has no group or the group row is missing.
                        detail.Ordre = dataReader.GetInt32(21);
                    }
                    if (!dataReader.IsDBNull(22))
                    {
                        detail.IdGroupe = dataReader.GetInt32(22);
                    }
                    if (!dataReader.IsDBNull(23))
                    {
                        detail.IdFournisseur = dataReader.GetInt32(23);
                    }
                    // Column 25 is a count of mesure_detail rows, so Mesurer becomes true as soon
                    // as the line has at least one measurement and false when the count is 0.
                    if (!dataReader.IsDBNull(25))
                    {
                        detail.Mesurer = Convert.ToBoolean(dataReader.GetInt16(25));
                    }
                    // Column 27 is the literal 3 in the query, so every detail returned here gets
                    // the TypeDeLigne value 3. It is read without a null check because a literal
                    // is never NULL.
                    detail.TypeLigne = (Transaction.Detail.TypeDeLigne)dataReader.GetInt16(27);
                    if (!dataReader.IsDBNull(28))
                    {
                        detail.IdTransactionEnsemble = dataReader.GetInt32(28);
                    }
                    // Columns 29 and 30 hold an idprojet found by a subquery, and column 31 holds
                    // the line id itself when an installation row exists; each is NULL when no row
                    // matches. A non-NULL value converts to true when it is nonzero, so a stored
                    // idprojet of 0 would still give false.
                    if (!dataReader.IsDBNull(29))
                    {
                        detail.ExisteDansProjetMateriaux = Convert.ToBoolean(dataReader.GetInt32(29));
                    }
                    if (!dataReader.IsDBNull(30))
                    {
                        detail.ExisteDansProjetInstallation = Convert.ToBoolean(dataReader.GetInt32(30));
                    }
                    if (!dataReader.IsDBNull(31))
                    {
                        detail.InstallationDetaille = Convert.ToBoolean(dataReader.GetInt32(31));
                    }
                    // Columns 32 and 33 are wrapped in ifnull(..., 0) in the query, so they are
                    // read directly and yield 0 when the line has no stock.
                    detail.NumeroStock = dataReader.GetInt32(32);
                    detail.ContenantTotal = dataReader.GetDecimal(33);
                    if (!dataReader.IsDBNull(34))
                    {
                        detail.PrixRegulier = dataReader.GetDecimal(34);
                    }
                    if (!dataReader.IsDBNull(35))
                    {
                        detail.StatutDeLaCommande = (Transaction.Detail.StatutCommande)dataReader.GetInt16(35);
                    }
                    if (!dataReader.IsDBNull(36))
                    {
                        detail.DateExpedition = dataReader.GetDateTime(36);
                    }
                    // Column 37 is read with GetInt64, unlike the 32-bit ids above, so ShopifyID
                    // holds a 64-bit value.
                    if (!dataReader.IsDBNull(37))
                    {
                        detail.ShopifyID = dataReader.GetInt64(37);
                    }
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }
            //Obtenir la prochaine ligne à inserer dans la transaction;
            public int GetProchaineLigne(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = @"select ligne from transactions_detail where idtransaction = @idTransac order by ligne desc limit 1;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                int iLigne = 0;
                if (dataReader.Read())
                    iLigne = dataReader.GetInt16(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                iLigne += 1;
                return iLigne;
            }

            //Resequence les numero de ligne en fonction du numero d'ordre du groupe auquel il appartient.
            public void ResequencerNumeroDeLigne(MySqlCommand commande, int idTransac)
            {
                // Renumbers every line of a transaction from 1 upward in two phases. First it
                // reads all line ids into memory; then it closes the reader and runs one UPDATE
                // per kept entry. The reads must finish first because the connection cannot run
                // the updates while the reader is open.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The three update parameters are added once without values and reassigned on each
                // loop pass, so only CommandText and the values change between updates.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32);
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32);
                commande.Parameters.Add("@ligne", MySqlDbType.Int32);
                // isnull(Ordre) is 0 for lines with a group order and 1 otherwise, so ordering by
                // it ascending puts ungrouped lines last. Within each part, lines follow the group
                // order and then their current ligne.
                commande.CommandText = @"select dtl.idtransactions_detail,dtl.idtransactions_ensemble, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre 
                                            from transactions_detail as dtl where dtl.idtransaction = @idTransac order by isnull(Ordre), Ordre, dtl.ligne;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<object[]> lstIdLigneTransac = new List<object[]>();
                List<int> lstIdTransactionEnsembleEnreg = new List<int>();
                while (dataReader.Read())
                {
                    object[] infoTransaction = new object[2];
                    infoTransaction[0] = dataReader.GetInt32(0);
                    // Lines sharing an idtransactions_ensemble are collapsed to the first one met
                    // in sort order, because the later update writes the same number to the whole
                    // set. A NULL ensemble is stored as 0 to mark a standalone line.
                    if (!dataReader.IsDBNull(1))
                    {
                        infoTransaction[1] = dataReader.GetInt32(1);
                        if (lstIdTransactionEnsembleEnreg.Contains(Convert.ToInt32(infoTransaction[1])))
                        {
                            continue; //On prend seulement la première ligne de la groupe.
                        }
                        else
                        {
                            lstIdTransactionEnsembleEnreg.Add(Convert.ToInt32(infoTransaction[1]));
                        }
                    }
                    else
                    {
                        infoTransaction[1] = 0;
                    }
                    lstIdLigneTransac.Add(infoTransaction);
                }
                // The reader must be closed here before ExecuteNonQuery can run on the same
                // command and connection.
                dataReader.Close();
                int iNoLigne = 0;
                // For example, lines A and B in ensemble 7 under a group with ordre 1, plus line C
                // with no group, give the entries A and C. The first update sets ligne 1 on both A
                // and B through the ensemble id, and the second sets ligne 2 on C.
                foreach (object[] idLigneOrdred in lstIdLigneTransac)
                {
                    iNoLigne += 1;
                    if (Convert.ToInt32(idLigneOrdred[1]) > 0)
                    {
                        //Il s'agit d'une transaction formant un ensemble. On va donc mettre à jour en fonction de l'identifiant de groupe.
                        commande.CommandText = @"update transactions_detail set ligne = @ligne where idtransactions_ensemble = @idTransacEnsemble;";
                        commande.Parameters["@idTransacEnsemble"].Value = Convert.ToInt32(idLigneOrdred[1]);
                    }
                    else
                    {
                        //Il s'agit dun groupe simple. 
                        commande.CommandText = @"update transactions_detail set ligne = @ligne where idtransactions_detail = @idLigneTransac;";
                        commande.Parameters["@idLigneTransac"].Value = Convert.ToInt32(idLigneOrdred[0]);
                    }
                    commande.Parameters["@ligne"].Value = iNoLigne;
                    commande.ExecuteNonQuery();
                }
                // The parameters are cleared so the next caller starts from an empty collection;
                // otherwise the ensemble, line and transaction parameters added above would remain
                // on the command.
                dataReader.Dispose();
                commande.Parameters.Clear();
            }

            //Récupèrer le nombre de lignes de la transaction qui n'ont pas été facturées.
            public int GetNombreLignesNonFacturees(MySqlCommand commande, int idTransac)
            {
                // Counts lines whose idfacture is NULL or 0, treating both as not invoiced. count
                // never returns NULL, so a transaction with no such lines returns 0.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = $@"SELECT count(dtl.idtransactions_detail) from transactions_detail as dtl where (dtl.idfacture is null or dtl.idfacture = 0) AND dtl.idTransaction = @idTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                int iCountLignes = 0;
                if (dataReader.Read())
                    iCountLignes = dataReader.GetInt32(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return iCountLignes;
            }

            //Récupèrer le coût total d'une transaction.
            public decimal GetCoutTotalParTransaction(MySqlCommand commande, int idTransac)
            {
                // Each line contributes its quantity times the sum of cost and transport
                // provision, rounded to 2 decimals before summing, with NULL parts treated as 0.
                // For example, qte_vendue 3, cout 1.333 and provision_transport 0.1 give 3 × 1.433
                // = 4.299, which is counted as 4.30.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = $@"select sum( round( ifnull(qte_vendue, 0) * (ifnull(cout, 0) + ifnull(provision_transport, 0)), 2) ) 
                                             from transactions_detail where idtransaction = @idTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal dCoutTotal = 0;
                // sum returns NULL when the transaction has no lines, and the IsDBNull check turns
                // that into a total of 0.
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    dCoutTotal = dataReader.GetDecimal(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return dCoutTotal;
            }
        }
    }
}
