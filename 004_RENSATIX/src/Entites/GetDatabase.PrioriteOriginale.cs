/*
 * Reads rows of transactions_priorite_originale and turns each into a PrioriteOriginal object.
 * Each method gets a command from a new Connexion, binds its parameters and sets the SQL. It then
 * opens the connection, maps every row it reads, closes the connection and clears the parameters.
 * No state is kept between calls. The first two queries use the constructor that takes the stored
 * columns and set the nullable links afterwards. The display query calls a second constructor that
 * takes joined, human-readable values.
 */
using MySqlConnector;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Holds no fields, so every method stands alone and can be called in any order.
        /// </summary>
        public class PrioriteOriginale
        {
            public PrioriteOriginale()
            {

            }
            
            /// <summary>
            /// When reserveSur is null, rows for every reserve type of that line and branch are
            /// returned. Otherwise only rows matching that reserve type are returned. An empty list
            /// comes back when nothing matches.
            /// </summary>
            public List<PrioriteOriginal> GetPrioriteParIdLigneTransac(int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur, int idSucc)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (reserveSur != null)
                    {
                        // The enum is cast to its integer value so it compares with the stored
                        // reserve_sur column.
                        cmd.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur.Value;
                        cmd.CommandText = "select * from transactions_priorite_originale where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc and reserve_sur = @res;";
                    }
                    else
                        cmd.CommandText = "select * from transactions_priorite_originale where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<PrioriteOriginal> priorites = new List<PrioriteOriginal>();
                    while (r.Read())
                    {
                        // The constructor receives the columns by position from select *, so
                        // reordering or inserting table columns would silently shift these
                        // arguments. Ordinals 4 and 5 are skipped here because they may be NULL.
                        PrioriteOriginal pri = new PrioriteOriginal(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), r.GetInt32(3), r.GetInt32(6), r.GetDateTime(7), r.GetInt16(8), r.GetDecimal(9), (Transaction.Priorite.ReserveSur)r.GetInt16(10));
                        // GetInt32 throws on NULL, so each nullable link is checked first and
                        // stored as null when absent.
                        pri.IdLigneCommande = r.IsDBNull(4) ? null : (int?)r.GetInt32(4);
                        pri.IdLigneTransfert = r.IsDBNull(5) ? null : (int?)r.GetInt32(5);
                        priorites.Add(pri);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return priorites;
                }
            }

            /// <summary>
            /// Returns the original priorities attached to one transfer line. Rows are kept only
            /// when their stock location belongs to a localisation whose type equals the bound
            /// value. Each result also carries the transaction reference and the line number of the
            /// transaction line.
            /// </summary>
            public List<PrioriteOriginal> GetPrioriteParIdLigneTransfert(int idLigneTransfert)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idLigneTransfert;
                    cmd.Parameters.Add("@type", DbType.Int16).Value = 5;
                    // og.* must yield exactly 11 columns for t.reference and dtl.ligne to land at
                    // ordinals 11 and 12 as read below.
                    cmd.CommandText = "select og.*, t.reference, dtl.ligne from transactions_priorite_originale as og " +
                                      "join localisationstock as ls on ls.id = og.idlocalisation_stock " +
                                      "join localisation as loc on loc.id = ls.idlocalisation and loc.type = @type " +
                                      "join transactions_detail as dtl on dtl.idtransactions_detail = og.idtransactions_detail " +
                                      "join transactions as t on t.idtransactions = dtl.idtransaction " +
                                      "where og.idtransfert_detail = @idLigneTr;";

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<PrioriteOriginal> priorites = new List<PrioriteOriginal>();
                    while (r.Read())
                    {
                        PrioriteOriginal pri = new PrioriteOriginal(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), r.GetInt32(3), r.GetInt32(6), r.GetDateTime(7), r.GetInt16(8), r.GetDecimal(9), (Transaction.Priorite.ReserveSur)r.GetInt16(10));
                        pri.IdLigneCommande = r.IsDBNull(4) ? null : (int?)r.GetInt32(4);
                        pri.IdLigneTransfert = r.IsDBNull(5) ? null : (int?)r.GetInt32(5);
                        // Reference and Ligne come from the joined transactions and
                        // transactions_detail tables, not from the priority row itself.
                        pri.Reference = r.GetInt32(11);
                        pri.Ligne = r.GetInt32(12);
                        priorites.Add(pri);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return priorites;
                }
            }

            /// <summary>
            /// Builds display rows for one transaction line, sorted by branch, then reserve type,
            /// then ordre.
            /// </summary>
            public List<PrioriteOriginal> GetPrioritePourAffichageParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion connec = new Connexion())
                {
                    MySqlCommand cmd = connec.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // The left joins keep priorities that have no order line or transfer line.
                    // Missing values become empty strings, and a missing required date becomes
                    // '0001-01-01', which reads as DateTime.MinValue. The open quantity is sold
                    // minus shipped with NULLs taken as 0, for example 10 sold and 4 shipped gives
                    // 6.
                    cmd.CommandText = "select p.idtransactions_priorite_originale, p.ordre, p.date, concat(u.prenom, ' ', u.nom), t.reference, dtl.ligne, p.quantite, p.reserve_sur, s.nom, ifnull(c.nocommande, ''), ifnull(um.codefr, ''), ifnull(t.date_requise, '0001-01-01'), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), p.idsuccursale, p.idtransactions_detail, ifnull(trans.numero, '') from transactions_priorite_originale as p " +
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

                    cmd.Connection.Open();
                    MySqlDataReader r = cmd.ExecuteReader();
                    List<PrioriteOriginal> priorites = new List<PrioriteOriginal>();
                    while(r.Read())
                    {
                        // Arguments follow the select list position by position, so a change to
                        // the column list must be mirrored here.
                        priorites.Add(new PrioriteOriginal(r.GetInt32(0), r.GetInt32(1), r.GetDateTime(2), r.GetString(3), r.GetInt32(4), r.GetInt32(5), r.GetDecimal(6), (Transaction.Priorite.ReserveSur)r.GetInt16(7), r.GetString(8), r.GetString(9), r.GetString(10), r.GetDateTime(11), r.GetDecimal(12), r.GetInt32(13), r.GetInt32(14), r.GetString(15)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return priorites;

                }
            }
        }
    }
}
