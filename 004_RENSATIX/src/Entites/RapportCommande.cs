/*
 * Builds a back-order report: active stock items, by default only those whose stock minus
 * reservations plus open purchase quantity is below zero. It also lists the open sales lines
 * behind those reservations. GetLstBackOrder assembles its SQL piece by piece from the branch,
 * supplier, date and display options. The three line queries return BV rows for one stock item,
 * for one product, or for the product's lines still open to prioritization. An idSucc of zero or
 * less adds no branch filter anywhere.
 */
using System;
using System.Collections.Generic;
using RENSATIX.BO;
using MySqlConnector;
using RENSATIX.VirtualMode;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportCommande
        {
            public RapportCommande() { }

            /// <summary>
            /// Returns one VmBackorder per stock row of an active product whose category has
            /// mode_reservation = 2, sorted by supplier number. Setting
            /// affTousProduitsIgnorerReserve drops the shortage test. The date bounds limit
            /// reservations by the date part of the required date.
            /// </summary>
            public List<VmBackorder> GetLstBackOrder(int idSucc, string fourn, bool affProdAvecMinMax, bool affTousProduitsIgnorerReserve, DateTime? dateReqDu, DateTime? dateReqAu)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Each parameter is bound only when its filter is set, and the SQL below names
                    // it under exactly the same test. Changing one condition without the other
                    // leaves a name unbound or a parameter unused.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
                    if (dateReqDu != null)
                        cmd.Parameters.Add("@du", System.Data.DbType.Date).Value = ((DateTime)dateReqDu).Date;
                    if (dateReqAu != null)
                        cmd.Parameters.Add("@au", System.Data.DbType.Date).Value = ((DateTime)dateReqAu).Date;

                    // Reader indexes are: 0 to 3 product number, descriptions and unit code; 4
                    // stock, 5 reserved, 6 on order; 7 supplier name; 8 oldest required date; 9
                    // ignorer_reserve; 10 stock id; 11 supplier number; 12 product id.
                    cmd.CommandText = "select p.numero, p.descriptionfr, p.descriptionan, um.codefr, " +
                        //Qté en stock
                        "(select sum(ls.quantite) from localisationstock as ls ";
                    if (idSucc > 0)
                        cmd.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                    // Reserved quantity is sold minus shipped on type 2 transactions. The inner
                    // join with transactions_detail_ignorer_reserve counts only lines that have a
                    // row there, for the branch when one is given.
                    cmd.CommandText += "where ls.idstock = stck.id), " +
                        //Qté réservée
                        "(select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl " +
                        "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 ";
                    // Two bounds give a between and one bound gives >= or <=. With no bounds,
                    // reservations are not filtered by date.
                    if (dateReqDu != null && dateReqAu != null)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu != null)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu != null)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";
                    cmd.CommandText += "join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail ";
                    if (idSucc > 0)
                        cmd.CommandText += "and i.idsuccursale = @idSucc ";
                    // On order is ordered minus received, summed over purchase lines with service
                    // = 0 and receptionfinale = 0 whose est_backorder is not 3.
                    cmd.CommandText += "where dtl.idstock = stck.id), " +
                        //Qte en commande
                        "(select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3 ";
                    if (idSucc > 0)
                        cmd.CommandText += "and dtl.idsuccursale = @idSucc ";
                    // The oldest required date comes from the item's open lines (sold minus
                    // shipped above zero), sorted ascending with one row kept. With no such line
                    // it falls back to '0001-01-01', so column 8 is never NULL.
                    cmd.CommandText += "), " +
                        //Nom du fournisseur
                        "ifnull(f.nom, ''), " +
                        //Date de la plus vieille pmt requise
                        "ifnull((select t.date_requise from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions where t.type_transaction = 2 ";
                    if (idSucc > 0)
                        cmd.CommandText += "and t.idsuccursale = @idSucc ";
                    // With no bounds, rows without a real required date are excluded so they
                    // cannot be picked as the oldest; with bounds, a NULL date already fails the
                    // comparison.
                    if (dateReqDu != null && dateReqAu != null)
                        cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                    else if (dateReqDu != null)
                        cmd.CommandText += "and date(t.date_requise) >= @du ";
                    else if (dateReqAu != null)
                        cmd.CommandText += "and date(t.date_requise) <= @au ";
                    else
                        cmd.CommandText += "and t.date_requise is not null and t.date_requise <> '0001-01-01' ";
                    cmd.CommandText += "and dtl.idstock = stck.id and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) > 0 order by t.date_requise limit 1), '0001-01-01'), " +
                        //Ignorer la réserve
                        "p.ignorer_reserve, stck.id, ifnull(f.numero, '') Fourn, p.id from produit as p join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation = 2 " +
                        "join unite_vente as um on um.id = p.unitemesureproduit join stock as stck on stck.idproduit = p.id ";
                    // With a supplier, the stock join is narrowed to that supplier and the
                    // supplier join is inner. Without one, a left join keeps stock with no
                    // matching supplier, and ifnull turns its name and number into empty strings.
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += "and stck.fournisseur = @fourn join fournisseur_s as f on f.numero = stck.fournisseur ";
                    else
                        cmd.CommandText += "left join fournisseur_s as f on f.numero = stck.fournisseur ";
                    // This left join works with the 'sp.idproduit is null' test below to keep only
                    // products without a succursale_produit row, for the branch when one is given.
                    // Both places test the same two values; the test needs the join for its alias.
                    if (Singleton.GetInstance.Parametre.NePasAffMinDansBO && !affProdAvecMinMax)
                    {
                        cmd.CommandText += "left join succursale_produit as sp on sp.idproduit = p.id ";
                        if (idSucc > 0)
                            cmd.CommandText += "and sp.idsuccursale = @idSucc ";
                    }

                    cmd.CommandText += "where p.actif = 1 ";
                    // Shortage test: stock minus reserved plus on order must be negative, with
                    // each sum defaulting to 0. Example: stock 5, reserved 12 and on order 4 give
                    // -3, so the item is listed; with 8 on order the result is 1 and it is left
                    // out. These subqueries repeat the column subqueries above and take the same
                    // filters.
                    if (!affTousProduitsIgnorerReserve)
                    {
                        cmd.CommandText += "and ifnull((select sum(ls.quantite) from localisationstock as ls ";
                        if (idSucc > 0)
                            cmd.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                        cmd.CommandText += "where ls.idstock = stck.id), 0) - " +
                            "ifnull((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 ";
                        if (dateReqDu != null && dateReqAu != null)
                            cmd.CommandText += "and date(t.date_requise) between @du and @au ";
                        else if (dateReqDu != null)
                            cmd.CommandText += "and date(t.date_requise) >= @du ";
                        else if (dateReqAu != null)
                            cmd.CommandText += "and date(t.date_requise) <= @au ";
                        cmd.CommandText += "join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail ";
                        if (idSucc > 0)
                            cmd.CommandText += "and i.idsuccursale = @idSucc ";
                        cmd.CommandText += "where dtl.idstock = stck.id), 0) + " +
                            "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idstock = stck.id and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3 ";
                        if (idSucc > 0)
                            cmd.CommandText += "and dtl.idsuccursale = @idSucc ";
                        cmd.CommandText += "), 0) < 0 ";
                    }
                    if (Singleton.GetInstance.Parametre.NePasAffMinDansBO && !affProdAvecMinMax)
                        cmd.CommandText += "and sp.idproduit is null ";

                    cmd.CommandText += "order by Fourn;";

                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();

                    List<VmBackorder> lstBackorder = new List<VmBackorder>();
                    while (lect.Read())
                    {
                        // Each sum is NULL when its subquery matches no row, so it defaults to 0
                        // here, as ifnull does in the filter.
                        decimal qteEnStock = 0;
                        decimal qteReserve = 0;
                        decimal qteEnCommand = 0;
                        if (!lect.IsDBNull(4)) qteEnStock = lect.GetDecimal(4);
                        if (!lect.IsDBNull(5)) qteReserve = lect.GetDecimal(5);
                        if (!lect.IsDBNull(6)) qteEnCommand = lect.GetDecimal(6);
                        lstBackorder.Add(new VmBackorder(lect.GetString(0), lect.GetString(1), lect.GetString(2), lect.GetString(3), qteEnStock, qteReserve, qteEnCommand, lect.GetString(7), lect.GetDateTime(8), Convert.ToBoolean(lect.GetInt16(9)), lect.GetInt32(10), lect.GetString(11), lect.GetInt32(12)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstBackorder;
                }
            }

            /// <summary>
            /// Lists the open lines (sold minus shipped above zero) of type 2 transactions for one
            /// stock item. A line is kept only if it has a transactions_detail_ignorer_reserve row.
            /// With idSucc above zero, rows for that branch or for branch 0 qualify.
            /// </summary>
            public List<BV> GetLstDtlTransacParStock(int idStock, int idSucc)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    // For type_client 1 the client shows as the name alone, otherwise as first
                    // plus last name. A NULL required date becomes '0001-01-01' so GetDateTime
                    // never meets NULL. The prioritized quantity sums transactions_priorite rows
                    // and is 0 when there are none.
                    cmd.CommandText = "select t.reference, dtl.idtransactions_detail, dtl.ligne, ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), " +
                        "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), " +
                        "ifnull(s.nom,''), um.codefr, ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), t.idtransactions from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                        "and dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) > 0 " +
                        "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur join transactions_detail_ignorer_reserve as ign on ign.idlignetransaction = dtl.idtransactions_detail ";
                    if (idSucc > 0)
                        cmd.CommandText += "and (ign.idsuccursale = @idSucc or ign.idsuccursale = 0) ";
                    // The branch comes from the ignore row. The left join keeps rows whose branch
                    // number matches no succursale, and their name comes out empty.
                    cmd.CommandText += "left join succursale as s on s.numero = ign.idsuccursale " +
                        "join unite_vente as um on um.id = dtl.idunite_mesure where t.type_transaction = 2 ";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    List<BV> lstDtlTransac = new List<BV>();
                    while (lect.Read())
                        lstDtlTransac.Add(new BV(lect.GetInt32(0), lect.GetInt32(1), lect.GetInt32(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetString(5), lect.GetString(6), lect.GetDateTime(7), lect.GetString(8), lect.GetString(9), lect.GetDecimal(10), lect.GetInt32(11)));
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtlTransac;
                }
            }

            /// <summary>
            /// Gives the same columns as the per-stock list, but for a product and with no
            /// ignore-row requirement. The branch is the transaction's own, through an inner join,
            /// so a transaction whose idsuccursale matches no succursale drops out.
            /// </summary>
            public List<BV> GetLstDtlTransacParProduit(int idProd, int idSucc)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    cmd.CommandText = "select t.reference, dtl.idtransactions_detail, dtl.ligne, ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), " +
                        "if (c.type_client = 1, ifnull(c.nom,''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), " +
                        "s.nom, um.codefr, ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), t.idtransactions from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                        "and dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) > 0 " +
                        "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur ";
                    cmd.CommandText += "join succursale as s on s.numero = t.idsuccursale " +
                        "join unite_vente as um on um.id = dtl.idunite_mesure where t.type_transaction = 2 ";
                    if (idSucc > 0)
                        cmd.CommandText += "and t.idsuccursale = @idSucc ";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    List<BV> lstDtlTransac = new List<BV>();
                    while (lect.Read())
                        lstDtlTransac.Add(new BV(lect.GetInt32(0), lect.GetInt32(1), lect.GetInt32(2), lect.GetDecimal(3), lect.GetDecimal(4), lect.GetString(5), lect.GetString(6), lect.GetDateTime(7), lect.GetString(8), lect.GetString(9), lect.GetDecimal(10), lect.GetInt32(11)));
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtlTransac;
                }
            }

            /// <summary>
            /// Lists the product's lines that can still be prioritized: sold minus shipped minus
            /// the transactions_priorite total must be above zero, and that remainder is column 7.
            /// Example: sold 10, shipped 3 and prioritized 5 leave 2, so the line is listed;
            /// prioritized 7 leaves 0 and it is not.
            /// </summary>
            public List<BV> GetLstDtlTransacPriorisableParProduit(int idProd)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    // isnull(t.date_requise) is 0 for a set date and 1 for NULL, so dated lines
                    // come first, oldest first, and undated lines come last. A line with no stock
                    // gets stock id 0.
                    cmd.CommandText = "select dtl.idtransactions_detail, t.reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), dtl.ligne, ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - " +
                        "ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), s.nom, um.codefr, ifnull(dtl.idstock, 0), t.idtransactions from transactions_detail as dtl " +
                        "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 " +
                        "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "join succursale as s on s.numero = t.idsuccursale " +
                        "where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0 " +
                        "order by isnull(t.date_requise), t.date_requise;";
                    cmd.Connection.Open();
                    MySqlDataReader lect = cmd.ExecuteReader();
                    List<BV> lstDtlTransac = new List<BV>();
                    // This BV constructor takes its columns in a different order from the two
                    // lists above.
                    while (lect.Read())
                        lstDtlTransac.Add(new BV(lect.GetInt32(0), lect.GetInt32(1), lect.GetString(2), lect.GetString(3), lect.GetDateTime(4), lect.GetInt32(5), lect.GetDecimal(6), lect.GetDecimal(7), lect.GetString(8), lect.GetString(9), lect.GetInt32(10), lect.GetInt32(11)));
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstDtlTransac;
                }
            }
        }
    }
}
