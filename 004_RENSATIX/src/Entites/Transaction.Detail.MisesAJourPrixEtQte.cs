/*
 * Writes field changes of one transaction detail line, or of every line in its ensemble, to the
 * MySQL table transactions_detail. Most operations come in pairs. One form creates its own
 * Connexion and opens and closes the connection around a single statement. The other form takes a
 * MySqlCommand from the caller, never opens or closes it, and so lets several writes share one
 * connection. Before values are bound, a zero in a nullable field is replaced by null on the
 * instance itself, so the column is stored as NULL. Every method clears the command's parameters
 * after running so the same command can be reused for the next write.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            #region Methodes

            /// <summary>
            /// Change le coût et la provision de transport d'une ligne de transaction.
            /// </summary>
            public void UpdateCoutEtProvision()
            {
                // A cost of exactly 0 is turned into null, so it is stored as NULL rather than 0.
                // For example, Cout = 0 becomes null, while Cout = 12.50 is kept. A null value
                // stays null because null == 0 is false. The property itself changes, so the
                // caller sees null afterwards.
                if (Cout == 0)
                {
                    Cout = null;
                }
                if (ProvisionTransport == 0)
                {
                    ProvisionTransport = null;
                }
                // The using declaration disposes the Connexion when the method returns, including
                // when ExecuteNonQuery throws. The command used below belongs to this Connexion.
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;

                // This parameter feeds the WHERE clause, so the update only touches the line whose
                // key equals this instance's IdLigneTransaction.
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                cmd.Parameters.Add("@prov", MySqlDbType.Decimal).Value = ProvisionTransport;

                // If no row has this id, the statement changes nothing and raises no error,
                // because the affected-row count returned by ExecuteNonQuery is discarded.
                cmd.CommandText = @"update transactions_detail set cout = @cout, provision_transport = @prov where idtransactions_detail = @idLigneTransac;";

                // The connection is opened just for this one statement and closed right after it,
                // so no connection is held between calls.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The parameters are cleared only after a successful execute. An exception skips
                // this line, but the using declaration still disposes the Connexion.
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// Change le coût et la provision de transport d'une ligne de transaction.
            /// </summary>
            public void UpdateCoutEtProvision(MySqlCommand commande)
        {
                // This overload does the same zero-to-null normalization as the self-connecting
                // version, then writes through the caller's command instead.
                if (Cout == 0)
                {
                    Cout = null;
                }
                if (ProvisionTransport == 0)
                {
                    ProvisionTransport = null;
                }
                // The three names are added to whatever the command already holds. The Clear at
                // the end of each command-taking method here leaves the collection empty after a
                // successful call.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
            commande.Parameters.Add("@prov", MySqlDbType.Decimal).Value = ProvisionTransport;

            // Assigning CommandText replaces any text left on the shared command by an earlier
            // call.
            commande.CommandText = @"update transactions_detail set cout = @cout, provision_transport = @prov where idtransactions_detail = @idLigneTransac;";

            // The connection is never opened here, so the caller must pass a command whose
            // connection is already open. Any transaction set on the command by the caller is used
            // as it stands.
            commande.ExecuteNonQuery();
            // This line is skipped if ExecuteNonQuery throws. The command then keeps these
            // parameters until the caller clears them.
            commande.Parameters.Clear();
        }

            /// <summary>
            /// Change le prix et l'escompte d'une ligne de transaction.
            /// </summary>
            public void UpdatePrixEtEscompte()
            {
                // Price and discount are each normalized on their own. For example, Prix = 0 with
                // Escompte = 5 stores NULL and 5.
                if (Prix == 0)
                {
                    Prix = null;
                }
                if (Escompte == 0)
                {
                    Escompte = null;
                }
                // This follows the same open, execute and close cycle as UpdateCoutEtProvision,
                // but on the prix and escompte columns.
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;

                // Only prix and escompte are written. Cost, quantities and the other columns of
                // the line are left as they are.
                cmd.CommandText = @"update transactions_detail set prix = @prix, escompte = @esc where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }
            /// <summary>
            /// Change le prix et l'escompte d'une ligne de transaction.
            /// </summary>
            public void UpdatePrixEtEscompte(MySqlCommand commande)
        {
                // This overload writes through the caller's open command and does not open or
                // close the connection.
                if (Prix == 0)
                {
                    Prix = null;
                }
                if (Escompte == 0)
                {
                    Escompte = null;
                }
                // The parameter names match those of the self-connecting overload, so both forms
                // run the same SQL text.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
            commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;

            commande.CommandText = @"update transactions_detail set prix = @prix, escompte = @esc where idtransactions_detail = @idLigneTransac;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Change le prix d'une ligne de transaction.
        /// </summary>
        public void UpdatePrix()
        {
                // Only Prix is normalized here, since it is the only value written.
                if (Prix == 0)
                {
                    Prix = null;
                }

                // The method opens its own connection. UpdatePrix2 is the form that writes through
                // a caller's command.
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;

                // Only the prix column changes. The discount stored on the line is not
                // recalculated or cleared.
                cmd.CommandText = @"update transactions_detail set prix = @prix where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

        /// <summary>
        /// Change le prix d'une ligne de transaction.
        /// </summary>
        public void UpdatePrix2(MySqlCommand commande)
        {
                // This version takes a caller-supplied command whose connection must already be
                // open. Apart from that it does the same as UpdatePrix.
                if (Prix == 0)
                {
                    Prix = null;
                }

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;

                // The SQL text is the same as in UpdatePrix. Only the connection handling differs.
                commande.CommandText = @"update transactions_detail set prix = @prix where idtransactions_detail = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
        }

            /// <summary>
            /// Retire l'escompte de toutes les lignes de la transaction d'ensemble.
            /// </summary>
            public void ResetEscompteTransactionEnsemble()
            {
                // This instance serves only to supply the ensemble id. Escompte is not read here.
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                // Reading IdTransactionEnsemble.Value throws InvalidOperationException when the id
                // is null. That happens before any SQL runs.
                cmd.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;


                // The WHERE clause matches every line of the ensemble, not just this one. The
                // Escompte property of this instance is not changed, so it can differ from the
                // database afterwards.
                cmd.CommandText = @"update transactions_detail set escompte = null where idtransactions_ensemble = @idTransacEnsemble;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// Writes sold quantity, cost and price of this line in one statement, each normalized
            /// from 0 to null.
            /// </summary>
            public void UpdateVendueCoutEtPrix()
            {
                // For example, QteVendue = 0, Cout = 4 and Prix = 0 store NULL, 4 and NULL.
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }

                if (Cout == 0)
                {
                    Cout = null;
                }

                if (Prix == 0)
                {
                    Prix = null;
                }
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteVendue;
                cmd.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                cmd.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;

                // All three columns are set together. A null property therefore overwrites the
                // stored value with NULL rather than leaving the column alone.
                cmd.CommandText = @"update transactions_detail set qte_vendue = @qte, cout = @cout, prix = @prix where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

        /// <summary>
        /// This does the same as UpdateVendueCoutEtPrix, but uses the caller's command and expects
        /// its connection to be open.
        /// </summary>
        public void UpdateVendueCoutEtPrix2(MySqlCommand commande)
        {
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }

                if (Cout == 0)
                {
                    Cout = null;
                }

                if (Prix == 0)
                {
                    Prix = null;
                }
                
                // The parameter names and SQL match the self-connecting version, so the two forms
                // stay interchangeable.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteVendue;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;

                commande.CommandText = @"update transactions_detail set qte_vendue = @qte, cout = @cout, prix = @prix where idtransactions_detail = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
        }

            /// <summary>
            /// This extends UpdateVendueCoutEtPrix with the regular price column, normalizing all
            /// four values.
            /// </summary>
            public void UpdateVendueCoutPrixEtPrixReg()
            {
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }

                if (Cout == 0)
                {
                    Cout = null;
                }

                if (Prix == 0)
                {
                    Prix = null;
                }
                // PrixRegulier follows the same rule as the other fields: 0 becomes null and is
                // stored as NULL.
                if (PrixRegulier == 0)
                {
                    PrixRegulier = null;
                }
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteVendue;
                cmd.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                cmd.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                cmd.Parameters.Add("@prixReg", MySqlDbType.Decimal).Value = PrixRegulier;

                // All four columns are overwritten in a single UPDATE on this line.
                cmd.CommandText = @"update transactions_detail set qte_vendue = @qte, cout = @cout, prix = @prix, prix_regulier = @prixReg where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

        /// <summary>
        /// This overload has the same name and behavior as the method above but writes through the
        /// caller's already-open command.
        /// </summary>
        public void UpdateVendueCoutPrixEtPrixReg(MySqlCommand commande)
        {
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }

                if (Cout == 0)
                {
                    Cout = null;
                }

                if (Prix == 0)
                {
                    Prix = null;
                }
                if (PrixRegulier == 0)
                {
                    PrixRegulier = null;
                }
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = QteVendue;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@prixReg", MySqlDbType.Decimal).Value = PrixRegulier;

                commande.CommandText = @"update transactions_detail set qte_vendue = @qte, cout = @cout, prix = @prix, prix_regulier = @prixReg where idtransactions_detail = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
        }

            /// <summary>
            /// Change la quantité vendue d'une ligne de transaction.
            /// </summary>
            public void UpdateQteVendue()
            {
                // A sold quantity of 0 is stored as NULL, and the property is set to null on this
                // instance.
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;

                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                // This method names the parameter @qteVendue, while the combined updates use @qte.
                // The name only has to match this method's own SQL.
                cmd.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = QteVendue;

                cmd.CommandText = @"update transactions_detail set qte_vendue = @qteVendue where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// Change la quantité vendue d'une ligne de transaction.
            /// </summary>
            public void UpdateQteVendue(MySqlCommand commande)
        {
                // This overload writes through the caller's open command and leaves connection
                // handling to the caller.
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = QteVendue;

            commande.CommandText = @"update transactions_detail set qte_vendue = @qteVendue where idtransactions_detail = @idLigneTransac;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

            /// <summary>
            /// Writes sold and shipped quantities together, each normalized from 0 to null on its
            /// own.
            /// </summary>
            public void UpdateQteVendueEtExp()
        {
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }
                // For example, QteVendue = 3 and QteExpedie = 0 store 3 and NULL.
                if (QteExpedie == 0)
                {
                    QteExpedie = null;
                }
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = QteVendue;
                cmd.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = QteExpedie;

                // Both quantity columns change in one statement, so they cannot be written out of
                // step with each other.
                cmd.CommandText = @"update transactions_detail set qte_vendue = @qteVendue, qte_expedie = @qteExp where idtransactions_detail = @idLigneTransac;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// This does the same as UpdateQteVendueEtExp through the caller's open command,
            /// without opening or closing it.
            /// </summary>
            public void UpdateQteVendueEtExp(MySqlCommand commande)
        {
                if (QteVendue == 0)
                {
                    QteVendue = null;
                }
                if (QteExpedie == 0)
                {
                    QteExpedie = null;
                }
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = QteVendue;
                commande.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = QteExpedie;

                commande.CommandText = @"update transactions_detail set qte_vendue = @qteVendue, qte_expedie = @qteExp where idtransactions_detail = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
        }

        /// <summary>
        /// Unlike the other updates, this one does no zero-to-null step. The given shopifyID is
        /// written as is, and it is bound as a 64-bit value while the line id is bound as 32-bit.
        /// </summary>
        public void UpdateShopifyID(MySqlCommand commande, long shopifyID)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@shopify", MySqlDbType.Int64).Value = shopifyID;

                // The parameter here is named @id instead of @idLigneTransac. It is local to this
                // statement.
                commande.CommandText = @"update transactions_detail set shopify_id = @shopify where idtransactions_detail = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Clears the group link of this line by setting idgroupe to NULL. No property of this
            /// instance is changed.
            /// </summary>
            public void DeleteGroupe()
            {
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                // Only the idgroupe column of this one line is touched. The line itself stays in
                // the table.
                cmd.CommandText = @"update transactions_detail set idgroupe = null where idtransactions_detail = @idLigneTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// Retire le groupe d'une ligne de transaction.
            /// </summary>
            public void DeleteGroupe(MySqlCommand commande)
        {
                // This overload uses the caller's open command. Only the line id is needed because
                // the value written is always NULL.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;


            commande.CommandText = @"update transactions_detail set idgroupe = null where idtransactions_detail = @idLigneTransac;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

            /// <summary>
            /// Clears the group link on every line of this line's ensemble, not only on this line.
            /// </summary>
            public void DeleteGroupeTransactionEnsemble()
            {
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                // Reading IdTransactionEnsemble.Value throws before any SQL runs when the ensemble
                // id is null.
                cmd.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;
                cmd.CommandText = @"update transactions_detail set idgroupe = null where idtransactions_ensemble = @idTransacEnsemble;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

            /// <summary>
            /// Retire le groupe de toutes les lignes de la transaction d'ensemble.
            /// </summary>
            public void DeleteGroupeTransactionEnsemble(MySqlCommand commande)
            {
                // As in the self-connecting version, a null ensemble id throws here, before the
                // caller's command is changed.
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = IdTransactionEnsemble.Value;


                // The WHERE clause selects all lines of the ensemble, so one call unlinks the
                // group from the whole ensemble.
                commande.CommandText = @"update transactions_detail set idgroupe = null where idtransactions_ensemble = @idTransacEnsemble;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Detaches this line from its invoice by setting idfacture to NULL. The line row
            /// itself is kept.
            /// </summary>
            public void DeleteFacture()
            {
                using var c = new Connexion(true);
                var cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                cmd.CommandText = @"update transactions_detail set idfacture = null where idtransactions_detail = @idLigneTransac;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
        }

            /// <summary>
            /// Retire la facture d'une ligne de transaction.
            /// </summary>
            public void DeleteFacture(MySqlCommand commande)
        {
                // This overload writes through the caller's open command. Invoice rows themselves
                // are not modified, only the link on this line.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;


            commande.CommandText = @"update transactions_detail set idfacture = null where idtransactions_detail = @idLigneTransac;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

            /// <summary>
            /// Deletes this line and its dependent rows. The optional database and address are
            /// passed to Connexion, and the optional user id is used for approval stamping.
            /// </summary>
            public void Delete(int? idusager = null, string database = null, string address = null)
            {
                // This Connexion overload receives the database and address. When both are null,
                // what Connexion does with them is decided inside Connexion.
                using (var c = new Connexion(database, address, true))
                {
                    var cmd = c.MySqlCommande;
                    // When no user id is given, the id of the current Auth.Usager is used, so that
                    // user is recorded as the approver below.
                    if (idusager == null) idusager = Auth.Usager.Id;
                    cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // One ExecuteNonQuery runs the whole batch. It deletes the line, then its
                    // order links, reminders, reserve exclusions, supplier rows, retainage rows,
                    // attachments and expenses. It also resets sequence_bv to 0 on detail_commande
                    // rows that point at this line, and marks pending client cancellation requests
                    // as approved with today's date and the user. Retainage rows billed through
                    // this line get their billed flag and invoice links cleared.
                    cmd.CommandText = @"delete from transactions_detail where idtransactions_detail = @idLigneTransac;
                                        delete from transactions_commande_detail where idlignetransaction = @idLigneTransac;
                                        delete from transactions_rappel where idlignetransaction = @idLigneTransac;
                                        delete from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;
                                        update detail_commande set sequence_bv = 0 where sequence_bv = @idLigneTransac;
                                        delete from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;
                                        update transactions_detail_commande_client set annulation_approuve = 1,demande_annulation = 0,date_approuve = current_date(),idusager_approuve = @idusager where idlignetransaction = @idLigneTransac and demande_annulation = 1;
                                        update transactions_retenue_contractuelle set retenue_facturer = 0, idfacture_retenue_facturer = null, idlignetransaction_retenue_facturer = null where idlignetransaction_retenue_facturer = @idLigneTransac;
                                        delete from transactions_retenue_contractuelle where idlignetransaction = @idLigneTransac;
                                        delete from transactions_detail_pj where idtransactions_detail = @idLigneTransac;
                                        delete from transactions_depense where idlignetransaction = @idLigneTransac;";
                    // The connection is opened only for this batch and closed right after. The
                    // using block disposes it even if a statement fails.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
        }
            #endregion
        }
    }
}
