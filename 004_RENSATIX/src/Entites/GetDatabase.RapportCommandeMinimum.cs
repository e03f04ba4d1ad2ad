/*
 * Builds and runs MySQL reports that list products with their branch minimum and maximum, summed
 * on-hand stock, a reserved quantity, open purchase-order quantity and supplier details, and turns
 * each row into a QteMinimale. GetLstMinimum starts from succursale_produit rows with a positive
 * minimum and can filter by branch, supplier and required-date range. GetLstMinimumAfficherTout
 * starts from active products, left-joins their minimums, ignores dates and divides totals by the
 * number of branches joined. Both assemble one UNION ALL query whose halves split categories by
 * mode_reservation, add each parameter only when its filter value is set, and read 21 columns by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DevExpress.XtraEditors;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public  partial class RapportCommande
        {
            /// <summary>
            /// Returns one QteMinimale per product grouping. idSucc 0 means all branches, and a
            /// blank fourn means any supplier. A null date leaves that side of the required-date
            /// range open. selonEnMain is not used in the SQL and is passed unchanged into every
            /// QteMinimale.
            /// </summary>
            public List<QteMinimale> GetLstMinimum(int idSucc, string fourn, bool selonEnMain, DateTime? dateReqDu, DateTime? dateReqAu)
            {

              
                // The supplier number is resolved to its id so the produit_fournisseur join and
                // the CodeFournisseur column can use it; idFourn stays 0 when fourn is blank, and
                // the idFourn > 0 checks below then leave that join out.
                int idFourn = 0;
                if(!string.IsNullOrWhiteSpace(fourn))
                    idFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fourn).IdFournisseur;

                using (Connexion myConn = new Connexion(true))
                {
                    MySqlCommand cmd = myConn.MySqlCommande;

                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;

                    if (idFourn > 0)
                        cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    // Only the date part is bound, and the SQL compares it against
                    // date(t.date_requise), so the time of day on either side never affects the
                    // range.
                    if (dateReqDu.HasValue)
                        cmd.Parameters.Add("@du", DbType.Date).Value = dateReqDu.Value.Date;
                    if (dateReqAu.HasValue)
                        cmd.Parameters.Add("@au", DbType.Date).Value = dateReqAu.Value.Date;

                    // The SELECT list order fixes the reader indices used below: 0 to 5 product
                    // and minimum data, 6 stock, 7 reserve, 8 open orders, 9 supplier name, then
                    // branch, ids, category and CodeFournisseur up to 20.
                    cmd.CommandText = "select p.numero, p.descriptionfr, p.descriptionan, um.codefr, min.minimum, min.maximum, ";
                    // Column 6 sums this stock row's quantities over locations belonging to the
                    // minimum's branch. The outer sum then adds across every stock row joined to
                    // the product; for example, two stock rows holding 5 and 3 give 8.
                    cmd.CommandText += "sum((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                    cmd.CommandText += "where ls.idstock = stck.id and l.idsuccursale = min.idsuccursale)), ";
                    // Column 7 depends on the product's ignorer_reserve flag. When it is 1, the
                    // column sums sold minus shipped quantity on type-2 transaction lines, with
                    // nulls counted as 0, so a line with 10 sold and 4 shipped adds 6.
                    cmd.CommandText += "if (p.ignorer_reserve = 1, sum((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 ";
                    // These date filters are appended to the ON condition of the transactions
                    // join, ahead of the following join. With both bounds the range is inclusive;
                    // with one bound it is open on the other side.
                    if (dateReqDu.HasValue && dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";

                    // In this half only lines listed in transactions_detail_ignorer_reserve count,
                    // and only for the minimum's branch or for branch 0.
                    cmd.CommandText += "join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idstock = stck.id and (i.idsuccursale = min.idsuccursale or i.idsuccursale = 0))), ";
                    // When ignorer_reserve is not 1, column 7 instead sums transactions_priorite
                    // quantities for this stock row and branch.
                    cmd.CommandText += "sum((select sum(p.quantite) from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail ";
                    // transactions is joined only when a date bound exists, because the date
                    // fragments that follow reference t and attach to this join's ON condition.
                    if(dateReqDu.HasValue || dateReqAu.HasValue)
                        cmd.CommandText += "join transactions as t on t.idtransactions = dtl.idtransaction ";

                    
                    if (dateReqDu.HasValue && dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";
                    // The three closing parentheses end the inner sum, the outer sum and the
                    // if(...), so column 7 is a single expression.
                    cmd.CommandText += "where dtl.idstock = stck.id and p.idsuccursale = min.idsuccursale))) ";

                    // Column 8 is the quantity still to receive (ordered minus received) on
                    // non-service order lines for this branch. Lines with a final reception or
                    // with est_backorder 3 are left out.
                    cmd.CommandText += ", sum((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3 and dtl.idsuccursale = min.idsuccursale ";
                    cmd.CommandText += ")), ";
                    // Column 9, aliased Fourn, is the name of the supplier on the product's stock
                    // row with the highest id, or an empty string when none matches. The final
                    // ORDER BY uses this alias.
                    cmd.CommandText += "ifnull((select f.nom from stock as stck2 join fournisseur_s as f on f.numero = stck2.fournisseur where stck2.idproduit = min.idproduit order by stck2.id desc limit 1), '') Fourn, ";
                    cmd.CommandText += "s.nom, p.id, s.numero, stck.fournisseur, stck.id, p.ignorer_reserve,p.cup, ";
                    cmd.CommandText += "c.idcategories, c.descriptionfr, c.descriptionan ";
                    // With a known supplier, CodeFournisseur is that supplier's code for the
                    // product, falling back to the product number; otherwise it is always the
                    // product number.
                    if (idFourn > 0)
                        cmd.CommandText += ",ifnull(pf.code_fournisseur,p.numero) CodeFournisseur ";
                    else
                        cmd.CommandText += ",p.numero CodeFournisseur ";
                    // This first half keeps only categories whose mode_reservation is nonzero, and
                    // the second half keeps those equal to 0. Each category with a non-null mode
                    // therefore appears in exactly one half.
                    cmd.CommandText += " from succursale_produit as min join produit as p on p.id = min.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 0 join stock as stck on stck.idproduit = p.id ";
                    // The left join keeps products that have no produit_fournisseur row, with pf
                    // columns null; the supplier filter below depends on that null.
                    if (idFourn > 0)
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idfournisseur = @idFourn && pf.idproduit = p.id ";
                    cmd.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join succursale as s on s.numero = min.idsuccursale ";
                    cmd.CommandText += "where min.minimum > 0 ";
                    
                    if (idSucc > 0)
                        cmd.CommandText += "and min.idsuccursale = @idSucc ";

                    // Products the supplier has a produit_fournisseur row for pass without further
                    // checks. Other products must have a stock row whose fournisseur equals the
                    // given number.
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += " and if(pf.idproduit is null,stck.fournisseur = @fourn,1=1)  ";
                    
                    // Grouping by product collapses the stock rows joined to it; the sum(...)
                    // around each correlated subquery adds those rows together.
                    cmd.CommandText += "group by min.idproduit ";

                    // The second half repeats the same column list and types so UNION ALL can
                    // stack it under the first half.
                    cmd.CommandText += "union all select p.numero, p.descriptionfr, p.descriptionan, um.codefr, min.minimum, min.maximum, ";
                    cmd.CommandText += "sum((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                    cmd.CommandText += "where ls.idstock = stck.id and l.idsuccursale = min.idsuccursale)), ";
                    cmd.CommandText += "if (p.ignorer_reserve = 1, sum((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 ";
                    if (dateReqDu.HasValue && dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";
                    // Here the reserve for ignorer_reserve products uses no
                    // transactions_detail_ignorer_reserve list and filters on the transaction's
                    // own branch instead.
                    cmd.CommandText += "where dtl.idstock = stck.id and t.idsuccursale = min.idsuccursale)), sum((select sum(p.quantite) from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail ";
                    if (dateReqDu.HasValue || dateReqAu.HasValue)
                        cmd.CommandText += "join transactions as t on t.idtransactions = dtl.idtransaction ";


                    if (dateReqDu.HasValue && dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu.HasValue)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";
                    cmd.CommandText += "where dtl.idstock = stck.id and p.idsuccursale = min.idsuccursale))) ";
                    
                    cmd.CommandText += ", sum((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3 and dtl.idsuccursale = min.idsuccursale ";
                    cmd.CommandText += ")), ";
                    cmd.CommandText += "ifnull((select f.nom from stock as stck2 join fournisseur_s as f on f.numero = stck2.fournisseur where stck2.idproduit = min.idproduit order by stck2.id desc limit 1), '') Fourn, ";
                    cmd.CommandText += "s.nom, p.id, s.numero, stck.fournisseur, stck.id, p.ignorer_reserve, p.cup, ";
                    cmd.CommandText += "c.idcategories, c.descriptionfr, c.descriptionan ";
                    if (idFourn > 0)
                        cmd.CommandText += ",ifnull(pf.code_fournisseur,p.numero) CodeFournisseur ";
                    else
                        cmd.CommandText += ",p.numero CodeFournisseur ";
                    // This half uses the same joins as the first but keeps only categories whose
                    // mode_reservation equals 0.
                    cmd.CommandText += " from succursale_produit as min join produit as p on p.id = min.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation = 0 join stock as stck on stck.idproduit = p.id ";
                    if (idFourn > 0)
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idfournisseur = @idFourn && pf.idproduit = p.id ";
                    cmd.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit join succursale as s on s.numero = min.idsuccursale ";
                    cmd.CommandText += "where min.minimum > 0 ";

                    if (idSucc > 0)
                        cmd.CommandText += "and min.idsuccursale = @idSucc ";

                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += " and if(pf.idproduit is null,stck.fournisseur = @fourn,1=1) ";

                    cmd.CommandText += "group by min.idproduit ";
                    // The ORDER BY applies to the whole union, so rows from both halves come back
                    // interleaved by supplier name.
                    cmd.CommandText += "order by Fourn;";
                    // Opening the connection only after the text is complete means a failed
                    // concatenation step never leaves a connection open.
                    cmd.Connection.Open();
                    MySqlDataReader msgReader = cmd.ExecuteReader();

                    List<QteMinimale> lstMin = new List<QteMinimale>();
                    while (msgReader.Read())
                    {
                        // Columns 6 to 8 can be NULL when a correlated subquery finds no rows, so
                        // they default to 0. The other columns are read directly.
                        Decimal QteReserve;

                        if (!msgReader.IsDBNull(6))
                            QteReserve = msgReader.GetDecimal(6);
                        else
                            QteReserve = 0;

                        Decimal QteReservePor;
                        if (!msgReader.IsDBNull(7))
                            QteReservePor = msgReader.GetDecimal(7);
                        else 
                            QteReservePor = 0;

                        Decimal QteJournalier;
                        if (!msgReader.IsDBNull(8))
                            QteJournalier = msgReader.GetDecimal(8);
                        else 
                            QteJournalier = 0;

                        // The constructor arguments follow the column indices, with selonEnMain
                        // inserted after column 13. Column 15, the ignorer_reserve flag, is read
                        // as a 16-bit integer and any nonzero value becomes true.
                        QteMinimale qte = new QteMinimale(msgReader.GetString(0), msgReader.GetString(1), msgReader.GetString(2), msgReader.GetString(3)
                            , msgReader.GetDecimal(4), msgReader.GetDecimal(5), QteReserve, QteReservePor, QteJournalier, msgReader.GetString(9)
                            , msgReader.GetString(10), msgReader.GetInt32(11), msgReader.GetInt32(12), msgReader.GetString(13), selonEnMain, msgReader.GetInt32(14)
                            ,Convert.ToBoolean(msgReader.GetInt16(15)), msgReader.GetString(16), msgReader.GetInt32(17), msgReader.GetString(18), msgReader.GetString(19)
                            , msgReader.GetString(20));

                        lstMin.Add(qte);
                    }
                    // The connection is closed and the parameters cleared inside the using block,
                    // so the command object is left with no parameters from this call.
                    myConn.MySqlCommande.Connection.Close();
                    myConn.MySqlCommande.Parameters.Clear();

                    return lstMin;
                }
            }
            /// <summary>
            /// This variant lists active products even when they have no succursale_produit row,
            /// reporting minimum and maximum 0 for them. It takes no date range, so reserves cover
            /// all required dates.
            /// </summary>
            public List<QteMinimale> GetLstMinimumAfficherTout(int idSucc, string fourn, bool selonEnMain)
            {


                int idFourn = 0;
                if (!string.IsNullOrWhiteSpace(fourn))
                    idFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fourn).IdFournisseur;

                using (Connexion myConn = new Connexion(true))
                {
                    MySqlCommand cmd = myConn.MySqlCommande;

                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;

                    if (idFourn > 0)
                        cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                 
                    cmd.CommandText = "select p.numero, p.descriptionfr, p.descriptionan, um.codefr, ";
                    // Because succursale_produit is left-joined, ifnull turns a missing minimum or
                    // maximum into 0 so the GetDecimal calls below get a value.
                    cmd.CommandText += "ifnull(min.minimum,0), ifnull(min.maximum,0), ";
                    cmd.CommandText += "sum((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                    cmd.CommandText += " where ls.idstock = stck.id ";
                    if (idSucc > 0)
                        cmd.CommandText += " and l.idsuccursale = @idSucc ";
                    // When idSucc is 0, the left join repeats each stock row once per branch while
                    // the subquery is not branch-filtered, so the sum counts the same stock n
                    // times. Dividing by the distinct branch count restores it: two branches and
                    // 10 units give 20 / 2 = 10. With no minimum row the count is 0, and greatest
                    // makes it 1.
                    cmd.CommandText += ")) / greatest(count(distinct min.idsuccursale),1), ";
                    
                    // With idSucc 0 this reserve counts lines listed for any branch in
                    // transactions_detail_ignorer_reserve. With a branch set, it counts lines for
                    // that branch or for branch 0.
                    cmd.CommandText += " if (p.ignorer_reserve = 1, sum((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idstock = stck.id ";
                    if (idSucc > 0)
                        cmd.CommandText += " and (i.idsuccursale = @idSucc or i.idsuccursale = 0)  ";
                    cmd.CommandText += " )), ";
                    
                    cmd.CommandText += " sum((select sum(p.quantite) from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail where dtl.idstock = stck.id  ";
                    if (idSucc > 0)
                        cmd.CommandText += " and p.idsuccursale = @idSucc ";
                    // The division applies to the whole if(...), so both the ignorer_reserve sum
                    // and the priority sum are averaged over branches in the same way.
                    cmd.CommandText += " ))) / greatest(count(distinct min.idsuccursale),1) ";
                    
                    // Open order quantities are averaged over joined branches in the same way as
                    // stock, for the same duplication reason.
                    cmd.CommandText += " , sum((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3  ";
                    if (idSucc > 0)
                        cmd.CommandText += " and dtl.idsuccursale = @idSucc ";
                    cmd.CommandText += ")) / greatest(count(distinct min.idsuccursale),1), ";

                    // The supplier name is taken through p.id rather than min.idproduit, because
                    // min may be null for products without a minimum.
                    cmd.CommandText += "ifnull((select f.nom from stock as stck2 join fournisseur_s as f on f.numero = stck2.fournisseur where stck2.idproduit = p.id order by stck2.id desc limit 1), '') Fourn, ";
                    // Branch name and number are wrapped in ifnull because the succursale join is
                    // a left join; a product without a minimum gets an empty name and number 0.
                    cmd.CommandText += "ifnull(s.nom,''), p.id, ifnull(s.numero,0), stck.fournisseur, stck.id, p.ignorer_reserve,p.cup, ";
                    cmd.CommandText += "c.idcategories, c.descriptionfr, c.descriptionan ";
                    if (idFourn > 0)
                        cmd.CommandText += ",ifnull(pf.code_fournisseur,p.numero) CodeFournisseur ";
                    else
                        cmd.CommandText += ",p.numero CodeFournisseur ";
                    // Putting the branch condition in the ON clause instead of WHERE keeps
                    // products that have no minimum for the chosen branch instead of dropping
                    // them.
                    cmd.CommandText += " from produit as p left join succursale_produit as min on p.id = min.idproduit ";
                    if (idSucc > 0)
                        cmd.CommandText += " and min.idsuccursale= @idSucc ";
                    cmd.CommandText += " join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 0 join stock as stck on stck.idproduit = p.id ";
                    if (idFourn > 0)
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idfournisseur = @idFourn && pf.idproduit = p.id ";
                    // The branch row comes from the minimum's branch, or from idSucc when there is
                    // no minimum. Only active products are kept.
                    cmd.CommandText += " join unite_vente as um on um.id = p.unitemesureproduit left join succursale as s on s.numero = ifnull(min.idsuccursale,@idSucc) where p.actif = 1 ";

                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += " and if(pf.idproduit is null,stck.fournisseur = @fourn,1=1) ";

                    // Grouping is by product id here because min.idproduit is null for products
                    // without a minimum.
                    cmd.CommandText += " group by p.id ";

                    
                    cmd.CommandText += "union all select p.numero, p.descriptionfr, p.descriptionan, um.codefr, ifnull(min.minimum,0), ifnull(min.maximum,0), ";
                    cmd.CommandText += "sum((select sum(cast(ls.quantite as decimal(12,4))) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                    cmd.CommandText += "where ls.idstock = stck.id ";
                    if (idSucc > 0)
                        cmd.CommandText += " and l.idsuccursale = @idSucc ";
                    cmd.CommandText += " )) / greatest(count(distinct min.idsuccursale),1), ";

                    // In this half the ignorer_reserve sum filters by the transaction's branch,
                    // and only when a branch is chosen.
                    cmd.CommandText += "if (p.ignorer_reserve = 1, sum((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 where dtl.idstock = stck.id ";
                    if (idSucc > 0)
                        cmd.CommandText += " and t.idsuccursale = @idSucc ";
                    cmd.CommandText += " )), ";
                    
                    cmd.CommandText += "sum((select sum(p.quantite) from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail where dtl.idstock = stck.id ";
                    if (idSucc > 0)
                        cmd.CommandText += " and p.idsuccursale = @idSucc ";
                    cmd.CommandText += " ))) / greatest(count(distinct min.idsuccursale),1) ";
                    
                    cmd.CommandText += " , sum((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3 ";
                    if (idSucc > 0)
                        cmd.CommandText += " and dtl.idsuccursale = @idSucc ";
                    cmd.CommandText += " )) / greatest(count(distinct min.idsuccursale),1), ";

                    cmd.CommandText += "ifnull((select f.nom from stock as stck2 join fournisseur_s as f on f.numero = stck2.fournisseur where stck2.idproduit = p.id order by stck2.id desc limit 1), '') Fourn, ";
                    cmd.CommandText += "ifnull(s.nom,''), p.id, ifnull(s.numero,0), stck.fournisseur, stck.id, p.ignorer_reserve,p.cup, ";
                    cmd.CommandText += "c.idcategories, c.descriptionfr, c.descriptionan ";
                    if (idFourn > 0)
                        cmd.CommandText += ",ifnull(pf.code_fournisseur,p.numero) CodeFournisseur ";
                    else
                        cmd.CommandText += ",p.numero CodeFournisseur ";
                    cmd.CommandText += " from produit as p left join succursale_produit as min on p.id = min.idproduit ";
                    if (idSucc > 0)
                        cmd.CommandText += " and min.idsuccursale = @idSucc ";
                    // This half keeps categories with mode_reservation equal to 0, mirroring the
                    // nonzero half above.
                    cmd.CommandText += " join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation = 0 join stock as stck on stck.idproduit = p.id ";
                    if (idFourn > 0)
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idfournisseur = @idFourn && pf.idproduit = p.id ";
                    cmd.CommandText += "join unite_vente as um on um.id = p.unitemesureproduit left join succursale as s on s.numero = ifnull(min.idsuccursale,@idSucc) where p.actif = 1 ";

                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += " and if(pf.idproduit is null,stck.fournisseur = @fourn,1=1) ";

                    cmd.CommandText += "group by p.id ";

                    // Sorting by the Fourn alias groups both halves' products under each supplier
                    // name, with an empty name sorting first.
                    cmd.CommandText += "order by Fourn;";
                    cmd.Connection.Open();
                    MySqlDataReader msgReader = cmd.ExecuteReader();

                    List<QteMinimale> lstMin = new List<QteMinimale>();
                    while (msgReader.Read())
                    {
                        // Columns 6 to 8 are divided sums that are NULL when no subquery row
                        // exists, so they default to 0. The ifnull wrappers in the SQL keep the
                        // other read columns non-null.
                        Decimal QteReserve;

                        if (!msgReader.IsDBNull(6))
                            QteReserve = msgReader.GetDecimal(6);
                        else
                            QteReserve = 0;

                        Decimal QteReservePor;
                        if (!msgReader.IsDBNull(7))
                            QteReservePor = msgReader.GetDecimal(7);
                        else
                            QteReservePor = 0;

                        Decimal QteJournalier;
                        if (!msgReader.IsDBNull(8))
                            QteJournalier = msgReader.GetDecimal(8);
                        else
                            QteJournalier = 0;

                        // The column mapping here is identical to GetLstMinimum, so the two SELECT
                        // lists must keep the same order and types.
                        QteMinimale qte = new QteMinimale(msgReader.GetString(0), msgReader.GetString(1), msgReader.GetString(2), msgReader.GetString(3)
                            , msgReader.GetDecimal(4), msgReader.GetDecimal(5), QteReserve, QteReservePor, QteJournalier, msgReader.GetString(9)
                            , msgReader.GetString(10), msgReader.GetInt32(11), msgReader.GetInt32(12), msgReader.GetString(13), selonEnMain, msgReader.GetInt32(14)
                            , Convert.ToBoolean(msgReader.GetInt16(15)), msgReader.GetString(16), msgReader.GetInt32(17), msgReader.GetString(18), msgReader.GetString(19)
                            , msgReader.GetString(20));
                        lstMin.Add(qte);
                    }
                    // As in GetLstMinimum, the parameters are cleared after the rows are read, so
                    // the command keeps none of this call's filters.
                    myConn.MySqlCommande.Connection.Close();
                    myConn.MySqlCommande.Parameters.Clear();

                    return lstMin;
                }
            }
        }
    }
}
