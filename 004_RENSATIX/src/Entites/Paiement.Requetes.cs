/*
 * Reads and writes one payment's data in transactions_paiement and its linked detail, GL and
 * deposit tables through parameterized MySQL commands. Most operations come in pairs. One form
 * builds its own Connexion, opens the connection, executes and closes it. The other runs on a
 * MySqlCommand supplied by the caller, whose connection must already be open, so several writes
 * can share one connection. Every method adds its parameters, sets CommandText, executes, then
 * clears Parameters so the next call on the same command can add the same names again.
 * AnnulePaiement removes one detail line and its dependent rows, then either marks the payment
 * cancelled or recomputes its totals from the details that remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Paiement
        {
            #region Requêtes
            /// <summary>
            /// Writes every editable column of the row whose idpaiement is IdPaiement, on a
            /// connection of its own. The null conversions below change the object's own
            /// properties, so the caller sees the converted values after the call. IdCheque is
            /// converted on the object but is not among the columns the statement sets.
            /// </summary>
            public void Update()
            {
                // A zero discount is stored as NULL rather than 0. For example, Escompte = 0
                // leaves the escompte column NULL.
                if (Escompte == 0M)
                    Escompte = null;

                if (IdCheque == 0)
                    IdCheque = null;

                // Empty or whitespace-only text, such as "   ", is stored as NULL rather than as
                // blanks.
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;

                // Multi-devise
                if (ExchangeRate <= 0M)
                    ExchangeRate = null;

                // DEV-467 - 06/11/2023   Multi-devise
                if (NumeroCheque <= 0)
                    NumeroCheque = null;

                // The cancel flag is 1 only for Type.annule. For any other type it stays null, so
                // this update writes NULL to annule rather than 0.
                int? annule = null;
                if (TypeDePaiement == Type.annule)
                    annule = 1;

                // The using block disposes the Connexion even when ExecuteNonQuery throws. The
                // explicit Close and Parameters.Clear run only on the success path.
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@idMP", MySqlConnector.MySqlDbType.Int32).Value = IdModePaiement;
                    // Only the calendar day is sent. A value at 14:30 is written as midnight of
                    // the same day.
                    cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date.Date;
                    cmd.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = Montant;
                    cmd.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = Escompte;
                    // The enum is cast to its integer value and bound as a 16-bit parameter.
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)TypeDePaiement;
                    cmd.Parameters.Add("@idPer", MySqlConnector.MySqlDbType.Int32).Value = IdPeriode;
                    cmd.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                    cmd.Parameters.Add("@rate", MySqlConnector.MySqlDbType.Decimal).Value = ExchangeRate;    // Multi-devise
                    cmd.Parameters.Add("@noCheque", MySqlConnector.MySqlDbType.Int32).Value = NumeroCheque;  // DEV-467 - 06/11/2023   Multi-devise
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@annule", MySqlConnector.MySqlDbType.Int16).Value = annule;
                    
                    cmd.CommandText = "update transactions_paiement set idmode_paiement = @idMP, date = @date, montant = @mtn, escompte = @esc, type = @type, idperiode = @idPer, description = @descrip, exchange_rate = @rate, numero_cheque = @noCheque, idsuccursale = @idSucc, annule = @annule where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    // Leaves the command without @idPmt and the other names, so a later use of the
                    // same command can add them again.
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Applies the same null conversions and update as the other Update, but on the
            /// caller's command, which it neither opens nor closes. Parameters are cleared only
            /// after a successful execute. If ExecuteNonQuery throws, they stay on the command, and
            /// the caller must clear them before reusing it.
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                if (Escompte == 0M)
                    Escompte = null;

                if (IdCheque == 0)
                    IdCheque = null;

                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;

                // Multi-devise
                if (ExchangeRate <= 0M)
                    ExchangeRate = null;

                // DEV-467 - 06/11/2023   Multi-devise
                if (NumeroCheque <= 0)
                    NumeroCheque = null;

                int? annule = null;
                if (TypeDePaiement == Type.annule)
                    annule = 1;

                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idMP", MySqlConnector.MySqlDbType.Int32).Value = IdModePaiement;
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date.Date;
                commande.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = Montant;
                commande.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)TypeDePaiement;
                commande.Parameters.Add("@idPer", MySqlConnector.MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@rate", MySqlConnector.MySqlDbType.Decimal).Value = ExchangeRate;    // Multi-devise
                commande.Parameters.Add("@noCheque", MySqlConnector.MySqlDbType.Int32).Value = NumeroCheque;  // DEV-467 - 06/11/2023   Multi-devise
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@annule", MySqlConnector.MySqlDbType.Int16).Value = annule;

                commande.CommandText = "update transactions_paiement set idmode_paiement = @idMP, date = @date, montant = @mtn, escompte = @esc, type = @type, idperiode = @idPer, description = @descrip, exchange_rate = @rate, numero_cheque = @noCheque, idsuccursale = @idSucc, annule = @annule where idpaiement = @idPmt;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Changes only idmode_paiement for this payment. database and address are forwarded to
            /// Connexion as given, null included, and the other columns are left untouched.
            /// </summary>
            public void UpdateModePaiement(string database = null, string address = null)
            {
                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@idMP", MySqlConnector.MySqlDbType.Int32).Value = IdModePaiement;

                    cmd.CommandText = "update transactions_paiement set idmode_paiement = @idMP where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same single-column update on the caller's already-open command. The parameters are
            /// cleared afterwards so the command can be reused.
            /// </summary>
            public void UpdateModePaiement(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idMP", MySqlConnector.MySqlDbType.Int32).Value = IdModePaiement;

                commande.CommandText = "update transactions_paiement set idmode_paiement = @idMP where idpaiement = @idPmt;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes IdTerminalPaiement exactly as held. The zero-to-null conversions that Update
            /// applies to other columns do not happen here.
            /// </summary>
            public void UpdateTerminalPaiement(string database = null, string address = null)
            {
                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@idTerminalPaiement", MySqlConnector.MySqlDbType.Int32).Value = IdTerminalPaiement;

                    cmd.CommandText = "update transactions_paiement set id_terminal_paiement = @idTerminalPaiement where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Terminal update on the caller's command. It neither opens nor closes the connection.
            /// </summary>
            public void UpdateTerminalPaiement(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idTerminalPaiement", MySqlConnector.MySqlDbType.Int32).Value = IdTerminalPaiement;

                commande.CommandText = "update transactions_paiement set id_terminal_paiement = @idTerminalPaiement where idpaiement = @idPmt;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Sets the GlobalPayment transaction id and the terminal card name together in one
            /// statement. A blank card name is first turned into null on the object itself.
            /// TRN_ID_GlobalPayment is bound as Int32 without any conversion.
            /// </summary>
            public void UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(string database = null, string address = null) // INC-5967
            {
                if (string.IsNullOrWhiteSpace(NomCarteTerminal))
                    NomCarteTerminal = null;

                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@nomcarte", MySqlConnector.MySqlDbType.String).Value = NomCarteTerminal;
                    cmd.Parameters.Add("@trn_id_global", MySqlConnector.MySqlDbType.Int32).Value = TRN_ID_GlobalPayment;

                    cmd.CommandText = "update transactions_paiement set trn_id_globalpayment = @trn_id_global, nom_carte_terminal = @nomcarte where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same two-column update run on the caller's command, with the same blank-to-null rule
            /// for NomCarteTerminal.
            /// </summary>
            public void UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(MySqlConnector.MySqlCommand commande) // INC-5967
            {
                if (string.IsNullOrWhiteSpace(NomCarteTerminal))
                    NomCarteTerminal = null;

                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@nomcarte", MySqlConnector.MySqlDbType.String).Value = NomCarteTerminal;
                commande.Parameters.Add("@trn_id_global", MySqlConnector.MySqlDbType.Int32).Value = TRN_ID_GlobalPayment;

                commande.CommandText = "update transactions_paiement set trn_id_globalpayment = @trn_id_global, nom_carte_terminal = @nomcarte where idpaiement = @idPmt;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Stores the argument mtn, not the Montant property, and leaves the property as it
            /// was. Until the caller also sets Montant, the object and the row can hold different
            /// amounts.
            /// </summary>
            public void UpdateMontant(decimal mtn)
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = mtn;

                    cmd.CommandText = "update transactions_paiement set montant = @mtn where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Stores esc as given, so 0 is written as 0. Update, by contrast, writes NULL for a
            /// zero discount. The Escompte property is not changed.
            /// </summary>
            public void UpdateEscompte(decimal esc)
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = esc;

                    cmd.CommandText = "update transactions_paiement set escompte = @esc where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Stores numero as given, so 0 or a negative value is written as such. Update would
            /// turn those into NULL. The NumeroCheque property is not changed.
            /// </summary>
            public void UpdateNumeroCheque(int numero)
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.Int32).Value = numero;

                    cmd.CommandText = "update transactions_paiement set numero_cheque = @num where idpaiement = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Cancels the single detail line IdDetailPmt of this payment and then brings the
            /// payment row in line with what remains. There are three steps, each on its own
            /// Connexion: delete the detail and its dependents, reload the remaining details, then
            /// update the payment.
            /// </summary>
            public void AnnulePaiement(string database = null, string address = null)
            {
                GetDatabase get = new GetDatabase();
                List<Detail> lstDetail;
                
                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idDtlPmt", MySqlConnector.MySqlDbType.Int32).Value = IdDetailPmt;
                    // The batch runs in order: the detail row, its GL rows, the deposit-detail
                    // rows, then the deposits. The deposit-detail delete finds its rows by joining
                    // on transactions_reglement_depot.idpaiement_detail. It must therefore run
                    // before that deposit row is deleted, or the join would match nothing and
                    // those rows would remain.
                    cmd.CommandText = 
                        "delete from transactions_paiement_detail where idtransactions_paiement_detail = @idDtlPmt; " +
                        "delete from transactions_paiement_gl where idpaiement_detail = @idDtlPmt; " +
                        "delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement_detail = @idDtlPmt; " +
                        "delete from transactions_reglement_depot where idpaiement_detail = @idDtlPmt;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }

                // The details are reloaded after the delete, so the removed line is not part of
                // the totals computed below.
                lstDetail = get.GetPaiementClient.GetLstDetailPaiement(IdPaiement, database, address);

                // No details left means the whole payment is cancelled. A list count is never
                // negative, so this branch runs exactly on zero.
                if (lstDetail.Count <= 0)
                {
                    using (var dc = new Connexion(database, address, true))
                    {
                        var cmd = dc.MySqlCommande;
                        cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                        // Sets annule to 1 and type to the literal 3, and clears the terminal and
                        // GlobalPayment ids. montant and escompte keep their previous values.
                        cmd.CommandText = "update transactions_paiement set annule = 1, type = 3, id_terminal_paiement = null, trn_id_globalpayment = null where idpaiement = @idPmt;";

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();

                        cmd.Parameters.Clear();
                    }
                }
                else
                {
                    // Totals are rebuilt from the remaining lines. For example, with details of 40
                    // and 60 and discounts of 2 and null, montant is 100 and escompte is 2.
                    decimal montant = lstDetail.Sum(d => d.Montant);
                    // A line with no discount counts as 0 in the sum.
                    decimal? escompte = lstDetail.Sum(d => d.Escompte.HasValue ? d.Escompte.Value : 0);

                    // Sum always yields a value, so HasValue is always true and the test reduces
                    // to escompte <= 0. A total of 0 is stored as NULL, and so is a negative
                    // total, for example discounts of 2 and -5.
                    if (escompte.HasValue && escompte.Value <= 0)
                        escompte = null;

                    using (var dc = new Connexion(database, address, true))
                    {
                        var cmd = dc.MySqlCommande;
                        cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                        cmd.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = montant;
                        cmd.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = escompte;
                        // The terminal and GlobalPayment ids are cleared in this branch as well,
                        // even though the payment itself is kept.
                        cmd.CommandText = "update transactions_paiement set montant = @mtn, escompte = @esc , id_terminal_paiement = null, trn_id_globalpayment = null where idpaiement = @idPmt;";

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();

                        cmd.Parameters.Clear();
                    }
                }
            }
            /// <summary>
            /// Same cancellation as the other AnnulePaiement, but every step runs on the caller's
            /// command and connection. The remaining details are read through GetDatabase2 using
            /// that same command.
            /// </summary>
            public void AnnulePaiement(MySqlConnector.MySqlCommand commande)
            {
                GetDatabase2 get = new GetDatabase2();
                commande.Parameters.Add("@idDtlPmt", MySqlConnector.MySqlDbType.Int32).Value = IdDetailPmt;
                commande.CommandText =
                    "delete from transactions_paiement_detail where idtransactions_paiement_detail = @idDtlPmt; " +
                    "delete from transactions_paiement_gl where idpaiement_detail = @idDtlPmt; " +
                    "delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement_detail = @idDtlPmt; " +
                    "delete from transactions_reglement_depot where idpaiement_detail = @idDtlPmt;";

                // Clearing right after the delete removes @idDtlPmt before the command is handed
                // to the detail reader and then reused for the update.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                // The reload uses the same command object, so it runs on the connection that has
                // just performed the deletes.
                List<Detail> lstDetail = get.GetPaiementClient.GetLstDetailPaiement(commande, IdPaiement);

                if (lstDetail.Count <= 0)
                {
                    commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    commande.CommandText = "update transactions_paiement set annule = 1, type = 3, id_terminal_paiement = null, trn_id_globalpayment = null where idpaiement = @idPmt;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                else
                {
                    // Same totals rule as the connection-owning variant. For example, details of
                    // 25 and 75 with no discounts give montant 100 and escompte NULL.
                    decimal montant = lstDetail.Sum(d => d.Montant);
                    decimal? escompte = lstDetail.Sum(d => d.Escompte.HasValue ? d.Escompte.Value : 0);

                    if (escompte.HasValue && escompte.Value <= 0)
                        escompte = null;

                    // Adds @idPmt to the command again, with @mtn and @esc, for the totals update.
                    commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = escompte;
                    commande.CommandText = "update transactions_paiement set montant = @mtn, escompte = @esc, id_terminal_paiement = null, trn_id_globalpayment = null where idpaiement = @idPmt;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes the whole payment: its row and every detail, GL, deposit-detail and deposit
            /// row keyed by idpaiement. AnnulePaiement, by contrast, works on one detail id.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    // Deposit-detail rows are deleted through a join on
                    // transactions_reglement_depot.idpaiement. They must therefore go before the
                    // deposits are deleted in the last statement.
                    cmd.CommandText = 
                        "delete from transactions_paiement where idpaiement = @idPmt; " +
                        "delete from transactions_paiement_detail where idpaiement = @idPmt; " +
                        "delete from transactions_paiement_gl where idpaiement = @idPmt; " +
                        "delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement = @idPmt; " +
                        "delete from transactions_reglement_depot where idpaiement = @idPmt;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same five-statement delete executed on the caller's command. Its parameters are
            /// cleared only if it succeeds.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.CommandText =
                    "delete from transactions_paiement where idpaiement = @idPmt; " +
                    "delete from transactions_paiement_detail where idpaiement = @idPmt; " +
                    "delete from transactions_paiement_gl where idpaiement = @idPmt; " +
                    "delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement = @idPmt; " +
                    "delete from transactions_reglement_depot where idpaiement = @idPmt;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Sets inscrit_au_gl to 1. Calling it again leaves the value at 1, and nothing in this
            /// class sets it back.
            /// </summary>
            public void InscrireAuGL()
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.CommandText = "update transactions_paiement set inscrit_au_gl = 1 where idpaiement = @idPmt;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same flag update on the caller's command, which it neither opens nor closes.
            /// </summary>
            public void InscrireAuGL(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.CommandText = "update transactions_paiement set inscrit_au_gl = 1 where idpaiement = @idPmt;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes NumeroAcomba into the detail row identified by IdDetailPmt, bound as a
            /// string. The payment row itself is not touched.
            /// </summary>
            public void TransfereAcombaX()
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdDetailPmt;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = NumeroAcomba;

                    cmd.CommandText = "update transactions_paiement_detail set numero_acomba = @num where idtransactions_paiement_detail = @idDtl;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes UsedAmount into the detail row identified by IdDetailPmt, bound as a decimal.
            /// </summary>
            public void UpdateUsedAmount()
            {
                using (var dc = new Connexion(true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdDetailPmt;
                    cmd.Parameters.Add("@usedAmt", MySqlConnector.MySqlDbType.Decimal).Value = UsedAmount;

                    cmd.CommandText = "update transactions_paiement_detail set used_amount = @usedAmt where idtransactions_paiement_detail = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Returns the inscrit_au_gl flag of this payment read as a boolean. Any non-zero
            /// stored value gives true.
            /// </summary>
            public bool EstInscritAuGL(string database = null, string address = null)
            {
                using (var dc = new Connexion(database, address, true))
                {
                    var cmd = dc.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.CommandText = "select inscrit_au_gl from transactions_paiement where idpaiement = @idPmt;";
                    cmd.Connection.Open();

                    var dr = cmd.ExecuteReader();
                    // The result starts at true, so a payment id with no row is reported as
                    // already posted.
                    bool estInscrit = true;
                    if (dr.Read())
                        estInscrit = Convert.ToBoolean(dr.GetInt16(0));

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return estInscrit;
                }
            }
            /// <summary>
            /// Reads the flag on the caller's command. The result again defaults to true when no
            /// row matches.
            /// </summary>
            public bool EstInscritAuGL(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.CommandText = "select inscrit_au_gl from transactions_paiement where idpaiement = @idPmt;";
                var dr = commande.ExecuteReader();

                bool estInscrit = true;
                if (dr.Read())
                    estInscrit = Convert.ToBoolean(dr.GetInt16(0));

                // The reader is disposed before returning because a MySQL connection cannot run
                // another command while a reader is still open on it. Without this, the caller's
                // next use of the command would fail.
                dr.Dispose();

                commande.Parameters.Clear();

                return estInscrit;
            }
            #endregion
        }
    }
}
