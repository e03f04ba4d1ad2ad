/*
 * Reads stock-transfer records and detailed-installation lines from a MySQL database, and
 * renumbers the order of installation lines. Every method builds its own Connexion and fills
 * parameters on that connection's MySqlCommand. It then opens the connection, reads the result by
 * column position into entity objects, a boolean or a decimal, and closes the connection and
 * clears the parameters before returning. No fields are shared between the methods, so they can be
 * called in any order and interact only through the tables. GetProchaineOrdre and ResequencerOrdre
 * both work on the ordre column of transactions_installation_detaille: the first proposes the next
 * number and the second rewrites all numbers as 1 to n.
 */
using Dapper;
using DevExpress.Pdf.Native;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe qui contient les méthodes pour obtenir les données de la base de données.
    /// </summary>
    public partial class GetDatabase
    {
        public partial class Transfert
        {
            /// <summary>
            /// Obtenir une liste de détail transfert par id de transfert et id du stock.
            /// </summary>
            /// <param name="idTransfert">Id du transfert.</param>
            /// <param name="idStck">Id du stock.</param>
            /// <returns>Retourne la liste des détails des transferts.</returns>
            public List<Entites.Transfert.Detail> GetLstDtlTransfertParIdTransfertEtIdStck(int idTransfert, int idStck)
            {
                // Returns every transfert_detail row that matches both the transfer id and the
                // stock id, and an empty list, not null, when nothing matches. Rows come from
                // select * and are mapped by position, so the ordinals below follow the physical
                // column order of transfert_detail and would shift if that table's columns were
                // added or reordered.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    commande.CommandText = "select * from transfert_detail where idtransfert = @idTrans and idstock = @idStck;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    List<Entites.Transfert.Detail> lstDtl = new List<Entites.Transfert.Detail>();
                    while (dr.Read())
                    {
                        // The first four columns go to the Detail constructor and the rest are set
                        // as properties below. Only column 11 is checked for NULL, so a NULL in
                        // any of columns 0 to 10 makes the matching Get call throw.
                        Entites.Transfert.Detail dtl = new Entites.Transfert.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3));
                        dtl.IdLocalisationDepart = dr.GetInt32(4);
                        dtl.IdLocalisationDestination = dr.GetInt32(5);
                        dtl.IdSuccursaleDepart = dr.GetInt32(6);
                        dtl.IdSuccursaleDestination = dr.GetInt32(7);
                        // Quantities are read as single-precision floats, so fractional amounts
                        // carry float rounding.
                        dtl.QteTransfere = dr.GetFloat(8);
                        dtl.QteRecue = dr.GetFloat(9);
                        // finale is stored as a small integer; any non-zero value becomes true and
                        // 0 becomes false.
                        dtl.Finale = Convert.ToBoolean(dr.GetInt16(10));
                        // IdLocalisationPreparation is assigned only when the column holds a
                        // value; otherwise the property keeps whatever default the Detail type
                        // gives it.
                        if (!dr.IsDBNull(11))
                            dtl.IdLocalisationPreparation = dr.GetInt32(11);
                        lstDtl.Add(dtl);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstDtl;
                }
            }

            /// <summary>
            /// Obtenir une liste de détail transfert par id de transfert et id du ligne de la transaction.
            /// </summary>
            /// <param name="idTransfert">Id du transfert.</param>
            /// <param name="idLigneTransac">Id du ligne de la transaction.</param>
            /// <returns>Retourne la liste des détails des transferts.</returns>
            public List<Entites.Transfert.Detail> GetLstDtlTransfertParIdTransfertEtIdLigneTransac(int idTransfert, int idLigneTransac)
            {
                // Uses the same query shape and row mapping as
                // GetLstDtlTransfertParIdTransfertEtIdStck, but the second filter is the
                // transaction line (idlignetransaction) instead of the stock. Both methods read
                // the same table with select *, so the ordinal mapping below has to stay identical
                // in both.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select * from transfert_detail where idtransfert = @idTrans and idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    List<Entites.Transfert.Detail> lstDtl = new List<Entites.Transfert.Detail>();
                    while (dr.Read())
                    {
                        Entites.Transfert.Detail dtl = new Entites.Transfert.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3));
                        dtl.IdLocalisationDepart = dr.GetInt32(4);
                        dtl.IdLocalisationDestination = dr.GetInt32(5);
                        dtl.IdSuccursaleDepart = dr.GetInt32(6);
                        dtl.IdSuccursaleDestination = dr.GetInt32(7);
                        dtl.QteTransfere = dr.GetFloat(8);
                        dtl.QteRecue = dr.GetFloat(9);
                        dtl.Finale = Convert.ToBoolean(dr.GetInt16(10));
                        if (!dr.IsDBNull(11))
                            dtl.IdLocalisationPreparation = dr.GetInt32(11);
                        lstDtl.Add(dtl);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return lstDtl;
                }
            }

            /// <summary>
            /// Obtenir un bool qui indique si une ligne de transaction est en cours de transfert.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction.</param>
            /// <returns>Retourne vrai si la ligne de transaction est encore en cours de transfert, autrement retourne faux.</returns>
            public bool TransfertEnCours(int idLigneTransac)
            {
                // A transaction line counts as in transfer when at least one of its transfer
                // details still has a positive remaining quantity and is not marked final.
                // Example: qte_transfere 10 and qte_recue 6 leave 4, so with finale = 0 the result
                // is true. With qte_recue 10 the difference is 0 and that row no longer counts,
                // and a row with finale = 1 never counts, whatever the quantities.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // limit 1 is enough because only the presence of a row is tested, not its
                    // content.
                    commande.CommandText = "select idtransfert_detail from transfert_detail where idlignetransaction = @idLigneTransac and qte_transfere - qte_recue > 0 and finale = 0 limit 1;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    // HasRows is read without calling Read, so the answer depends only on whether
                    // the query returned something and no row values are used.
                    bool enCours = dr.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return enCours;
                }
            }

            /// <summary>
            /// Obtenir le stock d'un ligne de transaction.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction.</param>
            /// <returns>Retourne le stock.</returns>
            public Entites.Transfert.Stock GetStock(int idLigneTransac)
            {
                // Returns the transfert_stock row for a transaction line, or null when the line
                // has none. If several rows match, only the first one returned by the server is
                // used, and without an order by that choice is not fixed.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select * from transfert_stock where idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    Entites.Transfert.Stock stk = null;
                    if (dr.Read())
                        stk = new Entites.Transfert.Stock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return stk;
                }
            }

            /// <summary>
            /// Obtenir le stock direct d'un détail de transfert.
            /// </summary>
            /// <param name="idDtltrans">Id du détail de transfert.</param>
            /// <returns>Retourne le stock direct.</returns>
            public Entites.Transfert.StockDirect GetStockDirect(int idDtltrans)
            {
                // Follows the same pattern as GetStock but is keyed on a transfer detail in
                // transfertdirect_stock. The first matching row becomes a StockDirect built from
                // its first three columns, and null is returned when there is none, so callers
                // must handle null.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idDtltrans", MySqlDbType.Int32).Value = idDtltrans;
                    commande.CommandText = "select * from transfertdirect_stock where idtransfert_detail = @idDtltrans;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    Entites.Transfert.StockDirect stk = null;
                    if (dr.Read())
                        stk = new Entites.Transfert.StockDirect(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return stk;
                }
            }
            /// <summary>
            /// Tells whether any routing detail refers to the given transfer detail. Unlike the
            /// other methods, the connection is built from the optional database and address
            /// arguments, so the check runs against whichever database those values select. How
            /// null values are resolved is left to the Connexion constructor.
            /// </summary>
            public bool RoutageDtlExisteParIdDtlTransfert(int iddetailtransfert, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@iddetailtransfert", MySqlDbType.Int32).Value = iddetailtransfert;
                    commande.CommandText = "select trd.idtransfert from transfert_routage_detail as trd where trd.idtransfert_detail = @iddetailtransfert;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    // Only row presence matters; the selected idtransfert value is never read.
                    bool existe = dr.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return existe;

                }
            }
        }
        public partial class InstallationDetaille
        {
            #region Methodes
            public InstallationDetaille()
            {

            }

            /// <summary>
            /// Obtenir un booléen d'une transaction de client indique si la ligne de la transaction est une installation détaillée.
            /// </summary>
            /// <param name="idTransac">Id du transaction.</param>
            /// <returns>Retourne vrai si la transaction de client est une installation détaillée et faux si ce ne pas une installation détaillée.</returns>
            public bool UtiliseInstallationDetaille(int idTransac)
            {
                // True when at least one line of the transaction has a detailed-installation row.
                // The join links each transactions_detail line of the transaction to
                // transactions_installation_detaille through idlignetransaction. A transaction
                // with three lines, of which only one has installation rows, therefore still
                // returns true.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    commande.CommandText = "select ins.* from transactions_detail as dtl join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail where dtl.idtransaction = @idTransac limit 1;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();
                    // HasRows is true if the join produced any row; none of the joined values is
                    // read.
                    var out1 = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return out1;
                }
            }

            /// <summary>
            /// Obtenir un booléen d'une ligne de transaction indique si c'est du système.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction.</param>
            /// <returns>Retourne vrai si ce sont des systèmes et faux si ce ne sont pas des systèmes.</returns>
            public bool UtiliseInstallationDetailleParIdLigneTransac(int idLigneTransac)
            {
                // Checks a single transaction line rather than a whole transaction and returns
                // true as soon as one transactions_installation_detaille row points to it.
                // EstDetaille below tests the same condition.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select idtransactions_installation_detaille from transactions_installation_detaille where idlignetransaction = @idLigneTransac limit 1;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();
                    var out1 = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return out1;
                }
            }

            /// <summary>
            /// Obtenir la prochaine ordre de la ligne de la transaction d'un installation détaillée
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne transaction</param>
            /// <returns>Retourne l'ordre de la ligne de la transaction.</returns>
            public int GetProchaineOrdre(int idLigneTransac)
            {
                // Proposes the ordre value for a new installation row: the line's current highest
                // ordre plus one, or 1 when the line has no rows yet. Example: existing values 1,
                // 2 and 5 give 6, because gaps are not filled. After ResequencerOrdre those rows
                // would hold 1, 2 and 3, and the next value would be 4.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select ordre from transactions_installation_detaille where idlignetransaction = @idLigneTransac order by ordre desc limit 1;";
                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();
                    int proOrdre = 0;
                    if (dr.Read())
                        proOrdre = dr.GetInt16(0);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // The increment happens after the read, so the empty case starts from 0 and
                    // yields 1.
                    proOrdre++;
                    return proOrdre;
                }
            }

            /// <summary>
            /// Ordonner les détails dans les installations détaillées par ordre 
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne transaction.</param>
            public void ResequencerOrdre(int idLigneTransac)
            {
                // Renumbers all installation rows of a line to 1, 2, 3 and so on, in two phases on
                // one connection. The first phase collects the row ids in their current order, and
                // the second updates each row in turn.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Both update parameters are created once without values and refilled on each
                    // loop iteration, so one command object serves the select and every update.
                    commande.Parameters.Add("@idInsDtl", MySqlDbType.Int32);
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                    // Rows are read by their previous ordre values, so the renumbering keeps the
                    // existing line order.
                    commande.CommandText = "select idtransactions_installation_detaille from transactions_installation_detaille where idlignetransaction = @idLigneTransac order by ordre, idtransactions_installation_detaille;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // Ties in ordre are broken by id. Example: ids 14, 9 and 3 with ordre 2, 2 and
                    // 7 are read as 9, 14, 3 and receive 1, 2 and 3.
                    List<int> lstIds = new List<int>();
                    while (reader.Read())
                    {
                        lstIds.Add(reader.GetInt32(0));
                    }
                    // The reader must be closed before ExecuteNonQuery, because a MySqlConnector
                    // connection allows only one open data reader at a time.
                    reader.Close();

                    commande.CommandText = "update transactions_installation_detaille set ordre = @ordre where idtransactions_installation_detaille = @idInsDtl;";
                    // Numbering starts at 1 because ord is incremented before its first use. With
                    // no rows the loop does nothing and no update runs.
                    int ord = 0;
                    foreach (int insDtl in lstIds)
                    {
                        ord++;
                        commande.Parameters["@idInsDtl"].Value = insDtl;
                        commande.Parameters["@ordre"].Value = ord;
                        commande.ExecuteNonQuery();
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Obtenir un booléen d'une transaction de client indique si la ligne de la transaction est une installation détaillée.
            /// </summary>
            /// <param name="idLigneTransac">Id du ligne de la transaction.</param>
            /// <returns>Retourne vrai si la transaction de client est une installation détaillée et faux si ce ne pas une installation détaillée.</returns>
            public bool EstDetaille(int idLigneTransac)
            {
                // Tests the same condition as UtiliseInstallationDetailleParIdLigneTransac: true
                // when the line has at least one transactions_installation_detaille row. The whole
                // row is selected, but none of its values is read.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select * from transactions_installation_detaille where idlignetransaction = @idLigneTransac limit 1;";
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();
                    var out1 = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return out1;
                }
            }

            /// <summary>
            /// Obtenir une liste de détails d'un systéme d'un ligne de la transaction par id de ligne de transaction.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction.</param>
            /// <param name="avecLivraison">Inclure les lignes de livraison.</param>
            /// <returns>Retourne la liste des détails d'un systéme d'un ligne de la transaction.</returns>
            public List<Entites.Transaction.InstallationDetaille> GetLstDetailleParIdLigneTransac(int idLigneTransac, bool avecLivraison)
            {
                // Builds the installation lines of one transaction line, ordered by ordre. Both
                // queries place the table columns at positions 0 to 12, the product number at 13,
                // the unit code at 14 and a delivered quantity at 15. That shared layout lets the
                // single mapping loop below read either result.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Without deliveries, dtl.* keeps the table's column order and ifnull turns a
                    // missing product or unit into an empty string. The correlated subquery sums
                    // every work-order quantity delivered for the row, and that sum is NULL when
                    // there is none.
                    if (!avecLivraison)
                        commande.CommandText = "select dtl.*, ifnull(p.numero, ''), ifnull(um.codefr, ''), (select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille) from transactions_installation_detaille as dtl left join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idlignetransaction = @idLigneTransac order by ordre;";
                    else
                        commande.CommandText =
                            "select idtransactions_installation_detaille, idlignetransaction, idproduit, idunite_mesure, ordre Ordre, description, quantite, cout, prix, note, piece, cout_geler, dtl.budget, ifnull(p.numero, ''), ifnull(um.codefr, ''), " +
                                "(select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille), '', 0 Type " +
                                "from transactions_installation_detaille as dtl " +
                                "left join produit as p on p.id = dtl.idproduit " +
                                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "where dtl.idlignetransaction = @idLigneTransac " +
                                "union all " +
                                "select dtl.idtransactions_installation_detaille, dtl.idlignetransaction, null, um.id, dtl.ordre Ordre, '', 0, 0, null, '', '', 0,0, '', ifnull(um.codefr, ''), bdt.quantite, l.numero, 1 Type " +
                                "from transactions_installation_detaille as dtl " +
                                "join livraisons_bon_de_travail as bdt on bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille " +
                                "join livraisons as l on l.idlivraisons = bdt.idlivraison " +
                                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "where dtl.idlignetransaction = @idLigneTransac " +
                                "order by Ordre, Type;";
                    // In the delivery variant, the first branch lists the row's columns
                    // explicitly, tags the row Type 0 and leaves the delivery number empty; the
                    // loop reads those columns at the same positions it uses for dtl.*. The second
                    // branch adds one Type 1 row per delivered work order, with the delivery
                    // number at 16, that work order's quantity at 15, and description, quantity
                    // and cost left blank or zero. Sorting by Ordre then Type puts each
                    // installation row before its delivery rows: a row with ordre 3 and two
                    // deliveries gives (3,0), (3,1), (3,1).
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    List<Entites.Transaction.InstallationDetaille> insDtls = new List<Transaction.InstallationDetaille>();
                    while (reader.Read())
                    {
                        // Columns 2, 3, 8, 9 and 10 may be NULL, so they are read into nullable
                        // locals first. In delivery rows the product and price are always NULL,
                        // and the unit id is NULL when the left join finds no unit.
                        int? idProd = null;
                        if (!reader.IsDBNull(2)) idProd = reader.GetInt32(2);
                        int? idUM = null;
                        if (!reader.IsDBNull(3)) idUM = reader.GetInt32(3);
                        decimal? prix = null;
                        if (!reader.IsDBNull(8)) prix = reader.GetDecimal(8);
                        string note = null;
                        if (!reader.IsDBNull(9)) note = reader.GetString(9);
                        string piece = null;
                        if (!reader.IsDBNull(10)) piece = reader.GetString(10);

                        // The constructor takes the row id, the transaction line id and ordre
                        // (column 4). Columns 5, 6, 7 and 11 are read without a NULL check, so
                        // they must hold values. Budget and delivered quantity are set only when
                        // present and otherwise keep the property default.
                        Entites.Transaction.InstallationDetaille insDtl = new Transaction.InstallationDetaille(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4));
                        insDtl.IdProduit = idProd;
                        insDtl.IdUniteMesure = idUM;
                        insDtl.Description = reader.GetString(5);
                        insDtl.Quantite = reader.GetDecimal(6);
                        insDtl.Cout = reader.GetDecimal(7);
                        insDtl.Prix = prix;
                        insDtl.Note = note;
                        insDtl.Piece = piece;
                        // cout_geler is stored as a small integer; non-zero means true.
                        insDtl.CoutGeler = Convert.ToBoolean(reader.GetInt16(11));
                        if (!reader.IsDBNull(12)) insDtl.Budget = reader.GetDecimal(12);
                        insDtl.Produit = reader.GetString(13);
                        insDtl.UM = reader.GetString(14);
                        if (!reader.IsDBNull(15)) insDtl.QteLivre = reader.GetDecimal(15);
                        // Columns 16 and 17 exist only in the union query, so they are read only
                        // when deliveries were requested. The Type value 0 or 1 is cast to the
                        // TypeLigne enum.
                        if (avecLivraison)
                        {
                            insDtl.Livraison = reader.GetString(16);
                            insDtl.TypeDeLigne = (Transaction.InstallationDetaille.TypeLigne)reader.GetInt16(17);
                        }
                        insDtls.Add(insDtl);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return insDtls;
                }
            }

            /// <summary>
            /// Obtenir une détaille d'un systéme de ligne de transaction par son id.
            /// </summary>
            /// <param name="idInsDtl">Id de la ligne d'installation détaillée.</param>
            /// <returns>Retourne la ligne d'installation détaillée.</returns>
            public Entites.Transaction.InstallationDetaille GetInstallationDetaille(int idInsDtl)
            {
                // Loads one installation row by its primary key, or returns null when no row has
                // that id. The mapping repeats the first thirteen columns used by
                // GetLstDetailleParIdLigneTransac. Produit, UM, QteLivre and Livraison are not
                // filled, because this query joins nothing.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDtl;
                    commande.CommandText = "select * from transactions_installation_detaille where idtransactions_installation_detaille = @id;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    Entites.Transaction.InstallationDetaille insDtl = null;
                    if (reader.Read())
                    {
                        int? idProd = null;
                        if (!reader.IsDBNull(2)) idProd = reader.GetInt32(2);
                        int? idUM = null;
                        if (!reader.IsDBNull(3)) idUM = reader.GetInt32(3);
                        decimal? prix = null;
                        if (!reader.IsDBNull(8)) prix = reader.GetDecimal(8);
                        string note = null;
                        if (!reader.IsDBNull(9)) note = reader.GetString(9);
                        string piece = null;
                        if (!reader.IsDBNull(10)) piece = reader.GetString(10);

                        insDtl = new Transaction.InstallationDetaille(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4));
                        insDtl.IdProduit = idProd;
                        insDtl.IdUniteMesure = idUM;
                        insDtl.Description = reader.GetString(5);
                        insDtl.Quantite = reader.GetDecimal(6);
                        insDtl.Cout = reader.GetDecimal(7);
                        insDtl.Prix = prix;
                        insDtl.Note = note;
                        insDtl.Piece = piece;
                        insDtl.CoutGeler = Convert.ToBoolean(reader.GetInt16(11));
                        if (!reader.IsDBNull(12)) insDtl.Budget = reader.GetDecimal(12);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return insDtl;
                }
            }

            /// <summary>
            /// Obtenir la somme des approuvés d'un détail et d'un poseur.
            /// </summary>
            /// <param name="idDtl">Id du détail de commande.</param>
            /// <param name="idCommPoseur">Id de la commande poseur.</param>
            /// <returns>Retourne la somme des approuvés d'un détail.</returns>
            public decimal GetTotalApprouveParDtl(int idDtl, int idCommPoseur)
            {
                // Sums cout times quantite over the commande_poseur_detail rows of one
                // installation row, leaving out the rows of the given installer order. Each
                // product is cast to decimal(10,2) before summing, so rounding applies per row.
                // Example: rows (cout 12.50, quantite 2) in order 7 and (cout 4, quantite 3) in
                // order 8, called with idCommPoseur 8, give 25.00.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                    commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommPoseur;
                    // ifnull turns the empty sum into 0, so a detail with no other matching rows
                    // returns 0 rather than NULL.
                    commande.CommandText = "select ifnull(sum(cast(cout * quantite as decimal(10,2))), 0) from commande_poseur_detail where idcommande_poseur <> @idCommPoseur and idtransactions_installation_detaille = @idDtl;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    decimal total = 0;
                    // An aggregate without group by always returns exactly one row, so Read
                    // succeeds even when no detail rows match.
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            total = reader.GetDecimal(0);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return total;
                }
            }

            /// <summary>
            /// Obtenir la somme des quantités approuvés d'un détail.
            /// </summary>
            /// <param name="idDtl">Id du détail de commande.</param>
            /// <param name="idCommPoseur">Id de la commande poseur.</param>
            /// <returns>Retourne la somme des quantités approuvés d'un détail.</returns>
            public decimal GetQuantiteApprouveParDtl(int idDtl, int idCommPoseur)
            {
                // Uses the same filter as GetTotalApprouveParDtl, but sums quantities without cost
                // and without a cast. Example: quantities 2 in order 7 and 3 in order 8, called
                // with idCommPoseur 7, give 3. Passing an id that matches no order sums every row,
                // here 5.
                using (Connexion cnn = new Connexion(initialiserTransactionMySql: true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                    commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommPoseur;
                    commande.CommandText = "select ifnull(sum(quantite), 0) from commande_poseur_detail where idcommande_poseur <> @idCommPoseur and idtransactions_installation_detaille = @idDtl;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    decimal total = 0;
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            total = reader.GetDecimal(0);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return total;
                }
            }
            #endregion
        }
    }
}
