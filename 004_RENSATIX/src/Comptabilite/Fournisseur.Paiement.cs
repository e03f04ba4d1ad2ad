/*
 * Stores supplier payments and their invoice detail rows in the MySQL tables
 * fournisseur_s_paiement, fournisseur_s_paiement_detail and fournisseur_s_paiement_gl. Most
 * operations come in two forms. One form creates its own Connexion, opens it, runs, closes it and
 * clears the parameters. The other form runs on a MySqlCommand passed in by the caller, whose
 * connection must already be open, so several calls can share one connection. The inserts set
 * empty optional fields to null, lock and read the highest payment numero inside a transaction,
 * add one, insert the row and copy the new auto id into IdPaiement, which the later update, delete
 * and Detail calls use to find their rows. Each method clears the command's parameter list after
 * its statement runs, so the same parameter names can be added again on the next call.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        #region Subclasses

        public partial class Paiement
        {
            #region Public : Fonctions  
            
            /// <summary>
            /// Opens its own connection and transaction. Any optional value that counts as "absent"
            /// is turned into null first, so the insert writes null rather than 0 or blank text.
            /// Afterwards Numero holds the number given to the row and IdPaiement holds the row's
            /// auto id, and both stay on this object.
            /// </summary>
            public void Insert()
            {
                // Only an exact 0 discount is cleared here. Update clears any value at or below 0,
                // so a negative discount survives an insert but not an update.
                if (Escompte == 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(Description)) Description = null;
                // A rate of 0 or below counts as no rate. For example, ExchangeRate = 0 is stored
                // as null, while 1.35 is kept.
                if (ExchangeRate <= 0) ExchangeRate = null;
                // A cheque number of 0 or below counts as no cheque. The cheque number given by
                // the supplier is a string, so it is cleared when it is blank instead.
                if (NumeroCheque <= 0) NumeroCheque = null;
                if (string.IsNullOrWhiteSpace(NumeroChequeFournisseur)) NumeroChequeFournisseur = null;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Connection.Open();
                    using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                    {
                        // "for update" locks the row with the highest numero until the transaction
                        // ends. A second insert running at the same time waits here and so reads
                        // the number this one writes.
                        string sql1 = ("select numero from fournisseur_s_paiement order by numero desc limit 1 for update;");
                        {
                            using (MySqlCommand commandeNumero = new MySqlCommand(sql1, commande.Connection, transaction))
                            {
                                var result = commandeNumero.ExecuteScalar();
                                // ExecuteScalar returns null when the table has no rows. In that
                                // case Numero keeps whatever value the object already had before
                                // the increment, so a fresh object with Numero 0 produces 1.
                                if (result != null)
                                    Numero = Convert.ToInt32(result);
                            }
                        }
                        // The next number is one above the current highest. For example, if the
                        // highest existing numero is 1042, this payment gets 1043.
                        Numero++;

                        // The values are positional, so their order must match the table's column
                        // order exactly. The leading null lets the database assign the auto id.
                        // The literal 0 after @cheque is the cancelled-cheque flag, and the final
                        // 0 fills the last column.
                        string sql = ("insert into fournisseur_s_paiement values" +
                        "(null, " +
                        "@num, " + // numéro 
                        "@idFourn, " + // idfournisseur
                        "@idPay, " + // idpayable
                        "@idPer, " +
                        "@idMode, " +
                        "@date, " +
                        "@mtn, " +
                        "@esc, " +
                        "@descrip, " +
                        "@pmtAutorize, " +
                        "@impEnv, " +
                        "@impactGL, " + // impact au gl
                        "@inscritGL, " + // inscrit au gl
                        "@exchRate, " +
                        "@idUser, " + // usager
                        "@type, " +
                        "@cheque, " + // numero_cheque
                        "0, " + // cheque annulé 
                        "@chequeFourn, " + // numero_cheque_fournisseur
                        "@idSucc," +
                        "@idDev," +
                        "0);");

                        // The insert is bound to the same connection and transaction as the
                        // locking select, so the new number is written before the lock is
                        // released.
                        using (MySqlCommand commandeInsertion = new MySqlCommand(sql, commande.Connection, transaction))
                        {
                            commandeInsertion.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                            commandeInsertion.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                            commandeInsertion.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayable;
                            commandeInsertion.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                            commandeInsertion.Parameters.Add("@idMode", MySqlDbType.Int32).Value = IdModePaiement;
                            // Date.Date removes the time of day, so only the calendar date is
                            // stored.
                            commandeInsertion.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date.Date;
                            commandeInsertion.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                            commandeInsertion.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                            commandeInsertion.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                            // Each bool flag becomes 0 or 1 through Convert.ToInt16, for example
                            // true becomes 1.
                            commandeInsertion.Parameters.Add("@pmtAutorize", MySqlDbType.Int16).Value = Convert.ToInt16(PaiementAutorise);
                            commandeInsertion.Parameters.Add("@impEnv", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerEnvoyer);
                            commandeInsertion.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                            commandeInsertion.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                            commandeInsertion.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                            commandeInsertion.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                            // The payment type enum is sent as its integer value.
                            commandeInsertion.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePaiement;
                            commandeInsertion.Parameters.Add("@cheque", MySqlDbType.Int32).Value = NumeroCheque;
                            commandeInsertion.Parameters.Add("@chequeFourn", MySqlDbType.VarChar).Value = NumeroChequeFournisseur;
                            commandeInsertion.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                            commandeInsertion.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;

                            commandeInsertion.ExecuteNonQuery();

                            // LastInsertedId is the auto id produced by this insert. The Detail
                            // rows and every later Update, Delete or flag change locate the
                            // payment through IdPaiement.
                            this.IdPaiement = Convert.ToInt32(commandeInsertion.LastInsertedId);
                        }
                        // Committing writes the row and releases the numero lock. If an exception
                        // is thrown first, the transaction is disposed without a commit, and
                        // neither the number nor the row is kept.
                        transaction.Commit();
                    }                    
                    // The parameters added to commandeNumero and commandeInsertion belong to those commands, so clearing
                    // here affects only the shared command's own list.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Does the same work as Insert but uses the connection of the caller's command. That
            /// connection must already be open and able to start a transaction here. This method
            /// never opens or closes the connection.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                if (Escompte == 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(Description)) Description = null;
                if (ExchangeRate <= 0) ExchangeRate = null;
                if (NumeroCheque <= 0) NumeroCheque = null;
                if (string.IsNullOrWhiteSpace(NumeroChequeFournisseur)) NumeroChequeFournisseur = null;

                // The transaction is started on the caller's connection but is not attached to the
                // caller's command, so only the two inner commands below run inside it.
                using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                {
                    // Uses the same locking read as Insert, so numbers from both paths come from
                    // one sequence: the highest numero plus one.
                    string sql1 = ("select numero from fournisseur_s_paiement order by numero desc limit 1 for update;");
                    {
                        using (MySqlCommand commandeNumero = new MySqlCommand(sql1, commande.Connection, transaction))
                        {
                            var result = commandeNumero.ExecuteScalar();
                            if (result != null)
                                Numero = Convert.ToInt32(result);
                        }
                    }
                    Numero++;

                    string sql = ("insert into fournisseur_s_paiement values" +
                    "(null, " +
                    "@num, " + // numéro 
                    "@idFourn, " + // idfournisseur
                    "@idPay, " + // idpayable
                    "@idPer, " +
                    "@idMode, " +
                    "@date, " +
                    "@mtn, " +
                    "@esc, " +
                    "@descrip, " +
                    "@pmtAutorize, " +
                    "@impEnv, " +
                    "@impactGL, " + // impact au gl
                    "@inscritGL, " + // inscrit au gl
                    "@exchRate, " +
                    "@idUser, " + // usager
                    "@type, " +
                    "@cheque, " + // numero_cheque
                    "0, " + // cheque annulé 
                    "@chequeFourn, " + // numero_cheque_fournisseur
                    "@idSucc," +
                    "@idDev,"
                    + "0);");

                    using (MySqlCommand commandeInsertion = new MySqlCommand(sql, commande.Connection, transaction))
                    {
                        commandeInsertion.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                        commandeInsertion.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                        commandeInsertion.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayable;
                        commandeInsertion.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                        commandeInsertion.Parameters.Add("@idMode", MySqlDbType.Int32).Value = IdModePaiement;
                        commandeInsertion.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date.Date;
                        commandeInsertion.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        commandeInsertion.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                        commandeInsertion.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                        commandeInsertion.Parameters.Add("@pmtAutorize", MySqlDbType.Int16).Value = Convert.ToInt16(PaiementAutorise);
                        commandeInsertion.Parameters.Add("@impEnv", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerEnvoyer);
                        commandeInsertion.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                        commandeInsertion.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                        commandeInsertion.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                        commandeInsertion.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commandeInsertion.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePaiement;
                        commandeInsertion.Parameters.Add("@cheque", MySqlDbType.Int32).Value = NumeroCheque;
                        commandeInsertion.Parameters.Add("@chequeFourn", MySqlDbType.VarChar).Value = NumeroChequeFournisseur;
                        commandeInsertion.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                        commandeInsertion.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                        commandeInsertion.ExecuteNonQuery();

                        this.IdPaiement = Convert.ToInt32(commandeInsertion.LastInsertedId);
                    }
                    // The commit happens before the method returns. Statements the caller runs
                    // afterwards on the same command are not part of this transaction.
                    transaction.Commit();
                }
                // No parameters were added to the caller's command here. The clear only empties
                // whatever it already held.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites the editable columns of the existing row found by IdPaiement. numero,
            /// idfournisseur, idpayable and the flag columns are left as they were. If IdPaiement
            /// matches no row, the statement changes nothing and no error is raised.
            /// </summary>
            public void Update()
            {
                // Unlike the inserts, this treats a negative discount as absent too. For example,
                // Escompte = -5 is written as null.
                if (Escompte <= 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(Description)) Description = null;
                if (ExchangeRate <= 0) ExchangeRate = null;
                if (NumeroCheque <= 0) NumeroCheque = null;
                if (string.IsNullOrWhiteSpace(NumeroChequeFournisseur)) NumeroChequeFournisseur = null;
                
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    // All parameters are added before CommandText is set and the connection is
                    // opened. The clear at the end lets the next use of this command add the same
                    // names again.
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    commande.Parameters.Add("@idMode", MySqlDbType.Int32).Value = IdModePaiement;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date.Date;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                    commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                    commande.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePaiement;
                    commande.Parameters.Add("@cheque", MySqlDbType.Int32).Value = NumeroCheque;
                    commande.Parameters.Add("@chequeFourn", MySqlDbType.VarChar).Value = NumeroChequeFournisseur;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;

                    // Only the row whose idfournisseur_paiement equals @idPmt is updated. The SET
                    // list must stay in step with the parameters added above.
                    commande.CommandText = ("update fournisseur_s_paiement set" +
                    " idperiode = @idPer, " +
                    " idmode_paiement = @idMode, " +
                    " date = @date, " +
                    " montant = @mtn, " +
                    " escompte = @esc, " +
                    " description = @descrip, " +
                    " exchange_rate = @exchRate, " +
                    " idusager = @idUser, " +
                    " type = @type, " +
                    " numero_cheque = @cheque, " +
                    " numero_cheque_fournisseur = @chequeFourn " +
                    ", idsuccursale = @idSucc " +
                    ", iddevise = @idDev " +
                    "where idfournisseur_paiement = @idPmt");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Performs the same update as Update, but on the caller's open command. It replaces
            /// that command's CommandText, so whatever text the command held before is lost.
            /// </summary>
            public void Update2(MySqlCommand commande)
            {
                // Uses the same null rules as Update, where a discount at or below 0 becomes null.
                if (Escompte <= 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(Description)) Description = null;
                if (ExchangeRate <= 0) ExchangeRate = null;
                if (NumeroCheque <= 0) NumeroCheque = null;
                if (string.IsNullOrWhiteSpace(NumeroChequeFournisseur)) NumeroChequeFournisseur = null;
                
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@idMode", MySqlDbType.Int32).Value = IdModePaiement;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date.Date;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                commande.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypePaiement;
                commande.Parameters.Add("@cheque", MySqlDbType.Int32).Value = NumeroCheque;
                commande.Parameters.Add("@chequeFourn", MySqlDbType.VarChar).Value = NumeroChequeFournisseur;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;

                commande.CommandText = ("update fournisseur_s_paiement set" +
                " idperiode = @idPer, " +
                " idmode_paiement = @idMode, " +
                " date = @date, " +
                " montant = @mtn, " +
                " escompte = @esc, " +
                " description = @descrip, " +
                " exchange_rate = @exchRate, " +
                " idusager = @idUser, " +
                " type = @type, " +
                " numero_cheque = @cheque, " +
                " numero_cheque_fournisseur = @chequeFourn,"
                + "idsuccursale = @idSucc, " +
                "iddevise = @idDev " +
                "where idfournisseur_paiement = @idPmt;");

                // Runs on the caller's connection and in whatever transaction state the caller has
                // set on the command.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            
            /// <summary>
            /// Sets only depot_direct_envoye to 1 on the payment row. No other column is changed,
            /// and nothing here ever sets the flag back to 0.
            /// </summary>
            public void UpdateImprimerEnvoyer()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText = ("update fournisseur_s_paiement set" +
                    " depot_direct_envoye = 1" +
                    " where idfournisseur_paiement = @id;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// An overload of UpdateImprimerEnvoyer that uses the caller's open command instead of
            /// its own connection. It overwrites that command's CommandText.
            /// </summary>
            public void UpdateImprimerEnvoyer(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;

                commande.CommandText = ("update fournisseur_s_paiement set" +
                " depot_direct_envoye = 1" +
                " where idfournisseur_paiement = @id;");

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sends four statements in one batch. They delete the payment row, its detail rows and
            /// its GL rows, then clear the idpaiement_fournisseur reference on linked e-commerce
            /// payment records. Those records are kept; only their link is set to null.
            /// </summary>
            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    // The one @idPmt parameter is used by all four statements in the batch.
                    commande.CommandText = ("delete from fournisseur_s_paiement where idfournisseur_paiement = @idPmt; " +
                    "delete from fournisseur_s_paiement_detail where idfournisseur_paiement = @idPmt; " +
                    "delete from fournisseur_s_paiement_gl where idpaiement = @idPmt; " +
                    "update client_s_regroupement_commande_ecomm_paiements set idpaiement_fournisseur = null where idpaiement_fournisseur = @idPmt;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the payment's detail rows and GL rows but keeps the payment row itself, so
            /// the same IdPaiement can be given new detail rows afterwards.
            /// </summary>
            public void DeleteDetail()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText = ("delete from fournisseur_s_paiement_detail where idfournisseur_paiement = @idPmt; " +
                      "delete from fournisseur_s_paiement_gl where idpaiement = @idPmt;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Performs the same two deletes as DeleteDetail, on the caller's open command.
            /// </summary>
            public void DeleteDetail2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                commande.CommandText = ("delete from fournisseur_s_paiement_detail where idfournisseur_paiement = @idPmt; " +
                    "delete from fournisseur_s_paiement_gl where idpaiement = @idPmt;");

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets inscrit_gl to 1 for this payment. This class offers no method that sets it back
            /// to 0.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText = ("update fournisseur_s_paiement set" +
                    " inscrit_gl = 1" +
                    " where idfournisseur_paiement = @idPmt;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// An overload of InscrireAuGL that uses the caller's open command and overwrites its
            /// CommandText.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                commande.CommandText = ("update fournisseur_s_paiement set inscrit_gl = 1 where idfournisseur_paiement = @idPmt;");

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Marks the cheque as cancelled by setting cheque_annule to 1. The amounts on the
            /// payment, detail and GL rows are not changed; ChequeAZero is the method that zeroes
            /// them.
            /// </summary>
            public void AnnulerCheque()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText = ("update fournisseur_s_paiement set" +
                    " cheque_annule = 1" +
                    " where idfournisseur_paiement = @idPmt;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Zeroes the amount on the payment row, its GL rows and its detail rows, and sets the
            /// discount to null on the payment and detail rows. The GL statement changes only
            /// montant.
            /// </summary>
            public void ChequeAZero()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;

                    // The three statements run as one batch that shares the @id parameter.
                    commande.CommandText = ("update fournisseur_s_paiement set" +
                    " montant = 0, " +
                    "escompte = null where idfournisseur_paiement = @id; " +
                    "update fournisseur_s_paiement_gl set montant = 0 where idpaiement = @id;" +
                    "update fournisseur_s_paiement_detail set montant = 0, escompte = null where idfournisseur_paiement = @id;");

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets renverser and depot_direct_envoye to 1 together, through the caller's open
            /// command. EstRenverser reads the first of these two flags back.
            /// </summary>
            public void RenverserPaiement(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;

                commande.CommandText = ("update fournisseur_s_paiement set" +
                " renverser = 1 " +
                ", depot_direct_envoye = 1 " +
                "where idfournisseur_paiement = @id;");

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Reads the renverser column of the row found by IdPaiement. Any non-zero value gives
            /// true. If no row matches, dr.Read() is false and the result stays false.
            /// </summary>
            public bool EstRenverser() {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText = ("select renverser from fournisseur_s_paiement where idfournisseur_paiement = @id;");
                    commande.Connection.Open();

                    MySqlDataReader dr = commande.ExecuteReader();
                    var result = false;
                    if (dr.Read())
                        result = Convert.ToBoolean(dr.GetInt16(0));

                    // The connection is closed while the reader is still open. The result has
                    // already been copied into a local variable, so the method returns it as it
                    // was read.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return result;
                }
            }

            #endregion

            /// <summary>
            /// Maps a payment type enum value to its display label. The language is checked through
            /// Langue.IsAnglais on every call. Any enum value without a case here returns an empty
            /// string.
            /// </summary>
            public static string TypeToString(Type type)
            {
                switch (type)
                {
                    case Type.depot:
                        return RENSATIX.Langue.IsAnglais() ? "Deposit" : "Dépôt";
                    case Type.paiement:
                        return RENSATIX.Langue.IsAnglais() ? "Payment" : "Paiement";
                    case Type.remboursement:
                        return RENSATIX.Langue.IsAnglais() ? "Reimbursement" : "Remboursement";
                    default:
                        return String.Empty;
                }
            }            

            public partial class Detail
            {
                /// <summary>
                /// The identity and amount properties are get-only, so only the constructors set
                /// them. The parameterless constructor leaves the ids at 0, Montant at 0 and
                /// Escompte at null.
                /// </summary>
                public int IdDetail { get; }
                public int IdPaiement { get; }
                public int IdFacture { get; }
                public decimal Montant { get; }
                /// <summary>
                /// Escompte has a setter because Insert replaces a 0 discount with null before
                /// writing it.
                /// </summary>
                public decimal? Escompte { get; set; }

                public Detail() { }
                public Detail(int idDtl, int idPmt, int idFact, decimal mtn, decimal? esc)
                {
                    this.IdDetail = idDtl;
                    this.IdPaiement = idPmt;
                    this.IdFacture = idFact;
                    this.Montant = mtn;
                    this.Escompte = esc;
                }

                #region Impression

                /// <summary>
                /// These properties are used for printing. Neither constructor sets them, except
                /// ExchangeRateFacture, which the six-argument constructor fills. Callers set the
                /// rest directly.
                /// </summary>
                public string Facture { get; set; }
                public DateTime DateFacture { get; set; }
                public DateTime DatePaiement { get; set; }
                public decimal Solde { get; set; }
                public decimal ExchangeRateFacture { get; set; }

                /// <summary>
                /// Same as the five-argument constructor, but also stores the invoice's exchange
                /// rate for printing.
                /// </summary>
                public Detail(int idDtl, int idPmt, int idFact, decimal mtn, decimal? esc, decimal exchRateFact)
                {
                    this.IdDetail = idDtl;
                    this.IdPaiement = idPmt;
                    this.IdFacture = idFact;
                    this.Montant = mtn;
                    this.Escompte = esc;
                    this.ExchangeRateFacture = exchRateFact;
                }

                #endregion

                #region Fonctions

                /// <summary>
                /// Writes one detail row through the caller's open command. IdPaiement must already
                /// hold the id that the parent payment's Insert or Insert2 copied from
                /// LastInsertedId, or the row will point at the wrong payment.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    // Follows the parent insert's rule: only an exact 0 discount becomes null.
                    if (Escompte == 0) Escompte = null;

                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;

                    // The values are positional, with a leading null for the auto id, so their
                    // order must match the columns of fournisseur_s_paiement_detail.
                    commande.CommandText = ("insert into fournisseur_s_paiement_detail values(null, @idPmt, @idFact, @mtn, @esc);");

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }


                #endregion
            }
        }
        #endregion
    }
}
