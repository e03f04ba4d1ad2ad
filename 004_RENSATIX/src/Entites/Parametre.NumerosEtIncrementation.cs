/*
 * Hands out sequential numbers kept as counters in row 1 of the parametre table, and reads and
 * writes a few other settings in that same row. Each allocator reads the counter with SELECT ...
 * FOR UPDATE, writes the value plus one, and returns the value it read. The allocators come in
 * three forms. Some open their own Connexion and commit. Some take a caller's open command, start
 * their own transaction on its connection and commit it. Those ending in AvecMySqlTransaction join
 * the caller's transaction and leave the commit to the caller. Invoice numbers first reuse the
 * lowest entry in facture_inutilise before advancing the counter. The static getters at the end
 * share one static connexion field.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        //UPDATING
        public void UpdateNoFacture()
        {
            // Writes the in-memory noFacture value over the invoice counter in row 1, so the next
            // number GetProchainNoFactureEtIncrementer takes from parametre is this value. It runs
            // as a plain statement with no transaction or row lock, unlike the allocators below.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                // The row is always numero 1, the only parametre row that any method here reads or
                // writes by number.
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = noFacture;
                // If no row has numero 1, the statement changes nothing. The affected-row count
                // from ExecuteNonQuery is not looked at, so no error comes back in that case.
                commande.CommandText = "update parametre set nofacture = @num where numero = @idParam;";
                // The connection is opened just for this one statement and closed right after, so
                // nothing stays open between calls.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void UpdateNoBonRetourClient()
        {
            // Stores NoBonRetourClient as the customer-return counter.
            // GetProchainNoBonRetourClient reads and advances the same column, so writing 500 here
            // makes its next call return 500 and store 501.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = NoBonRetourClient;
                commande.CommandText = "update parametre set no_bon_retour_client = @num where numero = @idParam;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void UpdateNbrJoursRappelTache(string database = null, string address = null)
        {
            // database and address go straight to the Connexion constructor. Both are null when
            // the caller leaves them out.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                // NbreJoursEnvoiRappelTaches is bound as Int32 and stored in
                // nbr_jours_rappel_tache of row 1. Nothing here checks its range, so zero or a
                // negative count is written as given.
                commande.Parameters.Add("@nbr", MySqlDbType.Int32).Value = NbreJoursEnvoiRappelTaches;
                commande.CommandText = @"UPDATE parametre SET nbr_jours_rappel_tache = @nbr WHERE numero = @idParam;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void UpdateNbrJoursRappelObs(string database = null, string address = null)
        {
            // Same steps as UpdateNbrJoursRappelTache, but it writes
            // NbreJoursEnvoiRappelObservation into nbr_jours_rappel_obs.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@nbr", MySqlDbType.Int32).Value = NbreJoursEnvoiRappelObservation;
                commande.CommandText = @"UPDATE parametre SET nbr_jours_rappel_obs = @nbr WHERE numero = @idParam;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void UpdateIdProduitSurchargeAchat()
        {
            // Stores IdProduitSurchargeAchat as an Int32 in idproduit_surcharge_achat of row 1.
            // Nothing checks here that a product with that id exists.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduitSurchargeAchat;
                commande.CommandText = "UPDATE parametre SET idproduit_surcharge_achat = @idProd WHERE numero = @idParam;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        #region UpdateNoTransaction
        //inside a transaction
        public static int GetProchainTransactionEtIncrementer()
        {
            // Allocates the next transaction number on a connection opened and closed inside this
            // method. If the stored counter is 41, the call returns 41 and leaves 42 in the table,
            // all inside one committed transaction.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                // BeginTransaction needs the connection opened on the line above. Both commands
                // below are created with this transaction, so they share its locks.
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoTransaction = 0;

                    // FOR UPDATE locks row 1 until the transaction ends. A second caller running
                    // the same SELECT waits at this point and then reads the already advanced
                    // value, so two callers never get the same number.
                    using (MySqlCommand read = new MySqlCommand("SELECT NoTransaction FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        // A missing row 1 gives null and a NULL column gives DBNull. In either
                        // case no UPDATE runs and nothing has been committed, so the counter is
                        // unchanged when the exception reaches the caller.
                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - NoTransaction table parametre");
                        }

                        // Convert.ToInt32 throws OverflowException if the stored value does not
                        // fit in an int.
                        NoTransaction = Convert.ToInt32(obj);
                    }

                    //NOTE: let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoTransaction = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        // The new value is computed from the number read under the lock, not by
                        // the server, so the read and this write must stay in the same transaction
                        // for the count to stay consistent.
                        update.Parameters.AddWithValue("@next", NoTransaction + 1);
                        update.ExecuteNonQuery();
                    }

                    // The commit makes the new counter visible and releases the row lock taken by
                    // the SELECT. Closing the connection comes only after that.
                    Transaction.Commit();
                    commande.Connection.Close();

                    // The value returned is the one read, before the increment. The table now
                    // holds this value plus one.
                    return NoTransaction;
                }
            }
        }

        public static int GetProchainTransactionEtIncrementer(MySqlCommand commande)
        {
            // The command's connection must already be open, because nothing here opens it. This
            // overload starts and commits its own transaction on that connection. The number is
            // therefore used up at commit, even if the caller's later work fails. On success the
            // connection is left open for the caller.
            using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
            {
                int NoTransaction = 0;

                using (MySqlCommand read = new MySqlCommand("SELECT NoTransaction FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, Transaction))
                {
                    object obj = read.ExecuteScalar();

                    if (obj == null || obj == DBNull.Value)
                    {
                        // On this failure path the caller's connection is closed before the throw,
                        // so the caller must reopen it before running anything else on it.
                        commande.Connection.Close();
                        throw new InvalidOperationException("uncommit - NoTransaction table parametre");
                    }

                    NoTransaction = Convert.ToInt32(obj);
                }

                using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoTransaction = @next WHERE Numero = 1;", commande.Connection, Transaction))
                {
                    update.Parameters.AddWithValue("@next", NoTransaction + 1);
                    update.ExecuteNonQuery();
                }

                Transaction.Commit();
                return NoTransaction;
            }
        }

        public static int GetProchainTransactionEtIncrementerAvecMySqlTransaction(MySqlCommand commande)
        {
            // Runs both statements in the caller's transaction, commande.Transaction, and commits
            // nothing. The increment and the row lock last until the caller commits or rolls back,
            // and a rollback puts the counter back. If commande.Transaction is null, each
            // statement runs on its own under the server's default autocommit, and the lock ends
            // right after the SELECT.
            int NoTransaction = 0;
            using (MySqlCommand read = new MySqlCommand("SELECT NoTransaction FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, commande.Transaction))
            {
                object obj = read.ExecuteScalar();

                if (obj == null || obj == DBNull.Value)
                {
                    // Closing the connection ends the caller's transaction without a commit, so
                    // the caller's earlier uncommitted statements on it are lost as well.
                    commande.Connection.Close();
                    throw new InvalidOperationException("uncommit - NoTransaction table parametre");
                }

                NoTransaction = Convert.ToInt32(obj);
            }

            using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoTransaction = @next WHERE Numero = 1;", commande.Connection, commande.Transaction))
            {
                update.Parameters.AddWithValue("@next", NoTransaction + 1);
                update.ExecuteNonQuery();
            }

            return NoTransaction;
        }

        public static int GetProchainTransactionEtIncrementerMobile(string database = null, string address = null)
        {
            // Same steps as the parameterless GetProchainTransactionEtIncrementer, except that the
            // Connexion is built from database and address.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoTransaction = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT NoTransaction FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - NoTransaction table parametre");
                        }

                        NoTransaction = Convert.ToInt32(obj);
                    }

                    //NOTE: let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoTransaction = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoTransaction + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoTransaction;
                }
            }
        }
        #endregion

        #region Facture
        //inside a Transaction
        public static int GetProchainNoFactureEtIncrementer()
        {
            // Allocates an invoice number in two ways. First it reuses the lowest number parked in
            // facture_inutilise. Only when that table is empty does it take NoFacture from row 1
            // and advance it. Both ways run in one transaction on a connection opened here.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    // This one command object runs every statement below, so it is bound to the
                    // transaction once here. Without this, its statements would not run inside the
                    // transaction that holds the locks.
                    commande.Transaction = Transaction;

                    // do check if some number are available from the table
                    int numero;

                    // Takes the smallest number in facture_inutilise and locks that row, so two
                    // callers cannot both take it. Example: with 12 and 17 in the table and
                    // NoFacture at 300, one call returns 12. The next returns 17. The one after
                    // that returns 300 and stores 301.
                    commande.CommandText = "SELECT facture FROM facture_inutilise ORDER BY facture LIMIT 1 FOR UPDATE;";

                    object result = commande.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        numero = Convert.ToInt32(result);

                        //we delete them
                        commande.CommandText = "DELETE FROM facture_inutilise WHERE facture = @facture;";
                        // Clear drops any parameter left on the shared command before @facture is
                        // bound, so the DELETE has only this one parameter.
                        commande.Parameters.Clear();
                        commande.Parameters.AddWithValue("@facture", numero);
                        // Deleting the number in the same transaction that reads it means it
                        // leaves the pool exactly when it is handed out.
                        commande.ExecuteNonQuery();

                        // On this branch the NoFacture counter in parametre is neither read nor
                        // changed.
                        Transaction.Commit();
                        commande.Connection.Close();
                        return numero;
                    }
                    else
                    { //table empty, let's grab a new one
                        // Reached when facture_inutilise returned no row. Row 1 is then locked in
                        // the same way the transaction counter is.
                        commande.CommandText = "SELECT NoFacture FROM parametre WHERE Numero = 1 FOR UPDATE;";

                        object obj = commande.ExecuteScalar();

                        // Nothing has been committed at this point, so neither table has changed
                        // when the exception escapes.
                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - NoFacture table parametre");
                        }

                        numero = Convert.ToInt32(obj);

                        //let's update the row
                        commande.CommandText = "UPDATE parametre SET NoFacture = @next WHERE Numero = 1;";
                        commande.Parameters.Clear();
                        // The stored counter moves one past the number returned. For example,
                        // reading 300 stores 301 and returns 300.
                        commande.Parameters.AddWithValue("@next", numero + 1);
                        commande.ExecuteNonQuery();

                        Transaction.Commit();
                        commande.Connection.Close();
                        return numero;
                    }
                }
            }
        }

        public static int GetProchainNoFactureEtIncrementerMobile(string database = null, string address = null)
        {
            // Same steps as GetProchainNoFactureEtIncrementer, pool first and counter second, with
            // the Connexion built from database and address.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    commande.Transaction = Transaction;

                    //do check if some number are available from the table
                    int numero;

                    commande.CommandText = "SELECT facture FROM facture_inutilise ORDER BY facture LIMIT 1 FOR UPDATE;";

                    object result = commande.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        numero = Convert.ToInt32(result);

                        //we delete them
                        commande.CommandText = "DELETE FROM facture_inutilise WHERE facture = @facture;";
                        commande.Parameters.Clear();
                        commande.Parameters.AddWithValue("@facture", numero);
                        commande.ExecuteNonQuery();

                        Transaction.Commit();
                        commande.Connection.Close();
                        return numero;
                    }
                    else
                    { // table empty, let's grab a new one
                        commande.CommandText = "SELECT NoFacture FROM parametre WHERE Numero = 1 FOR UPDATE;";

                        object obj = commande.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - NoFacture table parametre");
                        }

                        numero = Convert.ToInt32(obj);

                        //NOTE: let's update the row
                        commande.CommandText = "UPDATE parametre SET NoFacture = @next WHERE Numero = 1;";
                        commande.Parameters.Clear();
                        commande.Parameters.AddWithValue("@next", numero + 1);
                        commande.ExecuteNonQuery();

                        Transaction.Commit();
                        commande.Connection.Close();
                        return numero;
                    }
                }
            }
        }

        public static int GetProchainNoFactureEtIncrementer(MySqlCommand commande)
        {
            // Works on the caller's already open connection but uses its own transaction and its
            // own command object. The caller's commande therefore keeps its text and parameters.
            // The transaction is committed here, so the number is used up even if the caller's
            // work fails later.
            using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
            {
                using (MySqlCommand write = new MySqlCommand(commande.Connection, Transaction))
                {
                    // do check if some number are available from the table
                    int numero;

                    write.CommandText = "SELECT facture FROM facture_inutilise ORDER BY facture LIMIT 1 FOR UPDATE;";

                    object result = write.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        numero = Convert.ToInt32(result);

                        //we delete them
                        write.CommandText = "DELETE FROM facture_inutilise WHERE facture = @facture;";
                        // write is a new command, so this Clear only matters for the later
                        // statements that reuse it.
                        write.Parameters.Clear();
                        write.Parameters.AddWithValue("@facture", numero);
                        write.ExecuteNonQuery();

                        Transaction.Commit();
                        return numero;
                    }
                    else
                    { //table empty, let's grab a new one
                        write.CommandText = "SELECT NoFacture FROM parametre WHERE Numero = 1 FOR UPDATE;";

                        object obj = write.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            // This closes the caller's connection, not a private one. The caller
                            // must reopen it before using it again.
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - NoFacture table parametre");
                        }

                        numero = Convert.ToInt32(obj);

                        //let's update the row
                        write.CommandText = "UPDATE parametre SET NoFacture = @next WHERE Numero = 1;";
                        write.Parameters.Clear();
                        write.Parameters.AddWithValue("@next", numero + 1);
                        write.ExecuteNonQuery();

                        Transaction.Commit();
                        return numero;
                    }
                }
            }
        }

        public static int GetProchainNoFactureEtIncrementerAvecMySqlTransaction(MySqlCommand commande)
        {
            // Joins commande.Transaction and commits nothing. Removing the number from the pool or
            // advancing the counter becomes permanent only with the caller's commit. A rollback
            // puts the number back into facture_inutilise or restores NoFacture.
            using (MySqlCommand write = new MySqlCommand(commande.Connection, commande.Transaction))
            {
                // do check if some number are available from the table
                int numero;

                write.CommandText = "SELECT facture FROM facture_inutilise ORDER BY facture LIMIT 1 FOR UPDATE;";

                object result = write.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    numero = Convert.ToInt32(result);

                    //we delete them
                    write.CommandText = "DELETE FROM facture_inutilise WHERE facture = @facture;";
                    write.Parameters.Clear();
                    write.Parameters.AddWithValue("@facture", numero);
                    write.ExecuteNonQuery();

                    // No commit happens on this return. The lock on the deleted pool row stays
                    // held until the caller's transaction ends.
                    return numero;
                }
                else
                { //table empty, let's grab a new one
                    write.CommandText = "SELECT NoFacture FROM parametre WHERE Numero = 1 FOR UPDATE;";

                    object obj = write.ExecuteScalar();

                    if (obj == null || obj == DBNull.Value)
                    {
                        // Closing the connection ends the caller's transaction uncommitted, which
                        // drops its earlier work along with this call.
                        commande.Connection.Close();
                        throw new InvalidOperationException("uncommit - NoFacture table parametre");
                    }

                    numero = Convert.ToInt32(obj);

                    //let's update the row
                    write.CommandText = "UPDATE parametre SET NoFacture = @next WHERE Numero = 1;";
                    write.Parameters.Clear();
                    write.Parameters.AddWithValue("@next", numero + 1);
                    write.ExecuteNonQuery();

                    return numero;
                }
            }
        }
        #endregion

        #region Commande Commande
        public static int GetProchainCommandeEtIncrementer()
        {
            // Allocates the next NoBonCommande with the same read, lock, increment and commit
            // steps as the transaction counter, on a connection opened and closed here. If the
            // counter is 41, the call returns 41 and stores 42.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoBonCommande = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT NoBonCommande FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            // No update ran and nothing was committed, so NoBonCommande is
                            // unchanged when the exception escapes.
                            throw new InvalidOperationException("uncommit - NoBonCommande table parametre");
                        }

                        NoBonCommande = Convert.ToInt32(obj);
                    }

                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoBonCommande = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoBonCommande + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoBonCommande;
                }
            }
        }

        public static int GetProchainCommandeEtIncrementer2(MySqlCommand commande)
        {
            // The caller's connection must be open. This overload begins and commits its own
            // transaction on it, and leaves the connection open on success.
            using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
            {
                int NoBonCommande = 0;

                using (MySqlCommand read = new MySqlCommand("SELECT NoBonCommande FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, Transaction))
                {
                    object obj = read.ExecuteScalar();

                    if (obj == null || obj == DBNull.Value)
                    {
                        commande.Connection.Close();
                        // The caller's connection is closed before the throw.
                        throw new InvalidOperationException("uncommit - NoBonCommande table parametre");
                    }

                    NoBonCommande = Convert.ToInt32(obj);
                }

                using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoBonCommande = @next WHERE Numero = 1;", commande.Connection, Transaction))
                {
                    update.Parameters.AddWithValue("@next", NoBonCommande + 1);
                    update.ExecuteNonQuery();
                }

                Transaction.Commit();
                return NoBonCommande;
            }
        }
        #endregion

        #region NoStock
        //inside a Transaction
        public static int GetProchainNoStockEtIncrementer(string database = null, string address = null)
        {
            // Allocates the next NoStock on a Connexion built from database and address, with the
            // lock held from the SELECT until the commit.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoStock = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT NoStock FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            throw new InvalidOperationException("uncommit - nostock table parametre");
                        }

                        // An OverflowException here also leaves the counter unchanged, since the
                        // UPDATE has not run yet.
                        NoStock = Convert.ToInt32(obj);
                    }

                    //let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoStock = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoStock + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoStock;
                }
            }
        }

        public static int GetProchainNoStockEtIncrementer2(MySqlCommand commande)
        {
            // The caller's connection must be open. This overload starts and commits its own
            // transaction, so the stock number is used up at return whatever the caller does next.
            using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
            {
                int NoStock = 0;

                using (MySqlCommand read = new MySqlCommand("SELECT NoStock FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, Transaction))
                {
                    object obj = read.ExecuteScalar();

                    if (obj == null || obj == DBNull.Value)
                    {
                        commande.Connection.Close();
                        // The caller's connection is closed before the throw.
                        throw new InvalidOperationException("uncommit - nostock table parametre");
                    }

                    NoStock = Convert.ToInt32(obj);
                }

                using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoStock = @next WHERE Numero = 1;", commande.Connection, Transaction))
                {
                    update.Parameters.AddWithValue("@next", NoStock + 1);
                    update.ExecuteNonQuery();
                }

                Transaction.Commit();
                return NoStock;
            }
        }

        public static int GetProchainNoStockEtIncrementerAvecMySqlTransaction(MySqlCommand commande)
        {
            // Runs in commande.Transaction without committing. NoStock stays locked and
            // unconfirmed until the caller commits or rolls back, and a rollback restores the
            // counter.
            int NoStock = 0;

            using (MySqlCommand read = new MySqlCommand("SELECT NoStock FROM parametre WHERE Numero = 1 FOR UPDATE;", commande.Connection, commande.Transaction))
            {
                object obj = read.ExecuteScalar();

                if (obj == null || obj == DBNull.Value)
                {
                    commande.Connection.Close();
                    // Closing the connection also ends the caller's uncommitted transaction.
                    throw new InvalidOperationException("uncommit - nostock table parametre");
                }

                NoStock = Convert.ToInt32(obj);
            }

            using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoStock = @next WHERE Numero = 1;", commande.Connection, commande.Transaction))
            {
                update.Parameters.AddWithValue("@next", NoStock + 1);
                update.ExecuteNonQuery();
            }

            return NoStock;
        }

        #endregion

        #region NoAppelService
        //inside a Transaction
        public static int GetProchainNoAppelService(string database = null, string address = null)
        {
            // Allocates the next NoAppelService in its own committed transaction. The Connexion is
            // built from database and address.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoAppelService = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT NoAppelService FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            // Nothing was committed before this point, so NoAppelService is
                            // unchanged.
                            throw new InvalidOperationException("uncommit - NoAppelService table parametre");
                        }

                        NoAppelService = Convert.ToInt32(obj);
                    }

                    //NOTE: let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoAppelService = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoAppelService + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoAppelService;
                }
            }
        }
        #endregion

        #region NoRequisition
        //inside a Transaction
        public static int GetProchainNoRequisition(string database = null, string address = null)
        {
            // Allocates the next NoBonRequisition in its own committed transaction, with the row
            // locked from the read until the commit.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoBon = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT NoBonRequisition FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            // The counter is unchanged when this exception escapes, since the
                            // UPDATE has not run.
                            throw new InvalidOperationException("uncommit - NoBonRequisition table parametre");
                        }

                        NoBon = Convert.ToInt32(obj);
                    }

                    //Note: let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET NoBonRequisition = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoBon + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoBon;
                }
            }
        }
        #endregion

        #region NoBonRetourClient
        public static int GetProchainNoBonRetourClient(string database = null, string address = null)
        {
            // Allocates the next no_bon_retour_client. UpdateNoBonRetourClient writes the same
            // column without a lock, and the value it stores is the next number returned here.
            using (Connexion connexion = new Connexion(database, address, true))
            {
                MySqlCommand commande = connexion.MySqlCommande;

                //NOTE: we need a transaction so we can wait for the operation to finish before getting the data, which better be the right one
                commande.Connection.Open();
                using (MySqlTransaction Transaction = commande.Connection.BeginTransaction())
                {
                    int NoBon = 0;

                    using (MySqlCommand read = new MySqlCommand("SELECT no_bon_retour_client FROM parametre WHERE Numero=1 FOR UPDATE;", commande.Connection, Transaction))
                    {
                        object obj = read.ExecuteScalar();

                        if (obj == null || obj == DBNull.Value)
                        {
                            commande.Connection.Close();
                            // No update has run, so the stored counter is unchanged.
                            throw new InvalidOperationException("uncommit - no_bon_retour_client table parametre");
                        }

                        NoBon = Convert.ToInt32(obj);
                    }

                    //let's update the row
                    using (MySqlCommand update = new MySqlCommand("UPDATE parametre SET no_bon_retour_client = @next WHERE Numero = 1;", commande.Connection, Transaction))
                    {
                        update.Parameters.AddWithValue("@next", NoBon + 1);
                        update.ExecuteNonQuery();
                    }

                    Transaction.Commit();
                    commande.Connection.Close();

                    return NoBon;
                }
            }
        }
        #endregion

        public static string GetNomSociete()
        {
            // Reads SocieteAcomba of row 1 through the static connexion field, which the getters
            // below share and which GetSociete can replace.
            connexion.Commande.CommandText = "SELECT SocieteAcomba FROM parametre WHERE Numero=1";
            MySqlDataReader reader = connexion.ExecuteReader();
            reader.Read();
            // The return value of Read is not checked. If no row comes back, or the column is
            // NULL, GetString throws instead of returning null.
            string slicename = reader.GetString(0);
            // Fermer is reached only when the read succeeds. An exception on the line above skips
            // it.
            connexion.Fermer();
            return slicename;
        }

        public static string GetSociete()
        {
            // Puts a fresh ConnexionMySQL into the shared static field before querying. The other
            // getters in this class then use this new instance.
            connexion = new ConnexionMySQL();
            connexion.Commande.CommandText = "SELECT SocieteAcomba FROM parametre where Numero = 1";
            MySqlDataReader reader = connexion.ExecuteReader();
            reader.Read();
            string slicename = reader.GetString(0);
            connexion.Fermer();
            return slicename;
        }

        public static double GetMargeDeProfit()
        {
            // The query has no WHERE clause, so the value comes from the first row the server
            // returns. With an empty table, Read is false and the method returns 0.
            connexion.Commande.CommandText = "select defautprofit from parametre;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            if (reader.Read())
            {
                // GetDouble reads the column as a number. A NULL defautprofit in the first row
                // throws here instead of falling back to 0.
                double validate = reader.GetDouble(0);
                connexion.Fermer();
                return validate;
            }
            connexion.Fermer();
            return 0;
        }

        public static string GetCompteEchantillon()
        {
            connexion.Commande.CommandText = "select CompteEchantillon from parametre where numero = 1";
            connexion.Ouvrir();
            // A NULL column or a missing row gives null; otherwise the cast is a direct (string)
            // cast, so a non-text column type throws InvalidCastException.
            object valeur = connexion.Commande.ExecuteScalar();
            // Checking for DBNull.Value before the cast turns a NULL CompteEchantillon into null
            // rather than an exception.
            string slicename = valeur == DBNull.Value ? null : (string)valeur;
            connexion.Fermer();
            return slicename;
        }

        public static string GetCompteAchat()
        {
            connexion.Commande.CommandText = "select compte_achat from parametre where numero = 1";
            connexion.Ouvrir();
            // Same handling as GetCompteEchantillon. A NULL compte_achat or a missing row 1 gives
            // null, and a non-text column throws InvalidCastException at the cast.
            object valeur = connexion.Commande.ExecuteScalar();
            string slicename = valeur == DBNull.Value ? null : (string)valeur;
            connexion.Fermer();
            return slicename;
        }

        public static string GetEscompteSurAchat()
        {
            connexion.Commande.CommandText = "select escompte_achat from parametre where numero = 1";
            connexion.Ouvrir();
            // escompte_achat is returned as text; callers that need a number have to parse it
            // themselves. A NULL column or a missing row gives null.
            object valeur = connexion.Commande.ExecuteScalar();
            string slicename = valeur == DBNull.Value ? null : (string)valeur;
            connexion.Fermer();
            return slicename;
        }
    }
}
