/*
 * Runs MySQL reads and writes for stock reservations (transactions_priorite and its _originale
 * copy), order requests and sale lines, through a MySqlCommand that the caller passes in. Each
 * method fills the command's parameters and CommandText, runs it, disposes any reader and clears
 * the parameters before returning, so the caller can pass the same command, with its connection
 * and any transaction, to the next call. The methods do not call one another except that
 * RebalancerPrioriteCommandeDirecte loads reservations through GetPrioriteEnCommDirecte and then
 * moves them onto open purchase-order lines. Columns are read by position, so each reader call
 * depends on the column order of its SELECT or of the table behind a "*".
 */
using System;
using WELMEVEX;
using MySqlConnector;
using RENSATIX;
using RENSATIX.Entites;
using RENSATIX.BO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Microsoft.IdentityModel.Protocols.WsTrust;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Priorite
        {
            /// <summary>
            /// Adds up the reserved quantity of every transactions_priorite row tied to one
            /// purchase-order line.
            /// </summary>
            public decimal GetQteReserveParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select sum(quantite) from transactions_priorite where idlignecommande = @idLigneCommande;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                decimal qteReserve = 0m;
                // SUM over zero matching rows returns one NULL row, so the IsDBNull check makes an
                // unreserved order line give 0 and not throw.
                if (lecteur.Read() && !lecteur.IsDBNull(0))
                    qteReserve = lecteur.GetDecimal(0);
                lecteur.Dispose();
                // Clearing the parameters lets the next method add "@idLigneCommande" or other
                // names again on the same command without a duplicate-parameter error.
                commande.Parameters.Clear();
                return qteReserve;
            }

            /// <summary>
            /// Same sum as GetQteReserveParIdLigneCommande, but read from
            /// transactions_priorite_originale; it returns 0 when there are no rows.
            /// </summary>
            public decimal GetQteReservePrioriteOriginaleParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select sum(quantite) from transactions_priorite_originale where idlignecommande = @idLigneCommande;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                decimal qteReserve = 0m;
                if (lecteur.Read() && !lecteur.IsDBNull(0))
                    qteReserve = lecteur.GetDecimal(0);
                lecteur.Dispose();
                commande.Parameters.Clear();
                return qteReserve;
            }

            /// <summary>
            /// Renumbers ordre to 1, 2, 3… for the reservations of one stock row, branch and
            /// reserve type, and keeps their current relative order. For example, ordres 3, 7 and
            /// 12 become 1, 2 and 3. The ids are read into a list first and updated afterwards, one
            /// row at a time.
            /// </summary>
            public void ResequencerOrdre(MySqlCommand commande, int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur)
            {
                // "@idPriorite" and "@ordre" are created without values; the SELECT below does not
                // use them, and the update loop sets them on each pass.
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // The enum is cast to int to fill a SMALLINT parameter matching the reserve_sur
                // column.
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "select p.idtransactions_priorite " +
                                            "from transactions_detail as dtl " +
                                            "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc and p.reserve_sur = @res " +
                                            "where dtl.idstock = @idStck order by p.ordre;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<int> lstPrioriteSuccursaleStck = new List<int>();
                while (lecteur.Read())
                    lstPrioriteSuccursaleStck.Add(lecteur.GetInt32(0));
                // The reader must be closed before ExecuteNonQuery runs on the same connection,
                // which is why all ids are buffered in the list first.
                lecteur.Close();

                commande.CommandText = "update transactions_priorite set ordre = @ordre where idtransactions_priorite = @idPriorite;";
                int ordre = 1;
                // ordre starts at 1 and goes up by one for each id, in the order the SELECT sorted
                // them by their old ordre.
                foreach (int i in lstPrioriteSuccursaleStck)
                {
                    commande.Parameters["@idPriorite"].Value = i;
                    commande.Parameters["@ordre"].Value = ordre;
                    commande.ExecuteNonQuery();
                    ordre++;
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Finds the branch of a sale line by looking in the reservation table and in the table
            /// of lines that ignore reservations. It returns 0 when neither table has a row.
            /// </summary>
            public int GetIdSuccursaleParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                // Without parentheses, MySQL applies the trailing LIMIT 1 to the whole UNION ALL,
                // so at most one row comes back and only that first row is read.
                commande.CommandText = "select idsuccursale from transactions_priorite where idtransactions_detail = @idLigneTransac " +
                                            "union all " +
                                            "select idsuccursale from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac limit 1;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                int idSucc = 0;
                if (lecteur.Read())
                    idSucc = lecteur.GetInt32(0);
                lecteur.Dispose();
                commande.Parameters.Clear();
                return idSucc;
            }

            /// <summary>
            /// Loads the reservations of type reserveSur on one stock row that point to a
            /// purchase-order line (idlignecommande &gt; 0). That order line must have sequence_bv
            /// = 0 and belong to idSucc. The branch filter applies to detail_commande, not to the
            /// reservation's own idsuccursale. Rows come back sorted by reservation ordre.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteEnCommDirecte(MySqlCommand commande, int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "select p.* " +
                                            "from transactions_detail as dtl " +
                                            "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idlignecommande > 0 and p.reserve_sur = @res " +
                                            "join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande and dtlComm.sequence_bv = 0 and dtlComm.idsuccursale = @idSucc " +
                                            "where dtl.idstock = @idStck order by p.ordre;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Transaction.Priorite> lstCommandeDirecte = new List<Transaction.Priorite>();
                while (lecteur.Read())
                {
                    // Positions follow the transactions_priorite table layout from p.*: 0 id, 1
                    // sale line, 4 branch, 5 date, 6 ordre, 7 quantity, 8 reserve type. A column
                    // added or moved in the table shifts these indexes.
                    Transaction.Priorite priorite = new Transaction.Priorite(lecteur.GetInt32(0), lecteur.GetInt32(1),
                        lecteur.GetInt32(4), lecteur.GetDateTime(5), lecteur.GetInt16(6), lecteur.GetDecimal(7),
                        (Transaction.Priorite.ReserveSur)lecteur.GetInt16(8));
                    // Columns 2 (purchase-order line) and 3 (transfer line) can be NULL, so they
                    // are read as nullable and set after construction.
                    int? idLcmd = null;
                    if (!lecteur.IsDBNull(2))
                        idLcmd = lecteur.GetInt32(2);
                    int? idLtransfert = null;
                    if (!lecteur.IsDBNull(3))
                        idLtransfert = lecteur.GetInt32(3);
                    priorite.IdLigneCommande = idLcmd;
                    priorite.IdLigneTransfert = idLtransfert;
                    lstCommandeDirecte.Add(priorite);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstCommandeDirecte;
            }

            /// <summary>
            /// Moves each direct-order reservation of a stock row onto the open purchase-order
            /// lines of the same branch, filling the earliest expected deliveries first. A
            /// reservation is reassigned whole or split across several order lines. The first user
            /// id found is the idusager argument, then Auth.Usager, then Auth.UsagerComptoir; it is
            /// passed on to the insert, update and delete calls with database and address.
            /// </summary>
            public void RebalancerPrioriteCommandeDirecte(MySqlCommand commande, int idStck, int idSucc, int? idusager = null, string database = null, string address = null)
            {
                if (idusager == null)
                    idusager = Auth.Usager != null ? Auth.Usager.Id : Auth.UsagerComptoir.Id;

                // Only reservations of type commande are redistributed.
                List<Transaction.Priorite> lstCommandeDirecte = GetPrioriteEnCommDirecte(commande, idStck, idSucc, Transaction.Priorite.ReserveSur.commande);

                // With no direct-order reservations nothing is read or written, and only the final
                // Parameters.Clear runs.
                if (lstCommandeDirecte.Count > 0)
                {
                    commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // Each open line yields its outstanding quantity, qtecommande minus qterecu. A
                    // line counts only if it has sequence_bv 0, is not finally received, still has
                    // quantity to come and has est_backorder other than 3. Lines are sorted by
                    // datelivraisonprevue so the earliest expected delivery is used first.
                    commande.CommandText = "select idlignecommande, qtecommande - qterecu from detail_commande where idstock = @idStck " +
                                                                                                            "and idsuccursale = @idSucc " +
                                                                                                            "and sequence_bv = 0 " +
                                                                                                            "and receptionfinale = 0 " +
                                                                                                            "and qterecu < qtecommande " +
                                                                                                            "and est_backorder <> 3 " +
                                                                                                            "order by datelivraisonprevue;";
                    //                   il s'aggit de la plus vieille commande. La premiere qui sort de cette requette remplace ce qu'on vient juste de libérer. 
                    MySqlDataReader lecteur = commande.ExecuteReader();
                    List<GetDatabase.StructDisponibleParCommande> lstDispoParComm = new List<GetDatabase.StructDisponibleParCommande>();
                    while (lecteur.Read())
                        lstDispoParComm.Add(new GetDatabase.StructDisponibleParCommande(lecteur.GetInt32(0), lecteur.GetDecimal(1)));
                    // The reader is disposed before the loop below, because the update, insert and
                    // delete calls use the same command.
                    lecteur.Dispose();
                    commande.Parameters.Clear();

                    // With no open order line, the reservations keep their current purchase-order
                    // line.
                    if (lstDispoParComm.Count > 0)
                    {
                        // idxDispo is shared by all reservations, so an order line that still has
                        // quantity left after one reservation goes on serving the next one.
                        int idxDispo = 0;

                        foreach(Transaction.Priorite item in lstCommandeDirecte)
                        {
                            // qteModifiee is the part of this reservation still to be placed on an
                            // order line.
                            decimal qteModifiee = item.Quantite;

                            while (idxDispo < lstDispoParComm.Count)
                            {
                                // The test is strictly greater. When the line has more than is
                                // needed, the whole reservation moves to it and the line keeps the
                                // rest. Example: line has 10, reservation has 4; the reservation
                                // now points to that line, the line keeps 6, and the loop stops
                                // for this reservation.
                                if (lstDispoParComm[idxDispo].Quantite > qteModifiee)
                                {
                                    //assigner la nouvelle commande en entier
                                    item.IdLigneCommande = lstDispoParComm[idxDispo].IdLigneCommande;
                                    item.UpdateIdLigneCommande(commande);
                                    // The list entry is replaced with a new value holding the
                                    // reduced quantity, not modified in place.
                                    lstDispoParComm[idxDispo] = new GetDatabase.StructDisponibleParCommande(item.IdLigneCommande.Value, lstDispoParComm[idxDispo].Quantite - qteModifiee);
                                    qteModifiee = 0;
                                }
                                else
                                {
                                    //assigner une nouvelle commande en partie
                                    Transaction.Priorite priorite = new Transaction.Priorite(0, item.IdLigneTransaction, idSucc, DateTime.Now,
                                        item.Ordre, lstDispoParComm[idxDispo].Quantite, Transaction.Priorite.ReserveSur.commande);
                                    priorite.IdLigneCommande = lstDispoParComm[idxDispo].IdLigneCommande;
                                    priorite.InsertAvecOrdreMobile2(commande, false, idusager.Value, database, address);
                                    qteModifiee -= lstDispoParComm[idxDispo].Quantite;
                                    if (qteModifiee <= 0)
                                        item.DeleteMobile2(commande, false, 0, idusager.Value, database, address);
                                    else
                                        item.UpdateQteMobile2(commande, qteModifiee, false, 0, idusager.Value, database, address);
                                    // The line is marked as used up (0), so the check below moves
                                    // idxDispo to the next order line.
                                    lstDispoParComm[idxDispo] = new GetDatabase.StructDisponibleParCommande(priorite.IdLigneCommande.Value, 0);
                                }

                                // In the "greater" branch the line keeps a positive quantity, so
                                // idxDispo stays and the next reservation starts on that same
                                // line.
                                if (lstDispoParComm[idxDispo].Quantite <= 0)
                                    idxDispo++;

                                // If every order line is used up before qteModifiee reaches 0, the
                                // while loop ends and the remainder stays on the reservation's old
                                // order line.
                                if (qteModifiee <= 0)
                                    break;
                            }

                            
                        }
                        // Clears whatever parameters are left on the shared command after the
                        // calls inside the loop.
                        commande.Parameters.Clear();
                    }

                }
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Adds increment to ordre for every reservation of one stock row, branch and reserve
            /// type, in a single multi-table UPDATE. Example: with increment 1, ordres 1, 2, 3
            /// become 2, 3, 4, which frees position 1. A negative increment shifts them down.
            /// </summary>
            public void IncrementerOrdreExistant(MySqlCommand commande, int idStck, int idSucc,
                Transaction.Priorite.ReserveSur reserveSur, int increment)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.Parameters.Add("@i", MySqlDbType.Int32).Value = increment;
                commande.CommandText = "update transactions_priorite as p " +
                                        "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail " +
                                            "and dtl.idstock = @idStck " +
                                        "set p.ordre = p.ordre + @i where p.idsuccursale = @idSucc and p.reserve_sur = @res;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Read and update access to order requests: the transactions_commande header and its
        /// transactions_commande_detail lines.
        /// </summary>
        public class ProduitACommander
        {
            public ProduitACommander()
            {
            }

            /// <summary>
            /// Returns the date_requise of the order request that contains a sale line, or null
            /// when no detail row matches that line.
            /// </summary>
            public DateTime? GetDateRequiseParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select c.date_requise from transactions_commande_detail as dtl " +
                                        "join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande " +
                                        "where dtl.idlignetransaction = @idLigneTransac;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                DateTime? dteRequise = null;
                if (lecteur.Read())
                    dteRequise = lecteur.GetDateTime(0);
                lecteur.Dispose();
                commande.Parameters.Clear();
                return dteRequise;
            }
            /// <summary>
            /// Loads an order request header by id, or returns null when no row matches. Column 3
            /// may be NULL and column 5 is read as the modification-request enum.
            /// </summary>
            public Transaction.DemandeCommande GetDemande(MySqlCommand commande, int idDemande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDemande;
                commande.CommandText = "select * from transactions_commande where idtransactions_commande = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.DemandeCommande demande = null;
                if (lecteur.Read())
                {
                    string confirmerDateRequise = null;
                    // A NULL confirmation value stays null here, unlike the comment fields further
                    // on, which default to an empty string.
                    if (!lecteur.IsDBNull(3))
                        confirmerDateRequise = lecteur.GetString(3);
                    demande = new Transaction.DemandeCommande(lecteur.GetInt32(0), lecteur.GetDateTime(1), lecteur.GetDateTime(2), confirmerDateRequise,
                        lecteur.GetInt32(4), (Transaction.DemandeCommande.DemandeModification)lecteur.GetInt16(5));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return demande;
            }

            /// <summary>
            /// Loads the first detail row of a sale line, whatever its traite flag. It returns null
            /// when there is none.
            /// </summary>
            public Transaction.DemandeCommande.Detail GetDemandeParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_commande_detail where idlignetransaction = @idLigneTransac;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.DemandeCommande.Detail dtl = null;
                if (lecteur.Read())
                {
                    string commentaire = string.Empty;
                    if (!lecteur.IsDBNull(3))
                        commentaire = lecteur.GetString(3);
                    // The SMALLINT in column 4 becomes a bool: zero is false and any other value
                    // is true. Column 5 is cast to the line status enum.
                    dtl = new Transaction.DemandeCommande.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetDecimal(2),
                        commentaire, Convert.ToBoolean(lecteur.GetInt16(4)), (Transaction.Detail.Statut)lecteur.GetInt16(5));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Same mapping as GetDemandeParIdLigneTransac, but only detail rows not yet processed
            /// (traite = 0) are returned, so a line passed to TraiterDemande is no longer found.
            /// </summary>
            public Transaction.DemandeCommande.Detail GetDemandeNonTraite(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_commande_detail where idlignetransaction = @idLigneTransac and traite = 0;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.DemandeCommande.Detail dtl = null;
                if (lecteur.Read())
                {
                    string commentaire = string.Empty;
                    if (!lecteur.IsDBNull(3))
                        commentaire = lecteur.GetString(3);
                    dtl = new Transaction.DemandeCommande.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetDecimal(2),
                        commentaire, Convert.ToBoolean(lecteur.GetInt16(4)), (Transaction.Detail.Statut)lecteur.GetInt16(5));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Returns the unprocessed detail row of a sale line only when its header has
            /// demande_de_modification above 0. It also reads the optional replacement product id
            /// and description, and the header's request type.
            /// </summary>
            public Transaction.DemandeCommande.Detail GetDemandeModifNonTraite(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select dtl.*, c.demande_de_modification from transactions_commande_detail as dtl " +
                                        "join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.demande_de_modification > 0 " +
                                        "where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.DemandeCommande.Detail dtl = null;
                if (lecteur.Read())
                {
                    string commentaire = string.Empty;
                    if (!lecteur.IsDBNull(3))
                        commentaire = lecteur.GetString(3);
                    dtl = new Transaction.DemandeCommande.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetDecimal(2),
                        commentaire, Convert.ToBoolean(lecteur.GetInt16(4)), (Transaction.Detail.Statut)lecteur.GetInt16(5));
                    // Columns 6 and 7 come from dtl.* and can be NULL; column 8 is the header
                    // column added after dtl.*, so this depends on the detail table having exactly
                    // eight columns.
                    if (!lecteur.IsDBNull(6))
                        dtl.IdProduitChangement = lecteur.GetInt32(6);
                    if (!lecteur.IsDBNull(7))
                        dtl.DescriptionProduitChangement = lecteur.GetString(7);
                    dtl.DemandeDeModification = (Transaction.DemandeCommande.DemandeModification)lecteur.GetInt16(8);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return dtl;
            }

            /// <summary>
            /// Marks one detail line of one request as processed. Only the row matching both the
            /// request and the sale line changes, and GetDemandeNonTraite and
            /// GetDemandeModifNonTraite then skip it.
            /// </summary>
            public void TraiterDemande(MySqlCommand commande, int idDemande, int idLigneTransaction)
            {
                commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = idDemande;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.CommandText = "update transactions_commande_detail set traite = 1 where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        public partial class RapportCommande
        {
            public RapportCommande()
            {
            }

            /// <summary>
            /// Lists the sale lines (type_transaction = 2) of a product that still have quantity
            /// that is neither shipped nor reserved. Column 7 is qte_vendue minus qte_expedie minus
            /// the sum in transactions_priorite, with NULLs counted as 0. Example: sold 10, shipped
            /// 3, reserved 4 gives 3, so the line is listed. Sold 10, shipped 6, reserved 4 gives
            /// 0, so it is left out.
            /// </summary>
            public List<BO.BV> GetLstDtlTransacPriorisableParProduit(MySqlCommand commande, int idProd)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                // For type_client 1 the client label is the name alone; otherwise it is the first
                // name and name joined by a space. A missing date_requise becomes '0001-01-01' so
                // GetDateTime can read it.
                commande.CommandText = "select dtl.idtransactions_detail, t.reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                              "concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), dtl.ligne, ifnull(dtl.qte_vendue, 0), " +
                                              "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p " +
                                                                                                                    "where p.idtransactions_detail = dtl.idtransactions_detail), 0), " +
                                              "s.nom, um.codefr, ifnull(dtl.idstock, 0), t.idtransactions from transactions_detail as dtl " +
                                              "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 " +
                                              "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur " +
                                              "join unite_vente as um on um.id = dtl.idunite_mesure join succursale as s on s.numero = t.idsuccursale " +
                                              "where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p " +
                                                                                                                                                        "where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0 " +
                                              "order by isnull(t.date_requise), t.date_requise;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<BO.BV> lstDtlTransac = new List<BO.BV>();
                while (lecteur.Read())
                    lstDtlTransac.Add(new BO.BV(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2), lecteur.GetString(3),
                        lecteur.GetDateTime(4), lecteur.GetInt32(5), lecteur.GetDecimal(6), lecteur.GetDecimal(7), lecteur.GetString(8),
                        lecteur.GetString(9), lecteur.GetInt32(10), lecteur.GetInt32(11)));
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstDtlTransac;
            }

            /// <summary>
            /// Same query as GetLstDtlTransacPriorisableParProduit, but the unreserved quantity is
            /// computed from transactions_priorite_originale. A left join adds the project name,
            /// which is empty when the sale has no project.
            /// </summary>
            public List<BO.BV> GetLstDtlTransacPriorisableOriginaleParProduit(MySqlCommand commande, int idProd)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.CommandText = "select dtl.idtransactions_detail, t.reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                              "concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), dtl.ligne, ifnull(dtl.qte_vendue, 0), " +
                                              "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite_originale as p " +
                                                                                                                    "where p.idtransactions_detail = dtl.idtransactions_detail), 0), " +
                                              "s.nom, um.codefr, ifnull(dtl.idstock, 0), t.idtransactions, ifnull(pr.nom,'') from transactions_detail as dtl " +
                                              "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 " +
                                              "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur " +
                                              "join unite_vente as um on um.id = dtl.idunite_mesure join succursale as s on s.numero = t.idsuccursale " +
                                              "left join projet_contracteur as pr on pr.id = t.idprojet_contracteur " +
                                              "where dtl.idproduit = @idProd and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite_originale as p " +
                                                                                                                                                        "where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0 " +
                                              "order by isnull(t.date_requise), t.date_requise;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<BO.BV> lstDtlTransac = new List<BO.BV>();
                while (lecteur.Read())
                {
                    var bv = new BO.BV(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2), lecteur.GetString(3),
                        lecteur.GetDateTime(4), lecteur.GetInt32(5), lecteur.GetDecimal(6), lecteur.GetDecimal(7), lecteur.GetString(8),
                        lecteur.GetString(9), lecteur.GetInt32(10), lecteur.GetInt32(11));
                    // Column 12 is never NULL here because ifnull turns a missing project into an
                    // empty string.
                    bv.NomProjet = lecteur.GetString(12);
                    lstDtlTransac.Add(bv);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstDtlTransac;
            }

            /// <summary>
            /// Same list as GetLstDtlTransacPriorisableOriginaleParProduit, but it also keeps lines
            /// that have no free quantity left if they hold original reservations on
            /// idLigneCommande. Example: sold 5, shipped 0, reserved 5 in total, 2 of them on this
            /// order line. The free quantity is 0, but the line is still listed with QteAPrioriser
            /// 2.
            /// </summary>
            public List<BO.BV> GetLstDtlTransacPrioriseesOriginaleParLigneCommande(MySqlCommand commande, int idProd, int idLigneCommande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select dtl.idtransactions_detail, t.reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                                              "concat(u.prenom, ' ', u.nom), ifnull(t.date_requise, '0001-01-01'), dtl.ligne, ifnull(dtl.qte_vendue, 0), " +
                                              "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite_originale as p " +
                                                                                                                    "where p.idtransactions_detail = dtl.idtransactions_detail), 0), " +
                                              "s.nom, um.codefr, ifnull(dtl.idstock, 0), t.idtransactions, " +
                                              "ifnull((select sum(pc.quantite) from transactions_priorite_originale as pc where pc.idtransactions_detail = dtl.idtransactions_detail and pc.idlignecommande = @idLigneComm), 0), ifnull(pr.nom,'') " +
                                              "from transactions_detail as dtl " +
                                              "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 " +
                                              "join client_s as c on c.idclient = t.idclient join usager as u on u.id = t.idusager_vendeur " +
                                              "join unite_vente as um on um.id = dtl.idunite_mesure join succursale as s on s.numero = t.idsuccursale " +
                                              "left join projet_contracteur as pr on pr.id = t.idprojet_contracteur " +
                                              "where dtl.idproduit = @idProd and (ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite_originale as p " +
                                                                                        "where p.idtransactions_detail = dtl.idtransactions_detail), 0) > 0 or " +
                                                                                        "ifnull((select sum(pc.quantite) from transactions_priorite_originale as pc where pc.idtransactions_detail = dtl.idtransactions_detail and pc.idlignecommande = @idLigneComm), 0) > 0) " +
                                              "order by isnull(t.date_requise), t.date_requise;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<BO.BV> lstDtlTransac = new List<BO.BV>();
                while (lecteur.Read())
                {
                    var bv = new BO.BV(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2), lecteur.GetString(3),
                        lecteur.GetDateTime(4), lecteur.GetInt32(5), lecteur.GetDecimal(6), lecteur.GetDecimal(7), lecteur.GetString(8),
                        lecteur.GetString(9), lecteur.GetInt32(10), lecteur.GetInt32(11));
                    // Column 12 is the quantity already reserved on idLigneCommande for this sale
                    // line, and it is 0 when there is none. Column 13 is the project name.
                    bv.QteAPrioriser = lecteur.GetDecimal(12);
                    bv.NomProjet = lecteur.GetString(13);
                    lstDtlTransac.Add(bv);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstDtlTransac;
            }
        }

    }
}
