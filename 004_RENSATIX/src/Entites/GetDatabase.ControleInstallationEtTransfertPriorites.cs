/*
 * Reads commande_poseur detail lines and transfer priority rows from a MySQL database and turns
 * each result row into an entity object. Every method follows the same pattern. It opens a
 * Connexion in a using block and binds typed parameters on its MySqlCommande. It then sets the SQL
 * text, opens the connection, reads rows by column position, and closes the connection and clears
 * the parameters before returning the list. The ControleInstallation lookups filter
 * commande_poseur_detail by an order plus one link column, or join control details to orders,
 * suppliers and units. The Transfert lookups combine one header row per transaction line with that
 * line's priority rows in a single UNION ALL query, sorted so each header comes before its
 * priorities.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Security.Policy;
using System.Windows.Forms;
using Google.Apis.Storage.v1.Data;
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleInstallation
        {
            /// <summary>
            /// Returns every commande_poseur_detail row that belongs to order idCommPoseur and
            /// points at transaction line idLigneTransac, or an empty list when nothing matches.
            /// Because the query uses select *, each field is taken by ordinal, so the mapping
            /// below depends on the table's column order.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParCommandeEtIdLigneTransac(int idCommPoseur, int idLigneTransac)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    // Both ids are bound as Int32 parameters rather than written into the SQL
                    // text.
                    cmd.Parameters.Add("@idCommPoseur", MySqlConnector.MySqlDbType.Int32).Value = idCommPoseur;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    cmd.CommandText = @"select * from commande_poseur_detail where idcommande_poseur = @idCommPoseur and idlignetransaction = @idLigneTransac;";
                    cmd.Connection.Open();

                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (reader.Read())
                    {
                        // Columns 3 and 4 are nullable link ids. They are tested with IsDBNull
                        // first because GetInt32 on a NULL column throws, and they stay null for
                        // rows without that link.
                        int? idTransacInstDtl = null;
                        if (!reader.IsDBNull(3))
                            idTransacInstDtl = reader.GetInt32(3);
                        int? idTransacDtl = null;
                        if (!reader.IsDBNull(4))
                            idTransacDtl = reader.GetInt32(4);

                        var comm = new RENSATIX.Entites.CommandePoseur.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                            idTransacInstDtl, idTransacDtl);
                        // Quantity and cost at ordinals 5 and 6 are read without a null check, so
                        // those columns must hold values. The previous-value, text, unit and shift
                        // fields that follow are optional and keep the object's defaults when
                        // NULL. Ordinal 10 is not read.
                        comm.Quantite = reader.GetDecimal(5);
                        comm.Cout = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7))
                            comm.QuantiteAvant = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8))
                            comm.CoutAvant = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9))
                            comm.Details = reader.GetString(9);
                        if (!reader.IsDBNull(11))
                            comm.IdUniteMesure = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            comm.IdShift = reader.GetInt32(12);
                        lstResult.Add(comm);
                    }
                    // The connection is closed and the parameter collection emptied before the
                    // list is returned; cnx is then disposed at the end of the using block.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
            /// <summary>
            /// Same mapping as GetLstDtlParCommandeEtIdLigneTransac, but rows are matched on
            /// idtransactions_controle_detail instead of the transaction line. It finds the order
            /// details tied to one control detail within one order.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParCommandeEtIdControleDetail(int idCommPoseur, int idCtrlDtl)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idCommPoseur", MySqlConnector.MySqlDbType.Int32).Value = idCommPoseur;
                    cmd.Parameters.Add("@idCtrlDtl", MySqlConnector.MySqlDbType.Int32).Value = idCtrlDtl;

                    cmd.CommandText = @"select * from commande_poseur_detail where idcommande_poseur = @idCommPoseur and idtransactions_controle_detail = @idCtrlDtl;";
                    cmd.Connection.Open();

                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (reader.Read())
                    {
                        int? idTransacInstDtl = null;
                        if (!reader.IsDBNull(3))
                            idTransacInstDtl = reader.GetInt32(3);
                        int? idTransacDtl = null;
                        if (!reader.IsDBNull(4))
                            idTransacDtl = reader.GetInt32(4);

                        var comm = new RENSATIX.Entites.CommandePoseur.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                            idTransacInstDtl, idTransacDtl);
                        comm.Quantite = reader.GetDecimal(5);
                        comm.Cout = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7))
                            comm.QuantiteAvant = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8))
                            comm.CoutAvant = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9))
                            comm.Details = reader.GetString(9);
                        if (!reader.IsDBNull(11))
                            comm.IdUniteMesure = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            comm.IdShift = reader.GetInt32(12);
                        lstResult.Add(comm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParCommandeEtIdInsDetaille(int idCommPoseur, int idInsDetaille)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idCommPoseur", MySqlConnector.MySqlDbType.Int32).Value = idCommPoseur;
                    cmd.Parameters.Add("@idIns", MySqlConnector.MySqlDbType.Int32).Value = idInsDetaille;

                    cmd.CommandText = @"select * from commande_poseur_detail where idcommande_poseur = @idCommPoseur and idtransactions_installation_detaille = @idIns;";
                    cmd.Connection.Open();

                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (reader.Read())
                    {
                        int? idTransacInstDtl = null;
                        if (!reader.IsDBNull(3))
                            idTransacInstDtl = reader.GetInt32(3);
                        int? idTransacDtl = null;
                        if (!reader.IsDBNull(4))
                            idTransacDtl = reader.GetInt32(4);

                        var comm = new RENSATIX.Entites.CommandePoseur.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                            idTransacInstDtl, idTransacDtl);
                        comm.Quantite = reader.GetDecimal(5);
                        comm.Cout = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7))
                            comm.QuantiteAvant = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8))
                            comm.CoutAvant = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9))
                            comm.Details = reader.GetString(9);
                        if (!reader.IsDBNull(11))
                            comm.IdUniteMesure = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            comm.IdShift = reader.GetInt32(12);
                        lstResult.Add(comm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
            /// <summary>
            /// Lists the order details linked to one control detail, enriched with product code,
            /// description, unit, order number, supplier name and the amount already paid. An
            /// idPoseur of 0 or less returns details for all suppliers; a positive value restricts
            /// them to that supplier.
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParIdControleDtl(int idControleDtl, int idPoseur)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idControleDtl", MySqlConnector.MySqlDbType.Int32).Value = idControleDtl;

                    // The @idPoseur parameter is added only when the matching SQL fragment below
                    // is appended, so both idPoseur > 0 tests must stay in step.
                    if (idPoseur > 0)
                        cmd.Parameters.Add("@idPoseur", MySqlConnector.MySqlDbType.Int32).Value = idPoseur;

                    // The paid total is a correlated subquery summing commande_poseur_paye.montant
                    // per detail, and ifnull turns a detail with no payments into 0. The unit code
                    // prefers the unit on the order detail (um2), falls back to the control
                    // detail's unit, then to an empty string.
                    cmd.CommandText = @"select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction, dtl.idtransactions_controle_detail, dtl.ordre 
                                            , ifnull(p.numero, ''), ifnull(dtl.description, ''), dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, c.numero,
                                            concat(f.prenom, ' ', f.nom), ifnull((select sum(cpp.montant) from commande_poseur_paye as cpp where cpp.idcommande_poseur_detail = dtlPose.idcommande_poseur_detail), 0)
                                            from transactions_controle_detail as dtl join commande_poseur_detail as dtlPose on dtlPose.idtransactions_controle_detail = dtl.idtransactions_controle_detail 
                                            join commande_poseur as c on c.idcommande_poseur = dtlPose.idcommande_poseur ";
                    // The supplier filter is appended to the ON clause of the inner join on
                    // commande_poseur. Details whose order belongs to another supplier therefore
                    // find no joined row and drop out of the result.
                    if (idPoseur > 0)
                        cmd.CommandText += @"and c.idfournisseurservice = @idPoseur ";
                    // Product and both units are left joins, so a control detail without product
                    // or unit still returns a row, filled by the ifnull defaults in the select
                    // list.
                    cmd.CommandText += @"join fournisseurservice as f on f.id = c.idfournisseurservice 
                                            left join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure 
                                            left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure where dtl.idtransactions_controle_detail = @idControleDtl;";
                    cmd.Connection.Open();

                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (reader.Read())
                    {
                        // Column 3 here is the control detail id and goes into the constructor's
                        // fourth argument. The fifth argument is null for every row of this query.
                        int? idTransacDtl = null;
                        if (!reader.IsDBNull(3))
                            idTransacDtl = reader.GetInt32(3);

                        var comm = new RENSATIX.Entites.CommandePoseur.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), idTransacDtl, null);
                        // Ligne is filled from dtl.ordre converted to text, for example ordre 4
                        // becomes "4". The ifnull wrappers in the query give defaults for code,
                        // description, unit and paid total read below.
                        comm.Ligne = reader.GetInt32(4).ToString();
                        comm.Code = reader.GetString(5);
                        comm.Installation = reader.GetString(6);
                        comm.Quantite = reader.GetDecimal(7);
                        comm.UM = reader.GetString(8);
                        comm.Cout = reader.GetDecimal(9);
                        comm.NumeroCommande = reader.GetString(10);
                        comm.FS = reader.GetString(11);
                        comm.Paye = reader.GetDecimal(12);
                        lstResult.Add(comm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
        }
        public partial class Transfert
        {
            public Transfert()
            {

            }
            /// <summary>
            /// Builds the priority grid for the selected transaction lines when transferring toward
            /// branch idSuccCible. The join conditions leave out priorities held by the target
            /// branch itself and those already reserved on a transfer. The left join on
            /// transactions_transfert_detail with its is-null test excludes lines that already have
            /// a transfer detail row.
            /// </summary>
            public List<Transaction.Priorite> GetLstPrioriteParTransac(int idTransac, int idSuccCible, List<Transaction.Detail> lstDtlSelectionne)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idSuccCible", MySqlConnector.MySqlDbType.Int32).Value = idSuccCible;
                    // The enum value is passed as an integer so the SQL can compare it with the
                    // reserve_sur column.
                    cmd.Parameters.Add("@enTransfert", MySqlConnector.MySqlDbType.Int32).Value = (int)Transaction.Priorite.ReserveSur.transfert;
                    // First half of the UNION ALL: one header row per transaction line (Type 0),
                    // with zeros and empty strings in the priority-only columns so both halves
                    // share the same fifteen columns. The code column shows the stock number when
                    // it is greater than 1, otherwise the product number. Grouping by
                    // idtransactions_detail collapses the several rows the priority join produces
                    // into one header. Because that join is inner, a line with no qualifying
                    // priority gets no header.
                    cmd.CommandText = @"select 0, p.idtransactions_detail, if (stck.numero > 1, stck.numero, prod.numero), ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), 0, 0, 0 Res, '', '', dtl.ligne Ligne, ifnull(um.codefr, ''), dtl.idproduit, dtl.idstock, 0 Type 
                                        from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale <> @idSuccCible and p.reserve_sur <> @enTransfert 
                                        left join transactions_transfert_detail as dem on dem.idlignetransaction = dtl.idtransactions_detail 
                                        join produit as prod on prod.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure where (";
                    // The selected line ids are written into the SQL as an OR chain. For example,
                    // ids 12 and 15 give dtl.idtransactions_detail = 12 or
                    // dtl.idtransactions_detail = 15, and premiereFois keeps the leading or off
                    // the first term.
                    bool premiereFois = true;
                    foreach(var dtl in lstDtlSelectionne)
                    {
                        if (premiereFois)
                        {
                            cmd.CommandText += $@"dtl.idtransactions_detail = {dtl.IdLigneTransaction}";
                            premiereFois = false;
                        }
                        else
                        {
                            cmd.CommandText += $@" or dtl.idtransactions_detail = {dtl.IdLigneTransaction}";
                        }
                    }
                    // Second half: one Type 1 row per remaining priority, carrying its ordre,
                    // quantity, reserve_sur value and branch name. It also carries the customer
                    // order number when the priority is tied to a detail_commande line.
                    cmd.CommandText += @") and dem.idtransactions_transfert_detail is null group by dtl.idtransactions_detail 
                                        union all select p.idtransactions_priorite, p.idtransactions_detail, '', '', 0, p.ordre, p.quantite, p.reserve_sur Res, s.nom, ifnull(c.nocommande, ''), dtl.Ligne Ligne, ifnull(um.codefr, ''), dtl.idproduit, dtl.idstock, 1 Type 
                                        from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale <> @idSuccCible and p.reserve_sur <> @enTransfert left join transactions_transfert_detail as dem on dem.idlignetransaction = dtl.idtransactions_detail 
                                        join succursale as s on s.numero = p.idsuccursale left join unite_vente as um on um.id = dtl.idunite_mesure 
                                        left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande left join commande as c on c.id = dtlComm.idcommande  
                                        where (";
                    // The same OR chain is rebuilt because each half of the union needs its own
                    // where clause.
                    premiereFois = true;
                    foreach (var dtl in lstDtlSelectionne)
                    {
                        if (premiereFois)
                        {
                            cmd.CommandText += $@"dtl.idtransactions_detail = {dtl.IdLigneTransaction}";
                            premiereFois = false;
                        }
                        else
                        {
                            cmd.CommandText += $@" or dtl.idtransactions_detail = {dtl.IdLigneTransaction}";
                        }
                    }
                    cmd.CommandText += @") and dem.idtransactions_transfert_detail is null order by Ligne, Type, Res;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<Transaction.Priorite>();
                    while (reader.Read())
                    {
                        // Every column is read by position into the Priorite constructor. Res and
                        // Type are read as 16-bit integers and cast to the ReserveSur and
                        // TypeLigne enums.
                        lstResult.Add(
                            new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3),
                            reader.GetDecimal(4), reader.GetInt32(5), reader.GetDecimal(6), (Transaction.Priorite.ReserveSur)reader.GetInt16(7), reader.GetString(8),
                            reader.GetString(9), reader.GetInt32(10), reader.GetString(11), reader.GetInt32(12), reader.GetInt32(13), (Transaction.Priorite.TypeLigne)reader.GetInt16(14))
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
            public List<Transaction.Priorite> GetLstPrioritePourSuccDepart(int idTransac, int idSuccDepart)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    var cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idSuccDepart", MySqlConnector.MySqlDbType.Int32).Value = idSuccDepart;
                    cmd.Parameters.Add("@enTransfert", MySqlConnector.MySqlDbType.Int32).Value = (int)Transaction.Priorite.ReserveSur.transfert;
                    cmd.Parameters.Add("@enComm", MySqlConnector.MySqlDbType.Int32).Value = (int)Transaction.Priorite.ReserveSur.commande;
                    // Both halves repeat the same branch and reserve_sur conditions in their join,
                    // so headers and priority rows describe the same set of lines. The shared
                    // order by Ligne, Type, Res again places each header above its priorities.
                    cmd.CommandText = @"select 0, p.idtransactions_detail, if (stck.numero > 1, stck.numero, prod.numero), ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), 0, 0, 0 Res, '', '', dtl.ligne Ligne, ifnull(um.codefr, ''), dtl.idproduit, dtl.idstock, 0 Type 
                                        from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSuccDepart 
                                        and p.reserve_sur<> @enTransfert and p.reserve_sur<> @enComm 
                                        /*left join transactions_transfert_detail as dem on dem.idpriorite = p.idtransactions_priorite*/ 
                                        join produit as prod on prod.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idtransaction = @idTransac group by dtl.idtransactions_detail 
                                        union all select p.idtransactions_priorite, p.idtransactions_detail, '', '', 0, p.ordre, p.quantite, p.reserve_sur Res, s.nom, ifnull(c.nocommande, ''), dtl.Ligne Ligne, ifnull(um.codefr, ''), dtl.idproduit, dtl.idstock, 1 Type 
                                        from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail 
                                        and p.idsuccursale = @idSuccDepart and p.reserve_sur<> @enTransfert and p.reserve_sur<> @enComm /*left join transactions_transfert_detail as dem on dem.idpriorite = p.idtransactions_priorite */
                                        join succursale as s on s.numero = p.idsuccursale left join unite_vente as um on um.id = dtl.idunite_mesure 
                                        left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande left join commande as c on c.id = dtlComm.idcommande where dtl.idtransaction = @idTransac order by Ligne, Type, Res;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var lstResult = new List<Transaction.Priorite>();
                    while (reader.Read())
                    {
                        lstResult.Add(
                            new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3),
                            reader.GetDecimal(4), reader.GetInt32(5), reader.GetDecimal(6), (Transaction.Priorite.ReserveSur)reader.GetInt16(7), reader.GetString(8),
                            reader.GetString(9), reader.GetInt32(10), reader.GetString(11), reader.GetInt32(12), reader.GetInt32(13), (Transaction.Priorite.TypeLigne)reader.GetInt16(14))
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstResult;
                }
            }
        }
    }
}
