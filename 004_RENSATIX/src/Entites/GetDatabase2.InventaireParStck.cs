/*
 * Reads inventory quantities from MySQL for one lot (a stock row) or one product, either for one
 * branch or across all branches, and lists the picking locations for a shipment. Each method takes
 * a MySqlCommand that the caller owns. It adds its named parameters, builds the SQL text according
 * to its flags, reads the result, then disposes the reader and clears the parameters so the caller
 * can run the next query on the same command. The totals methods return a StructInventaire built
 * from the lot id, numero and lotteinture plus four quantities: on hand from localisationstock,
 * reserved from transactions_priorite, still on order from detail_commande, and a second
 * reservation total that leaves out reservations made on an order. Every method except the first
 * reads its calculation mode from a Parametre built on the command before any parameter is added.
 */
using MySqlConnector;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Inventaire
        {

            /// <summary>
            /// Lists, for one product in one branch, each location holding a positive quantity of a
            /// lot. The caller uses it to choose where to pick a shipment.
            /// </summary>
            public List<frmSelectionnerStockExpedition.LocStock> GetLstStockEnMainParSuccPourExpeditionExclureResCommande(MySqlCommand commande,
                int idProd, int idSucc, bool locretourBloque, bool ignorerLocalisationBloquerVente)
            {

                // Parameters are added without clearing the command first, so it must arrive with
                // none named @idProd, @succ or @reserveCommande. The Clear at the end of each
                // method here keeps that true between calls.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                // @succ limits every subquery and both outer joins to this one branch, so a
                // location in another branch never produces a row and never adds to a total.
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // This value is compared with reserve_sur to keep reservations made on an order
                // out of column 4.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                // In this mode sale-blocked locations are counted like any other.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                                                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                                                           "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                                                           "and l.type <> 8 where ls.idstock = stck.id),0), " + //Qte dans localisationstock
                                                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                                                           "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                           "and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " + //qte provenant de transaction_priorité
                                                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                                                            "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0)," + //qte reservé sur commande
                                                        "stck.coutachat, l.id, lst.quantite, lst.id, l.nometagere " +
                                                     "from localisationstock as lst " +
                                                     "join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ " +
                                                     "join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd " +
                                                     "and stck.numero <> 1 and lst.quantite > 0 and l.type <> 8 " +
                                                     "group by lst.id order by stck.numero;";
                else
                {
                    // When sale-blocked locations are ignored, bloque_vente = 0 filters this
                    // total subquery. The outer per-location rows further down are filtered the
                    // same way, so a location blocked for sale does not come back as a row while
                    // its quantity is left out of column 3.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, " +
                                                        "ifnull((select sum(ls.quantite) from localisationstock as ls " +
                                                           "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 " +
                                                           "and l.type <> 8 ";
                    // Return locations (type 4) are dropped from the total only when the caller
                    // says they are blocked.
                    if (locretourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // This closes the on-hand subquery. The next column sums transactions_priorite
                    // rows for the lot in this branch whose reserve_sur is not the order kind. The
                    // column after it sums qtecommande - qterecu over open order lines, meaning
                    // receptionfinale = 0, service = 0 and est_backorder <> 3. For example, a line
                    // ordered 10 and received 4 adds 6.
                    commande.CommandText +=  " where ls.idstock = stck.id),0), " + //Qte dans localisationstock
                                                        "ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                                                           "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                           "and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " + //qte provenant de transaction_priorité
                                                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                                                            "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0)," + //qte reservé sur commande
                                                        "stck.coutachat, l.id, lst.quantite, lst.id, l.nometagere " +
                                                     "from localisationstock as lst " +
                                                     "join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ " +
                                                     "join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd " +
                                                     "and stck.numero <> 1 and l.bloque_vente = 0 ";
                    // This type 4 filter must match the one added to the total subquery above.
                    // Both are driven by the same flag, so the returned location rows and the
                    // branch total leave out the same return locations.
                    if (locretourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // These row filters apply in both modes, together with the stck.numero <> 1
                    // filter earlier in the string. Grouping by lst.id gives one row per location
                    // record, and each row repeats the lot's branch totals. Take a lot holding 5
                    // in one location and 3 in another: it yields two rows, each with column 3 at
                    // 8 and column 8 at 5 and 3. A negative balance elsewhere in the branch gets
                    // no row of its own but still lowers column 3.
                    commande.CommandText += " and lst.quantite > 0 and l.type <> 8 " +
                                                     "group by lst.id order by stck.numero;";
                }


                // Runs the query on the caller's connection. Its transaction and lifetime stay
                // with the caller.
                MySqlDataReader reader = commande.ExecuteReader();
                // The list starts empty and stays empty when no location matches, so the caller
                // gets an empty list and never null.
                List<frmSelectionnerStockExpedition.LocStock> liste = new List<frmSelectionnerStockExpedition.LocStock>();
                // This list always uses exclureEnCommande and does not read the setting from
                // Parametre. Quantities on order therefore never count as available when picking
                // stock for a shipment.
                Parametre.CalculQuantiteDisponible calcul = Parametre.CalculQuantiteDisponible.exclureEnCommande;

                // Every row is read to the end before the reader is disposed, and each row becomes
                // one LocStock.
                while (reader.Read())
                {
                    // Column order must match the select list: id, numero, lotteinture, branch on
                    // hand, reserved, on order, coutachat, l.id, location quantity, lst.id,
                    // nometagere. The ifnull wrappers make the three sums 0 rather than NULL when
                    // nothing matches, since GetDecimal cannot read a NULL. lotteinture, coutachat
                    // and nometagere are read directly, so they must not be NULL.
                    frmSelectionnerStockExpedition.LocStock ls = new frmSelectionnerStockExpedition.LocStock(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3),
                        reader.GetDecimal(4), reader.GetDecimal(5), calcul, reader.GetDecimal(6), reader.GetInt32(7), reader.GetDecimal(8), reader.GetInt32(9), reader.GetString(10));
                    // Rows are added in query order, so the list runs by increasing lot number.
                    // Only stck.numero is sorted, so rows within one lot come in no defined order.
                    liste.Add(ls);
                }
                // The reader is disposed before returning, because the connection can serve only
                // one open reader and the caller reuses the same command and connection.
                reader.Dispose();
                // Parameters are cleared because the caller passes the same command again. Adding
                // @succ or @reserveCommande a second time to an uncleared command would give
                // duplicate names.
                commande.Parameters.Clear();
                // The command goes back to the caller with no parameters, but this SELECT is still
                // its text.
                return liste;
            }

            /// <summary>
            /// Totals for one lot in one branch, leaving out the special location types.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParStckEtSuccSansLocSpeciaux(MySqlCommand commande,
                int idStck, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente)
            {
                // Parametre is created from the same command before this method adds any parameter
                // or sets any text. Its calculation mode is then handed to StructInventaire, which
                // decides how the available quantity is derived from the four quantity columns.
                Parametre Param = new Parametre(commande, null, null, true);
                // The mode is read once here and passed unchanged to the result, whichever SQL
                // text below runs.
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                // @idStck selects the lot in the outer query. It also filters both
                // transactions_priorite subqueries directly, which gives the same rows as stck.id
                // because only that one stock row is read.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Every subquery, on hand included, is limited to this branch.
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // Both reservation kinds are passed as their integer values so they can be
                // compared with reserve_sur.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.commande; 
                // @reserveTransfert is used only by the first reservation column, which leaves out
                // transfer reservations. The last column leaves out order reservations instead. So
                // 2 reserved on a transfer and 3 on an order give 3 in column 4 and 2 in column 6,
                // and a reservation whose reserve_sur is neither kind counts in both columns.
                commande.Parameters.Add("@reserveTransfert", MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.transfert;
                // With sale-blocked locations counted, only the type exclusions apply to on hand.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                                                                           "localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 2 " +
                                                                           "and l.type <> 5 and l.type <> 6 and l.type <> 7 and l.type <> 8 where ls.idstock = stck.id), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "and p.idsuccursale = @succ and p.reserve_sur <> @reserveTransfert where dtl.idstock = @idStck), 0), " +
                                                                           "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                           "and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur <> @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // In this mode on hand counts only locations open for sale, with return
                    // locations also removed when locRetourBloque is set.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                                                                          "localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 and l.type <> 2 " +
                                                                          "and l.type <> 5 and l.type <> 6 and l.type <> 7 and l.type <> 8 ";
                    // locRetourBloque is read only in this mode. When sale-blocked locations are
                    // counted, return locations stay in the on-hand total whatever the flag says.
                    if (locRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // Apart from bloque_vente and the optional type 4 filter, the rest of the
                    // query matches the other mode. That includes the on-hand exclusion of types
                    // 2, 5, 6, 7 and 8 and both reservation filters.
                    commande.CommandText += " where ls.idstock = stck.id), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "and p.idsuccursale = @succ and p.reserve_sur <> @reserveTransfert where dtl.idstock = @idStck), 0), " +
                                                                          "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                          "and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }

                // The query runs on the caller's connection and within its transaction, as in the
                // list method above.
                MySqlDataReader reader = commande.ExecuteReader();
                // This parameterless value is what the caller receives when no stock row has
                // @idStck.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // The query filters on the primary key of stock, so at most one row is read.
                if (reader.Read())
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                        reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");

                // The reader must be closed before the command is reused and before its parameters
                // are cleared.
                reader.Dispose();
                // This leaves the command free of parameters for the next query run on it.
                commande.Parameters.Clear();

                // The command keeps this SELECT as its text and has no parameters left.
                return lstInventaire;
            }


            /// <summary>
            /// Totals for one lot across every branch.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParStck(MySqlCommand commande, int idStck, bool ignorerLocalisationBloquerVente)
            {
                // Parametre is built before any parameter is added, as in the per-branch method.
                // Here it supplies the calculation mode and, in the second mode, the
                // return-location setting.
                Parametre Param = new Parametre(commande, null, null, true);
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                // Only two parameters are needed because no subquery filters on a branch, so every
                // total covers all branches.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // This parameter is used only by the last column. The first reservation column has
                // no reserve_sur filter in this method, so it counts reservations of every kind,
                // including those made on an order.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.commande;
                // In this mode on hand sums every localisationstock row of the lot with no join to
                // localisation, so no location type is left out, not even 2 or 8.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                                                                           "localisationstock as ls where ls.idstock = stck.id), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck), 0), " +
                                                                           "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                           "and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // On hand here counts only locations open for sale, across all branches.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";
                    // The return-location filter follows the setting read by Parametre, not a
                    // caller argument.
                    if (Param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // Unlike the per-branch method, this mode leaves out only sale-blocked
                    // locations and, when Parametre says so, return locations. Types 2, 5, 6, 7
                    // and 8 still count toward on hand.
                    commande.CommandText += " where ls.idstock = stck.id), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck), 0), " +
                                                                           "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                           "and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }
                // As in the per-branch method, the outer query filters on a single stock id, so at
                // most one row is read.
                MySqlDataReader reader = commande.ExecuteReader();
                // This default is returned unchanged when the lot id does not exist.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // All four quantity columns are wrapped in ifnull in the SQL, so GetDecimal reads
                // 0 rather than NULL when nothing matches.
                if (reader.Read())
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                    reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");

                // The reader is closed before the parameters are cleared, so the command is ready
                // for the caller's next query.
                reader.Dispose();
                commande.Parameters.Clear();

                // The result carries the calculation mode read from Parametre at the start.
                return lstInventaire;
            }

            /// <summary>
            /// Totals for one lot across every branch, where neither reservation column counts what
            /// was reserved on an order.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParStckExclureReserveEnCommande(MySqlCommand commande,
                int idStck, bool ignorerLocalisationBloquerVente)
            {
                // Parametre is built on the command before its parameters are added, like the
                // other totals methods.
                Parametre Param = new Parametre(commande, null, null, true);
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Here the enum value goes as it is into an Int32 parameter, where the other
                // totals methods cast it to int for an Int16 parameter. Both reservation filters
                // below compare reserve_sur with it.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;
                // Both reservation columns use the same subquery text in both modes, so columns 4
                // and 6 always hold the same sum. For example, 3 reserved on an order and 5 on a
                // transfer give 5 in each.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                                                                           "localisationstock as ls where ls.idstock = stck.id), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), " +
                                                                           "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                           "and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // Same rules as the mode above, except that sale-blocked locations are not
                    // counted.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";
                    // As in GetInventaireParStck, the type 4 filter follows the Parametre setting
                    // and applies only in this mode.
                    if (Param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // On hand has no branch filter and no positive-only filter, so a negative
                    // balance in any branch lowers the total.
                    commande.CommandText += " where ls.idstock = stck.id), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), " +
                                                                          "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                          "and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }
                // At most one row comes back because the outer query selects a single stock id.
                MySqlDataReader reader = commande.ExecuteReader();
                // This default is returned when no stock row has @idStck.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // The column order matches the other totals methods: on hand, reservations, on
                // order, then reservations excluding orders.
                if (reader.Read())
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                    reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");

                // The reader is closed first so the command can be cleared and reused.
                reader.Dispose();
                // The caller's next call on this command can then add its own parameters without
                // clashing names.
                commande.Parameters.Clear();

                // The result carries the calculation mode read at the start.
                return lstInventaire;
            }

            /// <summary>
            /// Totals for one lot in one branch, where only positive location balances are counted.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(MySqlCommand commande,
                int idStck, int idSucc, bool locretourbloque, bool ignorerLocalisationBloquerVente)
            {
                // Built before the parameters are added, like the other totals methods, to supply
                // the calculation mode.
                Parametre Param = new Parametre(commande, null, null, true);
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // The branch limits every subquery in both modes, reservations and open orders
                // included.
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // Both reservation columns leave out order reservations, as in
                // GetInventaireParStckExclureReserveEnCommande, but only within this branch.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;
                // In this mode the location join filters only on the branch, so sale-blocked and
                // return locations both count and locretourbloque is not used. Only the sign of
                // each balance is checked: balances of 10, -4 and 2 give 12, not 8.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                                                                           "localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ  where ls.idstock = stck.id " +
                                                                           "and ls.quantite > 0), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), " +
                                                                           "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                           "and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                           "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                           "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // The branch and the open-for-sale condition are both part of the join, so the
                    // filters add up.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    // Return locations are removed only in this mode and only when the caller's
                    // flag is set. Parametre is not consulted for it here.
                    if (locretourbloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // The positive-only filter must stay in this branch as well, so both modes sum
                    // only positive location quantities.
                    commande.CommandText += " where ls.idstock = stck.id and ls.quantite > 0), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), " +
                                                                          "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id " +
                                                                          "and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                                          "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                          "and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }

                // The query runs on the caller's connection, and at most one row is expected
                // because a single stock id is selected.
                MySqlDataReader reader = commande.ExecuteReader();
                // This default is returned when the lot id does not exist.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // When the row exists, the four ifnull-wrapped sums are read as decimals, never as
                // NULL.
                if (reader.Read())
                {
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                    reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");
                }
                // The reader is closed before the parameters are cleared.
                reader.Dispose();
                // The command is then free for the caller's next query.
                commande.Parameters.Clear();

                // The result carries the mode read from Parametre at the start.
                return lstInventaire;
            }

            /// <summary>
            /// Here the flag only controls whether return locations are counted. Sale blocking is
            /// not looked at.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParProduit(MySqlCommand commande, int idProduit, bool locRetourBloque = false)
            {
                // Built before the parameters are added, as in the other totals methods, to supply
                // the calculation mode.
                Parametre Param = new Parametre(commande, null, null, true);
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                // @idProd selects the lots through stock.idproduit in the outer query. It filters
                // transactions_detail and detail_commande through their own idproduit columns
                // rather than through those lots.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                // This parameter is used only by the last column. The first reservation column has
                // no reserve_sur filter here, so it counts every kind.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.commande;
                // Without the flag, on hand takes every location of every lot, with no join to
                // localisation.
                if (!locRetourBloque)
                    commande.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id)), 0), " +
                                                                              "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                              "where dtl.idproduit = @idProd), 0), " +
                                                                              "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.service = 0 " +
                                                                              "and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                                              "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                              "where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                else
                    commande.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls " +
                                                                        "join localisation as l on l.id = ls.idlocalisation and l.type <> 4 where ls.idstock = stck.id)), 0), " +
                                                                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                        "where dtl.idproduit = @idProd), 0), " +
                                                                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.service = 0 " +
                                                                        "and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                        "where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";


                // The outer sum has no group by, so it folds every lot of the product into one
                // row. The inner subquery gives each lot's on-hand total and sum adds them: lots
                // holding 7 and 5 give 12. An aggregate without group by still returns one row
                // when the product has no lot. That is why id, numero and lotteinture are wrapped
                // in ifnull and fall back to 0, 0 and ''.
                MySqlDataReader reader = commande.ExecuteReader();
                // This stays the parameterless value only if no row is read at all.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // Only one row is read, matching the single row the aggregate query produces.
                if (reader.Read())
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                        reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");

                // The reader is closed before the parameters are cleared, as in the per-lot
                // methods.
                reader.Dispose();
                // Clearing leaves the command ready for another call with its own @idProd and
                // @reserveCommande.
                commande.Parameters.Clear();

                // The result carries the mode read from Parametre at the start.
                return lstInventaire;
            }


            /// <summary>
            /// Branch-level totals for one product, added up over all of its lots.
            /// </summary>
            public GetDatabase.StructInventaire GetInventaireParProduitEtSucc(MySqlCommand commande, int idProduit, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // Built before the parameters are added, to supply the calculation mode and, in
                // the second mode, the return-location setting.
                Parametre Param = new Parametre(commande, null, null, true);
                Parametre.CalculQuantiteDisponible calcul = Param.CalculDeLaQuantiteDisponible;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                // Every subquery is limited to this branch, including the on-hand total summed per
                // lot.
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // This parameter is used only by the last column. The first reservation column
                // counts every kind within the branch.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.commande;
                // In this mode on hand takes every location of the branch with no type or sale
                // filter. GetInventaireParStckEtSuccSansLocSpeciaux, by contrast, leaves out types
                // 2, 5, 6, 7 and 8.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls " +
                                                                               "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id)), 0), " +
                                                                               "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                               "and p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                                                                               "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.idsuccursale = @succ and dtl.service = 0 " +
                                                                               "and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                                               "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                               "and p.idsuccursale = @succ where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                else
                {
                    // The lots are folded the same way as in GetInventaireParProduit: sum adds
                    // each lot's branch total into one row, and ifnull supplies 0, 0 and '' when
                    // the product has no lot.
                    commande.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls " +
                                                                              "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    // As in the per-lot methods, the return-location filter here follows the
                    // Parametre setting.
                    if (Param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // Only the on-hand column changes between the two modes. Reservations and open
                    // orders are computed the same way for the branch.
                    commande.CommandText += " where ls.idstock = stck.id)), 0), " +
                                                                              "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                              "and p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                                                                              "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.idsuccursale = @succ and dtl.service = 0 " +
                                                                              "and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                                              "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                                              "and p.idsuccursale = @succ where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande),0) from stock as stck where stck.idproduit = @idProd; ";
                }
                // One aggregate row is expected, as in GetInventaireParProduit.
                MySqlDataReader reader = commande.ExecuteReader();
                // This default is returned only if no row is read.
                GetDatabase.StructInventaire lstInventaire = new GetDatabase.StructInventaire();

                // The columns follow the same order as in every totals method, so a single
                // constructor call serves all of them.
                if (reader.Read())
                    lstInventaire = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                        reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcul, "");

                // The reader is closed before Clear so the command can run again.
                reader.Dispose();
                // The caller's next call then starts with no parameters on the command.
                commande.Parameters.Clear();

                // The result carries the mode read from Parametre at the start.
                return lstInventaire;
            }


        }
    }
}
