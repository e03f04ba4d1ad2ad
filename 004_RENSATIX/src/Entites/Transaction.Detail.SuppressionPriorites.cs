/*
 * Deletes a transaction detail line and its dependent rows, releases its stock link and inventory
 * reservations (priorities), and answers a few lookups about the line, all keyed on
 * IdLigneTransaction. Most operations come in two shapes: one that opens and closes its own
 * Connexion, and an overload or suffixed variant that runs on a MySqlCommand supplied by the
 * caller, whose connection is never opened here, so several steps can share one connection.
 * Methods clear Parameters after executing, so a shared command is left empty for the next call.
 * Most reservation removals finish with a ReajusterPriorite variant or UpdateInventaireEnLigne, so
 * stock figures are recomputed after rows disappear.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {

            #region Methodes

            /// <summary>
            /// Deletes the line and the rows that hang off it in one multi-statement command, on a
            /// command whose connection the caller must already have opened. When idusager is null,
            /// the signed-in user's Id is used; it is recorded only as the approver of pending
            /// cancellation requests.
            /// </summary>
            public void Delete(MySqlCommand commande, int? idusager = null)
            {
                // Resolved before binding because the parameter is given a concrete int value.
                if (idusager == null) idusager = Auth.Usager.Id;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager.Value;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                // Some statements detach rather than delete. Order lines pointing at this line
                // through sequence_bv are reset to 0, the same link FaitPartieDuneCommande tests.
                // Client-order cancellation requests on the line are marked approved today by
                // @idusager. Contractual holdbacks billed on this line are flagged unbilled, with
                // their invoice and line references nulled, before the holdbacks owned by the line
                // are deleted.
                commande.CommandText = "delete from transactions_detail where idtransactions_detail = @idLigneTransac;" +
                    "delete from transactions_commande_detail where idlignetransaction = @idLigneTransac;" +
                    "delete from transactions_rappel where idlignetransaction = @idLigneTransac;" +
                    "delete from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;" +
                    "update detail_commande set sequence_bv = 0 where sequence_bv = @idLigneTransac;" +
                    "delete from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;" +
                    "update transactions_detail_commande_client set annulation_approuve = 1,demande_annulation = 0,date_approuve = current_date(),idusager_approuve = @idusager where idlignetransaction = @idLigneTransac and demande_annulation = 1;" +
                    "update transactions_retenue_contractuelle set retenue_facturer = 0, idfacture_retenue_facturer = null, idlignetransaction_retenue_facturer = null where idlignetransaction_retenue_facturer = @idLigneTransac;" +
                    "delete from transactions_retenue_contractuelle where idlignetransaction = @idLigneTransac;" +
                    "delete from transactions_detail_pj where idtransactions_detail = @idLigneTransac;" +
                    "delete from transactions_detail_procede_fabrication where idtransactions_detail = @idLigneTransac;" +
                    "delete from transactions_depense where idlignetransaction = @idLigneTransac;";
                // All statements run in this single call; a line id with no matching rows simply
                // changes nothing.
                commande.ExecuteNonQuery();
                // Clearing lets the caller reuse the same command for the next step without a
                // stale @idusager or @idLigneTransac.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Opens its own connection for this one delete, passing database and address straight
            /// to Connexion, and closes it afterwards. Use the overload below when the work must
            /// share a command.
            /// </summary>
            public void DeleteInstallationDetaille(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;                   
                    commande.CommandText = "delete from transactions_installation_detaille where idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same delete of the installation detail rows, run on the caller's open command.
            /// </summary>
            public void DeleteInstallationDetaille(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "delete from transactions_installation_detaille where idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Unlinks the line from its stock record by setting idstock to null in the table; the
            /// IdStock property of this object is not changed here.
            /// </summary>
            public void RemoveStock()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "update transactions_detail set idstock = null where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Command-sharing form of RemoveStock; the caller supplies an open command.
            /// </summary>
            public void RemoveStock2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "update transactions_detail set idstock = null where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes every reservation of this line, builds a destroy movement for the
            /// unfulfilled quantity, then readjusts priorities for idStck. The movement's reference
            /// is looked up from IdTransaction through the singleton facturation access.
            /// </summary>
            public void DeletePriorite(int idStck, int idSucc)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "delete from transactions_priorite where idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                // The movement quantity is sold minus shipped, with null treated as 0, so
                // QteVendue 10 and QteExpedie 4 give 6. A null product or stock id becomes 0.
                MouvementInv mvt = new MouvementInv(IdProduit.HasValue ? IdProduit.Value : 0, IdStock.HasValue ? IdStock.Value : 0, Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(IdTransaction).ToString(), string.Empty, Convert.ToDouble((QteVendue.HasValue ? QteVendue.Value : 0) - (QteExpedie.HasValue ? QteExpedie.Value : 0)), MouvementInv.Provenance.bv,
                    MouvementInv.ActionPosee.detruire, idSucc, 0);
                // Runs after the connection above is closed, so readjustment sees the reservations
                // already gone.
                ReajusterPriorite(idStck);
            }

            /// <summary>
            /// Variant where the delete, the movement (constructed with the caller's command) and
            /// the readjustment all use commande. The caller passes referenceTransaction, so no
            /// lookup is made.
            /// </summary>
            public void DeletePriorite2(MySqlCommand commande, int idStck, int idSucc, int referenceTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "delete from transactions_priorite where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                MouvementInv mvt = new MouvementInv(commande, IdProduit.HasValue ? IdProduit.Value : 0, IdStock.HasValue ? IdStock.Value : 0, referenceTransaction.ToString(), string.Empty, Convert.ToDouble((QteVendue.HasValue ? QteVendue.Value : 0) - (QteExpedie.HasValue ? QteExpedie.Value : 0)), MouvementInv.Provenance.bv,
                    MouvementInv.ActionPosee.detruire, idSucc, 0);
                ReajusterPriorite2(commande, idStck);
            }

            /// <summary>
            /// Mobile variant with the same delete and quantity rule. The movement is built with a
            /// trailing true flag and then explicitly inserted through commande with the given
            /// idusager. Readjustment receives param and lstSucc from the caller.
            /// </summary>
            public void DeletePrioriteMobile(MySqlCommand commande, int idStck, int idSucc, int referenceTransaction, int idusager, Parametre param, List<Succursale> lstSucc)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "delete from transactions_priorite where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                MouvementInv mvt = new MouvementInv(IdProduit.HasValue ? IdProduit.Value : 0, IdStock.HasValue ? IdStock.Value : 0, referenceTransaction.ToString(), string.Empty, Convert.ToDouble((QteVendue.HasValue ? QteVendue.Value : 0) - (QteExpedie.HasValue ? QteExpedie.Value : 0)), MouvementInv.Provenance.bv,
                    MouvementInv.ActionPosee.detruire, idSucc, 0, true);
                mvt.InsertDuMobile2(commande, idusager);

                ReajusterPrioriteMobile(commande, idStck, param, lstSucc);
            }

            /// <summary>
            /// Removes a single reservation by its id instead of all reservations of the line. The
            /// destroy movement reports only that reservation's quantity.
            /// </summary>
            public void DeletePrioriteParPriorite(int idPriorite, int idStck, int idSucc)
            {
                decimal qtePriorite = 0;
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idPri", MySqlDbType.Int32).Value = idPriorite;
                    commande.CommandText = "select * from transactions_priorite where idtransactions_priorite = @idPri;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // Column 7 of the select * row is read as the reserved quantity, so this
                    // depends on the table's column order. If no row matches, qtePriorite stays 0
                    // and the delete below affects nothing.
                    if (reader.Read()) qtePriorite = reader.GetDecimal(7);
                    // The reader must be disposed before the same command runs the delete on this
                    // connection.
                    reader.Dispose();
                    commande.CommandText = "delete from transactions_priorite where idtransactions_priorite = @idPri;";
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                // The movement covers only the quantity of the single reservation idPriorite
                // that was deleted.
                MouvementInv mvt = new MouvementInv(IdProduit.HasValue ? IdProduit.Value : 0, IdStock.HasValue ? IdStock.Value : 0, Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(IdTransaction).ToString(), string.Empty, Convert.ToDouble(qtePriorite), MouvementInv.Provenance.bv,
                    MouvementInv.ActionPosee.detruire, idSucc, 0);
                ReajusterPriorite(idStck);
            }

            /// <summary>
            /// Releases qte units of this line's reservations instead of all of them, taking
            /// reservations in the query's order. Whole reservations are deleted until the
            /// remainder is smaller than the next one, which is then reduced. No movement is built
            /// here, and ReajusterPriorite runs once after the connection is closed.
            /// </summary>
            public void DeletePriorite(int idStck, decimal qte, int idSuccEnCours)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccEnCours;
                    // In MySQL the comparison idsuccursale = @idSucc yields 0 or 1, so ascending
                    // order puts other branches' reservations first and those of idSuccEnCours
                    // last. Ties are ordered by branch id, then by reserve_sur and ordre
                    // descending.
                    commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac order by idsuccursale = @idSucc, idsuccursale asc, reserve_sur desc, ordre desc;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    List<Priorite> priorite = new List<Priorite>();
                    while (reader.Read()) priorite.Add(new Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Priorite.ReserveSur)reader.GetInt16(8)));
                    // The whole list is read and the reader closed before any reservation is
                    // changed.
                    reader.Close();
                    decimal qteRestante = qte;
                    // Example with qte 5 and reservations of 3 then 4: the 3 is deleted, leaving
                    // 2; the 4 is reduced to 2 and the loop stops. If qte exceeds the sum of all
                    // reservations, every reservation is deleted and the excess is dropped.
                    foreach (Priorite pri in priorite)
                    {
                        if (pri.Quantite > qteRestante)
                        {
                            pri.UpdateQte(pri.Quantite - qteRestante, true);
                            qteRestante = 0;
                        }
                        else
                        {
                            qteRestante -= pri.Quantite;
                            pri.Delete(true);
                        }
                        // Stops as soon as the requested quantity is covered. With qte 0, the
                        // first reservation is still visited: it is reduced by 0, or deleted if it
                        // holds 0, before the loop exits.
                        if (qteRestante <= 0)
                        {
                            break;
                        }
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                ReajusterPriorite(idStck);
            }

            /// <summary>
            /// Shared-command form of the partial release. The reader is disposed and the
            /// parameters cleared before UpdateQte2 and Delete2 reuse commande, and
            /// referenceTransaction is forwarded to them.
            /// </summary>
            public void DeletePriorite2(MySqlCommand commande, int idStck, decimal qte, int idSuccEnCours, int referenceTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccEnCours;
                commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac order by idsuccursale = @idSucc, idsuccursale asc, reserve_sur desc, ordre desc;";

                // The caller must have opened commande's connection; nothing is opened here.
                MySqlDataReader reader = commande.ExecuteReader();
                List<Priorite> priorite = new List<Priorite>();
                while (reader.Read()) priorite.Add(new Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Priorite.ReserveSur)reader.GetInt16(8)));
                reader.Dispose();
                commande.Parameters.Clear();

                decimal qteRestante = qte;
                foreach (Priorite pri in priorite)
                {
                    if (pri.Quantite > qteRestante)
                    {
                        pri.UpdateQte2(commande, pri.Quantite - qteRestante, true, referenceTransaction);
                        qteRestante = 0;
                    }
                    else
                    {
                        qteRestante -= pri.Quantite;
                        pri.Delete2(commande, true, referenceTransaction);
                    }
                    if (qteRestante <= 0)
                    {
                        break;
                    }
                }
                ReajusterPriorite2(commande, idStck);
            }

            /// <summary>
            /// Mobile form of the partial release. idusager, database and address are forwarded to
            /// each reservation update or delete, and param and lstSucc go to the final
            /// readjustment.
            /// </summary>
            public void DeletePrioriteMobile(MySqlCommand commande, int idStck, decimal qte, int idSuccEnCours, int referenceTransaction, int idusager, Parametre param, List<Succursale> lstSucc, string database, string address)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccEnCours;
                commande.CommandText = "select * from transactions_priorite where idtransactions_detail = @idLigneTransac order by idsuccursale = @idSucc, idsuccursale asc, reserve_sur desc, ordre desc;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Priorite> priorite = new List<Priorite>();
                while (reader.Read()) priorite.Add(new Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5), reader.GetInt16(6), reader.GetDecimal(7), (Priorite.ReserveSur)reader.GetInt16(8)));
                reader.Dispose();
                commande.Parameters.Clear();

                decimal qteRestante = qte;
                foreach (Priorite pri in priorite)
                {
                    if (pri.Quantite > qteRestante)
                    {
                        pri.UpdateQteMobile2(commande, pri.Quantite - qteRestante, true, referenceTransaction, idusager, database, address);
                        qteRestante = 0;
                    }
                    else
                    {
                        qteRestante -= pri.Quantite;
                        pri.DeleteMobile2(commande, true, referenceTransaction, idusager, database, address);
                    }
                    if (qteRestante <= 0)
                    {
                        break;
                    }
                }
                ReajusterPrioriteMobile(commande, idStck, param, lstSucc);
            }

            /// <summary>
            /// Deletes only the reservations that link this line to order line idLigneComm, then
            /// refreshes online inventory for idSuccursale and this line.
            /// </summary>
            public void DeletePrioriteParIdLigneComm(int idLigneComm, int idSuccursale, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneComm;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "delete from transactions_priorite where idlignecommande = @idLigneComm and idtransactions_detail = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                // Called after the using block has closed its connection.
                Methodes.UpdateInventaireEnLigne(idSuccursale, null, IdLigneTransaction, database, address);
            }

            /// <summary>
            /// Same targeted delete on the caller's command. The command is also passed on to
            /// UpdateInventaireEnLigne, together with database and address.
            /// </summary>
            public void DeletePrioriteParIdLigneComm2(MySqlCommand commande, int idLigneComm, int idSuccursale, string database = null, string address = null)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneComm;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "delete from transactions_priorite where idlignecommande = @idLigneComm and idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                Methodes.UpdateInventaireEnLigne(idSuccursale, null, IdLigneTransaction, database, address, commande);
            }

            /// <summary>
            /// Deletes the reservations linking this line to transfer line idLigneTransfert. Unlike
            /// DeletePrioriteParIdLigneComm2, the inventory refresh below is given no command,
            /// database or address.
            /// </summary>
            public void DeletePrioriteParIdLigneTransfert(MySqlCommand commande, int idLigneTransfert, int idSuccursale)
            {
                commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = idLigneTransfert;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "delete from transactions_priorite where idtransfert_detail = @idLigneTransfert and idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                Methodes.UpdateInventaireEnLigne(idSuccursale, null, IdLigneTransaction);               
            }

            /// <summary>
            /// Keeps only the line's reservations at idSuccursale and deletes those at every other
            /// branch. No readjustment or inventory refresh follows.
            /// </summary>
            public void DeletePrioriteDifferentDeSuccursale(MySqlCommand commande, int idSuccursale)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.CommandText = "delete from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale <> @idSucc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// True when some order line has sequence_bv equal to this line's id, so the line is
            /// linked to an order; Delete resets that link to 0.
            /// </summary>
            public bool FaitPartieDuneCommande()
            {
                bool partieCommande = false;
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // HasRows is read without advancing the reader; any match counts, and zero
                    // matches give false.
                    partieCommande = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                return partieCommande;
            }

            /// <summary>
            /// Same test on the caller's open command; the reader is disposed so the command can be
            /// reused afterwards.
            /// </summary>
            public bool FaitPartieDuneCommande2(MySqlCommand commande)
            {
                bool partieCommande = false;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idLigneTransac;";
                MySqlDataReader reader = commande.ExecuteReader();
                partieCommande = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();

                return partieCommande;
            }

            /// <summary>
            /// Returns the shopify_id stored on the line, or 0 when the row is missing or the
            /// column is null, so callers cannot tell these cases from a stored 0.
            /// </summary>
            public long GetShopifyID()
            {
                long shopifyID = 0L;
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select shopify_id from transactions_detail where idtransactions_detail = @id;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    if (reader.Read() && !reader.IsDBNull(0)) shopifyID = reader.GetInt64(0);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                return shopifyID;
            }

            /// <summary>
            /// Shared-command variant with the same 0 default; the reader is disposed before
            /// parameters are cleared.
            /// </summary>
            public long GetShopifyID(MySqlCommand commande)
            {
                long shopifyID = 0L;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "select shopify_id from transactions_detail where idtransactions_detail = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                if (reader.Read() && !reader.IsDBNull(0)) shopifyID = reader.GetInt64(0);
                reader.Dispose();
                commande.Parameters.Clear();
                return shopifyID;
            }

            /// <summary>
            /// True when at least one measurement row references this line; limit 1 keeps the check
            /// to a single row.
            /// </summary>
            public bool EstMesurer()
            {
                bool estMesurer = false;
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select idmesure from mesure_detail where idlignetransaction = @idLigneTransac limit 1;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    estMesurer = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                return estMesurer;
            }
            #endregion
        }
    }
}
