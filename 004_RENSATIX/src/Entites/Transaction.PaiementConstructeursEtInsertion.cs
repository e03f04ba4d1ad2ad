/*
 * Saves, links and clears payment records in MySQL for one payment object. The constructors fill
 * different subsets of properties. The three insert methods differ only in who owns the connection
 * and the transaction. Each one first turns empty or zero values into nulls, then locks and reads
 * the highest payment number and adds one. It then inserts the row and reads the new auto id back
 * into IdPaiement. InsertAuSiegeSocialSolvaria and DeleteAuSiegeSocialSolvaria use IdPaiement as
 * the link to an online order, so an insert must come first. The DeleteDetail overloads clear the
 * rows that hang off a payment.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {public partial class Paiement
        {
            public int IdModePaiement { get; set; }
            public int IdSuccursale { get; set; }
            /// <summary>
            /// Annule, ImpactAuGL and InscritAuGL have no setter, so only constructors can give
            /// them values. Payments built by the constructors that skip the GL flags keep false
            /// for both, and the insert methods write those false values to the row.
            /// </summary>
            public bool? Annule { get; }
            public DateTime Date { get; set; }
            public decimal Montant { get; set; }
            /// <summary>
            /// Nullable so that a discount of zero can be stored as null. The insert methods turn 0
            /// (and 0.00) into null before binding.
            /// </summary>
            public decimal? Escompte { get; set; }
            /// <summary>
            /// The insert methods treat 0 as no cheque and store null.
            /// </summary>
            public int? IdCheque { get; set; }
            public int IdUsager { get; set; }
            /// <summary>
            /// Bound to the row as its integer value through an Int16 parameter, so its underlying
            /// numbers must fit that column.
            /// </summary>
            public Type TypeDePaiement { get; set; }
            public int IdPeriode { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// Null, zero or negative rates are all stored as null by the insert methods.
            /// </summary>
            public decimal? ExchangeRate { get; set; }
            public bool ImpactAuGL { get; }
            public bool InscritAuGL { get; }

            // On ajoute les variables de shopify
            public bool ShopifyPayment { get; set; } = false;
            public bool Renverser { get; set; } = false;
            /// <summary>
            /// Zero or negative cheque numbers become null at insert. A null stays null, because a
            /// lifted comparison with null is false.
            /// </summary>
            public int? NumeroCheque { get; set; }

            /// <summary>
            /// Zero or negative terminal ids become null at insert.
            /// </summary>
            public int? IdTerminalPaiement { get; set; }

            public string TRN_ID_GlobalPayment { get; set; }

            /// <summary>
            /// Empty or whitespace card names are stored as null at insert.
            /// </summary>
            public string NomCarteTerminal { get; set; }
            /// <summary>
            /// Smallest form: only the two ids are set, so every flag and amount keeps its default.
            /// </summary>
            public Paiement(int idPmt, int idClient)
            {
                IdPaiement = idPmt;
                IdClient = idClient;
            }

            /// <summary>
            /// Adds the receivable and branch to the two ids. The GL flags stay false and Annule
            /// stays null.
            /// </summary>
            public Paiement(int idPmt, int idClient, int idRecevable, int idSuccursale)
            {
                IdPaiement = idPmt;
                IdClient = idClient;
                IdRecevable = idRecevable;
                IdSuccursale = idSuccursale;
            }

            /// <summary>
            /// Variant with all three read-only flags, for callers that need a cancellation or GL
            /// state without the amounts.
            /// </summary>
            public Paiement(int idPmt, int idClient, int idRecevable, int idSuccursale, bool? annule, bool impactGl, bool inscritGl)
            {
                IdPaiement = idPmt;
                IdClient = idClient;
                IdRecevable = idRecevable;
                IdSuccursale = idSuccursale;
                Annule = annule;
                ImpactAuGL = impactGl;
                InscritAuGL = inscritGl;
            }

            /// <summary>
            /// Fills every stored column of a payment. The discount arrives as a plain decimal, so
            /// a zero here becomes null only when an insert method runs. idDtlPmt defaults to 0
            /// when omitted.
            /// </summary>
            public Paiement(int idPaiement, int numero, int idClient, int idRec, int idTransac, int? idFact, int idModePaiement, int idSucc,
                bool annule, DateTime date, decimal mtn, decimal? usedAmt, decimal esc, string numAcom, int idCheque, int idUser, Type type, int idPer,
                string descrip, decimal? exchRate, bool impactGL, bool inscritGL, int idDtlPmt = 0)
            {
                IdPaiement = idPaiement;
                Numero = numero;
                IdClient = idClient;
                IdRecevable = idRec;
                IdTransaction = idTransac;
                IdFacture = idFact;
                IdModePaiement = idModePaiement;
                IdSuccursale = idSucc;
                Annule = annule;
                Date = date;
                Montant = mtn;
                UsedAmount = usedAmt;
                Escompte = esc;
                NumeroAcomba = numAcom;
                IdCheque = idCheque;
                IdUsager = idUser;
                TypeDePaiement = type;
                IdPeriode = idPer;
                Description = descrip;
                ExchangeRate = exchRate;
                ImpactAuGL = impactGL;
                InscritAuGL = inscritGL;
                IdDetailPmt = idDtlPmt;
            }

            /// <summary>
            /// Same fields as the previous constructor plus ModulePaiement. Here the used amount is
            /// non-nullable and the detail id must be given explicitly.
            /// </summary>
            public Paiement(int idPaiement, int numero, int idClient, int idRec, int idTransac, int? idFact, int idModePaiement, int idSucc,
                bool annule, DateTime date, decimal mtn, decimal usedAmt, decimal esc, string numAcom, int idCheque, int idUser, Type type, int idPer,
                string descrip, decimal? exchRate, bool impactGL, bool inscritGL, Module module, int idDtlPmt)
            {
                IdPaiement = idPaiement;
                Numero = numero;
                IdClient = idClient;
                IdRecevable = idRec;
                IdTransaction = idTransac;
                IdFacture = idFact;
                IdModePaiement = idModePaiement;
                IdSuccursale = idSucc;
                Annule = annule;
                Date = date;
                Montant = mtn;
                UsedAmount = usedAmt;
                Escompte = esc;
                NumeroAcomba = numAcom;
                IdCheque = idCheque;
                IdUsager = idUser;
                TypeDePaiement = type;
                IdPeriode = idPer;
                Description = descrip;
                ExchangeRate = exchRate;
                ImpactAuGL = impactGL;
                InscritAuGL = inscritGL;
                ModulePaiement = module;
                IdDetailPmt = idDtlPmt;
            }

            /// <summary>
            /// Holds only the applied amount, discount, external number and detail id for one
            /// detail line of a payment.
            /// </summary>
            public Paiement(int idPaiement, string numAcomba, decimal? usedAmt, decimal? esc, int idDetailPmt)
            {
                IdPaiement = idPaiement;
                NumeroAcomba = numAcomba;
                UsedAmount = usedAmt;
                Escompte = esc;
                IdDetailPmt = idDetailPmt;
            }
            /// <summary>
            /// Listing form: it carries display values such as the invoice number, French and
            /// English mode names and the seller, instead of ids. Only InscritAuGL is set among the
            /// read-only flags.
            /// </summary>
            public Paiement(int idPaiement, string fact, DateTime date, decimal mtn, decimal esc, string mpFr, string mpAn, string vendeur,
                string numAcom, bool inscritAuGL, int idDtlPmt, int? idFact)
            {
                IdPaiement = idPaiement;
                NumeroFacture = fact;
                Date = date;
                Montant = mtn;
                Escompte = esc;
                ModePaiementFr = mpFr;
                ModePaiementAn = mpAn;
                Vendeur = vendeur;
                NumeroAcomba = numAcom;
                InscritAuGL = inscritAuGL;
                IdDetailPmt = idDtlPmt;
                IdFacture = idFact;
            }
            /// <summary>
            /// Carries the mode, amount, client number and an external payment-type code, and
            /// leaves the date and GL flags at their defaults.
            /// </summary>
            public Paiement(int idPaiement, int idModePaiement, decimal mtn, string numClient, string typePaiementAcomba)
            {
                IdPaiement = idPaiement;
                IdModePaiement = idModePaiement;
                Montant = mtn;
                NumeroClient = numClient;
                TypePaiementAcomba = typePaiementAcomba;
            }
            /// <summary>
            /// Listing form with client name, reference and invoice number as text along with the
            /// amount and payment type.
            /// </summary>
            public Paiement(int idPaiement, string client, int num, DateTime date, string descrip, string reference, string numFact,
                decimal mtn, Type type)
            {
                IdPaiement = idPaiement;
                Client = client;
                Numero = num;
                Date = date;
                Description = descrip;
                Reference = reference;
                NumeroFacture = numFact;
                Montant = mtn;
                TypeDePaiement = type;
            }

            /// <summary>
            /// Opens its own connection from the optional database and address, runs a local
            /// transaction and commits it. The caller needs no open connection.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // These eight normalizations mutate the object itself. For example, a payment with
                // Escompte 0, IdCheque 0 and a blank Description keeps nulls in all three after
                // the call.
                if (Escompte == 0)
                    Escompte = null;

                if (IdCheque == 0)
                    IdCheque = null;

                if (String.IsNullOrWhiteSpace(Description))
                    Description = null;

                // When ExchangeRate is null the comparison is false, so it simply stays null.
                // Negative and zero rates are nulled.
                if (ExchangeRate <= 0)
                    ExchangeRate = null;

                if (NumeroCheque <= 0)
                    NumeroCheque = null;

                if (IdTerminalPaiement <= 0)
                    IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(TRN_ID_GlobalPayment))
                    TRN_ID_GlobalPayment = null;

                if (string.IsNullOrWhiteSpace(NomCarteTerminal))
                    NomCarteTerminal = null;

                // Disposing the Connexion at the end of this block releases it even when a
                // statement throws.
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    MySqlCommand laCommande = maConnexion.MySqlCommande;
                    laCommande.Connection.Open();

                    // If anything below throws before Commit, disposing the uncommitted
                    // transaction rolls it back, so no half-written numbering survives.
                    using (MySqlTransaction laTransaction = laCommande.Connection.BeginTransaction())
                    {
                        // FOR UPDATE locks the row read inside the transaction. Another insert
                        // reading the same highest number waits until this commit, so two payments
                        // cannot take the same next number.
                        String req = "select numero from transactions_paiement order by numero desc limit 1 for update;";

                        using (MySqlCommand sel = new MySqlCommand(req, laCommande.Connection, laTransaction))
                        {
                            Object regExecSel = sel.ExecuteScalar();

                            // When the table has no rows, ExecuteScalar returns null and Numero
                            // keeps the value the object already held before the increment below.
                            if (regExecSel != null)
                                Numero = Convert.ToInt32(regExecSel);
                        }

                        // Example: if the highest stored number is 41, Numero becomes 42 for the
                        // new row.
                        Numero += 1;

                        // Values are positional. The first null lets the auto id be generated, the
                        // seventh column is written as null and the column after @shopify is
                        // always 0, so the list must match the table's column order exactly.
                        req = "insert into transactions_paiement values(null, @num, @idClient, @idRec, @idMP, @idSucc, null, @date, @mtn, @esc, @idCheque, @idUser, @type," +
                            " @idPer, @descrip, @rate, @impactGL, @inscritGL, @shopify,0,@noCheque,@idterminal,@trn_id_verifone,@nomcarterminal" +
                            ");";

                        using (MySqlCommand cmd = new MySqlCommand(req, laCommande.Connection, laTransaction))
                        {
                            cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                            cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                            cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                            cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                            // Only the calendar day is stored; any time of day on Date is dropped.
                            cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                            cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                            cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                            cmd.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = IdCheque;
                            cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                            // The enum is cast to int so the driver receives its number rather
                            // than its name.
                            cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDePaiement;
                            cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                            cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                            cmd.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                            // ImpactAuGL and InscritAuGL are passed as booleans into Int16
                            // parameters, which the driver sends as 1 or 0.
                            cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                            cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                            cmd.Parameters.Add("@shopify", MySqlDbType.Int16).Value = Convert.ToInt16(ShopifyPayment);
                            cmd.Parameters.Add("@noCheque", MySqlDbType.Int32).Value = NumeroCheque;
                            cmd.Parameters.Add("@idterminal", MySqlDbType.Int32).Value = IdTerminalPaiement;
                            cmd.Parameters.Add("@trn_id_verifone", MySqlDbType.String).Value = TRN_ID_GlobalPayment;
                            cmd.Parameters.Add("@nomcarterminal", MySqlDbType.String).Value = NomCarteTerminal;

                            cmd.ExecuteNonQuery();

                            // LastInsertedId is the auto-increment value MySQL generated for this
                            // insert, so callers read the new key from IdPaiement once the method
                            // returns.
                            IdPaiement = Convert.ToInt32(cmd.LastInsertedId);
                        }

                        // The number lock is held until this commit, which also makes the row
                        // visible to other sessions.
                        laTransaction.Commit();
                    }

                    // Closing before disposal returns the connection. Clearing the shared
                    // command's parameters leaves it empty for any later use of the Connexion's
                    // command.
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Uses the caller's connection, which must already be open, but starts and commits its
            /// own transaction on it. It suits callers that are not inside a transaction of their
            /// own.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (Escompte == 0)
                    Escompte = null;

                if (IdCheque == 0)
                    IdCheque = null;

                if (String.IsNullOrWhiteSpace(Description))
                    Description = null;

                if (ExchangeRate <= 0)
                    ExchangeRate = null;

                if (NumeroCheque <= 0)
                    NumeroCheque = null;

                if (IdTerminalPaiement <= 0)
                    IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(TRN_ID_GlobalPayment))
                    TRN_ID_GlobalPayment = null;

                if (string.IsNullOrWhiteSpace(NomCarteTerminal))
                    NomCarteTerminal = null;

                // Both the numbering read and the insert are enlisted here. A failure before
                // Commit rolls back on disposal.
                using (MySqlTransaction laTransaction = commande.Connection.BeginTransaction())
                {
                    String req = "select numero from transactions_paiement order by numero desc limit 1 for update;";

                    using (MySqlCommand sel = new MySqlCommand(req, commande.Connection, laTransaction))
                    {
                        Object regExecSel = sel.ExecuteScalar();

                        if (regExecSel != null)
                            Numero = Convert.ToInt32(regExecSel);
                    }

                    Numero += 1;

                    req = "insert into transactions_paiement values(null, @num, @idClient, @idRec, @idMP, @idSucc, null, @date, @mtn, @esc, @idCheque, @idUser, @type," +
                        " @idPer, @descrip, @rate, @impactGL, @inscritGL, @shopify,0,@noCheque,@idterminal,@trn_id_verifone,@nomcarterminal" +
                        ");";

                    using (MySqlCommand cmd = new MySqlCommand(req, commande.Connection, laTransaction))
                    {
                        cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                        cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                        cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                        cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                        cmd.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = IdCheque;
                        cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDePaiement;
                        cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                        cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                        cmd.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                        cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                        cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                        cmd.Parameters.Add("@shopify", MySqlDbType.Int16).Value = Convert.ToInt16(ShopifyPayment);
                        cmd.Parameters.Add("@noCheque", MySqlDbType.Int32).Value = NumeroCheque;
                        cmd.Parameters.Add("@idterminal", MySqlDbType.Int32).Value = IdTerminalPaiement;
                        cmd.Parameters.Add("@trn_id_verifone", MySqlDbType.String).Value = TRN_ID_GlobalPayment;
                        cmd.Parameters.Add("@nomcarterminal", MySqlDbType.String).Value = NomCarteTerminal;

                        cmd.ExecuteNonQuery();

                        IdPaiement = Convert.ToInt32(cmd.LastInsertedId);
                    }

                    laTransaction.Commit();
                }

                // The insert used its own command objects, so this clearing removes parameters the
                // caller had placed on commande. Callers must re-add any they still need.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Joins the transaction already attached to commande and does not commit it. The
            /// caller decides whether this row and its numbering lock stay, and the lock is held
            /// until the caller commits or rolls back.
            /// </summary>
            public void InsertAvecMySqlTransaction(MySqlCommand commande)
            {
                if (Escompte == 0)
                    Escompte = null;

                if (IdCheque == 0)
                    IdCheque = null;

                if (String.IsNullOrWhiteSpace(Description))
                    Description = null;

                if (ExchangeRate <= 0)
                    ExchangeRate = null;

                if (NumeroCheque <= 0)
                    NumeroCheque = null;

                if (IdTerminalPaiement <= 0)
                    IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(TRN_ID_GlobalPayment))
                    TRN_ID_GlobalPayment = null;

                if (string.IsNullOrWhiteSpace(NomCarteTerminal))
                    NomCarteTerminal = null;

                // Runs in commande.Transaction, so the FOR UPDATE lock lasts as long as the
                // caller's transaction.
                String req = "select numero from transactions_paiement order by numero desc limit 1 for update;";

                using (MySqlCommand sel = new MySqlCommand(req, commande.Connection, commande.Transaction))
                {
                    Object regExecSel = sel.ExecuteScalar();

                    if (regExecSel != null)
                        Numero = Convert.ToInt32(regExecSel);
                }

                // Same numbering as the other inserts: the highest stored number plus one, or the
                // prior Numero plus one on an empty table.
                Numero += 1;

                req = "insert into transactions_paiement values(null, @num, @idClient, @idRec, @idMP, @idSucc, null, @date, @mtn, @esc, @idCheque, @idUser, @type," +
                    " @idPer, @descrip, @rate, @impactGL, @inscritGL, @shopify,0,@noCheque,@idterminal,@trn_id_verifone,@nomcarterminal);";

                using (MySqlCommand cmd = new MySqlCommand(req, commande.Connection, commande.Transaction))
                {
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                    cmd.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = IdCheque;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDePaiement;
                    cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    cmd.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                    cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                    cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                    cmd.Parameters.Add("@shopify", MySqlDbType.Int16).Value = Convert.ToInt16(ShopifyPayment);
                    cmd.Parameters.Add("@noCheque", MySqlDbType.Int32).Value = NumeroCheque;
                    cmd.Parameters.Add("@idterminal", MySqlDbType.Int32).Value = IdTerminalPaiement;
                    cmd.Parameters.Add("@trn_id_verifone", MySqlDbType.String).Value = TRN_ID_GlobalPayment;
                    cmd.Parameters.Add("@nomcarterminal", MySqlDbType.String).Value = NomCarteTerminal;

                    cmd.ExecuteNonQuery();

                    // IdPaiement is available at once, so the caller can use it for dependent rows
                    // inside the same open transaction before committing.
                    IdPaiement = Convert.ToInt32(cmd.LastInsertedId);
                }

                // Clears the caller's command parameters, as the standalone overload does.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes to the head office solvaria schema on the caller's command, linking this
            /// payment by IdPaiement to the online store order. IdPaiement must already be set, so
            /// this is called after an Insert.
            /// </summary>
            public void InsertAuSiegeSocialSolvaria(MySqlCommand commande, String modePaiement, long shopifyOrderId)
            {
                // Unlike the inserts above, the full Date value is bound here without taking
                // .Date; the DbType.Date parameter decides what reaches the column.
                commande.Parameters.Add("@date", DbType.Date).Value = Date;
                commande.Parameters.Add("@mtn", DbType.Decimal).Value = Montant;
                commande.Parameters.Add("@modePmt", DbType.String).Value = modePaiement;
                commande.Parameters.Add("@shopifyOrderId", DbType.Int64).Value = shopifyOrderId;
                commande.Parameters.Add("@idPmtSurf", DbType.Int32).Value = IdPaiement;

                // Positional insert. IdPaiement goes into the last column, which
                // DeleteAuSiegeSocialSolvaria later matches as idpaiement_rensatix together with
                // the order id.
                commande.CommandText = "insert into solvaria.client_s_regroupement_commande_ecomm_paiement values(null,'',@date,@mtn,@modePmt,1,@shopifyOrderId,@idPmtSurf);";

                commande.ExecuteNonQuery();

                // The parameters were added to the caller's command itself, so clearing them is
                // needed before that command is reused with the same names.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Opens its own connection through Connexion(true) and deletes, in one batch, every
            /// dependent row keyed by IdPaiement. The payment row itself is left in place.
            /// </summary>
            public void DeleteDetail()
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = maConnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    // Deposit detail rows are deleted through a join on their deposit, so they
                    // must go before the deposits are removed; reversing these two statements
                    // would leave those details unmatched and undeleted.
                    laCommande.CommandText = "delete from transactions_paiement_detail where idpaiement = @idPmt;" +
                        " delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d " +
                        "on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement = @idPmt; " +

                        //Suppression de l'enveloppe de dépôt
                        "delete from transactions_reglement_depot where idpaiement = @idPmt; " +
                        "delete from transactions_paiement_gl where idpaiement = @idPmt;";
                    laCommande.Connection.Open();
                    laCommande.ExecuteNonQuery();

                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same four-statement batch on the caller's command and connection. The connection
            /// must already be open, and any transaction on commande applies to it.
            /// </summary>
            public void DeleteDetail(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                commande.CommandText = "delete from transactions_paiement_detail where idpaiement = @idPmt;" +
                    " delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d " +
                    "on d.idtransactions_reglement_depot = dtl.idreglement_depot and d.idpaiement = @idPmt; " +

                    //Suppression de l'enveloppe de dépôt
                    "delete from transactions_reglement_depot where idpaiement = @idPmt; " +
                    "delete from transactions_paiement_gl where idpaiement = @idPmt;";

                // All four deletes run in one round trip; with no matching rows each one simply
                // affects nothing.
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes only the link rows that match both this order id and this payment's
            /// IdPaiement, so other payments on the same order are kept.
            /// </summary>
            public void DeleteAuSiegeSocialSolvaria(MySqlCommand commande, long shopifyOrderId)
            {
                commande.Parameters.Add("@idPmtSurf", DbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@shopifyOrderId", DbType.Int64).Value = shopifyOrderId;

                // IdPaiement must still hold the id written by InsertAuSiegeSocialSolvaria, or no
                // row matches and nothing is deleted.
                commande.CommandText = "delete from solvaria.client_s_regroupement_commande_ecomm_paiement where shopify_order_id = @shopifyOrderId and idpaiement_rensatix = @idPmtSurf;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

        }
    }
}
