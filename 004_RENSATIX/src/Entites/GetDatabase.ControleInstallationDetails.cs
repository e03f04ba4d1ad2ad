/*
 * Reads installation-check data for a transaction from MySQL: check details per transaction line,
 * installer orders and their detail rows, and the transaction lines themselves. Every method
 * builds its own Connexion, adds parameters, sets the SQL, opens the connection, reads, then
 * closes it and clears the parameters before returning. Methods share no state, so they can be
 * called in any order. The list methods return an empty list when nothing matches. The two display
 * methods shape each transaction line as a header row, its detail rows and a totals row, told
 * apart by a Type column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleInstallation
        {
            /// <summary>
            /// Returns true when the transaction has an installer order with at least one order
            /// detail not yet linked to a check detail, where a missing link is a null or zero id.
            /// It returns false when there is no order, or when every order detail is linked. The
            /// reader is never advanced, because HasRows already answers the question and `limit 1`
            /// stops the search at the first match.
            /// </summary>
            public bool PoseReguliereGere(int idTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The unlinked test sits in the join condition, so an order with no detail
                    // rows at all finds no match.
                    cmd.CommandText = "select c.idcommande_poseur from commande_poseur as c "
                        + "join commande_poseur_detail as dtl on dtl.idcommande_poseur = c.idcommande_poseur and (dtl.idtransactions_controle_detail is null or dtl.idtransactions_controle_detail = 0) "
                        + "where c.idtransaction = @idTransac limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    bool retVal = rw.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retVal;
                }
            }

            /// <summary>
            /// Gives the position number for the next check detail of a transaction line: the
            /// highest existing `ordre` plus one. For example, existing orders 1, 2 and 5 give 6,
            /// and a line with no details gives 1.
            /// </summary>
            public int GetProchaineOrdre(int idLigneTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select ordre from transactions_controle_detail where idlignetransaction = @idLigneTransac order by ordre desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    int nextOrder = 0;
                    if(rw.Read()) {
                        // The column is read as a 16-bit value and then widened to int.
                        nextOrder = rw.GetInt16(0);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // This increment also runs when no row was read, so the numbering starts at 1.
                    nextOrder++;
                    return nextOrder;
                }
            }

            /// <summary>
            /// Tells whether a transaction line has at least one check detail. Unlike the other
            /// methods, it can target another database and address, which are passed to Connexion
            /// as given, null included.
            /// </summary>
            public bool UtiliseLeControleParIdLigneTransac(int idLigneTransac, string database = null, string address = null) {
                using(Connexion cnn = new Connexion(database, address, true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select idtransactions_controle_detail from transactions_controle_detail where idlignetransaction = @idLigneTransac limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    bool retVal = rw.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retVal;
                }
            }

            /// <summary>
            /// Loads one check detail by its id, or returns null when no row has that id. Columns
            /// are read by position from `select *`, so the mapping depends on the table's column
            /// order. Positions 0 to 2 go to the constructor, then description, quantity, unit,
            /// cost, product and price. A null unit, product or price leaves that property as the
            /// Detail constructor set it.
            /// </summary>
            public Transaction.ControleIns.Detail GetDetail (int idDetail) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDetail;
                    cmd.CommandText = "select * from transactions_controle_detail where idtransactions_controle_detail = @idDtl;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    Transaction.ControleIns.Detail insDtl = null;
                    if(rw.Read()) {
                        insDtl = new Transaction.ControleIns.Detail(rw.GetInt32(0), rw.GetInt32(1), rw.GetInt32(2));
                        insDtl.Description = rw.GetString(3);
                        insDtl.Quantite = rw.GetDecimal(4);
                        // Columns 5, 7 and 8 are nullable and are assigned only when present.
                        // Description, quantity and cost are read directly, so a null in those
                        // columns makes the read throw.
                        if(!rw.IsDBNull(5)) insDtl.IdUniteMesure = rw.GetInt32(5);
                        insDtl.Cout = rw.GetDecimal(6);
                        if(!rw.IsDBNull(7)) insDtl.IdProduit = rw.GetInt32(7);
                        if(!rw.IsDBNull(8)) insDtl.Prix = rw.GetDecimal(8);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return insDtl;
                }
            }

            /// <summary>
            /// Returns every check detail of one transaction line, using the same positional
            /// mapping as GetDetail. The query has no ORDER BY, so the list order is whatever the
            /// database returns.
            /// </summary>
            public List<Transaction.ControleIns.Detail> GetLstDetailParIdLigneTransac(int idLigneTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select * from transactions_controle_detail where idlignetransaction = @idLigneTransac;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    List<Transaction.ControleIns.Detail> lstDetail = new List<Transaction.ControleIns.Detail>();
                    while(rw.Read()) {
                        Transaction.ControleIns.Detail insDtl = new Transaction.ControleIns.Detail(rw.GetInt32(0), rw.GetInt32(1), rw.GetInt32(2));
                        insDtl.Description = rw.GetString(3);
                        insDtl.Quantite = rw.GetDecimal(4);
                        if(!rw.IsDBNull(5)) insDtl.IdUniteMesure = rw.GetInt32(5);
                        insDtl.Cout = rw.GetDecimal(6);
                        if(!rw.IsDBNull(7)) insDtl.IdProduit = rw.GetInt32(7);
                        if(!rw.IsDBNull(8)) insDtl.Prix = rw.GetDecimal(8);
                        lstDetail.Add(insDtl);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Returns the check details of every line of a transaction by going through
            /// transactions_detail. The list is sorted by line id, then by position within the
            /// line.
            /// </summary>
            public List<Transaction.ControleIns.Detail> GetLstDetailParIdTransaction(int idTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // Only `dtl.*` is selected, so the column positions match the mapping used by
                    // GetDetail.
                    cmd.CommandText = "select dtl.* from transactions_detail as dtlTransac "
                        + "join transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail "
                        + "where dtlTransac.idtransaction = @idTransac order by dtl.idlignetransaction, dtl.ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    List<Transaction.ControleIns.Detail> lstDetail = new List<Transaction.ControleIns.Detail>();
                    while(rw.Read()) {
                        Transaction.ControleIns.Detail insDtl = new Transaction.ControleIns.Detail(rw.GetInt32(0), rw.GetInt32(1), rw.GetInt32(2));
                        insDtl.Description = rw.GetString(3);
                        insDtl.Quantite = rw.GetDecimal(4);
                        if(!rw.IsDBNull(5)) insDtl.IdUniteMesure = rw.GetInt32(5);
                        insDtl.Cout = rw.GetDecimal(6);
                        if(!rw.IsDBNull(7)) insDtl.IdProduit = rw.GetInt32(7);
                        if(!rw.IsDBNull(8)) insDtl.Prix = rw.GetDecimal(8);
                        lstDetail.Add(insDtl);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDetail;
                }
            }

             /// <summary>
             /// Builds the display list for a transaction. It covers only lines that have a
             /// transactions_controle_ins row, and each such line gives three kinds of rows. Type 0
             /// is a header with the line description. Type 1 is one row per check detail, with the
             /// product number, unit code, cost, marked-up cost, quantity already ordered from
             /// installers, price and product id. Type 2 is a totals row for the line. Rows are
             /// sorted by line number, then type, then position.
             /// </summary>
             public List<Transaction.ControleIns.Detail> GetLstDetailPourAffichageParIdTransaction(int idTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // In the Type 1 part, the marked-up cost is cost + cost × majoration, rounded
                    // to 2 decimals; for example, cost 10.00 with majoration 0.25 gives 12.50. In
                    // the Type 2 part, column 8 is sold quantity × line cost. Column 9 is sold
                    // quantity × the discounted unit price; for example, quantity 3, price 20.00
                    // and escompte 0.10 give 18.00 per unit and 54.00 in total. Column 11 sums
                    // installer-order quantities, per check detail in Type 1 rows and per
                    // transaction line in Type 2 rows.
                    cmd.CommandText = "select 0, dtlTransac.idtransactions_detail IdLigneTransac, null Ordre, '', dtlTransac.description, 0, '', 0, 0, 0, dtlTransac.ligne Ligne, 0, 0, 0, 0 Type "
                        + "from transactions_detail as dtlTransac "
                        + "join transactions_controle_ins as ins on ins.idlignetransaction = dtlTransac.idtransactions_detail "
                        + "where dtlTransac.idtransaction = @idTransac "
                        + "union all "
                        + "select dtl.idtransactions_controle_detail, dtl.idlignetransaction IdLigneTransac, dtl.Ordre Ordre, ifnull(p.numero, ''), dtl.description, dtl.quantite, ifnull(um.codefr, ''), "
                        + "ifnull(dtl.idunite_mesure, 0), dtl.cout, ifnull(cast(dtl.cout + (dtl.cout * ins.majoration) as decimal(10, 2)), 0), dtlTransac.ligne Ligne, ifnull((select sum(dtlPose.quantite) from commande_poseur_detail as dtlPose where dtlPose.idtransactions_controle_detail = dtl.idtransactions_controle_detail), 0), "
                        + "ifnull(dtl.prix, 0), ifnull(dtl.idproduit, 0), 1 Type "
                        + "from transactions_detail as dtlTransac "
                        + "join transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail "
                        + "join transactions_controle_ins as ins on ins.idlignetransaction = dtlTransac.idtransactions_detail "
                        + "left join unite_vente as um on um.id = dtl.idunite_mesure "
                        + "left join produit as p on p.id = dtl.idproduit "
                        + "where dtlTransac.idtransaction = @idTransac "
                        + "union all "
                        + "select 0, dtlTransac.idtransactions_detail IdLigneTransac, null Ordre, '', '', 0, '', 0, "
                        + "cast(ifnull(dtlTransac.qte_vendue, 0) * ifnull(dtlTransac.cout, 0) as decimal(10, 2)), "
                        + "cast(ifnull(dtlTransac.qte_vendue, 0) * cast(ifnull(dtlTransac.prix, 0) - (ifnull(dtlTransac.prix, 0) * ifnull(dtlTransac.escompte, 0)) as decimal(10, 2)) as decimal(10,2)), dtlTransac.ligne Ligne, "
                        + "ifnull((select sum(dtlPose.quantite) from commande_poseur_detail as dtlPose where dtlPose.idlignetransaction = dtlTransac.idtransactions_detail), 0), 0, 0, 2 Type "
                        + "from transactions_detail as dtlTransac "
                        + "join transactions_controle_ins as ins on ins.idlignetransaction = dtlTransac.idtransactions_detail "
                        + "where dtlTransac.idtransaction = @idTransac "
                        + "order by Ligne, Type, isnull(Ordre), Ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    List<Transaction.ControleIns.Detail> lstDetail = new List<Transaction.ControleIns.Detail>();
                    while(rw.Read()) {
                        // Header and totals rows select a null Ordre, which is turned into 0 here.
                        // `isnull(Ordre)` in the sort puts such rows after those with a value.
                        int outOrdre = 0;
                        if(!rw.IsDBNull(2)) outOrdre = rw.GetInt32(2);
                        // Column 10 (Ligne) is skipped; it exists only for the ORDER BY. The Type
                        // value is read as a short and cast to the TypeLigne enum, so the literals
                        // 0, 1 and 2 in the SQL must match that enum.
                        lstDetail.Add(new Transaction.ControleIns.Detail(rw.GetInt32(0), rw.GetInt32(1), outOrdre, rw.GetString(3), rw.GetString(4), rw.GetDecimal(5), rw.GetString(6),
                            rw.GetInt32(7), rw.GetDecimal(8), rw.GetDecimal(9), rw.GetDecimal(11), rw.GetDecimal(12), rw.GetInt32(13), (Transaction.ControleIns.Detail.TypeLigne)rw.GetInt16(14)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Returns the lines of a transaction whose product belongs to a category flagged
            /// `aucune_incidence = 1`, sorted by line number. The inner joins leave out lines
            /// without a product or whose product has no matching category.
            /// </summary>
            public List<Transaction.Detail> GetLstDetailInstallationParTransac(int idTransac) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select dtl.* from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence = 1 where dtl.idtransaction = @idTransac order by dtl.ligne;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    List<Transaction.Detail> lstDetail = new List<Transaction.Detail>();
                    while(rw.Read()) {
                        int? outIdTransactionsDetailParent;
                        outIdTransactionsDetailParent = null;
                        if(!rw.IsDBNull(2)) outIdTransactionsDetailParent = rw.GetInt32(2);

                        // Positions 0, 1 and 8 are read without a null check and go to the
                        // constructor together with the nullable parent id from position 2. Every
                        // other column is optional and is set only when not null.
                        Transaction.Detail dtl = new Transaction.Detail(rw.GetInt32(0), rw.GetInt32(1), outIdTransactionsDetailParent, rw.GetInt32(8));
                        if(!rw.IsDBNull(3)) dtl.IdProduit = rw.GetInt32(3);
                        if(!rw.IsDBNull(4)) dtl.IdStock = rw.GetInt32(4);
                        if(!rw.IsDBNull(5)) dtl.IdFournisseur = rw.GetInt32(5);
                        if(!rw.IsDBNull(6)) dtl.IdUniteMesure = rw.GetInt32(6);
                        if(!rw.IsDBNull(7)) dtl.IdGroupe = rw.GetInt32(7);
                        if(!rw.IsDBNull(9)) dtl.QteVendue = rw.GetDecimal(9);
                        if(!rw.IsDBNull(10)) dtl.QteExpedie = rw.GetDecimal(10);
                        if(!rw.IsDBNull(11)) dtl.Cout = rw.GetDecimal(11);
                        if(!rw.IsDBNull(12)) dtl.Prix = rw.GetDecimal(12);
                        if(!rw.IsDBNull(13)) dtl.Escompte = rw.GetDecimal(13);
                        if(!rw.IsDBNull(14)) dtl.Description = rw.GetString(14);
                        if(!rw.IsDBNull(15)) dtl.Piece = rw.GetString(15);
                        if(!rw.IsDBNull(16)) dtl.Note = rw.GetString(16);
                        if(!rw.IsDBNull(17)) dtl.ProvisionTransport = rw.GetDecimal(17);
                        lstDetail.Add(dtl);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDetail;
                }
            }

            /// <summary>
            /// Builds the approval list for a transaction from installer-order rows tied to check
            /// details, narrowed by optional filters. A value of 0 or less for idLigneTransac,
            /// idControleDtl or idFS, or a missing date, turns that filter off. The same three-part
            /// shape is used: Type 0 header per line, Type 1 per order detail, and Type 2 totals
            /// per line.
            /// </summary>
            public List<Transaction.ControleIns.Approuve> GetLstApprouvePourAffichageParIdTransaction(int idTransac, int idLigneTransac, int idControleDtl, int idFS, DateTime? debut, DateTime? fin) {
                using(Connexion cnn = new Connexion(true)) {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // A filter's parameter is added only when the matching SQL fragment is
                    // appended below, so each `if` test here must stay identical to the tests that
                    // add the text.
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    if(idControleDtl > 0) cmd.Parameters.Add("@idCtrlDtl", MySqlDbType.Int32).Value = idControleDtl;
                    if(idLigneTransac > 0) cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    if(idFS > 0) cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFS;
                    if(debut.HasValue) cmd.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Value.Date;
                    if(fin.HasValue) cmd.Parameters.Add("@fin", MySqlDbType.Date).Value = fin.Value.Date;
                    // Header part. Rows that carry no data use 0, '' and '0001-01-01'
                    // placeholders, so that GetInt32, GetString and GetDateTime succeed on every
                    // row.
                    cmd.CommandText = "select 0, 0 IdDtl, '', ifnull(dtlTransac.description, ''), '0001-01-01' Date, 0, '', 0, 0, 0, ifnull(dtlTransac.note, ''), dtlTransac.ligne Ligne, 0, 0, 0, dtlTransac.idtransactions_detail, '', '0001-01-01', '0001-01-01', '', 0 Type "
                        + "from transactions_detail as dtlTransac "
                        + "join transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail ";
                    // Filters are added to the join conditions of inner joins. They therefore act
                    // like WHERE conditions: a line gets a header only if at least one matching
                    // order detail exists.
                    if(idControleDtl > 0) cmd.CommandText += "and dtl.idtransactions_controle_detail = @idCtrlDtl ";
                    cmd.CommandText += "join commande_poseur_detail as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail ";
                    // The orders table is joined only when an installer or date filter needs its
                    // columns. The dates are compared by calendar day: work must start on or after
                    // `debut` and end on or before `fin`.
                    if((idFS > 0) || debut.HasValue || fin.HasValue) cmd.CommandText += "join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    if(debut.HasValue) cmd.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if(fin.HasValue) cmd.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    cmd.CommandText += "where dtlTransac.idtransaction = @idTransac ";
                    if(idLigneTransac > 0) cmd.CommandText += "and dtlTransac.idtransactions_detail = @idLigneTransac ";
                    // The joins give one row per matching order detail; grouping by line id
                    // collapses them into a single header per line.
                    cmd.CommandText += "group by dtlTransac.idtransactions_detail ";

                    // Detail part: one row per installer-order detail, with the installer's
                    // display name and RBQ number, the delivery date, quantity, cost, notes, order
                    // id and number, and the work start and end dates. Missing work dates become
                    // '0001-01-01'.
                    cmd.CommandText += "union all select app.idcommande_poseur_detail, app.idtransactions_controle_detail IdDtl, ifnull(fs.nom_affichage, ''), dtl.description, c.date_livraison Date, app.quantite, ifnull(um.codefr, ''), 0, "
                        + "app.cout, 0, ifnull(app.details, ''), dtlTransac.ligne Ligne, c.idfournisseurservice, ifnull(dtl.idunite_mesure, 0), app.idcommande_poseur, dtlTransac.idtransactions_detail, c.numero, "
                        + "ifnull(c.debut_travaux, '0001-01-01'), ifnull(c.fin_travaux, '0001-01-01'), fs.numero_rbq, 1 Type "
                        + "from transactions_detail as dtlTransac join "
                        + "transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail ";
                    if(idControleDtl > 0) cmd.CommandText += "and dtl.idtransactions_controle_detail = @idCtrlDtl ";
                    cmd.CommandText += "join commande_poseur_detail as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail "
                        + "join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    if(debut.HasValue) cmd.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if(fin.HasValue) cmd.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    // The installer table is inner-joined, so an order whose installer has no row
                    // in fournisseur_s gives no detail row.
                    cmd.CommandText += "join fournisseur_s as fs on fs.idfournisseur = c.idfournisseurservice "
                        + "left join unite_vente as um on um.id = dtl.idunite_mesure where dtlTransac.idtransaction = @idTransac ";
                    if(idLigneTransac > 0) cmd.CommandText += "and dtlTransac.idtransactions_detail = @idLigneTransac ";

                    // Totals part. Column 8 is the cost approved on installer orders: the sum of
                    // order quantity × order cost. When idControleDtl is set, each subquery is
                    // limited to that detail instead of being matched to the outer line.
                    cmd.CommandText += "union all select 0, 0 IdDtl, '', '', '0001-01-01' Date, 0, '', 0, "
                        + "ifnull((select sum(cast(app.quantite * app.cout as decimal(10, 2))) from transactions_controle_detail as dtl join commande_poseur_detail as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail ";
                    if((idFS > 0) || debut.HasValue || fin.HasValue) cmd.CommandText += "join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    if(debut.HasValue) cmd.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if(fin.HasValue) cmd.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    cmd.CommandText += "where ";
                    if(idControleDtl > 0) cmd.CommandText += "dtl.idtransactions_controle_detail = @idCtrlDtl";
                    else cmd.CommandText += "dtl.idlignetransaction = dtlTransac.idtransactions_detail";
                    // When there is no installer or date filter, this sum takes every check detail
                    // of the line, whether or not an installer order covers it. With a filter, a
                    // detail is counted once when at least one matching order row covers it.
                    cmd.CommandText += "), 0), ifnull((select sum(cast(dtl.quantite * dtl.prix as decimal(10, 2))) from transactions_controle_detail as dtl ";
                    if((idFS > 0) || debut.HasValue || fin.HasValue) cmd.CommandText += "join (select distinct app.idtransactions_controle_detail from commande_poseur_detail as app join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    if(debut.HasValue) cmd.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if(fin.HasValue) cmd.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    if((idFS > 0) || debut.HasValue || fin.HasValue) cmd.CommandText += ") as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail ";
                    cmd.CommandText += "where ";
                    if(idControleDtl > 0) cmd.CommandText += "dtl.idtransactions_controle_detail = @idCtrlDtl";
                    else cmd.CommandText += "dtl.idlignetransaction = dtlTransac.idtransactions_detail";
                    // Column 9 is the planned price total, the sum of check-detail quantity ×
                    // price, minus the approved cost from column 8. For example, a detail of 4 ×
                    // 25.00 = 100.00 with one order of 2 × 30.00 = 60.00 gives 60.00 in column 8
                    // and 40.00 in column 9.
                    cmd.CommandText += "), 0) - ifnull((select sum(cast(app.quantite * app.cout as decimal(10, 2))) from transactions_controle_detail as dtl join commande_poseur_detail as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail ";
                    if((idFS > 0) || debut.HasValue || fin.HasValue) cmd.CommandText += "join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    if(debut.HasValue) cmd.CommandText += "and date(c.debut_travaux) >= date(@debut) ";
                    if(fin.HasValue) cmd.CommandText += "and date(c.fin_travaux) <= date(@fin) ";
                    cmd.CommandText += "where ";
                    if(idControleDtl > 0) cmd.CommandText += "dtl.idtransactions_controle_detail = @idCtrlDtl";
                    else cmd.CommandText += "dtl.idlignetransaction = dtlTransac.idtransactions_detail";
                    cmd.CommandText += "), 0), '', dtlTransac.ligne Ligne, 0, 0, 0, dtlTransac.idtransactions_detail, '', '0001-01-01', '0001-01-01', '', 2 Type "
                        + "from transactions_detail as dtlTransac "
                        + "join transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail ";
                    if(idControleDtl > 0) cmd.CommandText += "and dtl.idtransactions_controle_detail = @idCtrlDtl ";
                    cmd.CommandText += "join commande_poseur_detail as app on app.idtransactions_controle_detail = dtl.idtransactions_controle_detail ";
                    // The outer join of the totals part narrows by installer only; the date range
                    // acts only inside the subqueries. So which lines get a totals row depends on
                    // the line, detail and installer filters.
                    if(idFS > 0) cmd.CommandText += "join commande_poseur as c on c.idcommande_poseur = app.idcommande_poseur ";
                    if(idFS > 0) cmd.CommandText += "and c.idfournisseurservice = @idFs ";
                    cmd.CommandText += "where dtlTransac.idtransaction = @idTransac ";
                    if(idLigneTransac > 0) cmd.CommandText += "and dtlTransac.idtransactions_detail = @idLigneTransac ";
                    // Sorting by Type puts header, details and totals in that order within each
                    // line; IdDtl is 0 for the header and totals rows and orders the detail rows
                    // by check-detail id.
                    cmd.CommandText += "group by dtlTransac.idtransactions_detail order by Ligne, Type, IdDtl;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    List<Transaction.ControleIns.Approuve> lstApp = new List<Transaction.ControleIns.Approuve>();
                    // Columns are mapped by position, skipping column 11 (Ligne), which exists
                    // only for sorting. Column 20 is read as a short and cast to
                    // Approuve.TypeLigne.
                    while(rw.Read()) lstApp.Add(new Transaction.ControleIns.Approuve(rw.GetInt32(0), rw.GetInt32(1), rw.GetString(2), rw.GetString(3), 
                        rw.GetDateTime(4), rw.GetDecimal(5), rw.GetString(6), rw.GetDecimal(7), rw.GetDecimal(8), rw.GetDecimal(9), 
                        rw.GetString(10), rw.GetInt32(12), rw.GetInt32(13), rw.GetInt32(14), rw.GetInt32(15),
                        rw.GetString(16), rw.GetDateTime(17), rw.GetDateTime(18), rw.GetString(19), (Transaction.ControleIns.Approuve.TypeLigne)rw.GetInt16(20)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstApp;
                }
            }
        }
    }
}
