/*
 * Reads and adjusts rows of transactions_detail in MySQL: it rewrites cost or price on selected
 * lines, tests whether a line or related installation or control rows exist, compares shipped
 * value with flat-rate billed amounts, and lists lines whose sold quantity still exceeds the
 * shipped quantity. Each method creates its own Connexion, takes its MySqlCommand, binds named
 * parameters, opens the command's connection, runs SQL, then closes the connection and clears the
 * parameters before the using block disposes the Connexion. The methods share no fields, so they
 * can be called in any order. The four list methods map the same leading columns into
 * Transaction.Detail and filter by stock or by product, with the ParSucc variants adding a
 * succursale filter through a union of two queries.
 */
using RENSATIX.Entites;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
       
        public partial class Facturation
        {
            /// <summary>
            /// Sets the cost on every detail line of stock idStck that has no invoice yet
            /// (idfacture null or 0) and whose parent transaction has type_transaction 1 or 2.
            /// Lines that already carry an invoice id keep their cost.
            /// </summary>
            public void UpdateCoutParStock(int idStck, decimal cout)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    // Parameters are added before CommandText is set. Binding is by name, so the
                    // order does not matter as long as both exist before execution.
                    comm.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    comm.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                    // The join acts only as a filter on the transaction type, since the set clause
                    // writes only dtl.cout. When no line matches, the update changes nothing and
                    // raises no error.
                    comm.CommandText = "update transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and (t.type_transaction = 1 or t.type_transaction = 2)" +
                        " set dtl.cout = @cout" +
                        " where dtl.idstock = @idStck and (dtl.idfacture is null or dtl.idfacture = 0);";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when a transactions_detail row with this primary key exists. HasRows is
            /// read before any Read call, so no column value is fetched.
            /// </summary>
            public bool DetailExisteParId(int idLigneTransaction)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = idLigneTransaction;
                    comm.CommandText = "SELECT idtransactions_detail from transactions_detail where idtransactions_detail = @idLigneTransaction;";

                    comm.Connection.Open();
                    // HasRows reports whether the result set has at least one row, without
                    // advancing the reader.
                    var reader = comm.ExecuteReader();
                    var returnVal = reader.HasRows;
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return returnVal;
                }
            }

            /// <summary>
            /// Returns true when the detail line has at least one row in
            /// transactions_installation_detaille or in transactions_controle_detail.
            /// </summary>
            public bool EstInstallationDetaille(int idLigneTransac)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Without parentheses, MySQL applies the final limit 1 to the whole union all,
                    // so the result has at most one row whether the match is in the first table,
                    // the second or both. Only row presence matters, which is why each branch
                    // selects the constant 1.
                    comm.CommandText = "select 1 from transactions_installation_detaille as dtlIns where dtlIns.idlignetransaction = @idLigneTransac" +
                        " union all select 1 from transactions_controle_detail as dtlCtrl where dtlCtrl.idlignetransaction = @idLigneTransac limit 1";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    var returnVal = reader.HasRows;
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return returnVal;
                }
            }

            public void UpdateCoutEtPrixPourLigneRetourne(int idLigneTransacLivre, decimal? cout, decimal? prix, decimal? esc, int idTransac, bool updatePrixRegulier)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransacLivre;
                    comm.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                    comm.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;
                    comm.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;

                    // Finds, through transactions_retour, the returned line ids paired with the
                    // delivered line, and keeps only those whose detail row belongs to transaction
                    // idTransac. Return lines in other transactions are left out.
                    comm.CommandText = "select idlignetransaction_retourne from transactions_retour" +
                        " join transactions_detail as dtl on dtl.idtransactions_detail = idlignetransaction_retourne and dtl.idtransaction = @idTransac" +
                        " where idlignetransaction_livre = @idLigneTransac;";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    var lstLignesRetourneIds = new List<int>();
                    // All ids are buffered into a list first so that the reader can be closed
                    // before the updates run on the same connection.
                    while (reader.Read()) { lstLignesRetourneIds.Add(reader.GetInt32(0)); }
                    // The reader must be closed here. MySqlConnector does not allow another
                    // command to execute on a connection while a data reader is still open on it,
                    // so the later ExecuteNonQuery calls depend on this.
                    reader.Close();

                    // The same command object is reused with its five parameters still bound. Only
                    // the SQL text changes, and @idTransac is simply unused by either update.
                    if (updatePrixRegulier)
                        comm.CommandText = "update transactions_detail set cout = @cout, prix = @prix, escompte = @esc,prix_regulier = @prix where idtransactions_detail = @idLigneTransac;";
                    else
                        comm.CommandText = "update transactions_detail set cout = @cout, prix = @prix, escompte = @esc where idtransactions_detail = @idLigneTransac;";
                    // One update runs per return line. With an empty list no update is executed
                    // and the method returns after closing the connection.
                    foreach (var idLigneRetour in lstLignesRetourneIds)
                    {
                        comm.Parameters["@idLigneTransac"].Value = idLigneRetour;
                        comm.ExecuteNonQuery();
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }

            /// <summary>
            /// Lists the shipped lines of transaction idTransac whose shipped value is still higher
            /// than the sum of detail_forfaitaire.vendant_facture for the line. Each result carries
            /// the line id, the shipped value and the billed sum. Nothing is returned unless the
            /// transaction has at least one transactions_facture row of type 2.
            /// </summary>
            public List<StructExpVsFactureForfaitaire> GetExpedieVsFacturerForfaitaire(int idTransac)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Price = qte_expedie × round(prix − prix × escompte, 2), with nulls read as
                    // 0, so escompte is applied as a fraction. Example: qte_expedie 3, prix 10,
                    // escompte 0.15 gives a unit price of 8.50 and Price 25.50. With Billed 20 the
                    // difference is 5.50 and the line is kept; with Billed 25.50 it is dropped by
                    // the having clause. Only lines with qte_expedie > 0 in the categories passing
                    // the mode_reservation / aucune_incidence test are considered. The left join
                    // together with group by sums every flat-rate row of a line, and lines without
                    // any such row get 0.
                    comm.CommandText = "select dtl.idtransactions_detail, cast(ifnull(dtl.qte_expedie, 0) * cast(ifnull(dtl.prix, 0)" + 
                        " - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Price, ifnull(sum(f.vendant_facture), 0) Billed from transactions_detail as dtl" +
                        " join produit as p on p.id = dtl.idproduit" +
                        " join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5)" +
                        " left join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail" +
                        " where dtl.idtransaction = @idTransac and ifnull((select count(idtransactions_facture) from transactions_facture where idtransaction = @idTransac and type = 2), 0) > 0 and ifnull(dtl.qte_expedie > 0, 0) group by dtl.idtransactions_detail" +
                        " having Price - Billed > 0;";
                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    List<StructExpVsFactureForfaitaire> list = new List<StructExpVsFactureForfaitaire>();
                    while (reader.Read())
                        list.Add(new StructExpVsFactureForfaitaire(reader.GetInt32(0), reader.GetDecimal(1), reader.GetDecimal(2)));
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return list;
                }
            }

            /// <summary>
            /// Lists the detail lines of stock idStck, in transactions of type_transaction 2, that
            /// still have an open quantity, meaning qte_vendue − qte_expedie &gt; 0 with nulls
            /// taken as 0. Example: sold 10 and shipped 4 leaves 6, so the line is included; sold 5
            /// and shipped 5 leaves 0, so it is excluded.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVendue(int idStck)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The left join to transactions_priorite can yield several rows per line.
                    // Grouping by idtransactions_detail collapses them, and sum(p.quantite) gives
                    // the line's total priority quantity, or null when the line has no priority
                    // row. The client name is nom alone when type_client is 1; otherwise it is
                    // prenom and nom, with a missing prenom replaced by an empty string.
                    comm.CommandText = "select dtl.idtransactions_detail, dtl.idtransaction, t.reference, t.date_requise, concat(u.prenom, ' ', u.nom), dtl.ligne, dtl.qte_vendue, dtl.qte_expedie, sum(p.quantite), s.nom, ifnull(um.codefr, ''), if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2" +
                        " left join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail; ";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    List<Transaction.Detail> list = new List<Transaction.Detail>();
                    while (reader.Read())
                    {
                        // Constructor arguments are the line id (column 0), the transaction id
                        // (column 1), null and the line number (column 5). The reference is set
                        // through the initializer.
                        var detail = new Transaction.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            null,
                            reader.GetInt32(5))
                        {
                            Reference = reader.GetInt32(2),
                            
                        };

                        // date_requise, qte_vendue, qte_expedie and the priority sum can be null,
                        // so each is assigned only when present. Otherwise the property keeps
                        // whatever value Transaction.Detail gives it by default.
                        if (!reader.IsDBNull(3))
                            detail.DateRequise = reader.GetDateTime(3);

                        detail.Vendeur = reader.GetString(4);

                        if (!reader.IsDBNull(6))
                            detail.QteVendue = reader.GetDecimal(6);

                        if (!reader.IsDBNull(7))
                            detail.QteExpedie = reader.GetDecimal(7);

                        // QteReserve receives the summed priority quantity. It stays unset for
                        // lines that have no transactions_priorite row.
                        if (!reader.IsDBNull(8))
                            detail.QteReserve = reader.GetDecimal(8);

                        detail.Succursale = reader.GetString(9);
                        // ifnull in the SQL turns a missing unit into an empty string, so
                        // GetString receives a string even when the unit join finds no row.
                        detail.UM = reader.GetString(10);
                        // IdStock is not read from the result. It is copied from the argument,
                        // since every row was filtered on dtl.idstock = @idStck.
                        detail.IdStock = idStck;
                        detail.Client = reader.GetString(11);

                        list.Add(detail);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return list;
                }
            }

            /// <summary>
            /// Same filter and mapping as GetLstReserveEtQteVendue, restricted to succursale
            /// idSucc. A line qualifies when its transaction belongs to idSucc, or when it has a
            /// priority row for idSucc even though the transaction belongs to another succursale.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVendueParSucc(int idStck, int idSucc)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    comm.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The first branch matches transactions of idSucc and sums all priority rows
                    // of each line. The second branch requires priority rows with p.idsuccursale =
                    // idSucc and sums only those. A line matching both branches appears twice
                    // inside x, and the outer group by IdDetail keeps a single row per line.
                    comm.CommandText = "select IdDetail, IdTransac, Ref, DateReq, Usager, Ligne, QteVendue, QteExp, QtePri, Succ, UM, Client, IdSuccTransac, IdSuccPri" +
                        " from(select dtl.idtransactions_detail IdDetail, dtl.idtransaction IdTransac, t.reference Ref, t.date_requise DateReq, concat(u.prenom, ' ', u.nom) Usager," +
                        " dtl.ligne Ligne, dtl.qte_vendue QteVendue, dtl.qte_expedie QteExp, sum(p.quantite) QtePri, s.nom Succ, ifnull(um.codefr, '') UM," +
                        " if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) Client," +
                        " t.idsuccursale IdSuccTransac, p.idsuccursale IdSuccPri from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 and t.idsuccursale = @idSucc" +
                        " left join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail" +
                        " union all" +
                        " select dtl.idtransactions_detail IdDetail, dtl.idtransaction IdTransac, t.reference Ref, t.date_requise DateReq, concat(u.prenom, ' ', u.nom) Usager," +
                        " dtl.ligne Ligne, dtl.qte_vendue QteVendue, dtl.qte_expedie QteExp, sum(p.quantite) QtePri, s.nom Succ, ifnull(um.codefr, '') UM," +
                        " if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) Client," +
                        " t.idsuccursale IdSuccTransac, p.idsuccursale IdSuccPri from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2" +
                        " join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail) x group by IdDetail;";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    List<Transaction.Detail> list = new List<Transaction.Detail>();
                    while (reader.Read())
                    {
                        var detail = new Transaction.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            null,
                            reader.GetInt32(5))
                        {
                            Reference = reader.GetInt32(2),
                            
                        };

                        if (!reader.IsDBNull(3))
                            detail.DateRequise = reader.GetDateTime(3);

                        detail.Vendeur = reader.GetString(4);

                        if (!reader.IsDBNull(6))
                            detail.QteVendue = reader.GetDecimal(6);

                        if (!reader.IsDBNull(7))
                            detail.QteExpedie = reader.GetDecimal(7);

                        if (!reader.IsDBNull(8))
                            detail.QteReserve = reader.GetDecimal(8);

                        detail.Succursale = reader.GetString(9);
                        detail.UM = reader.GetString(10);
                        detail.IdStock = idStck;
                        detail.Client = reader.GetString(11);
                        // IdSuccTransac comes from t.idsuccursale and is never null here, because
                        // the join on succursale and the type filter both use it.
                        detail.IdSuccursaleTransac = reader.GetInt32(12);

                        // IdSuccPri is null when the first branch found no priority row for the
                        // line. In that case IdSuccursalePriorite is left unset.
                        if (!reader.IsDBNull(13))
                            detail.IdSuccursalePriorite = reader.GetInt32(13);

                        list.Add(detail);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return list;
                }
            }

            /// <summary>
            /// Same open-quantity listing as GetLstReserveEtQteVendue, but it selects every line of
            /// product idProduit across all stocks. Because of that, the stock id and stock number
            /// are read from the result instead of being copied from an argument.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVenduePourProduit(int idProduit)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // The left join to stock keeps lines without a matching stock row. ifnull then
                    // makes the stock number 0 for them, while dtl.idstock itself may be null.
                    comm.CommandText = "select dtl.idtransactions_detail, dtl.idtransaction, t.reference, t.date_requise, concat(u.prenom, ' ', u.nom), dtl.ligne, dtl.qte_vendue, dtl.qte_expedie, sum(p.quantite), s.nom, ifnull(um.codefr, ''), if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), dtl.idstock, ifnull(stck.numero, 0)" +
                        " from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " left join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " left join stock as stck on stck.id = dtl.idstock" +
                        " where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail;";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    List<Transaction.Detail> list = new List<Transaction.Detail>();
                    while (reader.Read())
                    {
                        var detail = new Transaction.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            null,
                            reader.GetInt32(5))
                        {
                            Reference = reader.GetInt32(2),
                            
                        };

                        if (!reader.IsDBNull(3))
                            detail.DateRequise = reader.GetDateTime(3);

                        detail.Vendeur = reader.GetString(4);

                        if (!reader.IsDBNull(6))
                            detail.QteVendue = reader.GetDecimal(6);

                        if (!reader.IsDBNull(7))
                            detail.QteExpedie = reader.GetDecimal(7);

                        if (!reader.IsDBNull(8))
                            detail.QteReserve = reader.GetDecimal(8);

                        detail.Succursale = reader.GetString(9);
                        detail.UM = reader.GetString(10);
                        detail.Client = reader.GetString(11);

                        // IdStock is set only when the line has a stock id. Lines with a null
                        // idstock keep the default value.
                        if (!reader.IsDBNull(12))
                            detail.IdStock = reader.GetInt32(12);

                        // NumeroStock is 0 whenever the line has no matching stock row, because of
                        // the ifnull in the SQL.
                        detail.NumeroStock = reader.GetInt32(13);

                        list.Add(detail);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return list;
                }
            }

            /// <summary>
            /// Combines the product filter of GetLstReserveEtQteVenduePourProduit with the
            /// two-branch succursale union of GetLstReserveEtQteVendueParSucc. Columns 12 and 13
            /// are the stock id and stock number, and columns 14 and 15 are the transaction and
            /// priority succursale ids.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVenduePourProduitParSucc(int idProduit, int idSucc)
            {
                using (var connexion = new Connexion(ReadDB: true))
                {
                    MySqlCommand comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    comm.Parameters.Add("@idSucc", DbType.Int32).Value = idSucc;
                    // As in the stock-based variant, branch one counts all priority rows of a line
                    // in a transaction of idSucc. Branch two counts only the priority rows for
                    // idSucc on transactions of any succursale. The outer group by IdDetail leaves
                    // one row per line.
                    comm.CommandText = "select IdDetail, IdTransac, Ref, DateReq, Usager, Ligne, QteVendue, QteExp, QtePri, Succ, UM, Client, IdStck, NumStck, IdSuccTransac, IdSuccPri from(select dtl.idtransactions_detail IdDetail, dtl.idtransaction IdTransac, t.reference Ref, t.date_requise DateReq, concat(u.prenom, ' ', u.nom) Usager, dtl.ligne Ligne, dtl.qte_vendue QteVendue, dtl.qte_expedie QteExp," +
                        " sum(p.quantite) QtePri, s.nom Succ, ifnull(um.codefr, '') UM, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)) Client, dtl.idstock IdStck, ifnull(stck.numero, 0) NumStck, t.idsuccursale IdSuccTransac, p.idsuccursale IdSuccPri from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 and t.idsuccursale = @idSucc" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " left join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " left join stock as stck on stck.id = dtl.idstock" +
                        " where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail" +
                        " union all" +
                        " select dtl.idtransactions_detail IdDetail, dtl.idtransaction IdTransac, t.reference Ref, t.date_requise DateReq, concat(u.prenom, ' ', u.nom) Usager, dtl.ligne Ligne, dtl.qte_vendue QteVendue, dtl.qte_expedie QteExp," +
                        " sum(p.quantite) QtePri, s.nom Succ, ifnull(um.codefr, '') UM, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)) Client, dtl.idstock IdStck, ifnull(stck.numero, 0) NumStck, t.idsuccursale IdSuccTransac, p.idsuccursale IdSuccPri from transactions_detail as dtl" +
                        " join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2" +
                        " join client_s as c on c.idclient = t.idclient" +
                        " join usager as u on u.id = t.idusager_vendeur" +
                        " join succursale as s on s.numero = t.idsuccursale" +
                        " join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " left join stock as stck on stck.id = dtl.idstock" +
                        " where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail) x group by IdDetail;";

                    comm.Connection.Open();
                    var reader = comm.ExecuteReader();
                    List<Transaction.Detail> list = new List<Transaction.Detail>();
                    while (reader.Read())
                    {
                        var detail = new Transaction.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            null,
                            reader.GetInt32(5))
                        {
                            Reference = reader.GetInt32(2),
                            
                        };

                        if (!reader.IsDBNull(3))
                            detail.DateRequise = reader.GetDateTime(3);

                        detail.Vendeur = reader.GetString(4);

                        if (!reader.IsDBNull(6))
                            detail.QteVendue = reader.GetDecimal(6);

                        if (!reader.IsDBNull(7))
                            detail.QteExpedie = reader.GetDecimal(7);

                        if (!reader.IsDBNull(8))
                            detail.QteReserve = reader.GetDecimal(8);

                        detail.Succursale = reader.GetString(9);
                        detail.UM = reader.GetString(10);
                        detail.Client = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            detail.IdStock = reader.GetInt32(12);

                        // Indices move by two compared with the stock-based ParSucc method,
                        // because the stock id and stock number occupy columns 12 and 13.
                        detail.NumeroStock = reader.GetInt32(13);
                        detail.IdSuccursaleTransac = reader.GetInt32(14);

                        // A null priority succursale means the line came only through the left
                        // join of the first branch and has no priority row.
                        if (!reader.IsDBNull(15))
                            detail.IdSuccursalePriorite = reader.GetInt32(15);

                        list.Add(detail);
                    }

                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return list;
                }
            }
        }
    }
}
