/*
 * Reads and updates the database rows tied to one transaction detail line, always keyed by
 * IdLigneTransaction: the amount paid on the installation, the cost lock flag, contractual
 * holdback rows and their billed and reversed links, later-reserve and multi-transaction billing
 * membership, and the reordering of stock priorities. Most checks come in two forms. One form
 * builds its own Connexion and opens and closes the connection itself. The other takes a caller's
 * MySqlCommand whose connection must already be open, so several calls can share one connection.
 * Every method clears Parameters before returning, so the next call can add the same parameter
 * names again.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ControlesRensatix;
using MySqlConnector;


namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Sums montant_paye over the supplier invoice detail rows linked to this line, using
            /// the caller's command, whose connection must already be open. SUM returns one row
            /// even when nothing matches, with NULL in that case. The IsDBNull check turns both
            /// that NULL and a missing row into 0. For example, payments of 150.00 and 50.00 give
            /// 200.00.
            /// </summary>
            public decimal GetMontantInstallationPaye(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                commande.CommandText = "select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();

                decimal montantInstallationPaye = 0;
                if (reader.Read() && !reader.IsDBNull(0))
                    montantInstallationPaye = reader.GetDecimal(0);

                // The reader is disposed before returning because MySqlConnector refuses to run
                // another command on the shared connection while a reader is still open.
                reader.Dispose();

                commande.Parameters.Clear();

                return montantInstallationPaye;
            }

            /// <summary>
            /// Reads cout_geler for this line through a connection built from the given database
            /// and address; when no row matches, the result stays false. If the line is locked and
            /// displayMessage is left true, a warning box is shown before true is returned. The
            /// text is in English or French, chosen by Langue.IsAnglais.
            /// </summary>
            public bool IsCoutGeler(bool displayMessage = true, string database = null, string address = null)
            {
                bool coutBloquer = false;

                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                    // The connection is opened here, before the query, and closed again before the
                    // using block ends.
                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    // The column is read as a 16-bit integer, so Convert.ToBoolean maps 0 to false
                    // and any other value, such as 1, to true.
                    if (reader.Read()) coutBloquer = Convert.ToBoolean(reader.GetInt16(0));

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }

                if (coutBloquer && displayMessage)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "You can not modify or credit this installation because it has been locked by a controller";
                    else message = "Vous ne pouvez pas modifier ou créditer cette installation car elle a été barré pas un contrôleur";
                    MessageBox.Show(message, "Attention");
                }

                return coutBloquer;
            }

            /// <summary>
            /// Same lookup, run on the caller's already-open command. This overload has no
            /// displayMessage switch, so a locked line always shows the warning box.
            /// </summary>
            public bool IsCoutGeler(MySqlCommand commande)
            {
                bool coutBloquer = false;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                if (reader.Read()) coutBloquer = Convert.ToBoolean(reader.GetInt16(0));

                reader.Dispose();

                commande.Parameters.Clear();

                if (coutBloquer)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "You can not modify or credit this installation because it has been locked by a controller";
                    else message = "Vous ne pouvez pas modifier ou créditer cette installation car elle a été barré pas un contrôleur";
                    MessageBox.Show(message, "Attention");
                }

                return coutBloquer;
            }

            /// <summary>
            /// Same lock check as IsCoutGeler on its own connection, but it never shows a message
            /// box and only returns the flag.
            /// </summary>
            public bool IsCoutGelerMobile(string database = null, string address = null)
            {
                bool coutBloquer = false;

                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    if (reader.Read()) coutBloquer = Convert.ToBoolean(reader.GetInt16(0));

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }

                return coutBloquer;
            }

            /// <summary>
            /// Shared-command form of the silent lock check. It needs an open connection and leaves
            /// the command with no parameters afterward.
            /// </summary>
            public bool IsCoutGelerMobile(MySqlCommand commande)
            {
                bool coutBloquer = false;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                if (reader.Read()) coutBloquer = Convert.ToBoolean(reader.GetInt16(0));

                reader.Dispose();

                commande.Parameters.Clear();

                return coutBloquer;
            }

            /// <summary>
            /// Tells whether at least one contractual holdback row belongs to this line. HasRows is
            /// true as soon as the query returns any row, so several rows give the same answer as
            /// one. Like the other holdback methods, it builds its connection with Connexion(true)
            /// instead of a database and address.
            /// </summary>
            public bool RetenueExiste()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select idlignetransaction from transactions_retenue_contractuelle where idlignetransaction = @id;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    bool result = reader.HasRows;

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Shared-command form of the holdback existence check. The caller's connection must
            /// already be open.
            /// </summary>
            public bool RetenueExiste(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select idlignetransaction from transactions_retenue_contractuelle where idlignetransaction = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool result = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();

                return result;
            }

            /// <summary>
            /// Deletes this line's holdback rows only while they are unbilled. Rows with
            /// retenue_facturer other than 0 are kept. When nothing matches, the statement affects
            /// no row and no error is raised.
            /// </summary>
            public void DeleteRetenue()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "delete from transactions_retenue_contractuelle where idlignetransaction = @id and retenue_facturer = 0;";

                    commande.Connection.Open();

                    commande.ExecuteNonQuery();

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Shared-command form of the unbilled holdback delete, with the same retenue_facturer
            /// = 0 guard.
            /// </summary>
            public void DeleteRetenue(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "delete from transactions_retenue_contractuelle where idlignetransaction = @id and retenue_facturer = 0;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Checks the other side of the link: whether this line is stored as the line that
            /// billed some holdback. It matches on idlignetransaction_retenue_facturer, not on
            /// idlignetransaction.
            /// </summary>
            public bool RetenueFacturerExiste()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select idlignetransaction_retenue_facturer from transactions_retenue_contractuelle where idlignetransaction_retenue_facturer = @id;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    bool result = reader.HasRows;

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Shared-command form of the billed holdback check.
            /// </summary>
            public bool RetenueFacturerExiste(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select idlignetransaction_retenue_facturer from transactions_retenue_contractuelle where idlignetransaction_retenue_facturer = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool result = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();

                return result;
            }

            public void DeleteRetenueFacturer(int idLigneTransactionRenverser)
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idRenverser", DbType.Int32).Value = idLigneTransactionRenverser;

                    commande.CommandText = "update transactions_retenue_contractuelle set retenue_facturer = 0, idfacture_retenue_facturer = null, idlignetransaction_retenue_facturer = null, idlignetransaction_retenue_facturer_renverser = @idRenverser where idlignetransaction_retenue_facturer = @id;";

                    commande.Connection.Open();

                    commande.ExecuteNonQuery();

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Shared-command form of the billing undo. The argument is written to the _renverser
            /// column exactly as in the other overload.
            /// </summary>
            public void DeleteRetenueFacturer(MySqlCommand commande, int idLigneTransactionRenverser)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idRenverser", DbType.Int32).Value = idLigneTransactionRenverser;

                commande.CommandText = "update transactions_retenue_contractuelle set retenue_facturer = 0, idfacture_retenue_facturer = null, idlignetransaction_retenue_facturer = null, idlignetransaction_retenue_facturer_renverser = @idRenverser where idlignetransaction_retenue_facturer = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Tells whether some holdback row was unbilled by a reversal that stored this line as
            /// the reversing line, that is, whose _renverser column equals this id.
            /// </summary>
            public bool RetenueRenverserExiste()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select idlignetransaction_retenue_facturer_renverser from transactions_retenue_contractuelle where idlignetransaction_retenue_facturer_renverser = @id;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    bool result = reader.HasRows;

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Shared-command form of the reversed holdback check.
            /// </summary>
            public bool RetenueRenverserExiste(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select idlignetransaction_retenue_facturer_renverser from transactions_retenue_contractuelle where idlignetransaction_retenue_facturer_renverser = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool result = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();

                return result;
            }

            public void RetenueRenverserRefacturer(int idLigneTransactionReFacturer, int idFacture)
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idRefacturer", DbType.Int32).Value = idLigneTransactionReFacturer;
                    commande.Parameters.Add("@idFact", DbType.Int32).Value = idFacture;

                    commande.CommandText = "update transactions_retenue_contractuelle set retenue_facturer = 1, idfacture_retenue_facturer = @idFact, idlignetransaction_retenue_facturer = @idRefacturer where idlignetransaction_retenue_facturer_renverser = @id;";

                    commande.Connection.Open();

                    commande.ExecuteNonQuery();

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Shared-command form of the rebilling update, with the same three parameters and the
            /// same match on the _renverser column.
            /// </summary>
            public void RetenueRenverserRefacturer(MySqlCommand commande, int idLigneTransactionReFacturer, int idFacture)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idRefacturer", DbType.Int32).Value = idLigneTransactionReFacturer;
                commande.Parameters.Add("@idFact", DbType.Int32).Value = idFacture;

                commande.CommandText = "update transactions_retenue_contractuelle set retenue_facturer = 1, idfacture_retenue_facturer = @idFact, idlignetransaction_retenue_facturer = @idRefacturer where idlignetransaction_retenue_facturer_renverser = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Tells whether this line has any row in transactions_rappel. Like IsCoutGeler, it
            /// builds its Connexion from the database and address, not with Connexion(true).
            /// </summary>
            public bool EstEnReserveUlterieure(string database = null, string address = null)
            {
                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select idlignetransaction from transactions_rappel where idlignetransaction = @idLigneTransac;";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();
                    bool result = reader.HasRows;

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Shared-command form of the transactions_rappel check.
            /// </summary>
            public bool EstEnReserveUlterieure(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select idlignetransaction from transactions_rappel where idlignetransaction = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool result = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();

                return result;
            }

            /// <summary>
            /// Tells whether this line belongs to a multi-transaction billing that has an invoice
            /// not marked as reversed. The join keeps only invoices with renverse null, so a line
            /// billed only on reversed invoices gives false. LIMIT 1 is enough because only the
            /// presence of a row is tested.
            /// </summary>
            public bool EstFacturerMultiTransaction()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "select dtl.iddetail from facturation_multitransaction_detail as dtl join transactions_facture as f on f.idmultitransaction = dtl.idmultitransaction and f.renverse is null where dtl.idlignetransaction = @id limit 1";

                    commande.Connection.Open();

                    MySqlDataReader reader = commande.ExecuteReader();

                    bool result = reader.HasRows;

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Shared-command form of the multi-transaction billing check.
            /// </summary>
            public bool EstFacturerMultiTransaction(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                commande.CommandText = "select dtl.iddetail from facturation_multitransaction_detail as dtl join transactions_facture as f on f.idmultitransaction = dtl.idmultitransaction and f.renverse is null where dtl.idlignetransaction = @id limit 1";

                MySqlDataReader reader = commande.ExecuteReader();

                bool result = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();

                return result;
            }

            /// <summary>
            /// Renumbers the priorities held on stock idStck, branch by branch, and upgrades their
            /// reservation type where stock allows. It first loads, for each active branch, the
            /// stock on hand and on order, the quantities priorities already hold, and the quantity
            /// in transfer. It then makes one pass per reservation type, reading the matching
            /// priorities and rewriting each one's ordre and reserve_sur on the same open
            /// connection.
            /// </summary>
            private void ReajusterPriorite(int idStck)
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand commande = laConnexion.MySqlCommande;

                    Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>> ordreSuccursales = new Dictionary<int, Dictionary<Transaction.Priorite.ReserveSur, int>>();
                    Dictionary<int, decimal> stockTransfert = new Dictionary<int, decimal>();
                    Dictionary<int, GetDatabase.StructInventaire> stockInventaires = new Dictionary<int, GetDatabase.StructInventaire>();
                    Dictionary<int, GetDatabase.StructPriorite> prioriteQte = new Dictionary<int, GetDatabase.StructPriorite>();

                    // Only branches with statut set are loaded. Every later lookup by
                    // priorite.IdSuccursale has no fallback, so each priority read must belong to
                    // one of these branches.
                    foreach (Succursale succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                    {
                        stockInventaires.Add(succ.numero, Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(idStck, succ.numero, true));
                        prioriteQte.Add(succ.numero, Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParStckEtSucc(idStck, succ.numero));
                        stockTransfert.Add(succ.numero, Singleton.GetInstance.GetDatabase.GetInventaire.GetQteEnTransfertParStckEtSucc(idStck, succ.numero));

                        ordreSuccursales.Add(succ.numero, new Dictionary<Priorite.ReserveSur, int>());

                        // Each branch gets one order counter per reservation type, starting at 0.
                        // The counters are shared by all the passes below, so numbers given to a
                        // type in one pass continue from those given in earlier passes.
                        foreach (Transaction.Priorite.ReserveSur reserve in Transaction.Priorite.GetLstEnum()) ordreSuccursales[succ.numero].Add(reserve, 0);
                    }

                    // Parameters are declared once and only their values change inside the loops.
                    // Only @ordre, @reserveSur and @idPriorite are used by sqlPriorite.
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32);
                    commande.Parameters.Add("@reserveSur", MySqlDbType.Int32);
                    commande.Parameters.Add("@idPriorite", MySqlDbType.Int32);
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal);
                    commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                    string sqlPriorite = "update transactions_priorite set ordre = @ordre, reserve_sur = @reserveSur where idtransactions_priorite = @idPriorite;";

                    commande.Connection.Open();

                    foreach (Priorite.ReserveSur reserve in Priorite.GetLstEnum())
                    {
                        commande.Parameters["@reserveSur"].Value = (int)reserve;

                        // Takes the priorities of every line on this stock for one reservation
                        // type. Priorities tied to an order whose referencerensatix is positive are
                        // left out. Sorting by branch and current order keeps the existing
                        // relative order when the rows are renumbered.
                        commande.CommandText = "select p.* from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = " +
                                               "dtl.idtransactions_detail and p.reserve_sur = @reserveSur left join detail_commande as dtlComm on " +
                                               "dtlComm.idLigneCommande = p.idlignecommande left join commande c on c.id = dtlComm.idcommande where " +
                                               "dtl.idstock = @idStck and (c.id is null or c.referencerensatix <= 0) order by p.idsuccursale, p.ordre;";

                        MySqlDataReader reader = commande.ExecuteReader();

                        List<Transaction.Priorite> priorites = new List<Priorite>();

                        while (reader.Read())
                        {
                            // Columns 2 and 3 may be NULL, so they are read into nullable ids. The
                            // other columns are read directly, and GetInt32 or GetDecimal would
                            // throw on a NULL there.
                            int? idLigne = null;
                            if (!reader.IsDBNull(2)) idLigne = reader.GetInt32(2);

                            int? idTransfert = null;
                            if (!reader.IsDBNull(3)) idTransfert = reader.GetInt32(3);

                            Transaction.Priorite priorite = new Transaction.Priorite(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(4), reader.GetDateTime(5),
                                                                                     reader.GetInt16(6), reader.GetDecimal(7), (Transaction.Priorite.ReserveSur)reader.GetInt16(8))
                                                                                     { IdLigneCommande = idLigne, IdLigneTransfert = idTransfert };

                            priorites.Add(priorite);
                        }

                        // All rows are read into the list and the reader is closed before any
                        // update runs, because the updates use the same command and connection.
                        reader.Close();

                        foreach (Priorite priorite in priorites)
                        {
                            // @reserveSur is set back to this pass's type for each priority,
                            // because the previous priority in the pass may have switched it to
                            // inventaire or commande for its own update.
                            commande.Parameters["@reserveSur"].Value = (int)reserve;
                            commande.Parameters["@idPriorite"].Value = priorite.IdPriorite;

                            int idSuccursale = priorite.IdSuccursale;

                            // Each available quantity is the branch's stock minus what priorities
                            // already hold. It stays 0 when the stock is not positive or is
                            // already fully held. For example, enmain 12 with 8 held gives 4,
                            // while enmain 12 with 15 held gives 0. These values are recomputed
                            // for every priority from prioriteQte, so what one priority takes
                            // reduces what the next priority of the same branch can get.
                            decimal quantiteQueDispoInventaire = 0;
                            decimal quantiteCommandeQueDispo = 0;
                            decimal quantiteTransfertQueDispo = 0;

                            if (stockInventaires[idSuccursale].enmain > 0 && prioriteQte[idSuccursale].enmain < stockInventaires[idSuccursale].enmain) quantiteQueDispoInventaire = stockInventaires[idSuccursale].enmain - prioriteQte[idSuccursale].enmain;

                            if (stockInventaires[idSuccursale].encommande > 0 && prioriteQte[idSuccursale].encommande < stockInventaires[idSuccursale].encommande) quantiteCommandeQueDispo = stockInventaires[idSuccursale].encommande - prioriteQte[idSuccursale].encommande;

                            if (stockTransfert[idSuccursale] > 0 && prioriteQte[idSuccursale].entransfert < stockTransfert[idSuccursale]) quantiteTransfertQueDispo = stockTransfert[idSuccursale] - prioriteQte[idSuccursale].entransfert;

                            // quantiteBase is the part of this priority still to be placed. In
                            // every case of the switch below it ends at 0 once the row has been
                            // written.
                            decimal quantiteBase = priorite.Quantite;

                            switch (reserve)
                            {
                                // Unreserved priorities try stock on hand first, then stock on
                                // order, and keep aucun for whatever is left. Example: quantity
                                // 10, with 4 available on hand and 10 on order. The on-hand step
                                // takes 4 into the counter and tallies without writing the row,
                                // leaving 6. The 6 fits on order, so the row is written as
                                // commande with the next commande number.
                                case Priorite.ReserveSur.aucun:

                                    // When stock on hand covers the whole quantity, the row is
                                    // switched to inventaire with the next inventaire number. The
                                    // tallies move the quantity from aucune to enmain.
                                    if (quantiteQueDispoInventaire > 0 && quantiteQueDispoInventaire >= quantiteBase)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire]++;
                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.enmain += quantiteBase;
                                        data.aucune -= quantiteBase;
                                        // The modified copy is stored back so that later
                                        // priorities of this branch see the updated tallies.
                                        prioriteQte[idSuccursale] = data;

                                        commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire];
                                        commande.Parameters["@reserveSur"].Value = (int)Priorite.ReserveSur.inventaire;
                                        commande.CommandText = sqlPriorite;
                                        commande.ExecuteNonQuery();

                                        quantiteBase = 0;
                                    }
                                    else if (quantiteQueDispoInventaire > 0 && quantiteQueDispoInventaire < quantiteBase)
                                    {
                                        // On a partial fit only the counter and the tallies
                                        // change. The row is not written here, and the remainder
                                        // goes on to the check against stock on order.
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire]++;
                                        quantiteBase -= quantiteQueDispoInventaire;
                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.enmain += quantiteQueDispoInventaire;
                                        data.aucune -= quantiteQueDispoInventaire;
                                        prioriteQte[idSuccursale] = data;
                                    }

                                    // Only what is left after the on-hand step is tried against
                                    // stock on order, with the same full-fit and partial-fit
                                    // cases.
                                    if (quantiteBase > 0 && quantiteCommandeQueDispo > 0 && quantiteCommandeQueDispo >= quantiteBase)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.commande]++;
                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.encommande += quantiteBase;
                                        data.aucune -= quantiteBase;
                                        prioriteQte[idSuccursale] = data;

                                        commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.commande];
                                        commande.Parameters["@reserveSur"].Value = (int)Priorite.ReserveSur.commande;
                                        commande.CommandText = sqlPriorite;
                                        commande.ExecuteNonQuery();

                                        quantiteBase = 0;
                                    }
                                    else if (quantiteBase > 0  && quantiteCommandeQueDispo > 0 && quantiteCommandeQueDispo < quantiteBase)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.commande]++;
                                        quantiteBase -= quantiteCommandeQueDispo;
                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.encommande += quantiteCommandeQueDispo;
                                        data.aucune -= quantiteCommandeQueDispo;
                                        prioriteQte[idSuccursale] = data;
                                    }

                                    // Any remainder keeps the row as aucun, since @reserveSur
                                    // still holds this pass's type, and gives it the next aucun
                                    // number. The row's stored quantity is not changed by this
                                    // update. With nothing available on hand or on order, this is
                                    // the only write for the priority.
                                    if (quantiteBase > 0)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.aucun]++;

                                        commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.aucun];
                                        commande.Parameters["@qte"].Value = quantiteBase;
                                        commande.CommandText = sqlPriorite;
                                        commande.ExecuteNonQuery();

                                        quantiteBase = 0;
                                    }

                                    break;

                                // Priorities reserved on order only try stock on hand. A full fit
                                // switches the row to inventaire and moves the quantity from
                                // encommande to enmain in the tallies. Otherwise the row stays
                                // commande and gets the next commande number.
                                case Priorite.ReserveSur.commande:

                                    if (quantiteQueDispoInventaire > 0 && quantiteQueDispoInventaire >= quantiteBase)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire]++;

                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.enmain += quantiteBase;
                                        data.encommande -= quantiteBase;
                                        prioriteQte[idSuccursale] = data;

                                        commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire];
                                        commande.Parameters["@reserveSur"].Value = (int)Priorite.ReserveSur.inventaire;
                                        commande.CommandText = sqlPriorite;
                                        commande.ExecuteNonQuery();

                                        quantiteBase = 0;
                                    }
                                    else if (quantiteQueDispoInventaire > 0 && quantiteQueDispoInventaire < quantiteBase)
                                    {
                                        // As in the unreserved case, a partial fit only changes
                                        // the counter and the tallies before the row is renumbered
                                        // as commande.
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire]++;
                                        quantiteBase -= quantiteQueDispoInventaire;
                                        GetDatabase.StructPriorite data = prioriteQte[idSuccursale];
                                        data.enmain += quantiteQueDispoInventaire;
                                        data.encommande -= quantiteQueDispoInventaire;
                                        prioriteQte[idSuccursale] = data;
                                    }

                                    if (quantiteBase > 0)
                                    {
                                        ordreSuccursales[idSuccursale][Priorite.ReserveSur.commande]++;

                                        commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.commande];
                                        commande.Parameters["@qte"].Value = quantiteBase;
                                        commande.CommandText = sqlPriorite;
                                        commande.ExecuteNonQuery();

                                        quantiteBase = 0;
                                    }

                                    break;

                                // Priorities already reserved on hand are only renumbered. Their
                                // type stays inventaire because @reserveSur was set back to it for
                                // this priority.
                                case Priorite.ReserveSur.inventaire:

                                    ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire]++;

                                    commande.Parameters["@ordre"].Value = ordreSuccursales[idSuccursale][Priorite.ReserveSur.inventaire];
                                    commande.CommandText = sqlPriorite;
                                    commande.ExecuteNonQuery();

                                    quantiteBase = 0;

                                    break;
                            }
                        }
                    }

                    // The connection is closed once every pass has run, and the declared
                    // parameters are cleared from the command.
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
        }
    }
}
