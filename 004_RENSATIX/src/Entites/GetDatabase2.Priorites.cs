/*
 * Reads reservation priority rows from transactions_priorite into Transaction.Priorite objects,
 * and can delete them by order line. One method also reads transactions_priorite_originale. Every
 * method takes a MySqlCommand supplied by the caller, adds its own parameters, sets CommandText,
 * runs it and then clears the parameters, so the same command can be handed to the next call.
 * Readers are disposed before returning, because a MySQL connection serves only one open reader at
 * a time. Every reading method except the display query fills objects the same way: a
 * seven-argument constructor from fixed column ordinals, then the two nullable link ids set
 * afterwards.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySqlConnector;
using System.Linq;
using RENSATIX.Services;
using Syncfusion.Windows.Forms.Tools;
using System.Collections.Generic;
using System.Net.Mail;
using System.Text;
using System.ServiceModel;
using Syncfusion.Windows.Forms;
using Dapper;
using ComboBox = System.Windows.Forms.ComboBox;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Priorité
        public partial class Priorite
        {
            /// <summary>
            /// Builds the rows shown for one transaction line. Each priority is joined to its
            /// transaction, seller, branch and unit of sale, and to any order or transfer it is
            /// tied to. A line with no priorities gives an empty list. Rows come sorted by branch,
            /// then reserve_sur, then ordre, and the list keeps that order.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichageParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // The inner joins on usager and succursale drop any priority whose seller or
                // branch has no matching row. The left joins keep rows without an order line, unit
                // or transfer, and ifnull turns those gaps into empty strings. A missing required
                // date becomes '0001-01-01', which reads back as DateTime.MinValue. Column 12 is
                // the quantity still to ship, with nulls counted as zero: sold 10 and shipped 4
                // gives 6, and sold 10 with nothing shipped gives 10.
                commande.CommandText = "select p.idtransactions_priorite, p.ordre, p.date, concat(u.prenom, ' ', u.nom), t.reference, dtl.ligne, p.quantite, p.reserve_sur, s.nom, ifnull(c.nocommande, ''), ifnull(um.codefr, ''), ifnull(t.date_requise, '0001-01-01'), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), p.idsuccursale, p.idtransactions_detail, ifnull(trans.numero, '') " +
                    "from transactions_priorite as p " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join usager as u on u.id = t.idusager_vendeur " +
                    "join succursale as s on s.numero = p.idsuccursale " +
                    "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                    "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                    "left join commande as c on c.id = dtlComm.idcommande " +
                    "left join transfert_detail as dtlTransfert on dtlTransfert.idtransfert_detail = p.idtransfert_detail " +
                    "left join transfert as trans on trans.idtransfert = dtlTransfert.idtransfert " +
                    "where p.idtransactions_detail = @idLigneTransac order by p.idsuccursale, p.reserve_sur, p.ordre;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    // The ordinals follow the select list one to one, so adding, removing or
                    // reordering a selected expression means changing this call too. reference is
                    // read with GetInt32 and reserve_sur with GetInt16 before the cast to
                    // ReserveSur, so those column types must stay readable by these getters.
                    listPriorite.Add(new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetDecimal(6), (Transaction.Priorite.ReserveSur)reader.GetInt16(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetDateTime(11), reader.GetDecimal(12), reader.GetInt32(13), reader.GetInt32(14), reader.GetString(15)));
                }
                // Disposing the reader before returning frees the connection for the caller's next
                // command on it.
                reader.Dispose();
                // Clearing strips this method's parameters from the shared command, so the next
                // method can add its own, often under the same names such as @idLigneTransac or
                // @res.
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Fetches the priorities that link one order line to one transaction line. It keeps
            /// only rows whose reserve_sur is the literal 1, not a value passed in by the caller.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommandeEtIdLigneTransac(MySqlCommand commande, int idLigneCommande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // select * relies on the table's column order. The loop below reads ordinals 0 to
                // 8 as id, transaction line, order line, transfer line, branch, date, ordre,
                // quantite and reserve_sur. That is the same order the union in
                // GetPrioritePlusPrioriteOriginalParIdLigneCommande spells out for the originale
                // table.
                commande.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm and idtransactions_detail = @idLigneTransac and reserve_sur = 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    // The constructor receives the id, transaction line, branch, date, ordre (read
                    // as Int16), quantite and reserve_sur. The order and transfer line ids are set
                    // afterwards, since they may be NULL and GetInt32 cannot read a NULL value.
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    // A NULL order or transfer link stays null on the object instead of becoming
                    // 0, so callers can tell an absent link from a real id.
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Returns every priority attached to an order line, whatever its reserve_sur or
            /// transaction line. The overload further down also filters on reserve_sur.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Works like GetPrioriteParIdLigneCommande, but also appends the rows kept in
            /// transactions_priorite_originale for the same order line.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePlusPrioriteOriginalParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                // union all keeps duplicate rows, and both halves use the single @idLigneComm
                // parameter. The second half lists its columns explicitly so they line up position
                // by position with the first half's select *. Each object's Id comes from
                // whichever table supplied its row, and nothing in the result marks which table
                // that was. With no order by, the position of a row in the list does not reliably
                // tell its source either.
                commande.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm " +
                    "union all " +
                    "select idtransactions_priorite_originale, idtransactions_detail, idlignecommande, idtransfert_detail, idsuccursale, `date`, ordre, quantite, reserve_sur from transactions_priorite_originale where idlignecommande = @idLigneComm;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfert(MySqlCommand commande, int idLigneTransfert, Transaction.Priorite.ReserveSur res)
            {
                commande.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                // The enum passes through int into an Int16 parameter, matching the GetInt16 used
                // when reserve_sur is read back.
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)res;
                commande.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans and reserve_sur = @res;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransf = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransf = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransf;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Overload of GetPrioriteParIdLigneCommande that keeps only rows with the given
            /// reserve_sur.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneCommande(MySqlCommand commande, int idLigneCommande, Transaction.Priorite.ReserveSur res)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)res;
                commande.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm and reserve_sur = @res;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Fetches the priorities of one transaction line. A null reserveSur applies no
            /// reserve_sur filter at all, so every kind is returned.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransac(MySqlCommand commande, int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // The cast of the nullable to int is reached only when it has a value. @res is
                // added only in this branch, so the unfiltered query carries no parameter it does
                // not use.
                if (reserveSur.HasValue)
                {
                    commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and reserve_sur = @res;";
                }
                else
                    commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Same as the previous overload, further limited to one branch through idsuccursale.
            /// Example: a line with priorities in branches 1 and 2, called with idSucc 2, returns
            /// only branch 2's rows.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransac(MySqlCommand commande, int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur, int idSucc)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                if (reserveSur.HasValue)
                {
                    commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc and reserve_sur = @res;";
                }
                else
                    commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfertEtIdLigneTransac(MySqlCommand commande, int idLigneTransfert, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = 2;
                commande.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans and idtransactions_detail = @idLigneTransac and reserve_sur = @res;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransf = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransf = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransf;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Returns every priority on a transfer line, regardless of reserve_sur or transaction
            /// line.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParIdLigneTransfert(MySqlCommand commande, int idLigneTransfert)
            {
                commande.Parameters.Add("@idLigneTrans", MySqlDbType.Int32).Value = idLigneTransfert;
                commande.CommandText = "select * from transactions_priorite where idtransfert_detail = @idLigneTrans;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransf = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransf = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransf;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Returns one object per group of a transaction line's priorities, with quantite
            /// summed over the group. With reserveSur set, rows are grouped by branch only. With
            /// null, they are grouped by branch and reserve_sur, so one branch can yield one object
            /// per reserve_sur value.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteGroupe(MySqlCommand commande, int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                if (reserveSur.HasValue)
                {
                    commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    // sum(quantite) stays at ordinal 7, where the shared loop reads quantite, so
                    // the same constructor call works for grouped rows. Example: branch 1 rows of
                    // 3 and 2 and a branch 2 row of 5, all with the requested reserve_sur, give
                    // two objects with quantities 5 and 5.
                    commande.CommandText = "select idtransactions_priorite, idtransactions_detail, idlignecommande, idtransfert_detail, idsuccursale, `date`, ordre, sum(quantite), reserve_sur from transactions_priorite where idtransactions_detail = @idLigneTransac and reserve_sur = @res group by idsuccursale;";
                }
                else
                    commande.CommandText = "select idtransactions_priorite, idtransactions_detail, idlignecommande, idtransfert_detail, idsuccursale, `date`, ordre, sum(quantite), reserve_sur from transactions_priorite where idtransactions_detail = @idLigneTransac group by idsuccursale, reserve_sur;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    // For a grouped row, the decimal read at ordinal 7 is the group's total rather
                    // than one priority's quantity.
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Finds priorities on any transaction line of one stock item that point to a transfer
            /// line with idlignetransaction 0 and the given destination branch. Only rows with the
            /// given reserve_sur are kept, and results are sorted by ordre.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteEnTransfertDirecte(MySqlCommand commande, int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;

                // The filters sit in the inner join clauses, where they restrict rows just as a
                // where clause would. p.idtransfert_detail > 0 drops priorities with no transfer
                // link, including NULL ones. Selecting p.* keeps the single-table column order, so
                // the shared reader loop and its ordinals apply unchanged.
                commande.CommandText = "SELECT p.* FROM transactions_detail AS dtl JOIN transactions_priorite AS p ON p.idtransactions_detail = dtl.idtransactions_detail AND p.idtransfert_detail > 0 AND p.reserve_sur = @res JOIN transfert_detail AS dtlTr ON dtlTr.idtransfert_detail = p.idtransfert_detail AND dtlTr.idlignetransaction = 0 AND dtlTr.idsuccursale_destination = @idSucc WHERE dtl.idstock = @idStck ORDER BY p.ordre;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Priorite> listPriorite = new List<Transaction.Priorite>();
                while (reader.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8));
                    int? idLigneComm = null;
                    if (!reader.IsDBNull(2))
                        idLigneComm = reader.GetInt32(2);
                    int? idLigneTransfert = null;
                    if (!reader.IsDBNull(3))
                        idLigneTransfert = reader.GetInt32(3);
                    priorite.IdLigneCommande = idLigneComm;
                    priorite.IdLigneTransfert = idLigneTransfert;
                    listPriorite.Add(priorite);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return listPriorite;
            }

            /// <summary>
            /// Deletes every priority of an order line that has the given reserve_sur, leaving rows
            /// with other reserve_sur values in place. Finding no matching row is not an error.
            /// </summary>
            public void DeletePrioriteParIdLigneCommande(MySqlCommand commande, int idLigneCommande, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "delete from transactions_priorite where idlignecommande = @idLigneComm and reserve_sur = @res;";
                // The affected-row count that ExecuteNonQuery returns is discarded, so callers
                // cannot tell how many priorities were removed. The parameters are then cleared,
                // as in the reading methods, before the command goes back to the caller.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        #endregion
    }
}
